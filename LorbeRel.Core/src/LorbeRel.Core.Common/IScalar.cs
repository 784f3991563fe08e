/*
 * Declares a source of a single value of type T, read by calling Value.
 */
namespace LorbeRel.Core.Common
{
    public interface IScalar<out T>
    {
        T Value();
    }
}
