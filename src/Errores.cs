using System.Collections;
using System.Windows.Forms;

namespace VerificarKardex {
    #region TIPOS
    //Agrupa errores por alumno
    public struct ErroresPorAlumno {
        /// <summary>
        /// All fields default to null, and errores is not allocated, so callers must create the
        /// list before adding errors.
        /// </summary>
        public string clave_unica;
        public string clave_carrera;
        public string clave_plan_estudios;
        public string generacion;
        public string activo;
        /// <summary>
        /// An untyped ArrayList; only the shown types suggest it holds ErroresPorMateria, so
        /// readers must cast each item.
        /// </summary>
        public ArrayList errores;
    }

    //Agrupa errores por cada materia
    public struct ErroresPorMateria {
        public string clave_materia;
        public string id_registro;
        /// <summary>
        /// Being a struct, tipo_error is copied on assignment; changing a copy does not change the
        /// stored error.
        /// </summary>
        public TipoError tipo_error;
        public string calificacion;
        public string activo;
        public string estado_materia;
        public string numero_oportunidad_materia;
        public string numero_oportunidad_regularizacion;
        /// <summary>
        /// Each field holds an InfoCompletaGrupo copy inline, not a shared reference.
        /// </summary>
        public InfoCompletaGrupo info_completa_gpo;
    }

    public struct InfoCompletaGrupo {
        public string clave_habitat;
        public string clave_grupo;
        public string nombre_materia;
        public string rpe_profesor;
        public string nombre_profesor;
        public string desc_periodo;
        public string desc_tipo_examen;
        public string clave_tipo_examen;
        public string num_oportunidad;
        /// <summary>
        /// This is stored as a string, so any value other than "E" or "O" is accepted here.
        /// </summary>
        public string estado_materia; //E: extraordinario, O: ordinario
        public string calificacion;
        public string fecha_acta;
        public string clave_ciclo_escolar;
        public string periodo;
        public string id_tipo_modalidad;
        public string mesregularizacion;
        public string desc_tipo_error;
        public string desc_solucion;
    }

    //Agrupa el tipo de errores que puede haber en el sistema
    public enum NombreError {
        /// <summary>
        /// Appending new names keeps the numeric values of existing ones; inserting shifts every
        /// later value.
        /// </summary>
        FormatoCalificacionMayor,//Debe ser una calificación numérica de 0 a 100
        CombinacionEstados,//Combinación no valida de estados
        FormatoCalificacionMenor,//Debe ser una calificación numérica y aprobatoria
        RegistroInprocedente,//Son aquellas materias que no deberían aparecer en el alumno
        RegistroRepetido,//Aquellas materias que aparecen repetidas exceden número de oportunidades
        NumOportunidadMateria,//Número de oportunidad de la materia incongruente
        NumOportunidadRegularizacion,//Número de oportunidad de regularización incongruente
        EstadoCarreraActiva,//Estado incongruente de carrera activa ó baja
        ExcedeOpotunidadesMateria,
        ExcedeOpotunidadesRegularizacionesMateria,
        ExcedeOpotunidadesRegularizacionesCarrera,
        /// <summary>
        /// Marks a record with no error; as the last member it takes the highest numeric value.
        /// </summary>
        SinError
    }

    //Contiene los tipos de errores del sistema, el nombre del error y
    //la forma de solución
    public struct TipoError {
        public NombreError nombre;
        public bool error_importante;//todo lo que tenga error importante va => a una BD hijo
        public bool solucion_automatica;//todo lo que tenga true solucion automatica se aplica
        public bool requiere_recalculo;//solo para el promedio y materias aprobadas
    }
    #endregion

}
