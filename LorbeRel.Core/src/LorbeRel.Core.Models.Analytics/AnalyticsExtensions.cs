/*
 * Gives enums their analytics text: the Description attribute, or else the member name.
 */
using System;
using LorbeRel.Core.Extensions;

namespace LorbeRel.Core.Models.Analytics
{
    public static class AnalyticsExtensions
    {
        public static string GetAnalyticsDescription(this Enum value)
        {
            return value.GetDescription();
        }
    }
}
