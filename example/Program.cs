using MinimizeToSystemTrayLibrary;
using System;
using System.Windows;

namespace MinimizeToSystemTrayExample
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            var window = new Window { Title = "Minimize me to the notification area" };
            // The object stays attached through the window's events until the window closes.
            new MinimizeToSystemTray(window);
            new Application().Run(window);
        }
    }
}
