using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace telnorix.Base
{
    /// <summary>
    /// An enum member with its description (e.g. an item of a combo box).
    /// </summary>
    public class EnumHelper<T> where T : struct
    {
        public EnumHelper(T value)
        {
            EnumValue = value;
            EnumDescription = ((Enum)(object)value).GetDescription();
        }

        public T EnumValue { get; private set; }

        public string EnumDescription { get; private set; }

        public override string ToString()
        {
            return EnumDescription;
        }
    }

    /// <summary>
    /// Enum members and their [Description] texts.
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// Gets every member of an enum with its description.
        /// </summary>
        public static List<EnumHelper<T>> GetEnumList<T>() where T : struct
        {
            List<EnumHelper<T>> result = new List<EnumHelper<T>>();
            foreach (T value in Enum.GetValues(typeof(T)))
            {
                result.Add(new EnumHelper<T>(value));
            }
            return result;
        }

        /// <summary>
        /// Gets the member whose description (or name) is the given text, else the default.
        /// </summary>
        public static T GetEnumMemberByDescription<T>(string description, T defaultValue) where T : struct
        {
            foreach (EnumHelper<T> item in GetEnumList<T>())
            {
                if (item.EnumDescription == description || item.EnumValue.ToString() == description)
                {
                    return item.EnumValue;
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// Gets the [Description] text of an enum member, else its name.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            FieldInfo field = value.GetType().GetField(value.ToString());
            if (field != null)
            {
                DescriptionAttribute[] attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attributes.Length > 0)
                {
                    return attributes[0].Description;
                }
            }
            return value.ToString();
        }
    }
}
