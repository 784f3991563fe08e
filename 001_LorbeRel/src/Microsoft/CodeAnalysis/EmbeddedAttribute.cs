/*
 * An empty internal attribute class that serves only as a marker.
 */
namespace Microsoft.CodeAnalysis;

internal sealed class EmbeddedAttribute : System.Attribute;
