using System;
using System.ComponentModel;
using System.Reflection;

namespace Wellazo.Attributes
{
    public static class EnumExtensions
    {
        /// <summary>
        /// 枚举值的 [Description] 说明；没有说明时为其名称。
        /// </summary>
        public static string ToString2(this Enum e)
        {
            // Combined flags and undefined values have no matching field, so their ToString text
            // is returned. For example, an undefined 5 gives "5".
            var field = e.GetType().GetField(e.ToString());
            return field?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? e.ToString();
        }
    }
}
