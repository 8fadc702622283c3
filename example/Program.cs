/*
 * Console demo that calls each helper from the Dalrazo.Textos and Dalrazo.Utilidades namespaces
 * once and prints each result with a label. It covers file-name cleanup, attribute lookup, enum
 * name mapping, exception tracing, and string templating and matching.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Dalrazo.Textos;
using Dalrazo.Utilidades;

namespace Dalrazo.Ejemplo
{
    /// <summary>
    /// The three members use the three sources of a serialized name: an EnumMember value, an
    /// XmlEnum value and a plain member name.
    /// </summary>
    public enum Color { [EnumMember(Value = "rojo")] Rojo, [XmlEnum("verde")] Verde, Azul }

    /// <summary>
    /// Green carries the same serialized name as Color.Verde, which is what lets Color.Verde be
    /// mapped onto Green below.
    /// </summary>
    public enum Colour { Red, [EnumMember(Value = "verde")] Green }

    [Serializable]
    public class Documento { }

    public static class Program
    {
        public static void Main()
        {
            Console.WriteLine("EliminaCaracteresInvalidos: " + Archivos.EliminaCaracteresInvalidos("informe/2024.txt"));
            Console.WriteLine("ReemplazaCaracteresInvalidos: " + Archivos.ReemplazaCaracteresInvalidos("_", "informe/2024.txt"));
            Console.WriteLine("GetCustomAttributes<SerializableAttribute>: " + String.Join(", ", typeof(Documento).GetCustomAttributes<SerializableAttribute>(false)));
            Console.WriteLine("ValorEnum: " + Color.Rojo.ValorEnum() + ", " + Color.Verde.ValorEnum() + ", " + Color.Azul.ValorEnum());
            Console.WriteLine("MapeaEnum<Color>: " + "rojo".MapeaEnum<Color>());
            Console.WriteLine("MapeaEnum(typeof(Color)): " + "Azul".MapeaEnum(typeof(Color)));
            Console.WriteLine("MapeaEnum<Colour>: " + Color.Verde.MapeaEnum<Colour>());

            // Trazar writes through Trace, so a console listener is registered first or its output
            // would not appear.
            Trace.Listeners.Add(new ConsoleTraceListener());
            Console.WriteLine("Trazar:");
            new InvalidOperationException("Fallo externo", new ArgumentException("Fallo interno")).Trazar();

            Console.WriteLine("Interpola: " + "Hola {nombre}, tienes {Edad} años".Interpola(new { Nombre = "Ana", Edad = 30 }));
            Console.WriteLine("Interpola (dos cadenas): " + new { Nombre = "Ana" }.Interpola("De: {Nombre}", "Para: {Destino}"));
            Console.WriteLine("ReemplazaUltima: " + "uno, dos, tres".ReemplazaUltima(", ", " y "));
            Console.WriteLine("OracleLike: " + "Madrid".OracleLike("m%d") + ", " + "Madrid".OracleLike("%d_"));
        }
    }
}
