using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace G60
{
    public class Common
    {
        /// <summary>
        /// 按住左键时窗体随鼠标移动（不调用 user32，Mono 下也可用）
        /// </summary>
        public void MoveForm(IntPtr handle)
        {
            Form form = Control.FromHandle(handle).FindForm();
            Point startCursor = Cursor.Position;
            Point startLocation = form.Location;
            while (Control.MouseButtons == MouseButtons.Left)
            {
                Application.DoEvents();
                Point cursor = Cursor.Position;
                form.Location = new Point(startLocation.X + cursor.X - startCursor.X, startLocation.Y + cursor.Y - startCursor.Y);
                Thread.Sleep(10);
            }
        }
    }
}
