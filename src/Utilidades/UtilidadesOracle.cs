using System;

namespace Dalrazo.Utilidades
{
    public static class UtilidadesOracle
    {
        /// <summary>
        /// Single characters are compared as strings so that the current culture's case rules
        /// apply.
        /// </summary>
        private static bool Iguales(char p_caracter1, char p_caracter2)
        {
        var t_caracter1 = new String(p_caracter1, 1);
        var t_caracter2 = new String(p_caracter2, 1);

          return String.Equals(t_caracter1, t_caracter2, StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Like SQL LIKE: '%' matches any run, '_' matches exactly one character, and a backslash
        /// escapes '%', '_' or '\'. Comparison ignores case, and null text never matches.
        /// </summary>
        public static bool OracleLike(this string p_texto, string p_patron)
        {
            if (p_texto == null)
                return false;

            unsafe
            {
                // Pinned strings end in '\0', and every loop stops there, so an embedded '\0' ends
                // the text or pattern early.
                fixed (char* t_cadena = p_texto, 
                             t_expresion = p_patron,
                             t_nuevo = string.Empty,
                             t_apoyo = string.Empty)
                {
                    bool t_extendido = false;

                    char* t_iteradorCadena = t_cadena;
                    char* t_iteradorExpresion = t_expresion; 
                    // t_iteradorNuevo holds the pattern position of the last '%' run.
                    // t_iteradorApoyo holds the text position where that run's literal was found,
                    // for backtracking.
                    char* t_iteradorNuevo = t_nuevo;
                    char* t_iteradorApoyo = t_apoyo;

                    while (*t_iteradorExpresion != '\0')
                    {
                        // A run such as "%_" needs at least one character, and '%' only sets the
                        // flag.
                        while (*t_iteradorExpresion == '%' || *t_iteradorExpresion == '_')
                        {
                            if (*t_iteradorExpresion == '%')
                            {
                                t_extendido = true;
                            }

                            // El caracter '_' consume un caracter y avanza el cursor de la cadena:

                            if (*t_iteradorExpresion == '_')
                            {
                                // Si la cadena terminó, el '_' no tiene caracter que consumir:

                                if (*t_iteradorCadena == '\0')
                                    return false;

                                t_iteradorCadena++;
                            }

                            // Apuntamos al último caracter expandido, que es un '_' o un '%':

                            if (t_extendido)
                            {
                                // Saved only after a '%', so a later mismatch retries from this
                                // wildcard.
                                t_iteradorNuevo = t_iteradorExpresion;
                            }

                            t_iteradorExpresion++;
                        }

                        // Busca uno a uno los caracteres. Si encuentra un caracter de escape, evita que el siguiente
                        // caracter sea interpretado como de control:

                        if (*t_iteradorExpresion == '\\' && (t_iteradorExpresion[1] == '%' || t_iteradorExpresion[1] == '_' || t_iteradorExpresion[1] == '\\'))
                            t_iteradorExpresion++;

                        if (t_extendido)
                        {
                            // After '%', text is skipped up to the first character equal to the
                            // next pattern literal.
                            while (*t_iteradorCadena != '\0' && !Iguales(*t_iteradorExpresion, *t_iteradorCadena))
                                t_iteradorCadena++;

                            // Revisa los fines de cadena (final sin explansión, con explansión abierta o con explansión cerrada):

                            if (*t_iteradorCadena == '\0' && *t_iteradorExpresion == '\0')
                                return true;
                            else if (*t_iteradorCadena == '\0' && *t_iteradorExpresion != '\0')
                                return false;

                            // Empieza a apuntar al primer caracter luego de la terminación:

                            t_iteradorApoyo = t_iteradorCadena;

                            // Deja el estado de extenión para la próxima iteración:

                            t_extendido = false;
                        }

                        // Si la expresión y la cadena terminaron juntas (ej. tras un '_' final), coinciden:

                        if (*t_iteradorExpresion == '\0' && *t_iteradorCadena == '\0')
                            return true;

                        // Evalúa si la expresión tiene un caracter formado por dos símbolos (ej. '_A') y se compara contra otro
                        // igual en la cadena (ej. 'BA'). Aquí el '_' se resuelve contra 'B' funcionando como expandido pero avanzando
                        // el cursor (hay una resolución arriba) y se compara el último símblo 'A'

                        if (!Iguales(*t_iteradorExpresion, *t_iteradorCadena) || (t_iteradorExpresion[1] == '\0' && t_iteradorCadena[1] != '\0'))
                        {
                            // Al encontrar que no hay coincidencia y ni explansion final
                            // no podemos continuar comparando
                                
                            if (*t_iteradorApoyo == '\0' || t_iteradorApoyo[1] == '\0')
                            {
                                // No text is left after the previous anchor, so no later start
                                // exists and the match fails.
                                return false;
                            }

                            // Retrocede en la cadena hasta donde se abrió la última 
                            // expansión y retoma desde ahí las comparaciones activando
                            // el estado de extendido:

                            t_iteradorCadena = t_iteradorApoyo;
                            // Resets to the wildcard. The increments below move the text one past
                            // the old anchor and the pattern back to the literal.
                            t_iteradorExpresion = t_iteradorNuevo;
                            t_extendido = true;
                        }

                        t_iteradorCadena++;
                        t_iteradorExpresion++;
                    }

                    // The pattern is exhausted, so it matches only when the text is too; "ab"
                    // against "a" fails.
                    return *t_iteradorCadena == '\0';
                }
            }
        }
    }
}
