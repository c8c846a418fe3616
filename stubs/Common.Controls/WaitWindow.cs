// Stand-in for the maker's Nova.SampleFrameWork.UI.Wpf library: a small plain wait window.
using System.Windows;

namespace Nova.SampleFrameWork.UI.Wpf.Class
{
    public class WaitWindow : Window
    {
        public WaitWindow()
        {
            Width = 240;
            Height = 80;
            WindowStyle = WindowStyle.None;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            HorizontalContentAlignment = HorizontalAlignment.Center;
            VerticalContentAlignment = VerticalAlignment.Center;
        }
    }
}
