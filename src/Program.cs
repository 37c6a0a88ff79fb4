using System;
using System.IO;
using System.Windows.Forms;
using G60.MainChildForms;

namespace G60
{
    public static class Program
    {
        /// <summary>
        /// 程序入口：参数为配置目录，缺省为程序自带的 Config 目录
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(CreateSetTextForm(args));
        }

        /// <summary>
        /// 创建主窗口、选中配置的命令窗口（载入按键和命令）、命令编辑窗口，以及使用二者的文本窗口
        /// </summary>
        public static SetTextForm CreateSetTextForm(string[] args)
        {
            new FrmMain();
            CommandForm commandFrm = new CommandForm();
            commandFrm.m_sSeltCogDir = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");
            commandFrm.LoadKeys(commandFrm.m_sSeltCogDir);
            commandFrm.LoadCmd(commandFrm.m_sSeltCogDir);

            SetTextForm setTextFrm = new SetTextForm();
            setTextFrm._mycommandFrm = commandFrm;
            setTextFrm._mycommandeditFrm = new CommandEditForm();
            return setTextFrm;
        }
    }
}
