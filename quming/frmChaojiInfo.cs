/*
 * Dialog that collects a surname, sex, birth date and time, and an optional fixed character for a
 * name. The caller shows the form, and after it closes checks isOk before reading the other
 * properties. Load fills the hour and minute lists. The confirm button validates the surname,
 * copies the inputs into private fields, sets the flag and closes. Birthday, Sex and Xing come
 * from those fields, while Chk1, Chk2 and Zi read the live controls.
 */
namespace 三才五格宝宝取名软件
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.Editors;
    using DevComponents.Editors.DateTimeAdv;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmChaojiInfo : Form
    {
        private string _xing;
        private string _sex;
        private DateTime _birth;
        private PanelEx panelEx1;
        private Label label7;
        private ComboBoxEx cBoxMinute;
        private Label label6;
        private ComboBoxEx cBoxHour;
        private DateTimeInput dateTimeInput1;
        private Label label3;
        private ComboBoxEx cBoxSex;
        private ComboItem comboItem1;
        private ComboItem comboItem2;
        private Label label2;
        private TextBox tBoxXing;
        private Label label1;
        private ButtonX buttonX1;
        private CheckBox chkBox2;
        private CheckBox chkBox1;
        private TextBox tBoxsheding;
        /// <summary>
        /// Becomes true only after a confirmed click, so closing the window any other way leaves it
        /// false.
        /// </summary>
        private bool _isok = false;
        private IContainer components = null;

        public frmChaojiInfo()
        {
            this.InitializeComponent();
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            // An empty surname shows a prompt and keeps the dialog open, and no fields are set.
            if (this.tBoxXing.Text == "")
            {
                MessageBox.Show("请输入姓！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                DateTime birthDate = this.dateTimeInput1.Value;
                // Hour and minute use the list indexes as values, which works because setControl
                // adds 0–23 and 0–59 in order: index 14 gives 14:00. Seconds are always 0.
                this._birth = new DateTime(birthDate.Year, birthDate.Month, birthDate.Day, this.cBoxHour.SelectedIndex, this.cBoxMinute.SelectedIndex, 0);
                this._xing = this.tBoxXing.Text;
                // Index 0 is the first item, "男"; any other index gives "女".
                this._sex = this.cBoxSex.SelectedIndex == 0 ? "男" : "女";
                this._isok = true;
                base.Close();
            }
        }

        private void chkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // The two checkboxes are mutually exclusive. Unchecking the other one fires its
            // handler, but that handler does nothing when unchecked, so there is no loop.
            if (this.chkBox1.Checked)
            {
                this.chkBox2.Checked = false;
            }
        }

        private void chkBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkBox2.Checked)
            {
                this.chkBox1.Checked = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void frmChaojiInfo_Load(object sender, EventArgs e)
        {
            this.setControl();
        }

        private void setControl()
        {
            // The items must be added before SelectedIndex is set below, or index 0 would not
            // exist.
            for (int i = 0; i < 24; i++)
            {
                this.cBoxHour.Items.Add(i.ToString());
            }
            for (int i = 0; i < 60; i++)
            {
                this.cBoxMinute.Items.Add(i.ToString());
            }
            this.dateTimeInput1.Value = DateTime.Now;
            this.cBoxHour.SelectedIndex = 0;
            this.cBoxSex.SelectedIndex = 0;
            this.cBoxMinute.SelectedIndex = 0;
        }

        private void InitializeComponent()
        {
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tBoxsheding = new System.Windows.Forms.TextBox();
            this.chkBox2 = new System.Windows.Forms.CheckBox();
            this.chkBox1 = new System.Windows.Forms.CheckBox();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.label7 = new System.Windows.Forms.Label();
            this.cBoxMinute = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.label6 = new System.Windows.Forms.Label();
            this.cBoxHour = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.dateTimeInput1 = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.label3 = new System.Windows.Forms.Label();
            this.cBoxSex = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.label2 = new System.Windows.Forms.Label();
            this.tBoxXing = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput1)).BeginInit();
            base.SuspendLayout();
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tBoxsheding);
            this.panelEx1.Controls.Add(this.chkBox2);
            this.panelEx1.Controls.Add(this.chkBox1);
            this.panelEx1.Controls.Add(this.buttonX1);
            this.panelEx1.Controls.Add(this.label7);
            this.panelEx1.Controls.Add(this.cBoxMinute);
            this.panelEx1.Controls.Add(this.label6);
            this.panelEx1.Controls.Add(this.cBoxHour);
            this.panelEx1.Controls.Add(this.dateTimeInput1);
            this.panelEx1.Controls.Add(this.label3);
            this.panelEx1.Controls.Add(this.cBoxSex);
            this.panelEx1.Controls.Add(this.label2);
            this.panelEx1.Controls.Add(this.tBoxXing);
            this.panelEx1.Controls.Add(this.label1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(0x297, 80);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 1;
            this.tBoxsheding.Location = new System.Drawing.Point(520, 0x2d);
            this.tBoxsheding.MaxLength = 1;
            this.tBoxsheding.Name = "tBoxsheding";
            this.tBoxsheding.Size = new System.Drawing.Size(0x30, 0x15);
            this.tBoxsheding.TabIndex = 0x1a;
            this.chkBox2.AutoSize = true;
            this.chkBox2.Location = new System.Drawing.Point(0x174, 0x2f);
            this.chkBox2.Name = "chkBox2";
            this.chkBox2.Size = new System.Drawing.Size(0x90, 0x10);
            this.chkBox2.TabIndex = 0x19;
            this.chkBox2.Text = "将第三个字  设定为：";
            this.chkBox2.UseVisualStyleBackColor = true;
            this.chkBox2.CheckedChanged += new EventHandler(this.chkBox2_CheckedChanged);
            this.chkBox1.AutoSize = true;
            this.chkBox1.Location = new System.Drawing.Point(0x11a, 0x2f);
            this.chkBox1.Name = "chkBox1";
            this.chkBox1.Size = new System.Drawing.Size(0x54, 0x10);
            this.chkBox1.TabIndex = 0x18;
            this.chkBox1.Text = "将第二个字";
            this.chkBox1.UseVisualStyleBackColor = true;
            this.chkBox1.CheckedChanged += new EventHandler(this.chkBox1_CheckedChanged);
            this.buttonX1.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            this.buttonX1.Location = new System.Drawing.Point(0x23e, 0x2d);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(0x4b, 0x17);
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.TabIndex = 0x17;
            this.buttonX1.Text = "确定";
            this.buttonX1.Click += new EventHandler(this.buttonX1_Click);
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(0x278, 0x10);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(0x11, 12);
            this.label7.TabIndex = 0x16;
            this.label7.Text = "分";
            this.cBoxMinute.DisplayMember = "Text";
            this.cBoxMinute.DrawMode = DrawMode.OwnerDrawFixed;
            this.cBoxMinute.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cBoxMinute.FormattingEnabled = true;
            this.cBoxMinute.ItemHeight = 15;
            this.cBoxMinute.Location = new System.Drawing.Point(0x243, 12);
            this.cBoxMinute.Name = "cBoxMinute";
            this.cBoxMinute.Size = new System.Drawing.Size(0x2f, 0x15);
            this.cBoxMinute.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cBoxMinute.TabIndex = 5;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(0x22c, 0x10);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(0x11, 12);
            this.label6.TabIndex = 20;
            this.label6.Text = "时";
            this.cBoxHour.DisplayMember = "Text";
            this.cBoxHour.DrawMode = DrawMode.OwnerDrawFixed;
            this.cBoxHour.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cBoxHour.FormattingEnabled = true;
            this.cBoxHour.ItemHeight = 15;
            this.cBoxHour.Location = new System.Drawing.Point(0x1f7, 12);
            this.cBoxHour.Name = "cBoxHour";
            this.cBoxHour.Size = new System.Drawing.Size(0x2f, 0x15);
            this.cBoxHour.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cBoxHour.TabIndex = 4;
            this.dateTimeInput1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dateTimeInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInput1.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dateTimeInput1.ButtonDropDown.Visible = true;
            this.dateTimeInput1.Format = DevComponents.Editors.eDateTimePickerFormat.Long;
            this.dateTimeInput1.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.dateTimeInput1.Location = new System.Drawing.Point(0x11f, 12);
            this.dateTimeInput1.MonthCalendar.AnnuallyMarkedDates = new DateTime[0];
            this.dateTimeInput1.MonthCalendar.BackgroundStyle.BackColor = SystemColors.Window;
            this.dateTimeInput1.MonthCalendar.BackgroundStyle.Class = "";
            this.dateTimeInput1.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInput1.MonthCalendar.ClearButtonVisible = true;
            this.dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.Class = "";
            this.dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInput1.MonthCalendar.DisplayMonth = new DateTime(0x7dc, 4, 1, 0, 0, 0, 0);
            this.dateTimeInput1.MonthCalendar.MarkedDates = new DateTime[0];
            this.dateTimeInput1.MonthCalendar.MonthlyMarkedDates = new DateTime[0];
            this.dateTimeInput1.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dateTimeInput1.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput1.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dateTimeInput1.MonthCalendar.NavigationBackgroundStyle.Class = "";
            this.dateTimeInput1.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInput1.MonthCalendar.TodayButtonVisible = true;
            this.dateTimeInput1.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
            this.dateTimeInput1.Name = "dateTimeInput1";
            this.dateTimeInput1.Size = new System.Drawing.Size(0xca, 0x15);
            this.dateTimeInput1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dateTimeInput1.TabIndex = 3;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(0xd8, 0x10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0x41, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "出生日期：";
            this.cBoxSex.DisplayMember = "Text";
            this.cBoxSex.DrawMode = DrawMode.OwnerDrawFixed;
            this.cBoxSex.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cBoxSex.FormattingEnabled = true;
            this.cBoxSex.ItemHeight = 15;
            this.cBoxSex.Items.AddRange(new object[] { this.comboItem1, this.comboItem2 });
            this.cBoxSex.Location = new System.Drawing.Point(0x9b, 12);
            this.cBoxSex.Name = "cBoxSex";
            this.cBoxSex.Size = new System.Drawing.Size(0x37, 0x15);
            this.cBoxSex.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cBoxSex.TabIndex = 2;
            this.comboItem1.Text = "男";
            this.comboItem2.Text = "女";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0x6c, 0x10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0x29, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "性别：";
            this.tBoxXing.Location = new System.Drawing.Point(0x36, 12);
            this.tBoxXing.MaxLength = 2;
            this.tBoxXing.Name = "tBoxXing";
            this.tBoxXing.Size = new System.Drawing.Size(0x30, 0x15);
            this.tBoxXing.TabIndex = 1;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0x13, 0x10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0x1d, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "姓：";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x297, 80);
            base.Controls.Add(this.panelEx1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmChaojiInfo";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "基本信息";
            base.Load += new EventHandler(this.frmChaojiInfo_Load);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput1)).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// When this is false, Birthday, Sex and Xing still hold their defaults.
        /// </summary>
        public bool isOk
        {
            get
            {
                return this._isok;
            }
        }

        public bool Chk1
        {
            get
            {
                return this.chkBox1.Checked;
            }
        }

        public bool Chk2
        {
            get
            {
                return this.chkBox2.Checked;
            }
        }

        public DateTime Birthday
        {
            get
            {
                return this._birth;
            }
        }

        public string Sex
        {
            get
            {
                return this._sex;
            }
        }

        public string Xing
        {
            get
            {
                return this._xing;
            }
        }

        /// <summary>
        /// Reads the text box directly, so it returns whatever was typed, even if neither box is
        /// checked.
        /// </summary>
        public string Zi
        {
            get
            {
                return this.tBoxsheding.Text;
            }
        }
    }
}
