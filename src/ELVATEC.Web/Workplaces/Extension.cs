/*
 * ToStringOrEmpty returns "" for null instead of calling ToString. IsOf counts a type as matching
 * when it is equal, or when it is an Entity Framework dynamic proxy whose direct base type
 * matches.
 */
using System;

namespace ELVATEC.Web.Workplaces
{
    public static class Extension
    {
        public static string ToStringOrEmpty(this object value)
        {
            if (value != null)
            {
                return value.ToString();
            }
            return "";
        }
    }

    public static class TypesExtensions
    {
        public static bool IsOf(this System.Type t, System.Type t2)
        {
            return t == t2 || (t.Namespace == "System.Data.Entity.DynamicProxies" && t.BaseType == t2);
        }

        public static bool IsOf<T>(this System.Type t)
        {
            return t == typeof(T) || (t.Namespace == "System.Data.Entity.DynamicProxies" && t.BaseType == typeof(T));
        }
    }
}
