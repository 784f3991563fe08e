namespace LorbeRel.Application.ViewModels.InAppNotifications.DynamicModels;

/// <summary>
/// Content of a dynamic in-app notification; the layout depends on whether it has an image.
/// </summary>
public class DynamicContent
{
    public string Image { get; init; }

    public bool HasImage => !string.IsNullOrEmpty(Image);
}
