// 替身：外部控件库 KangCtrl（任何包源都没有）的小型替代实现，只含本程序调用的成员。
using System.Drawing;
using System.Windows.Forms;

namespace KangCtrl
{
    /// <summary>
    /// 自绘下拉框：DrawMode 为 OwnerDrawFixed 时由它画出各项文字
    /// </summary>
    public class MyComboBox : ComboBox
    {
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                Color color = (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : ForeColor;
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), Font, e.Bounds, color, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
