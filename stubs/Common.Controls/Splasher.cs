// Stand-in for the maker's Nova.Base.SplashToWPF library: shows one splash window of the given
// type, puts the status text in it and closes it.
using System;
using System.Windows;

namespace Nova.Base.SplashToWPF
{
    public static class Splasher
    {
        private static Window _splash;

        public static string Status
        {
            set
            {
                if (_splash != null)
                {
                    _splash.Content = value;
                }
            }
        }

        public static void Show(Type splashType, bool topmost)
        {
            _splash = (Window)Activator.CreateInstance(splashType);
            _splash.Topmost = topmost;
            _splash.Show();
        }

        public static void Close()
        {
            _splash?.Close();
            _splash = null;
        }
    }
}
