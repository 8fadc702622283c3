/*
 * Converts enum values to and from text. A value's text is the first EnumMember value or XmlEnum
 * name on its member, or else its declared name. Parsing scans every value of the target type for
 * an exact, case-sensitive match with that text.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Dalrazo.Utilidades
{
    public static class Enumeradores
    {
        public static string ValorEnum(this Enum p_valor)
        {
            var t_tipo = p_valor.GetType();
            var t_nombreValor = Enum.GetName(t_tipo, p_valor);
            var t_infoMiembro = t_tipo.GetMember(t_nombreValor)[0];
            // EnumMember values come before XmlEnum names, so when a member carries both
            // attributes, the EnumMember value wins.
            var t_nombresMiembrosEnumerado = t_infoMiembro.GetCustomAttributes(typeof(EnumMemberAttribute), false).Cast<EnumMemberAttribute>().Select(p_enumMember => p_enumMember.Value).Concat(
                                             t_infoMiembro.GetCustomAttributes(typeof(XmlEnumAttribute), false).Cast<XmlEnumAttribute>().Select(p_xmlEnum => p_xmlEnum.Name));
            var t_valorMiembro = t_nombresMiembrosEnumerado.FirstOrDefault();

            return t_valorMiembro ?? t_nombreValor;
        }

        public static T MapeaEnum<T>(this string p_valor) where T : struct, Enum
        {
            foreach (var t_valorEnumeracion in Enum.GetValues(typeof(T)).Cast<T>())
            {
                if (t_valorEnumeracion.ValorEnum() == p_valor)
                    return t_valorEnumeracion;
            }

            // Reached only when no value's text equals the input, which includes a null input,
            // since ValorEnum never yields null here.
            throw new ArgumentException();
        }
        
        public static Object MapeaEnum(this string p_valor, Type p_tipo)
        {
            foreach (var t_valorEnumeracion in Enum.GetValues(p_tipo).Cast<Enum>())
            {
                if (t_valorEnumeracion.ValorEnum() == p_valor)
                    return t_valorEnumeracion;
            }

            throw new ArgumentException();
        }
        
        /// <summary>
        /// Converts between two enum types through their shared text, so a value maps to whichever
        /// member of T has the same EnumMember, XmlEnum or plain name, and ArgumentException
        /// results if none has it.
        /// </summary>
        public static T MapeaEnum<T>(this Enum p_valor) where T : struct, Enum => 
            p_valor.ValorEnum().MapeaEnum<T>();
    }
}
