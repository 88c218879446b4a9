// Stands in for NotifyIconLibrary's event arguments, which no registry serves.
using System;
using System.Drawing;

namespace NotifyIconLibrary.Events
{
    public class MouseLocationEventArgs : EventArgs
    {
        public MouseLocationEventArgs(Point location)
        {
            Location = location;
        }

        /// <summary>
        /// The pointer's position on the screen.
        /// </summary>
        public Point Location { get; }
    }
}
