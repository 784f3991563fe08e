namespace LorbeRel.Core.Interfaces.Resiliency
{
    /// <summary>
    /// A list of base URLs walked in turn when one fails.
    /// </summary>
    public interface IUrlRotation
    {
        string Current { get; }

        bool MoveNext();
    }
}
