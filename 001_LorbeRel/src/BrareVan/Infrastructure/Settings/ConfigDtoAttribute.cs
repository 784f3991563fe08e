/*
 * Declares attributes that tag classes and properties with a key, an optional prefix and an
 * optional bind value.
 */
#nullable enable
using System;

namespace BrareVan.Infrastructure.Settings;

[AttributeUsage(AttributeTargets.Class)]
internal class ConfigDtoAttribute : Attribute
{
    /// <summary>
    /// A class must always supply Key, while a property's Key may be left null.
    /// </summary>
    public required string Key { get; init; }
    public string? Prefix { get; init; }
    public string? Bind { get; init; }
}

[AttributeUsage(AttributeTargets.Property)]
internal class ConfigPropertyAttribute : Attribute
{
    public string? Key { get; init; }
    public string? Prefix { get; init; }
    public string? Bind { get; init; }
}
