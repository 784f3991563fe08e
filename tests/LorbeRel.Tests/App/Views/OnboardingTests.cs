/*
 * Walks the onboarding conductor through all of its steps inside a parent conductor, and checks
 * that the final Next closes it.
 */
using System.Threading.Tasks;
using Autofac;
using Caliburn.Micro;
using LorbeRel.Application.ViewModels.LeapOnboarding;
using LorbeRel.Application.ViewModels.LeapOnboarding.Steps;
using Xunit;

namespace LorbeRel.Tests.App.Views;

public class OnboardingTests
{
    [Fact]
    public async Task OnboardingStartsAtTheFirstStepAndClosesAfterTheLast()
    {
        // The parent conductor gives onboarding something to be closed from; the test expects the
        // parent to have no active item at the end.
        var shell = new Conductor<object>();
        var onboarding = MeshnetTests.Build().Item1.Resolve<MainViewModel>();
        await ((IActivate)shell).ActivateAsync();
        await shell.ActivateItemAsync(onboarding);
        Assert.IsType<ConnectionViewModel>(onboarding.ActiveItem);

        await onboarding.Next();
        Assert.IsType<QuestionnaireViewModel>(onboarding.ActiveItem);

        // Steps 0 and 1 are already visited, so this loop reaches the last item. With five items,
        // for example, it calls Next three times and ends on index 4.
        for (var step = 2; step < onboarding.Items.Count; step++)
        {
            await onboarding.Next();
        }
        Assert.IsType<ReadyToConnectViewModel>(onboarding.ActiveItem);
        await onboarding.Next();
        Assert.Null(shell.ActiveItem);
    }
}
