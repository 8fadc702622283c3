/*
 * Writes an exception and each of its inner exceptions to the trace listeners as one block. Each
 * gets its type name, message and stack trace, separated by rows of '>'.
 */
using System;
using System.Diagnostics;

namespace Dalrazo.Utilidades
{
    public static class ExcepcionesExtensiones
    {
        public static void Trazar(this Exception p_excepcion)
        {
            var t_cadena = ">>> EXCEPCION\r\n"
                         + ">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>";

            // Walks the InnerException chain from the outermost exception inward until it reaches
            // null.
            for (var t_ex = p_excepcion; t_ex != null; t_ex = t_ex.InnerException)
            {
                t_cadena += "\r\n    TIPO: " + t_ex.GetType().Name
                          + "\r\n    MENSAJE: " + t_ex.Message
                          + "\r\n    STACKTRACE: " + t_ex.StackTrace
                          + "\r\n>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>";
            }

            Trace.WriteLine(t_cadena);
        }
    }
}
