using System.Windows.Forms;

namespace G60.MainChildForms
{
    /// <summary>
    /// 选中配置的命令窗口：各按键的名称和值，以及命令按钮
    /// </summary>
    public class CommandForm : Form
    {
        /// <summary>
        /// 选中的配置目录
        /// </summary>
        public string m_sSeltCogDir = string.Empty;

        /// <summary>
        /// 命令按钮面板
        /// </summary>
        public Panel panelCommandName = new FlowLayoutPanel();

        /// <summary>
        /// 各按键的值，文本为 200 + 文本序号
        /// </summary>
        public int[] commandData = new int[0];

        private string[] m_sKeyName = new string[0];

        private XmlRW _myXml = new XmlRW();

        public CommandForm()
        {
            panelCommandName.Dock = DockStyle.Fill;
            Controls.Add(panelCommandName);
        }

        /// <summary>
        /// 读取按键的名称和值
        /// </summary>
        public void LoadKeys(string dir)
        {
            _myXml.ReadKeys(dir);
            m_sKeyName = _myXml.liKeyName.ToArray();
            commandData = _myXml.liKeyData.ToArray();
        }

        /// <summary>
        /// 按键 i 恢复为初始名称和值
        /// </summary>
        public void RestoreInitKey(int i)
        {
            _myXml.ReadKeys(m_sSeltCogDir);
            m_sKeyName[i] = _myXml.liInitKeyName[i];
            commandData[i] = _myXml.liInitKeyData[i];
        }

        /// <summary>
        /// 按键的名称和值写入 Keys.xml
        /// </summary>
        public void SaveFile()
        {
            _myXml.WriteKeys(m_sSeltCogDir, m_sKeyName, commandData);
        }

        /// <summary>
        /// 每条命令加一个按钮（调用者先清空面板）
        /// </summary>
        public void LoadCmd(string dir)
        {
            _myXml.ReadCommands(dir);
            for (int i = 0; i < _myXml.CommandsNum; i++)
            {
                Button btnCommand = new Button();
                btnCommand.AutoSize = true;
                btnCommand.Text = _myXml.liCommandText[i];
                panelCommandName.Controls.Add(btnCommand);
            }
        }

        /// <summary>
        /// 删除命令后按文件重建命令按钮
        /// </summary>
        public void UpdataCommands()
        {
            panelCommandName.Controls.Clear();
            LoadCmd(m_sSeltCogDir);
        }
    }
}
