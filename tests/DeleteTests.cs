using System.Linq;
using System.Windows.Forms;
using ControlExs;
using Xunit;

namespace G60.Tests
{
    /// <summary>
    /// 删除文本：指向它的按键恢复初始值，命令删除，其余文本的代码连续
    /// </summary>
    public class DeleteTests : DialogTest
    {
        [Fact]
        public void DeleteRepairsKeysAndCommandsThatPointAtSnippet()
        {
            Write("Texts.xml", "<Texts><Text Name=\"A\">a</Text><Text Name=\"B\">b</Text><Text Name=\"C\">c</Text></Texts>");
            Write("Commands.xml", "<Commands><Command Name=\"文本:A\" Data=\"200\" /><Command Name=\"文本:B\" Data=\"201\" />"
                + "<Command Name=\"文本:C\" Data=\"202\" /><Command Name=\"复制\" Data=\"5\" /></Commands>");
            Write("Keys.xml", Read("Keys.xml").Replace("Name=\"左键\" Data=\"1\"", "Name=\"文本:B\" Data=\"201\"")
                .Replace("Name=\"右键\" Data=\"2\"", "Name=\"文本:C\" Data=\"202\""));
            string keys = Read("Keys.xml");
            Open();

            Get<QQRadioButton>("rbtnEdit").Checked = true;
            Get<ComboBox>("comboText").SelectedIndex = 1;
            Assert.Equal(new[] { Lan(137) + Lan(83) + "B?" }, Answer(() => Click("btnDelete"), DialogResult.Cancel));
            Assert.Equal(keys, Read("Keys.xml"));
            Assert.Equal(3, Items("Texts.xml").Count);

            Answer(() => Click("btnDelete"), DialogResult.OK);

            Assert.Equal(new[] { "A", "C" }, Items("Texts.xml").Select(e => (string)e.Attribute("Name")));
            Assert.Equal(new object[] { "A", "C" }, Get<ComboBox>("comboText").Items.Cast<object>());
            Assert.Equal(new[] { "左键:1", "文本:C:201", "中键:3", "前进:4", "后退:5", "DPI+:6", "DPI-:7" },
                Items("Keys.xml").Select(e => e.Attribute("Name").Value + ":" + e.Attribute("Data").Value));
            Assert.Equal(new[] { "文本:A:200", "文本:C:201", "复制:5" },
                Items("Commands.xml").Select(e => e.Attribute("Name").Value + ":" + e.Attribute("Data").Value));
            Assert.Equal(new[] { "文本:A", "文本:C", "复制" },
                Form._mycommandFrm.panelCommandName.Controls.Cast<Control>().Select(c => c.Text));
        }

        [Fact]
        public void DeleteNumbersCommandsByPositionWhenASnippetHasNoCommand()
        {
            Write("Texts.xml", "<Texts><Text Name=\"A\">a</Text><Text Name=\"B\">b</Text><Text Name=\"C\">c</Text></Texts>");
            Write("Commands.xml", "<Commands><Command Name=\"文本:A\" Data=\"200\" /><Command Name=\"文本:C\" Data=\"202\" /></Commands>");
            Write("Keys.xml", Read("Keys.xml").Replace("Name=\"右键\" Data=\"2\"", "Name=\"文本:C\" Data=\"202\""));
            Open();
            Get<QQRadioButton>("rbtnEdit").Checked = true;

            Answer(() => Click("btnDelete"), DialogResult.OK);

            Assert.Equal("201", (string)Items("Commands.xml").Single().Attribute("Data"));
            Assert.Equal("201", (string)Items("Keys.xml")[1].Attribute("Data"));
        }

        [Fact]
        public void DeletingLastSnippetTellsMinusOneThenOkStaysAndCancelCloses()
        {
            string one = "<Texts><Text Name=\"A\">a</Text></Texts>";
            Write("Texts.xml", one);
            Open();
            Get<QQRadioButton>("rbtnEdit").Checked = true;

            Assert.Equal(Lan(145), Answer(() => Click("btnDelete"), DialogResult.OK, DialogResult.OK)[1]);
            Assert.Equal(1, Editor.m_nExType);
            Assert.Equal(-1, Editor.m_nExIndex);
            Assert.True(Form.Visible);
            Assert.True(Get<QQRadioButton>("rbtnNew").Checked);
            Assert.False(Get<QQRadioButton>("rbtnEdit").Enabled);

            Write("Texts.xml", one);
            Open();
            Get<QQRadioButton>("rbtnEdit").Checked = true;
            Answer(() => Click("btnDelete"), DialogResult.OK, DialogResult.Cancel);
            Assert.False(Form.Visible);
            Assert.Empty(Items("Texts.xml"));
        }
    }
}
