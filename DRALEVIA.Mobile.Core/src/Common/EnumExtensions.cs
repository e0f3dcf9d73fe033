using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;

namespace DRALEVIA.Mobile.Common
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The member's Description text, else its EnumMember value (the text the services send),
        /// else its name. A null value gives null.
        /// </summary>
        public static string GetStringValue(this Enum value)
        {
            if (value == null)
            {
                return null;
            }

            var name = value.ToString();
            var member = value.GetType().GetField(name);

            return member?.GetCustomAttribute<DescriptionAttribute>()?.Description
                ?? member?.GetCustomAttribute<EnumMemberAttribute>()?.Value
                ?? name;
        }

        /// <summary>
        /// The member whose name (any case) or GetStringValue text matches value; Enum.Parse's
        /// error for text that matches none.
        /// </summary>
        public static T Parse<T>(this string value) where T : struct, Enum
        {
            foreach (T member in Enum.GetValues(typeof(T)))
            {
                if (string.Equals(member.GetStringValue(), value, StringComparison.OrdinalIgnoreCase))
                {
                    return member;
                }
            }

            return (T)Enum.Parse(typeof(T), value, true);
        }
    }
}
