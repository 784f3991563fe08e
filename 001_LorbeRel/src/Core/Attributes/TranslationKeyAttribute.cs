using System;
using LorbeRel.Resources;

namespace LorbeRel.Core.Attributes
{
    /// <summary>
    /// Names the translation key of the text shown for an enum value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TranslationKeyAttribute : Attribute
    {
        public TranslationKeyAttribute(TranslationKeys key)
        {
            Key = key;
        }

        public TranslationKeys Key { get; }
    }
}
