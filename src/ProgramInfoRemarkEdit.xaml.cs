/*
 * Dialog that shows a program file's remark in a text box and writes the edited text back to the
 * shared ProgramFile only when OK is clicked.
 */
using System.Windows;
using ProgramInfo.Entity;

namespace ProgramInfo
{
    /// <summary>
    /// ProgramInfoRemarkEdit.xaml 的交互逻辑：编辑程序文件的备注，取消（IsCancel）时不做修改
    /// </summary>
    public partial class ProgramInfoRemarkEdit : System.Windows.Window
    {
        private readonly ProgramFile _programFile;

        public ProgramInfoRemarkEdit(ProgramFile programFile)
        {
            this.InitializeComponent();
            _programFile = programFile;
            txtRemark.Text = programFile.Remark;
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            // The remark changes only on the ProgramFile object; nothing here writes it to the
            // ini.
            _programFile.Remark = txtRemark.Text;
            // Setting DialogResult closes the dialog and makes ShowDialog return true.
            this.DialogResult = true;
        }
    }
}
