using System;
using System.Reflection;
using BrareVan.UI.Localization.Extensions;
using LorbeRel.Core.Attributes;
using LorbeRel.Core.Extensions;

namespace LorbeRel.Core.Models.Localization;

public static class EnumTranslationExtensions
{
    /// <summary>
    /// The text of the key the value's TranslationKeyAttribute names; a value without one is translated
    /// by its own name.
    /// </summary>
    public static string GetTranslation(this Enum value) =>
        value.GetType().GetField(value.ToString())?.GetCustomAttribute<TranslationKeyAttribute>()?.Key.GetValue() ?? value.GetEnumValue();
}
