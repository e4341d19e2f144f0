/*
 * Checks PubCls results for fixed dates and names, and drives the forms through reflection on
 * their private fields. Report shows frmNameinfo with the test's ini files. Names fills
 * frmChaojiInfo's controls as a user would, then calls frmMain's private fillNames directly. The
 * constructor sets the static DataPath before any test uses PubCls.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using quming;
using Xunit;
using 三才五格宝宝取名软件;

namespace Tests
{
    public class NamingTests
    {
        // The test host does not start from the program folder, so the data folder is pointed at the build output.
        private static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "qminfo") + "/";
        private readonly PubCls p = new PubCls();

        public NamingTests()
        {
            // DataPath is static. The Zi cache is built from whatever path is current at its first
            // access.
            PubCls.DataPath = Data;
        }

        private static FieldInfo Field(object o, string name)
        {
            // Finds only private instance fields declared on the object's own type. It returns
            // null when the field is absent, so the next GetValue or SetValue would fail.
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
        }

        private static frmNameinfo Report(string ming, DateTime birth)
        {
            frmNameinfo frm = new frmNameinfo { Xing = "王", Ming = ming, Birth = birth, Sex = "男" };
            // Set before Show, so the report reads the ini files from the build output.
            Field(frm, "slFile").SetValue(frm, Data + "sl.ini");
            Field(frm, "scFile").SetValue(frm, Data + "sancai.ini");
            frm.Show();
            // Lets queued window messages run before the fields are read.
            Application.DoEvents();
            return frm;
        }

        [Fact]
        public void ReportShowsEveryLineColouredAndCopies()
        {
            frmNameinfo frm = Report("小明", new DateTime(2000, 1, 1, 12, 0, 0));
            RichTextBox box = (RichTextBox)Field(frm, "richTextBox1").GetValue(frm);
            string[] lines = box.Lines;
            // 王小明 has grids 5, 7, 11, 15, 9, scored 20 + 0 + 20 + 20 + 20 from sl.ini's 吉凶
            // entries.
            Assert.Equal("王小明\t总分：80", lines[0]);
            // 12:00 gives (12 + 1) / 2 = 6, which is 午.
            Assert.Contains("农历：1999年11月25日  时辰：午时", lines);
            Assert.Contains("属相：兔", lines);
            Assert.Contains("星座：摩羯座", lines);
            // 1 Jan 2000 is in 子 month before 立春, so the year is 1999 (己卯). A 己 year gives the 丙子
            // month, day 54 is 戊午 and the 午 hour of a 戊 day is 戊午.
            Assert.Contains("四柱：己卯年，丙子月，戊午日，戊午时", lines);
            // 己卯 → 15 / 2 = 7 (城头土); 丙子 → 12 / 2 = 6 (涧下水); 戊午 → 27 (天上火).
            Assert.Contains("纳音：城头土，涧下水，天上火，天上火", lines);
            // 己卯丙子戊午戊午 gives 土木火水土火土火, with no 金.
            Assert.Contains("喜用神：金", lines);
            // Each element comes from the grid's last digit: 5 土, 7 金, 1 木, 5 土, 9 水.
            Assert.Contains("五格：天格5(土)  人格7(金)  地格11(木)  总格15(土)  外格9(水)", lines);
            Assert.Contains("第11数理：新生向荣（吉）", lines);
            Assert.Contains("天人相生，人地相克，虽有波折，尚可安定(半吉)", lines);
            Assert.StartsWith("此八字喜用神为:金", lines[lines.Length - 2]);
            box.Select(box.GetFirstCharIndexFromLine(0), 1);
            Assert.Equal(Color.Red.ToArgb(), box.SelectionColor.ToArgb());
            box.Select(box.GetFirstCharIndexFromLine(Array.IndexOf(lines, "第11数理：新生向荣（吉）")), 1);
            Assert.Equal(Color.Tomato.ToArgb(), box.SelectionColor.ToArgb());

            ((Button)Field(frm, "buttonX1").GetValue(frm)).PerformClick();
            Assert.Equal(box.Text, Clipboard.GetText());
            frm.Close();

            // Lunar 2021/2/30 has no Gregorian February 30th; the report goes on to its end.
            frm = Report("小明", new DateTime(2021, 4, 11, 8, 0, 0));
            lines = ((RichTextBox)Field(frm, "richTextBox1").GetValue(frm)).Lines;
            // 8h gives (8 + 1) / 2 = 4, which is 辰.
            Assert.Contains("农历：2021年2月30日  时辰：辰时", lines);
            Assert.StartsWith("此八字喜用神为", lines[lines.Length - 2]);
            frm.Close();

            // An empty given name leaves the report disposed after Show.
            Assert.True(Report("", DateTime.Now).IsDisposed);
        }

        [Fact]
        public void PillarsTurnAtLichunAndEachJie()
        {
            // 立春 2024 falls between these two times, so the year turns from 癸卯 to 甲辰 and the month
            // from 乙丑 to 丙寅. 20h gives 戌, and a 戊 day gives 壬戌.
            Assert.Equal(new[] { "癸卯", "乙丑", "戊戌", "戊午" }, p.getBazi(new DateTime(2024, 2, 4, 12, 0, 0)));
            Assert.Equal(new[] { "甲辰", "丙寅", "戊戌", "壬戌" }, p.getBazi(new DateTime(2024, 2, 4, 20, 0, 0)));
            // The next 节 falls between 8:00 and 12:00 on 5 Mar, turning the month from 丙寅 to 丁卯.
            Assert.Equal("丙寅", p.getBazi(new DateTime(2024, 3, 5, 8, 0, 0))[1]);
            Assert.Equal("丁卯", p.getBazi(new DateTime(2024, 3, 5, 12, 0, 0))[1]);
        }

        [Fact]
        public void LeapMonthCountsAsItsMonth()
        {
            // 22 Mar 2023 begins the leap second month, reported as month 2.
            Assert.Equal(new[] { "2023", "2", "1", "子" }, p.getNongli(new DateTime(2023, 3, 22)));
            // 23:30 is 子 hour, yet the lunar day stays the calendar date's.
            Assert.Equal(new[] { "2023", "3", "1", "子" }, p.getNongli(new DateTime(2023, 4, 20, 23, 30, 0)));
        }

        [Fact]
        public void XiyongshenListsTheLackingElements()
        {
            Assert.Equal("土", p.getXiyongshen("火火金水金金金木"));
            Assert.Equal("", p.getXiyongshen("木火土金水木火土"));
        }

        [Fact]
        public void WugeForCompoundSurnameAndOneCharacterName()
        {
            // A two-character surname gets no +1, so 天格 26 is its stroke total. The one-character
            // name adds 1 to 地格 (9), and 外格 = 26 + 9 − 19 = 16.
            Assert.Equal(new[] { 26, 19, 9, 34, 16 }, p.getWugeshuzhi("欧阳", "明"));
            Assert.Equal(new[] { 5, 12, 9, 12, 2 }, p.getWugeshuzhi("王", "明"));
        }

        /// <summary>
        /// 基本信息 as a user fills it, then the main window's list.
        /// </summary>
        private string[] Names(DateTime birth, bool chk1, bool chk2, string zi)
        {
            frmChaojiInfo info = new frmChaojiInfo();
            info.Show();
            ((TextBox)Field(info, "tBoxXing").GetValue(info)).Text = "王";
            ((DateTimePicker)Field(info, "dateTimeInput1").GetValue(info)).Value = birth.Date;
            ((ComboBox)Field(info, "cBoxHour").GetValue(info)).SelectedIndex = birth.Hour;
            ((CheckBox)Field(info, "chkBox1").GetValue(info)).Checked = chk1;
            ((CheckBox)Field(info, "chkBox2").GetValue(info)).Checked = chk2;
            ((TextBox)Field(info, "tBoxsheding").GetValue(info)).Text = zi;
            ((Button)Field(info, "buttonX1").GetValue(info)).PerformClick();
            Assert.True(info.isOk);
            frmMain main = new frmMain();
            main.GetType().GetMethod("fillNames", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { info });
            return ((ListBox)Field(main, "listBox1").GetValue(main)).Items.Cast<string>().ToArray();
        }

        [Fact]
        public void SuperNamingListsNamesThatMeetTheRule()
        {
            ClsIni ini = new ClsIni();
            // 2024-06-01 08:00 lacks no element; 2025-03-03 03:00 lacks 水, so each chosen character is 水.
            string[] third = Names(new DateTime(2024, 6, 1, 8, 0, 0), false, true, "明");
            string[] free = Names(new DateTime(2025, 3, 3, 3, 0, 0), false, false, "");
            string[] second = Names(new DateTime(2025, 3, 3, 3, 0, 0), true, false, "一");
            Assert.All(third, n => Assert.Equal('明', n[2]));
            Assert.All(free, n => Assert.Equal("水水", p.getZiwuxing(n[1]) + p.getZiwuxing(n[2])));
            Assert.All(second, n => Assert.Equal("王一水", n.Substring(0, 2) + p.getZiwuxing(n[2])));
            foreach (string[] names in new[] { third, free, second })
            {
                Assert.NotEmpty(names);
                // 100 is the highest score getFenshu can give, so the descending check holds from
                // the first item.
                int last = 100;
                foreach (string item in names)
                {
                    // The first three characters are the name, since the surname 王 is one
                    // character.
                    string name = item.Substring(0, 3);
                    int fen = p.getFenshu(name);
                    Assert.Equal(name + "  " + fen + "分", item);
                    Assert.True(fen <= last);
                    last = fen;
                    int[] wg = p.getWugeshuzhi("王", name.Substring(1));
                    // Repeats fillNames's grid and 三才 filters independently on every listed name.
                    Assert.DoesNotContain("凶", new[] { wg[1], wg[2], wg[3] }.Select(g => ini.IniReadValue(g.ToString(), "吉凶", Data + "sl.ini")));
                    string sancai = string.Concat(wg.Take(3).Select(g => PubCls.Wugewuxing[g % 10]));
                    Assert.NotEqual("凶", ini.IniReadValue(sancai, "吉凶", Data + "sancai.ini"));
                }
            }
        }
    }
}
