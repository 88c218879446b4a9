/*
 * Binds a WPF window to a notification-area icon. When the window becomes minimized it is hidden
 * and removed from the taskbar, and the icon is shown through Update. Clicking the icon or
 * selecting it by keyboard deletes the icon and restores the window to normal state. The
 * constructor subscribes to the window's and the icon's events, and Dispose unsubscribes them.
 * Closing the window triggers Dispose.
 */
using MinimizeToSystemTrayLibrary.Properties;
using NotifyIconLibrary;
using NotifyIconLibrary.Events;
using System;
using System.Drawing;
using System.Windows;

namespace MinimizeToSystemTrayLibrary
{
    public class MinimizeToSystemTray : IDisposable
    {
        private Window _client;
        private NotifyIconWrapper _notifyIconWrapper;
        private bool _disposed;

        /// <summary>
        /// Blocks construction without a window, since every member relies on _client.
        /// </summary>
        private MinimizeToSystemTray() { }

        public MinimizeToSystemTray(Window client, Icon icon = null, string toolTip = null)
        {
            _client = client ?? throw new ArgumentNullException(nameof(client));
            _client.StateChanged += Client_StateChanged;
            _client.Closed += Client_Closed;

            if (icon == null)
            {
                icon = NonLocalizedResources.Default;
            }

            if (toolTip == null)
            {
                toolTip = LocalizedResources.DefaultToolTip;
            }

            _notifyIconWrapper = new NotifyIconWrapper(1024)
            {
                Icon = icon,
                Tip = toolTip,
                ShowTip = true,
            };
            _notifyIconWrapper.NotifyIconSelectedViaKeyboard += NotifyIconWrapper_NotifyIconSelectedViaKeyboard;
            _notifyIconWrapper.LeftMouseButtonDown += NotifyIconWrapper_LeftMouseButtonDown;

            // Syncs once at construction so a window that is already minimized when wrapped is
            // hidden and iconified right away, without waiting for a StateChanged event.
            SynchronizeState();
        }

        private void NotifyIconWrapper_NotifyIconSelectedViaKeyboard(object sender, EventArgs e)
        {
            RestoreClientWindowState();
        }

        private void NotifyIconWrapper_LeftMouseButtonDown(object sender, MouseLocationEventArgs e)
        {
            RestoreClientWindowState();
        }

        private void RestoreClientWindowState()
        {
            // Removes the icon first, then makes the window visible again. Setting WindowState to
            // Normal last raises StateChanged, and SynchronizeState then does nothing because the
            // window is no longer minimized.
            _notifyIconWrapper.Delete();
            _client.ShowInTaskbar = true;
            _client.Show();
            _client.WindowState = WindowState.Normal;
        }

        public Icon Icon
        {
            get
            {
                return _notifyIconWrapper.Icon;
            }

            set
            {
                _notifyIconWrapper.Icon = value;
                // If the window is currently minimized, this re-runs Update so the visible icon
                // picks up the new image. Otherwise the value is only stored until the next
                // minimize.
                SynchronizeState();
            }
        }

        public string Tip
        {
            get
            {
                return _notifyIconWrapper.Tip;
            }

            set
            {
                _notifyIconWrapper.Tip = value;
                SynchronizeState();
            }
        }

        private void Client_StateChanged(object sender, EventArgs e)
        {
            SynchronizeState();
        }

        private void SynchronizeState()
        {
            // Only the minimized state is acted on. Going back to Normal or Maximized is handled
            // by the icon handlers, not here.
            if (_client.WindowState == WindowState.Minimized)
            {
                _client.ShowInTaskbar = false;
                _client.Hide();
                _notifyIconWrapper.Update();
            }
        }

        private void Client_Closed(object sender, EventArgs e)
        {
            // Closing the window detaches all handlers and disposes the icon wrapper, so no
            // separate Dispose call is needed after close.
            Dispose();
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated calls harmless. This matters because both Client_Closed and
            // an explicit Dispose can reach here.
            if (!_disposed)
            {
                if (disposing)
                {
                    if (_notifyIconWrapper != null)
                    {
                        _notifyIconWrapper.NotifyIconSelectedViaKeyboard -= NotifyIconWrapper_NotifyIconSelectedViaKeyboard;
                        _notifyIconWrapper.LeftMouseButtonDown -= NotifyIconWrapper_LeftMouseButtonDown;
                        _notifyIconWrapper.Dispose();
                        _notifyIconWrapper = null;
                    }

                    if (_client != null)
                    {
                        _client.StateChanged -= Client_StateChanged;
                        _client.Closed -= Client_Closed;
                        _client = null;
                    }
                }

                _disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
    }
}
