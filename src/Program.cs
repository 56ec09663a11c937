using System;
using System.Configuration;
using System.Windows.Forms;

namespace VerificarKardex
{
    static class Program
    {
        /// <summary>
        /// Punto de entrada. Con el argumento "bloques" abre la revisión por bloques; si no, la
        /// búsqueda por clave única.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            String cadena_conexion = ConfigurationManager.ConnectionStrings["VerificarKardex"].ConnectionString;
            if (args.Length > 0 && args[0] == "bloques")
                Application.Run(new FormPorBloques(cadena_conexion, Environment.UserName));
            else
                Application.Run(new FormInicioPruebas(cadena_conexion));
        }
    }
}
