/*
 * Publishes the app's lifetime events through an EventSource named "BrareVan-App", and callers
 * reach it through the static Log instance. Most events come in Start/Stop pairs whose ids are
 * consecutive and whose names end in Start and Stop. By EventSource convention, such pairs let
 * listeners treat them as one activity and measure how long it took. Every event carries the
 * Lifetime keyword, so a listener must enable that keyword, or all keywords, to receive anything.
 */
using System.Diagnostics.Tracing;

namespace LorbeRel.Trace;

[EventSource(Name = "BrareVan-App")]
internal class AppTrace : EventSource
{
    public class Keywords
    {
        /// <summary>
        /// Keywords are bit flags that listeners filter on, so any keyword added later needs a
        /// distinct power of two.
        /// </summary>
        public const EventKeywords Lifetime = (EventKeywords)2;
    }

    /// <summary>
    /// Callers write every event through this one instance created at type initialisation.
    /// </summary>
    public static AppTrace Log { get; } = new AppTrace();

    /// <summary>
    /// Each Event attribute id must equal the id passed to WriteEvent, or EventSource reports a
    /// mismatch. Ids need not be contiguous, as the gaps at 7–8, 27–29 and 33 show.
    /// </summary>
    [Event(1, Keywords = Keywords.Lifetime, Level = EventLevel.Informational)]
    internal void SandboxInitializeStart() => WriteEvent(1);

    [Event(2, Keywords = Keywords.Lifetime, Level = EventLevel.Informational)]
    internal void SandboxInitializeStop() => WriteEvent(2);

    [Event(3, Keywords = Keywords.Lifetime, Level = EventLevel.Informational)]
    internal void DIBuildStart() => WriteEvent(3);

    [Event(4, Keywords = Keywords.Lifetime, Level = EventLevel.Informational)]
    internal void DIBuildStop() => WriteEvent(4);

    [Event(5, Keywords = Keywords.Lifetime, Level = EventLevel.Informational)]
    internal void AfterInitStart() => WriteEvent(5);

    [Event(6, Keywords = Keywords.Lifetime, Level = EventLevel.Informational)]
    internal void AfterInitStop() => WriteEvent(6);

    [Event(9, Keywords = Keywords.Lifetime, Level = EventLevel.Informational)]
    internal void BeforeStartupStart() => WriteEvent(9);

    [Event(10, Keywords = Keywords.Lifetime, Level = EventLevel.Informational)]
    internal void BeforeStartupStop() => WriteEvent(10);

    [Event(11, Keywords = Keywords.Lifetime, Level = EventLevel.Informational)]
    internal void AfterStartupStart() => WriteEvent(11);

    [Event(12, Keywords = Keywords.Lifetime, Level = EventLevel.Informational)]
    internal void AfterStartupStop() => WriteEvent(12);

    [Event(13, Keywords = Keywords.Lifetime, Level = EventLevel.Informational)]
    internal void SettingsMigrateStart() => WriteEvent(13);

    [Event(14, Keywords = Keywords.Lifetime, Level = EventLevel.Informational)]
    internal void SettingsMigrateStop() => WriteEvent(14);

    [Event(15, Keywords = Keywords.Lifetime, Level = EventLevel.Informational)]
    internal void BeforeShutdownStart() => WriteEvent(15);

    [Event(16, Keywords = Keywords.Lifetime, Level = EventLevel.Informational)]
    internal void BeforeShutdownStop() => WriteEvent(16);

    [Event(17, Keywords = Keywords.Lifetime, Level = EventLevel.Informational)]
    internal void BeforeDisplayRootViewStart() => WriteEvent(17);

    [Event(18, Keywords = Keywords.Lifetime, Level = EventLevel.Informational)]
    internal void BeforeDisplayRootViewStop() => WriteEvent(18);

    [Event(19, Keywords = Keywords.Lifetime, Level = EventLevel.Informational)]
    internal void InvokeWithArgsStart() => WriteEvent(19);

    [Event(20, Keywords = Keywords.Lifetime, Level = EventLevel.Informational)]
    internal void InvokeWithArgsStop() => WriteEvent(20);

    [Event(21, Keywords = Keywords.Lifetime, Level = EventLevel.Informational)]
    internal void TranslationManagerCreateStart() => WriteEvent(21);

    [Event(22, Keywords = Keywords.Lifetime, Level = EventLevel.Informational)]
    internal void TranslationManagerCreateStop() => WriteEvent(22);

    [Event(23, Keywords = Keywords.Lifetime, Level = EventLevel.Informational)]
    internal void ContainerDispooseStart() => WriteEvent(23);

    [Event(24, Keywords = Keywords.Lifetime, Level = EventLevel.Informational)]
    internal void ContainerDispooseStop() => WriteEvent(24);

    [Event(25, Keywords = Keywords.Lifetime, Level = EventLevel.Informational)]
    internal void AppArgsHandlerDispooseStart() => WriteEvent(25);

    [Event(26, Keywords = Keywords.Lifetime, Level = EventLevel.Informational)]
    internal void AppArgsHandlerDispooseStop() => WriteEvent(26);

    /// <summary>
    /// The step name travels as the payload, so one id covers every shutdown step. Listeners pair a
    /// Start with its Stop by the same step string.
    /// </summary>
    [Event(30, Keywords = Keywords.Lifetime, Level = EventLevel.Informational)]
    internal void ShutdownStepStart(string step) => WriteEvent(30, step);

    [Event(31, Keywords = Keywords.Lifetime, Level = EventLevel.Informational)]
    internal void ShutdownStepStop(string step) => WriteEvent(31, step);

    /// <summary>
    /// Both shutdown failure events use Error level, so a listener that enables only Error and
    /// above still receives them, unlike the Informational events.
    /// </summary>
    [Event(32, Keywords = Keywords.Lifetime, Level = EventLevel.Error)]
    internal void ShutdownStepError(string step, string message) => WriteEvent(32, step, message);

    [Event(34, Keywords = Keywords.Lifetime, Level = EventLevel.Error)]
    internal void ShutdownStepTimeout(string step) => WriteEvent(34, step);

    /// <summary>
    /// The enum is written as its int value, so listeners see a plain number, and renumbering
    /// AppExecuteStep changes how earlier traces read.
    /// </summary>
    [Event(100, Keywords = Keywords.Lifetime, Level = EventLevel.Informational)]
    internal void ExecuteStep(AppExecuteStep step) => WriteEvent(100, (int)step);
}
