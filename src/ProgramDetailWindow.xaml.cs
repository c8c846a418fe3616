/*
 * Wraps ProgramDetail in a window centred on the screen, fills it from the program file given to
 * the constructor, lets the user drag it with the left mouse button, and closes it from its close
 * button.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Nova.SampleFrameWork.UI.Wpf.Class;
using ProgramInfo.Entity;

namespace ProgramInfo
{
    /// <summary>
    /// ProgramDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ProgramDetailWindow : System.Windows.Window
    {
        public ProgramDetailWindow(ProgramFile programFile)
        {           
            this.InitializeComponent();
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            this.MouseDown += delegate (object s, MouseButtonEventArgs e)
            {

                if (e.ChangedButton == MouseButton.Left)
                {
                    // DragMove throws when the left button is no longer pressed, so that exception
                    // is swallowed.
                    try 
                    {
                        base.DragMove();
                        return;
                    }
                    catch (System.Exception)
                    {
                        return;
                    }
                }
            };

            this.programDetail.RefreshFunctionDesc(programFile);
        }

        private void Btn_CloseWindow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }
    }
}
