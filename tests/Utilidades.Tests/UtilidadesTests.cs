/*
 * xUnit tests that pin down the behaviour of the same helpers. They cover file-name cleanup,
 * attribute lookup with and without inheritance, enum serialized names in both directions,
 * exception tracing through Trace listeners, placeholder interpolation, last-occurrence
 * replacement and an Oracle-style LIKE matcher. The small types declared here serve only as
 * fixtures.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Dalrazo.Textos;
using Dalrazo.Utilidades;
using Xunit;

namespace Dalrazo.Utilidades.Tests
{
    /// <summary>
    /// Inherited = true makes the attribute reachable from Derivada through Base when inherited
    /// lookup is requested, so the test can tell the two lookup modes apart.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class MarcaAttribute : Attribute { }

    [Marca, Serializable]
    public class Base { }

    public class Derivada : Base { }

    public enum Color { [EnumMember(Value = "rojo")] Rojo, [XmlEnum("verde")] Verde, Azul }

    /// <summary>
    /// Shares the serialized name "rojo" with Color.Rojo so mapping from one enum to the other can
    /// be tested.
    /// </summary>
    public enum Colour { [EnumMember(Value = "rojo")] Red }

    public class UtilidadesTests
    {
        [Fact]
        public void Archivos_LimpiaElNombre()
        {
            Assert.Equal("ab", Archivos.EliminaCaracteresInvalidos("a" + Path.GetInvalidFileNameChars()[0] + "b"));
            Assert.Equal("a_b", Archivos.ReemplazaCaracteresInvalidos("_", "a/b"));
        }

        [Fact]
        public void Atributos_SoloDelTipoYHeredadosSiSePide()
        {
            Assert.Single(typeof(Base).GetCustomAttributes<MarcaAttribute>(false));
            Assert.Empty(typeof(Derivada).GetCustomAttributes<MarcaAttribute>(false));
            Assert.Single(typeof(Derivada).GetCustomAttributes<MarcaAttribute>(true));
        }

        [Fact]
        public void ValorEnum_EnumMemberLuegoXmlEnumLuegoNombre()
        {
            Assert.Equal(new[] { "rojo", "verde", "Azul" }, new[] { Color.Rojo, Color.Verde, Color.Azul }.Select(p_valor => p_valor.ValorEnum()));
        }

        [Fact]
        public void MapeaEnum_PorNombreSerializado()
        {
            Assert.Equal(Color.Verde, "verde".MapeaEnum<Color>());
            Assert.Equal(Color.Azul, "Azul".MapeaEnum(typeof(Color)));
            Assert.Equal(Colour.Red, Color.Rojo.MapeaEnum<Colour>());
            // "Verde" is the member name, but the serialized name is "verde", so this expects
            // lookup to go by the serialized name alone.
            Assert.Throws<ArgumentException>(() => "Verde".MapeaEnum<Color>());
            Assert.Throws<ArgumentException>(() => "x".MapeaEnum(typeof(Color)));
        }

        [Fact]
        public void Trazar_EscribeLaExcepcionYLasInternas()
        {
            var t_escritor = new StringWriter();
            var t_oyente = new TextWriterTraceListener(t_escritor);
            // Trace.Listeners is process-wide, so the listener is removed in finally; otherwise it
            // would keep catching output from other tests even if Trazar throws.
            Trace.Listeners.Add(t_oyente);
            try
            {
                new InvalidOperationException("externa", new ArgumentException("interna")).Trazar();
                t_oyente.Flush();
            }
            finally
            {
                Trace.Listeners.Remove(t_oyente);
            }

            var t_traza = t_escritor.ToString();
            Assert.StartsWith(">>> EXCEPCION", t_traza);
            // Comparing positions checks the order: outer type, outer message, then inner type and
            // inner message.
            Assert.True(t_traza.IndexOf("TIPO: InvalidOperationException") < t_traza.IndexOf("MENSAJE: externa"));
            Assert.True(t_traza.IndexOf("MENSAJE: externa") < t_traza.IndexOf("TIPO: ArgumentException"));
            Assert.True(t_traza.IndexOf("TIPO: ArgumentException") < t_traza.IndexOf("MENSAJE: interna"));
        }

        [Fact]
        public void Interpola_LlenaPropiedadesSinDistinguirMayusculas()
        {
            // {Ciudad} has no matching property and is expected to stay as written.
            Assert.Equal("Ana tiene 30 {Ciudad}", "{nombre} tiene {EDAD} {Ciudad}".Interpola(new { Nombre = "Ana", Edad = 30 }));
            Assert.Equal("Ana", "{Nombre}".Interpola(new[] { ("Nombre", (Object)"Ana") }));
            Assert.Equal(("De Ana", "A {Otro}"), new { Nombre = "Ana" }.Interpola("De {Nombre}", "A {Otro}"));
        }

        [Fact]
        public void ReemplazaUltima_SoloLaUltimaOrdinal()
        {
            Assert.Equal("a-b+c", "a-b-c".ReemplazaUltima("-", "+"));
            Assert.Equal("abc", "abc".ReemplazaUltima("x", "+"));
            // Culture-sensitive comparison ignores the soft hyphen, so expecting the text
            // unchanged shows the search is ordinal.
            Assert.Equal("a\u00ADb", "a\u00ADb".ReemplazaUltima("ab", "X"));
        }

        /// <summary>
        /// The cases read as follows: % matches any run, _ matches exactly one character, the whole
        /// text must match, case is ignored, a backslash makes the next %, _ or backslash literal,
        /// and null text never matches. For example, "%d_" fails on Madrid because nothing follows
        /// the final d.
        /// </summary>
        [Theory]
        [InlineData("Madrid", "m%D", true)]
        [InlineData("Madrid", "%d_", false)]
        [InlineData("Madrid", "Madri", false)]
        [InlineData("Ma", "Ma_", false)]
        [InlineData("M%", @"M\%", true)]
        [InlineData(null, "%", false)]
        [InlineData("100%", @"%\%", true)]
        [InlineData(@"a\b", @"%\%", false)]
        [InlineData("a_b", @"%\_%", true)]
        [InlineData("aaa%", @"a%a\%", true)]
        [InlineData("x_%", @"_\_\%", true)]
        [InlineData(@"C:\tmp", @"%\\t%", true)]
        public void OracleLike_Comodines(string p_texto, string p_patron, bool p_esperado)
        {
            Assert.Equal(p_esperado, p_texto.OracleLike(p_patron));
        }
    }
}
