using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace G60
{
    public static class BitmapRegion
    {
        /// <summary>
        /// 按位图设置控件的区域：alpha 为 0 的像素被裁掉
        /// </summary>
        public static void CreateControlRegion(Control control, Bitmap bitmap)
        {
            GraphicsPath path = new GraphicsPath();
            for (int y = 0; y < bitmap.Height; y++)
            {
                int x = 0;
                while (x < bitmap.Width)
                {
                    while (x < bitmap.Width && bitmap.GetPixel(x, y).A == 0) x++;
                    int start = x;
                    while (x < bitmap.Width && bitmap.GetPixel(x, y).A != 0) x++;
                    if (x > start)
                    {
                        path.AddRectangle(new Rectangle(start, y, x - start, 1));
                    }
                }
            }
            control.Region = new Region(path);
        }
    }
}
