-- The tables of the school's database that VerificarKardex uses, only with the columns it reads
-- and writes (T-SQL, as SQL Server takes it).

CREATE TABLE dbo.Carreras (
    clave_carrera VARCHAR(10) NOT NULL PRIMARY KEY,
    nombre VARCHAR(150) NULL,
    nombrecorto VARCHAR(30) NULL,
    clave_grado CHAR(1) NULL
);

CREATE TABLE dbo.Alumnos (
    clave_unica INT NOT NULL PRIMARY KEY,
    apellido_paterno VARCHAR(50) NULL,
    apellido_materno VARCHAR(50) NULL,
    nombre VARCHAR(50) NULL
);

CREATE TABLE dbo.AlumnosCarreras (
    clave_unica INT NOT NULL,
    clave_carrera VARCHAR(10) NOT NULL,
    generacion INT NOT NULL,
    clave_plan_estudios INT NOT NULL,
    clave_estatus INT NULL,
    clave_grado CHAR(1) NULL,
    Clave_area_especializacion INT NULL,
    activo BIT NULL
);

CREATE TABLE dbo.PlanesEstudios (
    clave_plan_estudios INT NOT NULL,
    clave_carrera VARCHAR(10) NOT NULL,
    Regularizacion_materia INT NULL,
    Regularizaciones_plan INT NULL,
    minima_aprobatoria DECIMAL(4, 2) NULL
);

CREATE TABLE dbo.Materias (
    clave_materia INT NOT NULL PRIMARY KEY,
    clave_habitat VARCHAR(10) NULL,
    nombre VARCHAR(150) NULL
);

CREATE TABLE dbo.Profesores (
    rpe_profesor INT NOT NULL PRIMARY KEY,
    apellido_paterno VARCHAR(50) NULL,
    apellido_materno VARCHAR(50) NULL,
    nombre VARCHAR(50) NULL
);

CREATE TABLE dbo.Kardex (
    id INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    clave_unica INT NOT NULL,
    cve_carrera VARCHAR(10) NOT NULL,
    cve_plan_estudios INT NOT NULL,
    generacion INT NOT NULL,
    clave_materia INT NOT NULL,
    clave_ciclo_escolar VARCHAR(9) NULL,
    periodo VARCHAR(2) NULL,
    clave_tipo_examen INT NULL,
    mesregularizacion INT NULL,
    estado_materia VARCHAR(1) NULL,
    numero_oportunidad INT NULL,
    clave_grupo VARCHAR(10) NULL,
    rpe_profesor INT NULL,
    calificacion VARCHAR(5) NULL,
    numero_acta INT NULL,
    activo TINYINT NULL,
    fecha_acta DATETIME NULL,
    id_tipo_modalidad INT NULL
);

CREATE TABLE dbo.AlumnosInscripciones (
    clave_unica INT NOT NULL,
    clave_ciclo_escolar VARCHAR(9) NOT NULL,
    periodo VARCHAR(2) NOT NULL,
    clave_grupo VARCHAR(10) NOT NULL,
    clave_materia INT NOT NULL,
    id_tipo_modalidad INT NULL,
    id_edo_inscripcion INT NULL
);

CREATE TABLE dbo.ProfesoresMateriasHorario (
    clave_ciclo_escolar VARCHAR(9) NOT NULL,
    periodo VARCHAR(2) NOT NULL,
    clave_grupo VARCHAR(10) NOT NULL,
    clave_materia INT NOT NULL,
    rpe_profesor INT NOT NULL
);

CREATE TABLE dbo.AutoridadesCargos (
    id_autoridad_cargo INT NOT NULL PRIMARY KEY
);

CREATE TABLE dbo.AutoridadesXCargos (
    id_autoridad_cargo INT NOT NULL,
    rpe_profesor INT NOT NULL,
    fecha_inicio DATETIME NULL,
    fecha_termino DATETIME NULL
);

CREATE TABLE dbo.AutorizacionCalificacionesEliminadas (
    id_autorizacion_calificaciones_eliminadas INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    clave_unica INT NOT NULL,
    clave_materia INT NOT NULL,
    clave_grupo VARCHAR(10) NULL,
    clave_ciclo_escolar VARCHAR(9) NULL,
    periodo VARCHAR(2) NULL,
    rpe_profesor INT NULL,
    cve_plan_estudios INT NULL,
    cve_carrera VARCHAR(10) NULL,
    rpe_autorizo INT NULL,
    modifico VARCHAR(50) NULL,
    fecha_modificacion DATETIME NULL,
    generacion INT NULL
);

CREATE TABLE dbo.CalificacionesEliminadas (
    calificacion VARCHAR(5) NULL,
    clave_tipo_examen INT NULL,
    es_parcial TINYINT NULL,
    fecha_acta DATETIME NULL,
    id_tipo_modalidad INT NULL,
    mesregularizacion INT NULL,
    id_autorizacion_calificaciones_eliminadas INT NOT NULL
);
