namespace LorbeRel.Core.Extensions;

public static class EnumDescriptionExtensions
{
    /// <summary>
    /// The enum value whose description (EnumExtensions.GetDescription) is the given text, ignoring case;
    /// the enum's default value when none has it.
    /// </summary>
    public static T GetValueFromDescription<T>(this string description) where T : struct, Enum =>
        Enum.GetValues<T>().FirstOrDefault(value => string.Equals(value.GetDescription(), description, StringComparison.OrdinalIgnoreCase));
}
