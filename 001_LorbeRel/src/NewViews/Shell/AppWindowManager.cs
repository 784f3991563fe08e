/*
 * Shows Caliburn view models as windows on the UI dispatcher, first bringing a hidden or minimized
 * main window back into view. ShowAsync opens a modeless window, optionally owned by the main
 * window as an overlay that follows its moves, and its task completes only when that window
 * closes. ShowDialogAsync flashes the taskbar and then runs the base modal dialog. Both raise
 * WindowShown with true when an overlay or dialog opens and false once it closes, so listeners can
 * track whether something covers the main window.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using Caliburn.Micro;
using Liberation.OS.Native;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.Application;
using LorbeRel.Core.Models.Application;
using LorbeRel.Logging;
using LorbeRel.Logging.Abstractions;
using LorbeRel.Shared;
using LorbeRelControls.Windows;
using Melranex.UI.Controls.Controls.Window;

namespace LorbeRel.NewViews.Shell
{
	public class AppWindowManager : WindowManager, IAppWindowManager
	{
		private readonly IDispatcher _dispatcher;
		private static readonly LorbeRel.Logging.Abstractions.ILog _log = LogProvider.GetCurrentClassLogger();

		public event EventHandler<WindowShownEventArgs>? WindowShown;

		public AppWindowManager(IDispatcher dispatcher)
		{
			_dispatcher = dispatcher;
		}

		public async Task ShowAsync<TViewModel>(TViewModel viewModel, bool shouldShowOverlay = true)
		{
			// Everything runs on the dispatcher, and the returned task ends only after the dialog
			// closes because the lambda awaits closeTcs.
			await _dispatcher.InvokeAsync(async () =>
			{
				try
				{
					var stateChangedTcs = new TaskCompletionSource();
					var closeTcs = new TaskCompletionSource();
					var mainWindow = System.Windows.Application.Current?.MainWindow;

					// A hidden main window is shown minimized without activation, so it reappears
					// in the taskbar without taking focus.
					if (mainWindow != null && !mainWindow.IsVisible)
					{
						// https://stackoverflow.com/questions/70408876/wpf-show-main-window-with-flags-if-its-already-open-but-minimized-to-the-taskba
						User32.ShowWindow(new WindowInteropHelper(mainWindow).Handle, User32.WindowShowStyle.SW_SHOWMINNOACTIVE);
					}

					// While the main window is minimized, the dialog is held back: the taskbar
					// button flashes and the code waits for the main window's next StateChanged
					// before creating the dialog. If the state never changes, this call keeps
					// waiting.
					if (mainWindow != null && mainWindow.WindowState == WindowState.Minimized)
					{
						mainWindow.Show();
						// A Win32Exception from flashing is ignored, and the wait for a state
						// change still follows.
						try
						{
							// https://stackoverflow.com/questions/657350/activating-a-minimized-wpf-window
							User32.FlashWindowUntillFocus(new WindowInteropHelper(mainWindow).Handle);
						}
						catch (Win32Exception)
						{
							// ignore
						}

						mainWindow.StateChanged -= MainWindowStateChanged;
						mainWindow.StateChanged += MainWindowStateChanged;

						await stateChangedTcs.Task;
					}

					await _dispatcher.InvokeAsync(async () =>
					{
						var dialogWindow = await CreateWindowAsync(viewModel, true);
						// An overlay dialog stays out of the taskbar, while a non-overlay one gets
						// its own taskbar button.
						dialogWindow.ShowInTaskbar = !shouldShowOverlay;
						dialogWindow.Closed += DialogWindowClosed;

						// Owning the dialog keeps it above the main window, and the
						// LocationChanged hook lets owned windows reposition when the main window
						// moves.
						if (mainWindow != null && shouldShowOverlay)
						{
							dialogWindow.Owner = mainWindow;
							mainWindow.LocationChanged += Window_LocationChanged;
						}

						dialogWindow.Show();

						// When the dialog is not an overlay, any owner is cleared right after
						// Show, leaving it independent of the main window.
						if (shouldShowOverlay == false)
						{
							dialogWindow.Owner = null;
						}

						NotifyWindowShown(shouldShowOverlay);

						[SuppressMessage("VSDiagnostics", "VSTHRD103:Call async methods when in an async method", Justification = "fire&forget dialog methods")]
						void DialogWindowClosed(object sender, EventArgs args)
						{
							if (mainWindow != null)
							{
								mainWindow.LocationChanged -= Window_LocationChanged;
							}

							dialogWindow.Closed -= DialogWindowClosed;

							closeTcs.TrySetResult();

							if (shouldShowOverlay)
							{
								NotifyWindowShown(false);
							}
						}
					});

					await closeTcs.Task;

					[SuppressMessage("VSDiagnostics", "VSTHRD103:Call async methods when in an async method", Justification = "fire&forget dialog methods")]
					void MainWindowStateChanged(object sender, EventArgs args)
					{
						if (mainWindow != null)
						{
							mainWindow.StateChanged -= MainWindowStateChanged;
						}

						stateChangedTcs.TrySetResult();
					}
				}
				catch (COMException e)
				{
					// A COMException anywhere in the sequence is logged and swallowed, so
					// ShowAsync still completes normally.
					_log.Error("Failed to render specified window while minimized", e);
				}
			});

			void NotifyWindowShown(bool shouldShowOverlay)
			{
				WindowShown?.Invoke(this, new WindowShownEventArgs(shouldShowOverlay, viewModel.GetType()));
			}
		}

		// Use this only for pop-up dialogs that are instantly deleted. For
		// normal windows, use the ShowAsync method.
		public async Task<bool?> ShowDialogAsync<TViewModel>(TViewModel viewModel)
		{
			// Brings the main window back first but, unlike ShowAsync, does not wait for a state
			// change.
			BlinkInTaskbar();

			return await _dispatcher.InvokeWithResponseAsync(async () =>
			{
				// Dialogs always report as overlay: true before the modal loop starts and false
				// once it returns.
				WindowShown?.Invoke(this, new WindowShownEventArgs(true, viewModel.GetType()));
				var response = await base.ShowDialogAsync(viewModel);
				WindowShown?.Invoke(this, new WindowShownEventArgs(false, viewModel.GetType()));
				return response;
			});
		}

		private void Window_LocationChanged(object? sender, EventArgs e)
		{
			try
			{
				var window = System.Windows.Application.Current?.MainWindow;
				if (window == null)
				{
					return;
				}

				// The foreach casts each owned window to MelranexWindow, and any exception,
				// including a failed cast, is swallowed by the catch below.
				foreach (MelranexWindow owner in window.OwnedWindows)
				{
					owner?.UpdateWindowLocation();
				}
			}
			catch
			{
				// ignored
			}
		}

		// https://stackoverflow.com/questions/657350/activating-a-minimized-wpf-window
		// This works because it reflects the active state of the taskbar item which
		// blinks if the window is considered background
		private void BlinkInTaskbar()
		{
			_dispatcher.Invoke(() =>
			{
				var mainWindow = System.Windows.Application.Current?.MainWindow;
				if (mainWindow == null)
				{
					return;
				}

				// Reinitialize the main window if required
				if (!mainWindow.IsVisible)
				{
					_dispatcher.Invoke(() => User32.ShowWindow(new WindowInteropHelper(mainWindow).Handle, User32.WindowShowStyle.SW_SHOWMINNOACTIVE));
				}

				if (mainWindow.WindowState == WindowState.Minimized)
				{
					mainWindow.Show();

					try
					{
						_dispatcher.Invoke(() => User32.FlashWindowUntillFocus(new WindowInteropHelper(mainWindow).Handle));
					}
					catch (Win32Exception)
					{
						// ignore
					}
				}
			});
		}
	}
}
