// Stands in for the LorbeRel controls library (LorbeRelControls): how the visibility converters map a value.
namespace LorbeRelControls.Converters
{
    public enum VisibilityConvertType
    {
        CollapsedWhenFalse,
        CollapsedWhenTrue,
        CollapsedWhenNull,
        CollapsedWhenNotNull
    }
}
