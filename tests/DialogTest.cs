using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using ControlExs;
using G60.MainChildForms;
using G60.MessageBox;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace G60.Tests
{
    /// <summary>
    /// 在临时配置目录上按 Program 的方式打开文本窗口，消息框由测试回答
    /// </summary>
    public abstract class DialogTest : IDisposable
    {
        protected readonly string Dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        protected SetTextForm Form;

        protected DialogTest()
        {
            Directory.CreateDirectory(Dir);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "Keys.xml"), Path.Combine(Dir, "Keys.xml"));
        }

        public void Dispose()
        {
            Form.Dispose();
            Directory.Delete(Dir, true);
        }

        protected void Open()
        {
            Form = Program.CreateSetTextForm(new[] { Dir });
            Form.Show();
            Application.DoEvents();
        }

        protected T Get<T>(string field)
        {
            return (T)typeof(SetTextForm).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        protected static string Lan(int index)
        {
            return FrmMain.FrmMy.liCurrentLan[index];
        }

        protected CommandEditForm Editor { get { return Form._mycommandeditFrm; } }

        protected TextBox TextCommand { get { return Get<TextBox>("TextCommand"); } }

        protected void Click(string button)
        {
            Get<ImageButton>(button).PerformClick();
        }

        /// <summary>
        /// 写入配置文件，如 Write("Texts.xml", "&lt;Texts&gt;...&lt;/Texts&gt;")
        /// </summary>
        protected void Write(string file, string xml)
        {
            File.WriteAllText(Path.Combine(Dir, file), xml);
        }

        protected string Read(string file)
        {
            return File.ReadAllText(Path.Combine(Dir, file));
        }

        protected List<XElement> Items(string file)
        {
            return XDocument.Load(Path.Combine(Dir, file)).Root.Elements().ToList();
        }

        /// <summary>
        /// 运行 act，依次用 answers 回答弹出的消息框，返回各消息框的文字
        /// </summary>
        protected static List<string> Answer(Action act, params DialogResult[] answers)
        {
            List<string> shown = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 20;
            timer.Tick += delegate
            {
                MyMessageBox box = Application.OpenForms.OfType<MyMessageBox>().FirstOrDefault(f => f.Visible);
                if (box == null || shown.Count == answers.Length) return;
                shown.Add(box.Controls.OfType<Label>().Single().Text);
                box.Controls.OfType<ImageButton>().Single(b => b.DialogResult == answers[shown.Count - 1]).PerformClick();
            };
            timer.Start();
            act();
            timer.Stop();
            return shown;
        }
    }
}
