using System;
using System.ComponentModel;
using System.Reflection;

namespace Renrebex.WinUtils.Utils
{
    public static class EnumUtils
    {
        /// <summary>
        /// The member's [Description] text, or its name when it has none.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            DescriptionAttribute description = field == null ? null : field.GetCustomAttribute<DescriptionAttribute>();
            return description != null ? description.Description : value.ToString();
        }
    }
}
