-- README example: student 311527 of career 101 (plan 2015, generation 2022) with a badly written
-- grade, a repeated record and a regularization without its month. Its rows are deleted first, so
-- loading it again, or after the tests, leaves exactly this example.
DELETE FROM dbo.Kardex WHERE clave_unica = 311527;
DELETE FROM dbo.AlumnosCarreras WHERE clave_unica = 311527;
DELETE FROM dbo.Alumnos WHERE clave_unica = 311527;
DELETE FROM dbo.PlanesEstudios WHERE clave_plan_estudios = 2015 AND clave_carrera = '101';
DELETE FROM dbo.Carreras WHERE clave_carrera = '101';
DELETE FROM dbo.Materias WHERE clave_materia IN (1001, 1002);
DELETE FROM dbo.Profesores WHERE rpe_profesor = 5001;
INSERT INTO dbo.Carreras (clave_carrera, nombre, nombrecorto, clave_grado) VALUES ('101', 'INGENIERIA EN COMPUTACION', 'ICO', 'L');
INSERT INTO dbo.Alumnos (clave_unica, apellido_paterno, apellido_materno, nombre) VALUES (311527, 'PEREZ', 'LOPEZ', 'JUAN');
INSERT INTO dbo.AlumnosCarreras (clave_unica, clave_carrera, generacion, clave_plan_estudios, clave_estatus, clave_grado, activo) VALUES (311527, '101', 2022, 2015, 1, 'L', '1');
INSERT INTO dbo.PlanesEstudios (clave_plan_estudios, clave_carrera, Regularizacion_materia, Regularizaciones_plan, minima_aprobatoria) VALUES (2015, '101', 3, 10, 6);
INSERT INTO dbo.Materias (clave_materia, clave_habitat, nombre) VALUES (1001, 'ICO', 'CALCULO I');
INSERT INTO dbo.Materias (clave_materia, clave_habitat, nombre) VALUES (1002, 'ICO', 'PROGRAMACION');
INSERT INTO dbo.Profesores (rpe_profesor, apellido_paterno, apellido_materno, nombre) VALUES (5001, 'GARCIA', 'RUIZ', 'ANA');
INSERT INTO dbo.Kardex (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_materia, clave_ciclo_escolar, periodo, clave_tipo_examen, mesregularizacion, estado_materia, numero_oportunidad, clave_grupo, rpe_profesor, calificacion, activo, fecha_acta, id_tipo_modalidad)
VALUES (311527, '101', 2015, 2022, 1001, '2022-2023', 'S1', 1, 0, 'A', 1, '01', 5001, '8', 1, '2022-12-10', 1);
INSERT INTO dbo.Kardex (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_materia, clave_ciclo_escolar, periodo, clave_tipo_examen, mesregularizacion, estado_materia, numero_oportunidad, clave_grupo, rpe_profesor, calificacion, activo, fecha_acta, id_tipo_modalidad)
VALUES (311527, '101', 2015, 2022, 1002, '2022-2023', 'S1', 1, 0, 'R', 1, '02', 5001, '05.0', 1, '2022-12-10', 1);
INSERT INTO dbo.Kardex (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_materia, clave_ciclo_escolar, periodo, clave_tipo_examen, mesregularizacion, estado_materia, numero_oportunidad, clave_grupo, rpe_profesor, calificacion, activo, fecha_acta, id_tipo_modalidad)
VALUES (311527, '101', 2015, 2022, 1002, '2022-2023', 'S1', 1, 0, 'R', 1, '02', 5001, '05.0', 1, '2022-12-10', 1);
INSERT INTO dbo.Kardex (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_materia, clave_ciclo_escolar, periodo, clave_tipo_examen, mesregularizacion, estado_materia, numero_oportunidad, clave_grupo, rpe_profesor, calificacion, activo, fecha_acta, id_tipo_modalidad)
VALUES (311527, '101', 2015, 2022, 1002, '2022-2023', 'S1', 4, NULL, 'A', 1, '02', 5001, '07.0', 1, '2023-01-20', 1);
