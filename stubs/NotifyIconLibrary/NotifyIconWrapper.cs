// Stands in for NotifyIconLibrary, which no registry serves: it hands the icon on to Windows
// Forms' NotifyIcon. NotifyIcon reports no keyboard selection, so NotifyIconSelectedViaKeyboard
// is declared but never raised here.
using NotifyIconLibrary.Events;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NotifyIconLibrary
{
    public class NotifyIconWrapper : IDisposable
    {
        private readonly NotifyIcon _notifyIcon = new NotifyIcon();

        /// <param name="callbackMessage">
        /// The window message on which the real wrapper hears from its icon; Windows Forms needs none.
        /// </param>
        public NotifyIconWrapper(int callbackMessage)
        {
            _notifyIcon.MouseDown += NotifyIcon_MouseDown;
        }

        public event EventHandler<MouseLocationEventArgs> LeftMouseButtonDown;

        public event EventHandler NotifyIconSelectedViaKeyboard
        {
            add { }
            remove { }
        }

        public Icon Icon { get; set; }

        public string Tip { get; set; }

        public bool ShowTip { get; set; }

        /// <summary>
        /// Shows the icon in the notification area with the current Icon and Tip.
        /// </summary>
        public void Update()
        {
            _notifyIcon.Icon = Icon;
            _notifyIcon.Text = ShowTip ? Tip : null;
            _notifyIcon.Visible = true;
        }

        /// <summary>
        /// Takes the icon out of the notification area until the next Update.
        /// </summary>
        public void Delete()
        {
            _notifyIcon.Visible = false;
        }

        private void NotifyIcon_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // NotifyIcon gives no position with its mouse events, so the pointer's is read.
                LeftMouseButtonDown?.Invoke(this, new MouseLocationEventArgs(Control.MousePosition));
            }
        }

        public void Dispose()
        {
            _notifyIcon.Dispose();
        }
    }
}
