using Caliburn.Micro;
using LorbeRel.Application.ViewModels.OnboardingPromotional.Steps;

namespace LorbeRel.Application.ViewModels.OnboardingPromotional;

/// <summary>
/// The promotional onboarding flow. It shows one step at a time, starting with the first; Next moves on, and the flow closes after the last.
/// </summary>
public class MainViewModel : Conductor<IScreen>.Collection.OneActive
{
    public MainViewModel()
    {
        Items.AddRange(new IScreen[] { new ConnectionViewModel(), new ChooseSpecificLocationViewModel() });
    }

    public Task Next()
    {
        var next = Items.IndexOf(ActiveItem) + 1;
        return next < Items.Count ? ActivateItemAsync(Items[next]) : TryCloseAsync();
    }

    protected override Task OnInitializedAsync(CancellationToken cancellationToken) =>
        ActivateItemAsync(Items[0], cancellationToken);
}
