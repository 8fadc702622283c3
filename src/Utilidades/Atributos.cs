/*
 * Adds a generic overload that returns a type's attributes of one kind already cast to that kind.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrazo.Utilidades
{
    public static class AtributosExtensiones
    {
        public static IEnumerable<A> GetCustomAttributes<A>(this Type type, bool inherit) where A : Attribute =>
            type.GetCustomAttributes(typeof(A), inherit).Cast<A>();
    }
}
