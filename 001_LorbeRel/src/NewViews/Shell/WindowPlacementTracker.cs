/*
 * Stores a window's Win32 placement in app settings when the window closes, and reapplies it when
 * the window starts. StartTracking hooks two events. Closing reads the placement through user32
 * and writes it in a settings Save callback. SourceInitialized applies the stored placement. It is
 * applied minimized and hidden when StartMinimized is set and IsRestarted is false; otherwise a
 * saved minimized state is shown normal. Exceptions from the native calls are logged and
 * swallowed.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using LorbeRel.Core.Interfaces.Settings;
using LorbeRel.Core.Interfaces.Startup;
using LorbeRel.Core.Models.Settings;
using LorbeRel.Logging;
using LorbeRel.Logging.Abstractions;
namespace LorbeRel.NewViews.Shell;
public class WindowPlacementTracker
{
	private const int SW_SHOWNORMAL = 1;

	private const int SW_SHOWMINIMIZED = 2;

	private readonly ILog _log = LogProvider.GetCurrentClassLogger();

	private readonly IAppSettingsManager _settings;

	private readonly IStartupArgumentsAccessor _startupArgumentsAccessor;

	[DllImport("user32.dll", EntryPoint = "SetWindowPlacement")]
	private static extern bool SetWindowPlacement(nint hWnd, [In] WindowPlacement lpwndpl);

	[DllImport("user32.dll", EntryPoint = "GetWindowPlacement")]
	private static extern bool GetWindowPlacement(nint hWnd, [In][Out] WindowPlacement lpwndpl);

	public WindowPlacementTracker(IAppSettingsManager settings, IStartupArgumentsAccessor startupArgumentsAccessor)
	{
		_settings = settings;
		_startupArgumentsAccessor = startupArgumentsAccessor;
	}

	public void StartTracking(Window window)
	{
		// SourceInitialized fires once the HWND exists, so the interop handle is valid and
		// placement lands before first display.
		window.SourceInitialized += SetWindowPlacement;
		window.Closing += SaveWindowPlacement;
	}

	private void SaveWindowPlacement(object sender, CancelEventArgs e)
	{
		Window window = (Window)sender;
		_settings.Save(delegate(SettingsDto s)
		{
			s.WindowPlacement = GetWindowPlacement(window);
		});
	}

	private void SetWindowPlacement(object sender, EventArgs eventArgs)
	{
		Window window = (Window)sender;
		if (_settings.Get().StartMinimized && !_startupArgumentsAccessor.IsRestarted)
		{
			window.WindowState = WindowState.Minimized;
			window.Visibility = Visibility.Hidden;
			SetWindowPlacement(window, restoreFromMinimizedState: false);
		}
		else
		{
			SetWindowPlacement(window, restoreFromMinimizedState: true);
		}
	}

	private void SetWindowPlacement(Window window, bool restoreFromMinimizedState)
	{
		WindowPlacement windowPosition = _settings.Get().WindowPlacement;
		// With nothing saved yet, the window keeps its default size and position.
		if (windowPosition?.NormalPosition != null)
		{
			SetWindowPlacement(window, windowPosition, restoreFromMinimizedState);
		}
	}

	private WindowPlacement GetWindowPlacement(Window window)
	{
		WindowPlacement windowPlacement = new WindowPlacement();
		try
		{
			// On failure the empty placement is still returned and saved.
			GetWindowPlacement(new WindowInteropHelper(window).Handle, windowPlacement);
		}
		catch (Exception exception)
		{
			_log.Error("Failed to get window placement.", exception);
		}
		return windowPlacement;
	}

	private void SetWindowPlacement(Window window, WindowPlacement placement, bool restoreFromMinimizedState)
	{
		try
		{
			// Win32 requires Length to hold the structure size; Flags is cleared so stored flags
			// are not reapplied.
			placement.Length = Marshal.SizeOf(typeof(WindowPlacement));
			placement.Flags = 0;
			if (restoreFromMinimizedState)
			{
				// Only minimized becomes normal; any other saved state, such as maximized, is kept.
				placement.ShowCommand = placement.ShowCommand == SW_SHOWMINIMIZED ? SW_SHOWNORMAL : placement.ShowCommand;
			}
			else
			{
				// Overrides any saved state, even maximized, so the window stays minimized.
				placement.ShowCommand = SW_SHOWMINIMIZED;
			}
			SetWindowPlacement(new WindowInteropHelper(window).Handle, placement);
		}
		catch (Exception exception)
		{
			_log.Error("Failed to set window placement.", exception);
		}
	}
}
