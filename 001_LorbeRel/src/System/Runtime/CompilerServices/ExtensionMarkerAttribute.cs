/*
 * Declares an internal attribute, allowed once per target and not inherited, that records a single
 * name string passed to its primary constructor.
 */
namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Delegate, AllowMultiple = false, Inherited = false)]
    internal sealed class ExtensionMarkerAttribute(string name) : Attribute
    {
        public string Name { get; } = name;
    }
}
