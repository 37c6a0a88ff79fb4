using System.Drawing;
using System.Windows.Forms;
using ControlExs;

namespace G60.MessageBox
{
    /// <summary>
    /// 程序自己的消息框：文字、图标，确认（和取消）按钮设置 DialogResult
    /// </summary>
    public class MyMessageBox : Form
    {
        public MyMessageBox(string text, QQMessageBoxIcon icon, QQMessageBoxButtons buttons)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 140);
            BackColor = Color.FromArgb(34, 34, 61);
            ForeColor = Color.White;
            Font = new Font(FrmMain.FrmMy.FontName, FrmMain.FrmMy.FontSize);

            PictureBox picIcon = new PictureBox();
            picIcon.Image = (icon == QQMessageBoxIcon.Error ? SystemIcons.Error : SystemIcons.Warning).ToBitmap();
            picIcon.SetBounds(20, 25, 32, 32);
            Label labText = new Label();
            labText.Text = text;
            labText.SetBounds(64, 25, 240, 60);
            Controls.Add(picIcon);
            Controls.Add(labText);

            ImageButton btnOK = AddButton(FrmMain.FrmMy.liCurrentLan[85], DialogResult.OK, 100);
            AcceptButton = btnOK;
            CancelButton = btnOK;
            if (buttons == QQMessageBoxButtons.OKCancel)
            {
                btnOK.Left = 50;
                CancelButton = AddButton(FrmMain.FrmMy.liCurrentLan[86], DialogResult.Cancel, 170);
            }
        }

        private ImageButton AddButton(string text, DialogResult result, int left)
        {
            ImageButton btn = new ImageButton();
            btn.NormalImage = Properties.Resources.ConfigFormBtn1;
            btn.HoverImage = Properties.Resources.ConfigFormBtning1;
            btn.DownImage = Properties.Resources.ConfigFormBtned1;
            btn.Text = text;
            btn.DialogResult = result;
            btn.SetBounds(left, 100, 101, 24);
            Controls.Add(btn);
            return btn;
        }
    }
}
