/*
 * Fills '{Name}' placeholders in templates with values taken either from an object's public
 * properties through reflection or from name/value pairs. Every form ends in a fold that replaces
 * each placeholder in turn, ignoring case.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrazo.Utilidades
{
    public static class InterpolacionDeCadenas
    {
        public static string Interpola(this string p_cadena, Object p_valores)
        {
          var t_tipo = p_valores.GetType();
          var t_propiedades = t_tipo.GetProperties();

          return Interpola(p_cadena, t_propiedades.Select(p_propiedad => (p_propiedad.Name, p_propiedad.GetValue(p_valores))));
        }
        
        public static string Interpola(this string p_cadena, IEnumerable<(string Nombre, Object Valor)> p_valores) =>
            Interpola(p_valores, p_cadena);
        
        public static string Interpola(this IEnumerable<(string Nombre, Object Valor)> p_valores, string p_cadena)
        {
          // Each pair rewrites the running result, and Convert.ToString turns null values into
          // empty text. Example: pairs (id, 7) then (ID2, x) turn "{Id}-{id2}" first into
          // "7-{id2}" and then into "7-x".
          return p_valores.Aggregate(p_cadena, 
                                           (p_resultado, p_propiedad) => p_resultado.Replace(@"{" + p_propiedad.Nombre + @"}", Convert.ToString(p_propiedad.Valor), StringComparison.OrdinalIgnoreCase));
        }
        
        public static (string, string) Interpola(this Object p_valores, string p_cadena1, string p_cadena2)
        {
          // The property pairs form a lazy sequence that both folds enumerate, so GetValue runs
          // once per property for each of the two templates.
          var t_valores = p_valores.GetType().GetProperties().Select(p_propiedad => (p_propiedad.Name, p_propiedad.GetValue(p_valores))); 
          return Interpola(t_valores, p_cadena1, p_cadena2);
        }
        
        public static (string, string) Interpola(this IEnumerable<(string Nombre, Object Valor)> p_valores, string p_cadena1, string p_cadena2)
        {
          var t_resultado1 = p_valores.Aggregate(p_cadena1, 
                                           (p_resultado, p_elemento) => p_resultado.Replace(@"{" + p_elemento.Nombre + @"}", Convert.ToString(p_elemento.Valor), StringComparison.OrdinalIgnoreCase));
          var t_resultado2 = p_valores.Aggregate(p_cadena2, 
                                           (p_resultado, p_elemento) => p_resultado.Replace(@"{" + p_elemento.Nombre + @"}", Convert.ToString(p_elemento.Valor), StringComparison.OrdinalIgnoreCase));
          return (t_resultado1, t_resultado2);
        }
    }
}
