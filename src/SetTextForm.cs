/*
 * A borderless dialog that creates, edits and deletes named text snippets kept in the selected
 * configuration directory's XML through XmlRW, and reports the chosen snippet index to the command
 * edit form through ReceveExData(1, index). _mycommandFrm must be set before the form loads,
 * because Load copies its m_sSeltCogDir and fills the combo box from it; _mycommandeditFrm must be
 * set before confirm, delete or close. Create mode shows the name box, while Edit mode shows the
 * combo of existing names and the Delete button. The body is capped at 500 characters: TextChanged
 * counts down and locks the box at the limit, and Backspace or Clear unlock it. Deleting a snippet
 * also restores matching key bindings, drops matching commands, shifts stored command codes above
 * 200 down by one and reloads the command form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace G60.MainChildForms
{
    public class SetTextForm : Form
    {
        private ControlExs.QQRadioButton rbtnEdit;
        private ControlExs.QQRadioButton rbtnNew;
        private ControlExs.ImageButton btnDelete;
        private ControlExs.ImageButton btnCancel;
        private ControlExs.ImageButton btnSure;
        private System.Windows.Forms.TextBox TextName;
        private ControlExs.ImageButton btnClose;
        private System.Windows.Forms.TextBox TextCommand;
        /// <summary>
        /// Hidden until Edit mode is chosen; holds the snippet names in the order XmlRW returns
        /// them, so an item's index is the snippet index sent to the edit form.
        /// </summary>
        private KangCtrl.MyComboBox comboText;
        private System.Windows.Forms.Label labAttention;
        private ControlExs.ImageButton btnClear;

        /// <summary>
        /// 文本添加命令主窗口
        /// </summary>
        CommandForm commandFrm = null;
        /// <summary>
        /// Owner command form; its m_sSeltCogDir, commandData and reload methods are used by load,
        /// delete and confirm.
        /// </summary>
        public CommandForm _mycommandFrm
        {
            set { commandFrm = value; }
            get { return commandFrm; }
        }

        /// <summary>
        /// 命令编辑窗口
        /// </summary>
        CommandEditForm commandEditFrm = null;
        /// <summary>
        /// Receives the result: the snippet index on confirm, or -1 when no snippets remain.
        /// </summary>
        public CommandEditForm _mycommandeditFrm
        {
            set { commandEditFrm = value; }
            get { return commandEditFrm; }
        }

        private System.ComponentModel.IContainer components = null;        
        
        /// <summary>
        /// XmlRW keeps the results of its last Read call in fields such as TextsNum, liTextName,
        /// liKeyName and liCommandText, so each read below must come before the lists it fills are
        /// used.
        /// </summary>
        private XmlRW _myXml = new XmlRW();

        private Common _myCommon = new Common();

        public MessageBox.MyMessageBox settextMsgBox;

        /// <summary>
        /// Copied from the command form in Load; empty before that.
        /// </summary>
        private string ExConfigXMLDir = string.Empty;

        /// <summary>
        /// Snippet count from the last InitTextsList; zero disables Edit mode and makes closing
        /// report -1.
        /// </summary>
        private int m_ntextsnum = 0;

        #region 资源释放
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 文本添加窗口构造函数建
        /// </summary>
        public SetTextForm()
        {
            InitializeComponent();

            SetFrmStyle();
        }

        ~SetTextForm()
        {
        }
        #endregion

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetTextForm));
            this.TextName = new System.Windows.Forms.TextBox();
            this.TextCommand = new System.Windows.Forms.TextBox();
            this.btnClose = new ControlExs.ImageButton();
            this.btnDelete = new ControlExs.ImageButton();
            this.btnCancel = new ControlExs.ImageButton();
            this.btnSure = new ControlExs.ImageButton();
            this.rbtnEdit = new ControlExs.QQRadioButton();
            this.rbtnNew = new ControlExs.QQRadioButton();
            this.comboText = new KangCtrl.MyComboBox();
            this.labAttention = new System.Windows.Forms.Label();
            this.btnClear = new ControlExs.ImageButton();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClear)).BeginInit();
            this.SuspendLayout();
            // 
            // TextName
            // 
            this.TextName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(61)))));
            this.TextName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TextName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TextName.ForeColor = System.Drawing.Color.White;
            this.TextName.Location = new System.Drawing.Point(36, 90);
            this.TextName.Name = "TextName";
            this.TextName.Size = new System.Drawing.Size(155, 14);
            this.TextName.TabIndex = 0;
            // 
            // TextCommand
            // 
            this.TextCommand.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(61)))));
            this.TextCommand.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TextCommand.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TextCommand.ForeColor = System.Drawing.Color.White;
            this.TextCommand.Location = new System.Drawing.Point(34, 120);
            this.TextCommand.Multiline = true;
            this.TextCommand.Name = "TextCommand";
            this.TextCommand.Size = new System.Drawing.Size(288, 155);
            this.TextCommand.TabIndex = 1;
            this.TextCommand.TextChanged += new System.EventHandler(this.TextCommand_TextChanged);
            this.TextCommand.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextCommand_KeyPress);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnClose.DownImage = global::G60.Properties.Resources.ConfigFormClosed;
            this.btnClose.HoverImage = global::G60.Properties.Resources.ConfigFormClosing;
            this.btnClose.IsSmall = false;
            this.btnClose.Location = new System.Drawing.Point(490, 35);
            this.btnClose.Name = "btnClose";
            this.btnClose.NormalImage = global::G60.Properties.Resources.ConfigFormClose;
            this.btnClose.Size = new System.Drawing.Size(11, 12);
            this.btnClose.TabIndex = 75;
            this.btnClose.TabStop = false;
            this.btnClose.ToolTipText = null;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDelete.DownImage = global::G60.Properties.Resources.LittleBtning;
            this.btnDelete.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.HoverImage = global::G60.Properties.Resources.LittleBtning;
            this.btnDelete.IsSmall = false;
            this.btnDelete.Location = new System.Drawing.Point(199, 86);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.NormalImage = global::G60.Properties.Resources.LittleBtn;
            this.btnDelete.Size = new System.Drawing.Size(60, 20);
            this.btnDelete.TabIndex = 71;
            this.btnDelete.TabStop = false;
            this.btnDelete.Text = "删除";
            this.btnDelete.ToolTipText = null;
            this.btnDelete.Visible = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.DownImage = global::G60.Properties.Resources.ConfigFormBtned1;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.HoverImage = global::G60.Properties.Resources.ConfigFormBtning1;
            this.btnCancel.IsSmall = false;
            this.btnCancel.Location = new System.Drawing.Point(390, 330);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalImage = global::G60.Properties.Resources.ConfigFormBtn1;
            this.btnCancel.Size = new System.Drawing.Size(101, 24);
            this.btnCancel.TabIndex = 70;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消";
            this.btnCancel.ToolTipText = null;
            this.btnCancel.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSure
            // 
            this.btnSure.BackColor = System.Drawing.Color.Transparent;
            this.btnSure.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSure.DownImage = global::G60.Properties.Resources.ConfigFormBtned1;
            this.btnSure.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSure.HoverImage = global::G60.Properties.Resources.ConfigFormBtning1;
            this.btnSure.IsSmall = false;
            this.btnSure.Location = new System.Drawing.Point(300, 330);
            this.btnSure.Name = "btnSure";
            this.btnSure.NormalImage = global::G60.Properties.Resources.ConfigFormBtn1;
            this.btnSure.Size = new System.Drawing.Size(101, 24);
            this.btnSure.TabIndex = 69;
            this.btnSure.TabStop = false;
            this.btnSure.Text = "确认";
            this.btnSure.ToolTipText = null;
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // rbtnEdit
            // 
            this.rbtnEdit.BackColor = System.Drawing.Color.Transparent;
            this.rbtnEdit.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbtnEdit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(157)))), ((int)(((byte)(209)))));
            this.rbtnEdit.Location = new System.Drawing.Point(175, 55);
            this.rbtnEdit.Name = "rbtnEdit";
            this.rbtnEdit.Size = new System.Drawing.Size(135, 24);
            this.rbtnEdit.TabIndex = 4;
            this.rbtnEdit.TabStop = true;
            this.rbtnEdit.Text = "编辑";
            this.rbtnEdit.UseVisualStyleBackColor = false;
            // 
            // rbtnNew
            // 
            this.rbtnNew.BackColor = System.Drawing.Color.Transparent;
            this.rbtnNew.Checked = true;
            this.rbtnNew.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbtnNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(157)))), ((int)(((byte)(209)))));
            this.rbtnNew.Location = new System.Drawing.Point(35, 55);
            this.rbtnNew.Name = "rbtnNew";
            this.rbtnNew.Size = new System.Drawing.Size(135, 24);
            this.rbtnNew.TabIndex = 3;
            this.rbtnNew.TabStop = true;
            this.rbtnNew.Text = "创建";
            this.rbtnNew.UseVisualStyleBackColor = false;
            this.rbtnNew.CheckedChanged += new System.EventHandler(this.rbtnNew_CheckedChanged);
            // 
            // comboText
            // 
            this.comboText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(61)))));
            this.comboText.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboText.DropDownHeight = 180;
            this.comboText.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboText.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboText.ForeColor = System.Drawing.Color.White;
            this.comboText.FormattingEnabled = true;
            this.comboText.IntegralHeight = false;
            this.comboText.Location = new System.Drawing.Point(33, 85);
            this.comboText.MaxDropDownItems = 10;
            this.comboText.Name = "comboText";
            this.comboText.Size = new System.Drawing.Size(160, 22);
            this.comboText.TabIndex = 0;
            this.comboText.Visible = false;
            this.comboText.SelectedIndexChanged += new System.EventHandler(this.comboText_SelectedIndexChanged);
            // 
            // labAttention
            // 
            this.labAttention.BackColor = System.Drawing.Color.Transparent;
            this.labAttention.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labAttention.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(157)))), ((int)(((byte)(209)))));
            this.labAttention.Location = new System.Drawing.Point(34, 285);
            this.labAttention.Name = "labAttention";
            this.labAttention.Size = new System.Drawing.Size(460, 24);
            this.labAttention.TabIndex = 80;
            this.labAttention.Text = "(还可输入500个字符)";
            this.labAttention.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.Color.Transparent;
            this.btnClear.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnClear.DownImage = global::G60.Properties.Resources.LittleBtned;
            this.btnClear.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear.HoverImage = global::G60.Properties.Resources.LittleBtning;
            this.btnClear.IsSmall = false;
            this.btnClear.Location = new System.Drawing.Point(329, 119);
            this.btnClear.Name = "btnClear";
            this.btnClear.NormalImage = global::G60.Properties.Resources.LittleBtn;
            this.btnClear.Size = new System.Drawing.Size(60, 20);
            this.btnClear.TabIndex = 81;
            this.btnClear.TabStop = false;
            this.btnClear.Text = "清除";
            this.btnClear.ToolTipText = null;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // SetTextForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = global::G60.Properties.Resources.TextForm;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(516, 363);
            this.ControlBox = false;
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.labAttention);
            this.Controls.Add(this.TextCommand);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.TextName);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSure);
            this.Controls.Add(this.rbtnEdit);
            this.Controls.Add(this.rbtnNew);
            this.Controls.Add(this.comboText);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SetTextForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.SetTextForm_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SetTextForm_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClear)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region 窗体设置
        /// <summary>
        ///  设置无闪烁
        /// </summary>
        public void SetFrmStyle()
        {
            // These styles, together with the composited extended style below, reduce flicker when
            // the skinned form repaints.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }
        /// <summary>
        /// 创建窗体
        /// </summary>
        protected override CreateParams CreateParams//无闪烁
        {
            get
            {
                CreateParams baseParams = base.CreateParams;
                if (!this.DesignMode)              
                {
                    // WS_EX_COMPOSITED paints the window and all its children double-buffered in
                    // one pass; it is left off in the designer.
                    baseParams.ExStyle |= 0x02000000; //WS_EX_COMPOSITED 
                }
                return baseParams;
            }
        }
        /// <summary>
        /// 初始化文本组合框
        /// </summary>
        private void InitTextsList()
        {
            // Rebuilds the combo from the XML file; selecting item 0 raises SelectedIndexChanged,
            // which loads the body only when Edit is checked.
            comboText.Items.Clear();
            _myXml.ReadTexts(ExConfigXMLDir);
            m_ntextsnum = _myXml.TextsNum;

            if (m_ntextsnum > 0)
            {
                for (int i = 0; i < m_ntextsnum; i++)
                {
                    comboText.Items.Add(_myXml.liTextName[i]);
                }
                comboText.SelectedIndex = 0;
            }
            else
            {
                // With no snippets the form is forced into Create mode and Edit cannot be chosen.
                rbtnNew.Checked = true;
                rbtnEdit.Enabled = false;                
            }
        }


        /// <summary>
        /// 窗口  载入
        /// </summary>
        private void SetTextForm_Load(object sender, EventArgs e)
        {
            SetLanguage();

            // Shapes the window region from the current skin bitmap, so the borderless form takes
            // the outline of that image.
            BitmapRegion.CreateControlRegion(this, new Bitmap(G60.FrmMain.FrmMy.CurTextFormImg));

            // Must precede InitTextsList, which reads snippets from this directory.
            ExConfigXMLDir = _mycommandFrm.m_sSeltCogDir;
            InitTextsList();
        }

        private bool AllowCount()
        {
            // Exactly 500 characters is accepted; 501 or more, possible by pasting past the lock,
            // fails and confirm shows message 147.
            if (TextCommand.TextLength > 500)
                return false;
            else return true;
        }

        /// <summary>
        /// 框 内文本 变化
        /// </summary>
        private void TextCommand_TextChanged(object sender, EventArgs e)
        {
            if (TextCommand.Text.Length > 0)
            {
                // Example: 480 characters gives 20 remaining and the label reads entry 175 + "20"
                // + entry 176; at 500 or more the box turns read-only and the label shows 0.
                int maxCount = 500 - TextCommand.Text.Length;
                if (maxCount > 0)
                {
                    labAttention.Text = G60.FrmMain.FrmMy.liCurrentLan[175] + maxCount + G60.FrmMain.FrmMy.liCurrentLan[176];
                }
                else
                {
                    TextCommand.ReadOnly = true;
                    labAttention.Text = G60.FrmMain.FrmMy.liCurrentLan[175] + "0" + G60.FrmMain.FrmMy.liCurrentLan[176];
                }
            }
            else
            {
                labAttention.Text = G60.FrmMain.FrmMy.liCurrentLan[175] + "500" + G60.FrmMain.FrmMy.liCurrentLan[176];
            }
        }

        #endregion

        #region 事件处理

        /// <summary>
        /// 创建新 文本组
        /// </summary>
        private void rbtnNew_CheckedChanged(object sender, EventArgs e)
        {
            // Create mode clears the selection and body; Edit mode selects the first snippet and
            // loads its body directly from the XML.
            if (rbtnNew.Checked)
            {
                TextName.Visible = true;
                comboText.Visible = false;
                btnDelete.Visible = false;
                this.comboText.SelectedIndex = -1;
                TextCommand.Text = string.Empty;
            }
            else
            {
                TextName.Visible = false;
                comboText.Visible = true;
                btnDelete.Visible = true;
                if (m_ntextsnum > 0)
                {
                    comboText.SelectedIndex = 0;
                    TextCommand.Text = _myXml.SelectText(ExConfigXMLDir, comboText.SelectedItem.ToString());
                }
            }
        }
        /// <summary>
        /// 组合框 文本 变化
        /// </summary>
        private void comboText_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The null check covers the -1 selection set when switching to Create mode.
            if (rbtnEdit.Checked && m_ntextsnum > 0 && comboText.SelectedItem != null)
            {
                TextCommand.Text = _myXml.SelectText(ExConfigXMLDir, comboText.SelectedItem.ToString());
            }
        }
        /// <summary>
        /// 删除按键 
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // On OK the order matters: the XML entry is removed, DeleteText gets code
            // SelectedIndex + 200 (third snippet, index 2, gives 202), and UpdateCmdData runs
            // while the item is still selected, because it relies on SelectedIndex; only then is
            // the item dropped and the list reread.
            if (rbtnEdit.Checked == true)
            {
                string info = G60.FrmMain.FrmMy.liCurrentLan[137] + G60.FrmMain.FrmMy.liCurrentLan[83] + comboText.SelectedItem.ToString() + "?";
                settextMsgBox = new G60.MessageBox.MyMessageBox(info, ControlExs.QQMessageBoxIcon.Warning, ControlExs.QQMessageBoxButtons.OKCancel);
                settextMsgBox.ShowDialog();

                if (settextMsgBox.DialogResult == DialogResult.OK)
                {
                    _myXml.DeleteText(ExConfigXMLDir, comboText.SelectedItem.ToString());
                    DeleteText(comboText.SelectedItem.ToString(), comboText.SelectedIndex + 200);
                    UpdateCmdData(comboText);
                    comboText.Items.Remove(comboText.SelectedItem);
                    TextCommand.Text = string.Empty;
                    InitTextsList();
                    // After the last snippet is deleted, the edit form is told -1 and message 145
                    // is shown; OK keeps this dialog open, Cancel closes it.
                    if (m_ntextsnum == 0)
                    {
                        _mycommandeditFrm.ReceveExData(1, -1);

                        settextMsgBox = new G60.MessageBox.MyMessageBox(G60.FrmMain.FrmMy.liCurrentLan[145], ControlExs.QQMessageBoxIcon.Warning, ControlExs.QQMessageBoxButtons.OKCancel);
                        settextMsgBox.ShowDialog();

                        if (settextMsgBox.DialogResult == DialogResult.OK)
                        { return; }
                        this.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 更新 命令各项  文本数据
        /// <param name="cb">下拉框控件</param>
        /// </summary>
        public void UpdateCmdData(ComboBox cb)
        {

            // Passed by ref to every modifyCmdData call, so its value carries from one snippet to
            // the next.
            int nKeyBindingNum = 0;
            string sSeltCogDir = _mycommandFrm.m_sSeltCogDir;
            // The command entry for the selected snippet is removed first; the remaining entries
            // are then renumbered from 0 with base 200. The deleted item is still in the list, so
            // the snippets after it take their position minus one.
            _myXml.DeleCommXMl(G60.FrmMain.FrmMy.liCurrentLan[83]+cb.SelectedItem.ToString(), sSeltCogDir);
            for (int i = 0; i < cb.Items.Count; i++)
            {
                // Example with snippets A, B, C and B (index 1) selected: A is written with
                // position 0, B with 1 and C with 2 - 1 = 1.
                _myXml.modifyCmdData(i > cb.SelectedIndex ? i - 1 : i, G60.FrmMain.FrmMy.liCurrentLan[83]+cb.Items[i].ToString(), sSeltCogDir,200, ref nKeyBindingNum);   
            }
            // The command panel is emptied before LoadCmd refills it from the updated file.
            _mycommandFrm.panelCommandName.Controls.Clear();
            _mycommandFrm.LoadCmd(_mycommandFrm.m_sSeltCogDir);
        }

        /// <summary>
        /// 文本框  清理
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Also lifts the read-only lock that TextChanged sets at the 500-character limit.
            TextCommand.ReadOnly = false;
            TextCommand.Text = string.Empty;
        }

        private void DeleteText(string deletetext, int index)                                   //刪除 命令 中 名称为 deletetext的 文本
        {
            // Key and command names store snippets as language entry 83 followed by the snippet
            // name, so each comparison below adds that prefix.
            string sSeltCogDir = _mycommandFrm.m_sSeltCogDir;
            _myXml.ReadKeys(sSeltCogDir);
            // Only the first seven key entries are checked; each whose name matches the deleted
            // snippet is reset through RestoreInitKey.
            int keyProNum = 7;

            for (int i = 0; i < keyProNum; i++)//恢复键值
            {
                if (G60.FrmMain.FrmMy.liCurrentLan[83] + deletetext == _myXml.liKeyName[i])
                {
                    _mycommandFrm.RestoreInitKey(i);
                }
            }
            // Reloads the command list so CommandsNum and liCommandText reflect the current file
            // before matching.
            _myXml.ReadCommands(sSeltCogDir);

            for (int i = 0; i < _myXml.CommandsNum; i++)//改变命令组合项名称
            {
                if (G60.FrmMain.FrmMy.liCurrentLan[83] + deletetext == _myXml.liCommandText[i])
                {
                    _myXml.DeleteCommand(sSeltCogDir, G60.FrmMain.FrmMy.liCurrentLan[83] + deletetext);
                    _mycommandFrm.UpdataCommands();
                }
            }

            // Shifts later snippet codes down by one; for index 201, codes 201–203 become 200–202
            // and 200 is left unchanged.
            for (int i = 0; i < _mycommandFrm.commandData.Length; i++)
            {
                if (_mycommandFrm.commandData[i] >= index && _mycommandFrm.commandData[i]>200)
                {
                    _mycommandFrm.commandData[i] = _mycommandFrm.commandData[i] - 1;
                }
            }
            // Saves the adjusted codes and reloads the keys so the command form matches the file.
            _mycommandFrm.SaveFile();
            _mycommandFrm.LoadKeys(sSeltCogDir);
        }
        /// <summary>
        /// 确认按键
        /// </summary>
        private void btnSure_Click(object sender, EventArgs e)
        {
            int nExtextNum;
            // The count read before any write; a new snippet is reported to the edit form with
            // this value, e.g. 3 when three already exist.
            nExtextNum = _myXml.ReadTexts(_mycommandFrm.m_sSeltCogDir);
            // Create needs a name that is not blank after trimming, plus a body; Edit needs a
            // selected snippet plus a body; otherwise message 141 is shown and the form stays
            // open.
            if ((rbtnNew.Checked && TextName.Text.Trim().Length > 0 && TextCommand.Text.Length > 0)||
                 (rbtnEdit.Checked && comboText.SelectedIndex >= 0 && TextCommand.Text.Length > 0))
            {
                if (AllowCount())
                {

                    if (rbtnNew.Checked)
                    {
                        // TraversalTexts sets isSameText when the name already exists; the trimmed
                        // name is used only for the check, and the name is written as typed.
                        _myXml.TraversalTexts(ExConfigXMLDir,TextName.Text);
                        if (!_myXml.isSameText)
                        {
                            _myXml.WriteText(ExConfigXMLDir, TextName.Text, TextCommand.Text);
                            _mycommandeditFrm.ReceveExData(1, nExtextNum);
                        }
                        else
                        {
                            // Kept because switching to Edit mode below can change TextName.
                            string editname = TextName.Text;
                            settextMsgBox = new G60.MessageBox.MyMessageBox(G60.FrmMain.FrmMy.liCurrentLan[146], ControlExs.QQMessageBoxIcon.Warning, ControlExs.QQMessageBoxButtons.OKCancel);
                            settextMsgBox.ShowDialog();

                            // OK switches to Edit mode and opens the existing snippet of that
                            // name; Cancel clears the name. Either way the form stays open.
                            if (settextMsgBox.DialogResult == DialogResult.OK)
                            {
                                rbtnEdit.Checked = true;
                                TextCommand.Text = string.Empty;
                                TextCommand.Text = _myXml.SelectText(ExConfigXMLDir, editname);
                                for (int i = 0; i < comboText.Items.Count; i++)
                                {
                                    if (editname == comboText.GetItemText(comboText.Items[i]))
                                    {
                                        comboText.SelectedIndex = i;
                                        break; 
                                    }    
                                }
                            }
                            else { TextName.Clear(); }
                            return;
                        }
                    }
                    else
                    {
                        // The XML is rewritten only when the body changed, but the selected index
                        // is reported either way.
                        if (TextCommand.Text!=_myXml.SelectText(ExConfigXMLDir, comboText.SelectedItem.ToString()))
                        {
                           _myXml.EditText(ExConfigXMLDir, comboText.SelectedItem.ToString(), TextCommand.Text);
                           _mycommandeditFrm.ReceveExData(1, comboText.SelectedIndex);
                        }
                        else
                        {
                            _mycommandeditFrm.ReceveExData(1, comboText.SelectedIndex);
                        }
                    }
                }
                else
                {
                    settextMsgBox = new G60.MessageBox.MyMessageBox(G60.FrmMain.FrmMy.liCurrentLan[147], ControlExs.QQMessageBoxIcon.Error, ControlExs.QQMessageBoxButtons.OK);
                    settextMsgBox.ShowDialog();
                   return;
                }
            }
            else
            {
                settextMsgBox = new G60.MessageBox.MyMessageBox(G60.FrmMain.FrmMy.liCurrentLan[141], ControlExs.QQMessageBoxIcon.Error, ControlExs.QQMessageBoxButtons.OK);
                settextMsgBox.ShowDialog();
                return;
            }
            // Reached only after a successful create or edit; every failure path returns earlier.
            this.Close();
        }



        /// <summary>
        /// 取消或X 按键
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Shared by the Cancel and X buttons; with no snippets left, -1 tells the edit form
            // there is nothing to select.
            if (m_ntextsnum == 0)
            {
                _mycommandeditFrm.ReceveExData(1, -1);                
            }            
            this.Close();
        }

        private void SetTextForm_MouseDown(object sender, MouseEventArgs e)
        {
            // Passes the form's window handle to Common.MoveForm on each mouse press over the
            // form's own surface.
            _myCommon.MoveForm(this.Handle);
        }

        
        #endregion

        #region 设置样式，语言和图片等
        /// <summary>
        /// 设置窗体的 样式（背景图片）
        /// </summary>
        private void SetImage()
        {
            this.BackgroundImage = G60.FrmMain.FrmMy.CurTextFormImg;
        }
        /// <summary>
        /// 设置字体
        /// </summary>
        private void SetFont(float fontSize, string fontName)
        {
            // Replaces the designer fonts on the form and every visible control with the font name
            // and size from the main form's settings.
            this.Font = new Font(fontName, fontSize, FontStyle.Regular, GraphicsUnit.Point, 134);   
            rbtnNew.Font = new Font(fontName, fontSize, FontStyle.Regular, GraphicsUnit.Point, 134);
            rbtnEdit.Font = new Font(fontName, fontSize, FontStyle.Regular, GraphicsUnit.Point, 134);
            btnClear.Font = new Font(fontName, fontSize, FontStyle.Regular, GraphicsUnit.Point, 134);
            btnDelete.Font = new Font(fontName, fontSize, FontStyle.Regular, GraphicsUnit.Point, 134);
            btnSure.Font = new Font(fontName, fontSize, FontStyle.Regular, GraphicsUnit.Point, 134);
            btnCancel.Font = new Font(fontName, fontSize, FontStyle.Regular, GraphicsUnit.Point, 134);
            TextName.Font = new Font(fontName, fontSize, FontStyle.Regular, GraphicsUnit.Point, 134);
            TextCommand.Font = new Font(fontName, fontSize, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.comboText.Font = new Font(fontName, fontSize, FontStyle.Regular, GraphicsUnit.Point, 134);
            labAttention.Font = new Font(fontName, fontSize, FontStyle.Regular, GraphicsUnit.Point, 134);
        }
        /// <summary>
        /// 设置语言
        /// </summary>
        private void SetLanguage()
        {
            // Captions come from the main form's current language list; the counter label is reset
            // to the full 500.
            rbtnNew.Text = G60.FrmMain.FrmMy.liCurrentLan[88];
            rbtnEdit.Text = G60.FrmMain.FrmMy.liCurrentLan[89];
            btnClear.Text = G60.FrmMain.FrmMy.liCurrentLan[92];
            btnDelete.Text = G60.FrmMain.FrmMy.liCurrentLan[93];
            btnSure.Text = G60.FrmMain.FrmMy.liCurrentLan[85];
            btnCancel.Text = G60.FrmMain.FrmMy.liCurrentLan[86];
            labAttention.Text = G60.FrmMain.FrmMy.liCurrentLan[175] + "500" + G60.FrmMain.FrmMy.liCurrentLan[176];
            SetFont(G60.FrmMain.FrmMy.FontSize, G60.FrmMain.FrmMy.FontName);
            SetImage();
        }

        /// <summary>
        /// 退格键 解除文本内容的只读状态
        /// </summary>
        private void TextCommand_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Backspace clears the lock, so text at the limit can be shortened while other
            // keys stay blocked.
            if (e.KeyChar == (char)Keys.Back)
            {
                if (TextCommand.ReadOnly)
                {
                    TextCommand.ReadOnly = false;
                }
            }
        }

        #endregion
    }
}
