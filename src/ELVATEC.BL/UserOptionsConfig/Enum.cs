using System;
using System.ComponentModel;
using System.Linq;

namespace ELVATEC.BL.UserOptionsConfig
{
    /// <summary>
    /// Conversion of an option value to an enumeration member
    /// </summary>
    /// <typeparam name="T">Enumeration type</typeparam>
    public static class Enum<T> where T : struct
    {
        /// <summary>
        /// Returns the member named by <paramref name="value"/> (name, number or [Description] text), or the default member
        /// </summary>
        public static T ParseSafe(string value)
        {
            T result;
            if (string.IsNullOrEmpty(value))
                return default(T);
            // TryParse also accepts numbers; IsDefined rejects a parsed value that is no declared
            // member, e.g. "99".
            if (Enum.TryParse(value.Trim(), true, out result) && Enum.IsDefined(typeof(T), result))
                return result;
            foreach (var field in typeof(T).GetFields().Where(f => f.IsLiteral))
            {
                var description = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
                // Description match is exact and case-sensitive against the untrimmed value,
                // unlike the name match above.
                if (description != null && description.Description == value)
                    return (T)field.GetValue(null);
            }
            return default(T);
        }
    }
}
