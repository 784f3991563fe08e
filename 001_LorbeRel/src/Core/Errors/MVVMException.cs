namespace LorbeRel.Core.Errors;

/// <summary>
/// A view's action failed; carries the trail of elements from the root to the one that invoked it.
/// </summary>
public class MVVMException : Exception
{
    public MVVMException(string message, Exception innerException, string elementHistory)
        : base(message, innerException)
    {
        ElementHistory = elementHistory;
    }

    public string ElementHistory { get; }
}
