/*
 * Extension methods that convert a string or int to a value of enum type T, returning the caller's
 * default when the input names no member and equals no member's value.
 */
using System;
using System.Reflection;

namespace ELVATEC.BL.Helpers
{
    public static class enumExt
    {
        public static T ParseToEnum<T>(this string value, T defaultValue)
        {  
            // A string matches only an exact, case-sensitive member name, so numeric text such as
            // "2" falls through to the else branch.
            if (Enum.IsDefined(typeof(T), value))
            {
                return (T)Enum.Parse(typeof(T), value);
            }
            else
            {
                int i; 
                // Numeric text is accepted only if some member has that value.
                if (Int32.TryParse(value, out i) && Enum.IsDefined(typeof(T), i))
                {
                    return (T)Enum.ToObject(typeof(T), i);
                }
                else 
                {
                    return defaultValue;
                }
            }
        }


        public static T ParseToEnum<T>(this int value, T defaultValue)
        {  
            if (Enum.IsDefined(typeof(T), value))
            {
                return (T)Enum.ToObject(typeof(T), value);
            }
            else
            {
                return defaultValue;
            }
        }
    }
}
