/*
 * Returns an enum value's DescriptionAttribute text, or its name when the member has none.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace LorbeRel.Core.Extensions
{
    public static class EnumExtensions
    {
        public static string GetDescription(this Enum value)
        {
            // A value with no named member, such as combined flags, finds no member and falls back
            // to ToString.
            var member = value.GetType().GetMember(value.ToString()).FirstOrDefault();
            var attribute = member?.GetCustomAttributes(typeof(DescriptionAttribute), false)
                .OfType<DescriptionAttribute>().FirstOrDefault();
            return attribute?.Description ?? value.ToString();
        }
    }
}
