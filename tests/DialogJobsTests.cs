using System.Windows.Forms;
using ControlExs;
using Xunit;

namespace G60.Tests
{
    /// <summary>
    /// 窗口本身：语言和样式、字数、空输入、取消
    /// </summary>
    public class DialogJobsTests : DialogTest
    {
        [Fact]
        public void OpensWithLanguageSkinAndOnlyNewModeWhenNoSnippet()
        {
            Open();

            Assert.Equal(Lan(88), Get<QQRadioButton>("rbtnNew").Text);
            Assert.Equal(Lan(89), Get<QQRadioButton>("rbtnEdit").Text);
            Assert.Equal(Lan(92), Get<ImageButton>("btnClear").Text);
            Assert.Equal(Lan(93), Get<ImageButton>("btnDelete").Text);
            Assert.Equal(Lan(85), Get<ImageButton>("btnSure").Text);
            Assert.Equal(Lan(86), Get<ImageButton>("btnCancel").Text);
            Assert.Equal(Lan(175) + "500" + Lan(176), Get<Label>("labAttention").Text);
            Assert.Equal(FrmMain.FrmMy.FontSize, Form.Font.Size);
            Assert.Same(FrmMain.FrmMy.CurTextFormImg, Form.BackgroundImage);
            Assert.NotNull(Form.Region);
            Assert.True(Get<QQRadioButton>("rbtnNew").Checked);
            Assert.False(Get<QQRadioButton>("rbtnEdit").Enabled);
        }

        [Fact]
        public void CounterLocksAt500AndBackspaceOrClearUnlocks()
        {
            Open();
            Label counter = Get<Label>("labAttention");

            TextCommand.Text = new string('a', 20);
            Assert.Equal(Lan(175) + "480" + Lan(176), counter.Text);

            TextCommand.Text = new string('a', 500);
            Assert.True(TextCommand.ReadOnly);
            Assert.Equal(Lan(175) + "0" + Lan(176), counter.Text);
            typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(TextCommand, new object[] { new KeyPressEventArgs('\b') });
            Assert.False(TextCommand.ReadOnly);

            TextCommand.ReadOnly = true;
            Click("btnClear");
            Assert.Equal("", TextCommand.Text);
            Assert.False(TextCommand.ReadOnly);
        }

        [Fact]
        public void ConfirmWithEmptyNameShows141AndStaysOpen()
        {
            Open();
            TextCommand.Text = "text";

            Assert.Equal(new[] { Lan(141) }, Answer(() => Click("btnSure"), DialogResult.OK));
            Assert.True(Form.Visible);
        }

        [Fact]
        public void CancelClosesAndTellsEditorMinusOneOnlyWithoutSnippets()
        {
            Open();
            Click("btnCancel");
            Assert.False(Form.Visible);
            Assert.Equal(1, Editor.m_nExType);
            Assert.Equal(-1, Editor.m_nExIndex);

            Write("Texts.xml", "<Texts><Text Name=\"A\">a</Text></Texts>");
            Open();
            Click("btnClose");
            Assert.False(Form.Visible);
            Assert.Equal(0, Editor.m_nExType);
        }
    }
}
