using System.Linq;
using System.Windows.Forms;
using ControlExs;
using Xunit;

namespace G60.Tests
{
    /// <summary>
    /// 创建、重名、编辑、超长：Texts.xml 和命令编辑窗口收到的序号
    /// </summary>
    public class SnippetStoreTests : DialogTest
    {
        private const string TwoTexts = "<Texts><Text Name=\"A\">a</Text><Text Name=\"B\">b</Text></Texts>";

        [Fact]
        public void CreateAppendsSnippetTellsCountBeforeAndRoundTrips()
        {
            Write("Texts.xml", "<Texts><Text Name=\"A\">a</Text></Texts>");
            string name = "名 <&\" 称";
            string text = "文本 <&\"\r\n第二行";
            Open();
            Get<TextBox>("TextName").Text = name;
            TextCommand.Text = text;

            Click("btnSure");

            Assert.False(Form.Visible);
            Assert.Equal(new[] { "A", name }, Items("Texts.xml").Select(e => (string)e.Attribute("Name")));
            Assert.Equal(1, Editor.m_nExType);
            Assert.Equal(1, Editor.m_nExIndex);

            Open();
            Get<QQRadioButton>("rbtnEdit").Checked = true;
            Get<ComboBox>("comboText").SelectedIndex = 1;
            Assert.Equal(name, Get<ComboBox>("comboText").SelectedItem);
            Assert.Equal(text, TextCommand.Text);
        }

        [Fact]
        public void DuplicateNameOkEditsThatSnippetCancelClearsNameAndNothingIsWritten()
        {
            Write("Texts.xml", TwoTexts);
            Open();

            Get<TextBox>("TextName").Text = "B";
            TextCommand.Text = "x";
            Assert.Equal(new[] { Lan(146) }, Answer(() => Click("btnSure"), DialogResult.OK));
            Assert.True(Get<QQRadioButton>("rbtnEdit").Checked);
            Assert.Equal(1, Get<ComboBox>("comboText").SelectedIndex);
            Assert.Equal("b", TextCommand.Text);

            Get<QQRadioButton>("rbtnNew").Checked = true;
            Get<TextBox>("TextName").Text = "B";
            TextCommand.Text = "x";
            Assert.Equal(new[] { Lan(146) }, Answer(() => Click("btnSure"), DialogResult.Cancel));
            Assert.Equal("", Get<TextBox>("TextName").Text);
            Assert.True(Form.Visible);
            Assert.Equal(TwoTexts, Read("Texts.xml"));
        }

        [Fact]
        public void EditRewritesChangedTextOnlyAndAlwaysTellsIndex()
        {
            Write("Texts.xml", TwoTexts);
            Open();
            Get<QQRadioButton>("rbtnEdit").Checked = true;
            Assert.Equal("a", TextCommand.Text);
            Get<ComboBox>("comboText").SelectedIndex = 1;
            Assert.Equal("b", TextCommand.Text);
            TextCommand.Text = "b2";

            Click("btnSure");

            Assert.False(Form.Visible);
            Assert.Equal(new[] { "a", "b2" }, Items("Texts.xml").Select(e => e.Value));
            Assert.Equal(1, Editor.m_nExIndex);

            string saved = Read("Texts.xml");
            Open();
            Get<QQRadioButton>("rbtnEdit").Checked = true;
            Click("btnSure");
            Assert.False(Form.Visible);
            Assert.Equal(saved, Read("Texts.xml"));
            Assert.Equal(1, Editor.m_nExType);
            Assert.Equal(0, Editor.m_nExIndex);
        }

        [Fact]
        public void TextOver500Shows147AndWritesNothing()
        {
            Open();
            Get<TextBox>("TextName").Text = "N";
            TextCommand.Text = new string('a', 501);

            Assert.Equal(new[] { Lan(147) }, Answer(() => Click("btnSure"), DialogResult.OK));
            Assert.True(Form.Visible);
            Assert.False(System.IO.File.Exists(System.IO.Path.Combine(Dir, "Texts.xml")));
        }
    }
}
