using System.Windows.Forms;

namespace G60.MainChildForms
{
    /// <summary>
    /// 命令编辑窗口
    /// </summary>
    public class CommandEditForm : Form
    {
        /// <summary>
        /// 编辑中命令的类型（1 为文本）和序号（-1 为没有文本）
        /// </summary>
        public int m_nExType = 0;
        public int m_nExIndex = -1;

        /// <summary>
        /// 接收文本窗口的结果
        /// </summary>
        public void ReceveExData(int type, int index)
        {
            m_nExType = type;
            m_nExIndex = index;
        }
    }
}
