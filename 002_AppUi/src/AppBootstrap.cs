/*
 * Holds process-wide static UI state (flags, a default and a current size, a title) and the static
 * entry points that start the host, set how App.Core.AppContext runs UI actions, and end the
 * process.
 */
using System;
using App.Core;

namespace App.Ui
{
    public class AppBootstrap
    {
        public static bool IsInitialized = false;
        public static bool IsRunning;
        public static readonly int PendingId = -1;
        public static bool IsEnabled;
        public static bool IsDirty;
        public static bool IsVisible;
        public static bool IsLocked;
        /// <summary>
        /// Defaults and current sizes start from the same ColorPalette slots but are separate
        /// fields, so changing Width or Height leaves the defaults as they were.
        /// </summary>
        public static int DefaultWidth = ColorPalette.FirstSlot;
        public static int DefaultHeight = ColorPalette.SecondSlot;
        public static int Width = ColorPalette.FirstSlot;
        public static int Height = ColorPalette.SecondSlot;
        public static string Title;

        public static void InitializeHost()
        {
            SettingsPanel.RunApplication(344, 'Ŗ');
        }

        public static void HookCloseHandler()
        {
            // UiInvoker is set before PageItem.InitGtk runs; each action is wrapped in an
            // EventHandler handed to InvokeOnMainThread, and that handler forwards the action
            // through PageItem.EventForwarder.
            App.Core.AppContext.UiInvoker = action => WidgetHelpers2.InvokeOnMainThread<EventHandler>(delegate(object d, EventArgs g) {
                PageItem.EventForwarder.Invoke<Action>(action, 548, 531);
            }, 794, 840);
            PageItem.InitGtk(970, 978);
        }

        public static void RefreshState()
        {
            RoutedTable.TerminateApp(0, 871, 850);
        }

        public static void Shutdown()
        {
            WidgetBuilder.QuitApplication(793, 'ͪ');
            // Runs after QuitApplication returns and ends the process with exit code 0, so no code
            // after a Shutdown call runs.
            Environment.Exit(0);
        }
    }
}
