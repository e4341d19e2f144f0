/*
 * Builds a name report in the rich text box when the form is first shown, and lets the user copy
 * it. The caller sets the write-only Xing, Ming and Birth properties before showing the form. The
 * Shown handler closes the form if the surname or given name is empty; otherwise it runs
 * checkName. checkName appends the report one line at a time. It takes calendar, pillar, element
 * and stroke-grid values from PubCls, and number and three-talent texts from two ini files under
 * qminfo. After each line it calls setColor, which colours the line whose index is held in
 * lineNumber, so every append and its increment must stay paired.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using quming;
using System.Drawing;

namespace 三才五格宝宝取名软件
{
    public partial class frmNameinfo : Form
    {
        /// <summary>
        /// Only builds the controls. No report is produced until the form is shown, so the setters
        /// can be called at any point before Show or ShowDialog.
        /// </summary>
        public frmNameinfo()
        {
            InitializeComponent();
        }

        #region 设置参数
        /// <summary>
        /// Surname. A null or empty value makes the form close itself as soon as it is shown.
        /// </summary>
        private string _xing;
        /// <summary>
        /// 宝宝姓
        /// </summary>
        public string Xing
        {
            set { _xing = value; }
        }

        private string _ming;
        /// <summary>
        /// 宝宝名
        /// </summary>
        public string Ming
        {
            set { _ming = value; }
        }

        /// <summary>
        /// If Birth is never set, it stays DateTime.MinValue, and that is the date the calendar
        /// lookups receive.
        /// </summary>
        private DateTime _birth;
        /// <summary>
        /// 宝宝出生日期
        /// </summary>
        public DateTime Birth
        {
            set { _birth = value; }
        }

        private string _sex;
        /// <summary>
        /// 宝宝性别
        /// </summary>
        public string Sex
        {
            set { _sex = value; }
        }

        #endregion

        /// <summary>
        /// Filled by getNongli inside checkName. The report reads indices 0 to 3 and labels them as
        /// year, month, day and hour.
        /// </summary>
        private string[] nongli;
        private PubCls pCls = new PubCls();
        private ClsIni ini = new ClsIni();//读取ini文件
        /// <summary>
        /// Number meanings. A section is chosen by a grid number written as text, and each report
        /// line reads one named field from it.
        /// </summary>
        private string slFile = Application.StartupPath + @"/qminfo/sl.ini";//数理
        /// <summary>
        /// Three-talent meanings. A section is chosen by three element characters in heaven,
        /// person, earth order.
        /// </summary>
        private string scFile = Application.StartupPath + @"/qminfo/sancai.ini";//三才
        /// <summary>
        /// Index of the line being written. Every appended "\n" needs exactly one increment,
        /// including blank lines that get no colour. If this falls out of step, colours land on the
        /// wrong line.
        /// </summary>
        private int lineNumber = 0;//行号
        /// <summary>
        /// Maps a last digit to an element by index. Indexes 0 and 10 give 水, 1–2 give 木, 3–4 give
        /// 火, 5–6 give 土, 7–8 give 金 and 9 gives 水.
        /// </summary>
        private string wugewuxing = "水木木火火土土金金水水";

        /// <summary>
        /// Runs after the form is first displayed, so an empty name makes the window close right
        /// after it appears.
        /// </summary>
        private void frmNameinfo_Shown(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(_xing) || String.IsNullOrEmpty(_ming))
            {
                this.Close();
                return;
            }
            checkName();
        }
        
        /// <summary>
        /// 检测改名字（完全匹配五格三才五行）
        /// </summary>
        private void checkName()
        {
            // An exception stops the report where it is. Lines already appended stay in the box,
            // and its message is shown.
            try
            {
                String nam = _xing + _ming;
                Color co = Color.RoyalBlue;
                // Four pillar strings in year, month, day, hour order. The code reads characters 0
                // and 1 of each, so each must have at least two.
                String[] fourZhu = pCls.getBazi(_birth);
                //判断只有四柱属性
                String strWuxing = "";
                // Joins the element of each of the eight pillar characters in order. The 五行 line
                // below cuts this into four pairs, which matches the pillars only when each
                // getWuxing result is one character.
                strWuxing = pCls.getWuxing(fourZhu[0][0]) + pCls.getWuxing(fourZhu[0][1]) + pCls.getWuxing(fourZhu[1][0]) + pCls.getWuxing(fourZhu[1][1]) + pCls.getWuxing(fourZhu[2][0]) + pCls.getWuxing(fourZhu[2][1]) + pCls.getWuxing(fourZhu[3][0]) + pCls.getWuxing(fourZhu[3][1]);
                String xiyongshen = pCls.getXiyongshen(strWuxing);
                // Used only for the title line, through the two-argument setColor.
                Font f = new Font("宋体", 18);
                // Title line with the full name and its score. It is coloured red in the larger
                // font.
                richTextBox1.AppendText(nam + "\t总分：" + pCls.getFenshu(nam) + "\n");
                setColor(Color.Red, f);
                lineNumber++;
                richTextBox1.AppendText("--------------------基本信息--------------------\n");
                setColor(Color.Blue);
                lineNumber++;
                
                // Each character and its pinyin go on the same line. The newline is added only
                // after the loop, so the whole line is coloured in one call.
                for (int i = 0; i < nam.Length; i++)
                {
                    richTextBox1.AppendText(nam[i] + "（" + pCls.getPinyin(nam[i]) + "）");
                }
                richTextBox1.AppendText("\n");
                setColor(co);
                lineNumber++;


                //获取农历
                nongli = pCls.getNongli(_birth);
                richTextBox1.AppendText("农历：" + nongli[0] + "年" + nongli[1] + "月" + nongli[2] + "日  时辰：" + nongli[3] + "时" + "\n");
                setColor(co);
                lineNumber++;
                //获取属相
                richTextBox1.AppendText("属相：" + pCls.getShengXiao(nongli[0]) + "\n");
                setColor(co);
                lineNumber++;

                //获取星座
                richTextBox1.AppendText("星座：" + pCls.getXingzuo(_birth) + "\n");
                setColor(co);
                lineNumber++;

                //获取四柱
                richTextBox1.AppendText("四柱：" + fourZhu[0] + "年，" + fourZhu[1] + "月，" + fourZhu[2] + "日，" + fourZhu[3] + "时" + "\n");
                setColor(co);
                lineNumber++;
                //获取八字
                richTextBox1.AppendText("八字：" + fourZhu[0] + "，" + fourZhu[1] + "，" + fourZhu[2] + "，" + fourZhu[3] + "\n");
                setColor(co);
                lineNumber++;
                richTextBox1.AppendText("五行：" + strWuxing.Substring(0, 2) + "，" + strWuxing.Substring(2, 2) + "，" + strWuxing.Substring(4, 2) + "，" + strWuxing.Substring(6, 2) + "\n");
                setColor(co);
                lineNumber++;
                //纳音
                richTextBox1.AppendText("纳音：" + pCls.getNayin(fourZhu[0]) + "，" + pCls.getNayin(fourZhu[1]) + "，" + pCls.getNayin(fourZhu[2]) + "，" + pCls.getNayin(fourZhu[3]) + "\n");
                setColor(co);
                lineNumber++;
                // An empty result from getXiyongshen is shown as a sentence instead of a blank
                // value.
                if (xiyongshen == "")
                    richTextBox1.AppendText("喜用神：五行什么都不缺，无喜用神！" + "\n");
                else
                    richTextBox1.AppendText("喜用神：" + xiyongshen + "\n");
                setColor(co);
                lineNumber++;
                //计算五格数值
                int[] wgsz = pCls.getWugeshuzhi(_xing, _ming);
                // Each grid value is reduced to a wugewuxing index. Values of 10 and above use
                // value % 10, so 17 → 7 → 金 and 20 → 0 → 水. Values below 10 index directly.
                richTextBox1.AppendText("五格：天格" + wgsz[0].ToString() + "(" + wugewuxing[(wgsz[0] >= 10 ? (wgsz[0] % 10) : wgsz[0])] + ")" + "  人格" + wgsz[1].ToString() + "(" + wugewuxing[(wgsz[1] >= 10 ? (wgsz[1] % 10) : wgsz[1])] + ")" + "  地格" + wgsz[2].ToString() + "(" + wugewuxing[(wgsz[2] >= 10 ? (wgsz[2] % 10) : wgsz[2])] + ")" + "  总格" + wgsz[3].ToString() + "(" + wugewuxing[(wgsz[3] >= 10 ? (wgsz[3] % 10) : wgsz[3])] + ")" + "  外格" + wgsz[4].ToString() + "(" + wugewuxing[(wgsz[4] >= 10 ? (wgsz[4] % 10) : wgsz[4])] + ")" + "\n");
                setColor(co);
                lineNumber++;
                //取得个位数
                int g1 = wgsz[0] > 10 ? wgsz[0] % 10 : wgsz[0];
                int g2 = wgsz[1] > 10 ? wgsz[1] % 10 : wgsz[1];
                int g3 = wgsz[2] > 10 ? wgsz[2] % 10 : wgsz[2];
                if (g1 == 0) g1 = 10;
                if (g2 == 0) g2 = 10;
                if (g3 == 0) g3 = 10;

                richTextBox1.AppendText("三才：天才" + g1.ToString() + "（" + wugewuxing[g1] + "）" + "→人才" + g2.ToString() + "（" + wugewuxing[g2] + "）" + "→地才" + g3.ToString() + "（" + wugewuxing[g3] + "）" + "\n");
                setColor(co);
                lineNumber++;
                // Built once here and reused in the closing summary line.
                String nameWx = "";
                for (int i = 0; i < _xing.Length; i++)
                {
                    nameWx += _xing[i] + "（" + pCls.getZiwuxing(_xing[i]) + "）";
                }
                for (int i = 0; i < _ming.Length; i++)
                {
                    nameWx += _ming[i] + "（" + pCls.getZiwuxing(_ming[i]) + "）";
                }
                richTextBox1.AppendText("名字五行属性：" + nameWx + "\n");
                setColor(co);
                lineNumber++;

                // A blank separator gets no colour but still needs its increment.
                richTextBox1.AppendText("\n");
                lineNumber++;


                richTextBox1.AppendText("-------------------五格数理解释-------------------\n");
                setColor(Color.Blue);
                lineNumber++;
                // From here on, number-meaning lines use this colour, while headings stay blue.
                co = Color.Tomato;

                #region 开始取名

                #region 五格数理解释

                // One section per grid. Switch cases 0 to 4 label them 天格, 人格, 地格, 总格 and 外格 in
                // that order.
                for (int i = 0; i < wgsz.GetLength(0); i++)
                {
                    // Each grid section starts with a blank line, counted like any other line.
                    richTextBox1.AppendText("\n");
                    lineNumber++;
                    switch (i)
                    {
                        case (0):
                            {
                                richTextBox1.AppendText("天格：乃祖先留下来的，其数理对人影响不大。" + "\n");
                                break;
                            }
                        case (1):
                            {
                                richTextBox1.AppendText("人格：又称主运，是整个姓名的中心点，人一生的命运，均由此人格推断。" + "\n");
                                break;
                            }
                        case (2):
                            {
                                richTextBox1.AppendText("地格：由名字全部笔画数构成，称为前运，主管人中年以前的活动力。" + "\n");
                                break;
                            }
                        case (3):
                            {
                                richTextBox1.AppendText("总格：主中年至晚年的命运，又称后运。" + "\n");
                                break;
                            }
                        case (4):
                            {
                                richTextBox1.AppendText("外格：主管命运之灵力。" + "\n");
                                break;
                            }
                    }
                    setColor(Color.Blue);
                    lineNumber++;
                    richTextBox1.AppendText("\n");
                    lineNumber++;

                    // The grid number as text picks the sl.ini section. This line and the five
                    // after it each read one field from that same section.
                    richTextBox1.AppendText("第" + wgsz[i].ToString() + "数理：" + ini.IniReadValue(wgsz[i].ToString(), "寓意", slFile) + "（" + ini.IniReadValue(wgsz[i].ToString(), "吉凶", slFile) + "）" + "\n");
                    setColor(co);
                    lineNumber++;
                    richTextBox1.AppendText("易义：" + ini.IniReadValue(wgsz[i].ToString(), "易义", slFile) + "\n");
                    setColor(co);
                    lineNumber++;
                    richTextBox1.AppendText("基业：" + ini.IniReadValue(wgsz[i].ToString(), "基业", slFile) + "\n");
                    setColor(co);
                    lineNumber++;
                    richTextBox1.AppendText("家庭：" + ini.IniReadValue(wgsz[i].ToString(), "家庭", slFile) + "\n");
                    setColor(co);
                    lineNumber++;
                    richTextBox1.AppendText("健康：" + ini.IniReadValue(wgsz[i].ToString(), "健康", slFile) + "\n");
                    setColor(co);
                    lineNumber++;
                    richTextBox1.AppendText("含义：" + ini.IniReadValue(wgsz[i].ToString(), "含义", slFile) + "\n");
                    setColor(co);
                    lineNumber++;
                }

                #endregion

                #region 天地人三才释义
                richTextBox1.AppendText("\n");
                lineNumber++;
                richTextBox1.AppendText("------------------天地人三才释义-----------------\n");
                setColor(Color.Blue);
                lineNumber++;
                richTextBox1.AppendText("\n");
                lineNumber++;
                // The first ToString makes this a string concatenation; char + char would add the
                // character codes as integers. For example, g values 1, 3 and 5 give the key 木火土.
                String nsc = wugewuxing[g1].ToString() + wugewuxing[g2].ToString() + wugewuxing[g3];
                richTextBox1.AppendText(ini.IniReadValue(nsc, "释义", scFile) + "(" + ini.IniReadValue(nsc, "吉凶", scFile) + ")" + "\n");
                setColor(Color.Green);
                lineNumber++;
                richTextBox1.AppendText("\n");
                lineNumber++;

                #endregion

                #region 金木水火土五行命局
                richTextBox1.AppendText("-----------------金木水火土五行命局--------------" + "\n");
                setColor(Color.Blue);
                lineNumber++;
                // Summary line pairing the chart's favourable element with the per-character
                // elements built earlier.
                richTextBox1.AppendText("此八字喜用神为:" + xiyongshen + " 名字属性为：" + nameWx + "\n");
                setColor(Color.Red);
                lineNumber++;
                
                #endregion
                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region 设置正文指定行的属性
        /// <summary>
        /// 设置最后一行的属性，颜色
        /// </summary>
        private void setColor(Color col)
        {

            // Colours the span from the start of line lineNumber to the start of the next line.
            // The trailing "\n" must already be appended, so that line lineNumber + 1 exists when
            // this runs.
            richTextBox1.Select(this.richTextBox1.GetFirstCharIndexFromLine(lineNumber), this.richTextBox1.GetFirstCharIndexFromLine(lineNumber + 1) - this.richTextBox1.GetFirstCharIndexFromLine(lineNumber));
            // Colours only the line just finished, because the span ends where line lineNumber + 1
            // begins.
            richTextBox1.SelectionColor = col;

        }
       /// <summary>
       ///  设置最后一行的属性，颜色，字体
       /// </summary>
       /// <param name="col">颜色</param>
       /// <param name="f">字体</param>
        private void setColor(Color col,Font f)
        {

            // Same span as the one-argument overload; this overload also sets the font of that
            // span.
            richTextBox1.Select(this.richTextBox1.GetFirstCharIndexFromLine(lineNumber), this.richTextBox1.GetFirstCharIndexFromLine(lineNumber + 1) - this.richTextBox1.GetFirstCharIndexFromLine(lineNumber));
            richTextBox1.SelectionColor = col;
            richTextBox1.SelectionFont = f;
        }
        #endregion

        private void buttonX1_Click(object sender, EventArgs e)
        {
            // Copies the Text property, so the colours and the title font are not included.
            // Passing true keeps the data on the clipboard after the program exits.
            Clipboard.SetDataObject(richTextBox1.Text, true);
        }
    }
}
