/*
 * Replaces only the last ordinal occurrence of a substring, returning the input unchanged when it
 * does not occur.
 */
using System;
using System.Collections.Generic;

namespace Dalrazo.Utilidades
{
    public static class ReemplazoDeCandenas
    {
        public static string ReemplazaUltima(this string p_origen, string p_busqueda, string p_reemplazo)
        {
            var t_indice = p_origen.LastIndexOf(p_busqueda, StringComparison.Ordinal);

            if (t_indice == -1)
                return p_origen;
            
            // Example: "a.b.c" with "." replaced by "-" gives "a.b-c".
            return p_origen.Remove(t_indice, p_busqueda.Length).Insert(t_indice, p_reemplazo);
        }
    }
}
