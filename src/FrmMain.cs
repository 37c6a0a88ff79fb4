using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace G60
{
    /// <summary>
    /// 主窗口：保存当前的语言、字体和皮肤图片，子窗口通过 FrmMy 读取
    /// </summary>
    public class FrmMain : Form
    {
        public static FrmMain FrmMy = null;

        /// <summary>
        /// 当前语言：语言文件的一行一条，序号即行号
        /// </summary>
        public List<string> liCurrentLan = new List<string>();

        public Image CurTextFormImg = null;

        public float FontSize = 9F;

        public string FontName = "宋体";

        public FrmMain()
        {
            FrmMy = this;
            string lanFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language", "Chinese.txt");
            liCurrentLan.AddRange(File.ReadAllLines(lanFile, Encoding.UTF8));
            CurTextFormImg = Properties.Resources.TextForm;
        }
    }
}
