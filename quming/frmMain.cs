/*
 * Main window. The button opens frmChaojiInfo, and after confirmation fillNames builds every
 * two-character given name for the chosen surname, drops those with a 凶 grid or 三才, scores the
 * rest with getFenshu and lists them best first. fillNames stores surname, sex and birth time in
 * fields that the list's double-click handler later passes to frmNameinfo.
 */
namespace 三才五格宝宝取名软件
{
    using DevComponents.DotNetBar;
    using quming;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    public class frmMain : Form
    {
        private string _xing;
        private string _sex;
        private DateTime _birth;
        private PubCls pCls = new PubCls();
        private ClsIni ini = new ClsIni();
        private PanelEx panelEx1;
        private ButtonX buttonX1;
        private ListBox listBox1;

        public frmMain()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 超级取名：基本信息确定后列出候选名字
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            frmChaojiInfo frm = new frmChaojiInfo();
            frm.ShowDialog(this);
            if (frm.isOk)
            {
                this.fillNames(frm);
            }
        }

        /// <summary>
        /// 姓加两个字：人格、地格、总格与三才都不凶，程序选的字五行属喜用神（有喜用神时），按总分从高到低
        /// </summary>
        private void fillNames(frmChaojiInfo frm)
        {
            this._xing = frm.Xing;
            this._sex = frm.Sex;
            this._birth = frm.Birthday;
            string[] zhu = this.pCls.getBazi(this._birth);
            // The eight pillar characters, each mapped to its element.
            string wx = string.Concat(string.Join("", zhu).Select(c => this.pCls.getWuxing(c)));
            string xiyongshen = this.pCls.getXiyongshen(wx);
            // Only characters marked 名 in zi.txt are used. With no lacking element, every such
            // character is allowed.
            List<char> ziList = PubCls.Zi.Values.Where(p => p[3].Contains("名")).Select(p => p[0][0])
                .Where(c => xiyongshen == "" || xiyongshen.Contains(this.pCls.getZiwuxing(c))).ToList();
            // Chk1 fixes the first given-name character and Chk2 the second, both to frm.Zi[0].
            // Any further characters of Zi are ignored.
            bool fixed2 = frm.Chk1 && frm.Zi != "";
            bool fixed3 = frm.Chk2 && frm.Zi != "";
            List<char> zi2 = fixed2 ? new List<char> { frm.Zi[0] } : ziList;
            List<char> zi3 = fixed3 ? new List<char> { frm.Zi[0] } : ziList;
            string slFile = PubCls.DataPath + "sl.ini";
            string scFile = PubCls.DataPath + "sancai.ini";
            List<KeyValuePair<string, int>> names = new List<KeyValuePair<string, int>>();
            // Tries |zi2| × |zi3| pairs. The ini lookups are memory reads after each file's first
            // parse.
            foreach (char c2 in zi2)
            {
                foreach (char c3 in zi3)
                {
                    string ming = c2.ToString() + c3;
                    int[] wgsz = this.pCls.getWugeshuzhi(this._xing, ming);
                    // Only 人格, 地格 and 总格 (indices 1–3) are filtered here. 天格 and 外格 still count
                    // toward the score.
                    if (this.ini.IniReadValue(wgsz[1].ToString(), "吉凶", slFile) == "凶" || this.ini.IniReadValue(wgsz[2].ToString(), "吉凶", slFile) == "凶" || this.ini.IniReadValue(wgsz[3].ToString(), "吉凶", slFile) == "凶")
                        continue;
                    // The three-element key for 天, 人 and 地 by last digit; for example, 5, 7, 11
                    // gives 土金木.
                    string sancai = "" + PubCls.Wugewuxing[wgsz[0] % 10] + PubCls.Wugewuxing[wgsz[1] % 10] + PubCls.Wugewuxing[wgsz[2] % 10];
                    if (this.ini.IniReadValue(sancai, "吉凶", scFile) == "凶")
                        continue;
                    // A two-character surname plus two characters makes four, so getFenshu splits
                    // it as a two-character surname.
                    names.Add(new KeyValuePair<string, int>(this._xing + ming, this.pCls.getFenshu(this._xing + ming)));
                }
            }
            this.listBox1.BeginUpdate();
            this.listBox1.Items.Clear();
            // OrderByDescending is stable, so equal scores keep loop order. listBox1_DoubleClick
            // depends on the "name  N分" text.
            this.listBox1.Items.AddRange(names.OrderByDescending(n => n.Value).Select(n => (object)(n.Key + "  " + n.Value + "分")).ToArray());
            this.listBox1.EndUpdate();
        }

        private void listBox1_DoubleClick(object sender, EventArgs e)
        {
            if (this.listBox1.SelectedItem == null) return;
            frmNameinfo frm = new frmNameinfo();
            frm.Xing = this._xing;
            // The given name is taken as the two characters after the surname in the item text.
            frm.Ming = this.listBox1.SelectedItem.ToString().Substring(this._xing.Length, 2);
            frm.Birth = this._birth;
            frm.Sex = this._sex;
            frm.ShowDialog(this);
        }

        private void InitializeComponent()
        {
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.panelEx1.SuspendLayout();
            base.SuspendLayout();
            this.panelEx1.Controls.Add(this.buttonX1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(400, 40);
            this.panelEx1.TabIndex = 0;
            this.buttonX1.Location = new System.Drawing.Point(8, 8);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(90, 23);
            this.buttonX1.TabIndex = 0;
            this.buttonX1.Text = "超级取名";
            this.buttonX1.Click += new EventHandler(this.buttonX1_Click);
            this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox1.Name = "listBox1";
            this.listBox1.TabIndex = 1;
            this.listBox1.DoubleClick += new EventHandler(this.listBox1_DoubleClick);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(400, 480);
            base.Controls.Add(this.listBox1);
            base.Controls.Add(this.panelEx1);
            base.Name = "frmMain";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "三才五格宝宝取名";
            this.panelEx1.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
