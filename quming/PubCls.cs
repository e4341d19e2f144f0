/*
 * Holds the calendar and naming arithmetic used by the forms: lunar date and hour branch, zodiac
 * and star sign, the four pillars from an approximate solar longitude, stem and branch elements,
 * nayin, the five grid numbers and a name score. Stroke counts come from qminfo/zi.txt, loaded
 * once into a static cache under DataPath. Grid luck comes from sl.ini through ClsIni. DataPath
 * must hold its final value before Zi or getFenshu is first used, because the character table is
 * cached from whatever path is current then.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace quming
{
    /// <summary>
    /// 公共计算：农历、八字、五行、纳音、五格、字的拼音笔画
    /// </summary>
    public class PubCls
    {
        /// <summary>
        /// GanWuxing and ZhiWuxing are aligned by index with Gan and Zhi; getWuxing reads them in
        /// pairs.
        /// </summary>
        private const string Gan = "甲乙丙丁戊己庚辛壬癸";
        private const string Zhi = "子丑寅卯辰巳午未申酉戌亥";
        private const string GanWuxing = "木木火火土土金金水水";
        private const string ZhiWuxing = "水土木木土火火土金金土水";
        /// <summary>
        /// 数的五行，按个位数：1–2 木，3–4 火，5–6 土，7–8 金，9、0 水
        /// </summary>
        public const string Wugewuxing = "水木木火火土土金金水";
        /// <summary>
        /// 30 entries. Each covers two consecutive pairs of the 60-pair cycle, which is why
        /// getNayin indexes with n / 2.
        /// </summary>
        private static readonly string[] Nayin = ("海中金 炉中火 大林木 路旁土 剑锋金 山头火 涧下水 城头土 白蜡金 杨柳木 泉中水 屋上土 霹雳火 松柏木 长流水 " +
            "砂中金 山下火 平地木 壁上土 金箔金 覆灯火 天河水 大驿土 钗钏金 桑柘木 大溪水 沙中土 天上火 石榴木 大海水").Split(' ');
        /// <summary>
        /// Entry i is the day of month i+1 on which the next sign starts, e.g. 20 for January.
        /// </summary>
        private static readonly int[] XingzuoStart = { 20, 19, 21, 20, 21, 22, 23, 23, 23, 24, 23, 22 };
        /// <summary>
        /// 13 two-character names, with 摩羯 at both ends. For example, 25 Dec gives i = 11 + 1 = 12,
        /// which is 摩羯, while 1 Jan gives i = 0, also 摩羯.
        /// </summary>
        private const string Xingzuo = "摩羯水瓶双鱼白羊金牛双子巨蟹狮子处女天秤天蝎射手摩羯";

        /// <summary>
        /// Public and settable, so tests can point it at another folder.
        /// </summary>
        public static string DataPath = Application.StartupPath + @"/qminfo/";
        private static Dictionary<char, string[]> zi;

        /// <summary>
        /// 字库 qminfo/zi.txt：每行 字 拼音 笔画 姓/名
        /// </summary>
        public static Dictionary<char, string[]> Zi
        {
            get
            {
                // Built on first access only. A missing zi.txt throws from File.ReadAllLines.
                // Lines that do not split into exactly four space-separated parts are skipped. A
                // later line for the same character replaces an earlier one. p[3] is the column
                // fillNames tests for "名".
                if (zi == null)
                {
                    Dictionary<char, string[]> d = new Dictionary<char, string[]>();
                    foreach (string line in File.ReadAllLines(DataPath + "zi.txt", Encoding.UTF8))
                    {
                        string[] p = line.Split(' ');
                        if (p.Length == 4) d[p[0][0]] = p;
                    }
                    zi = d;
                }
                return zi;
            }
        }

        /// <summary>
        /// 康熙笔画，不在字库中为0
        /// </summary>
        public int getBihua(char c)
        {
            string[] p;
            // Throws FormatException if the stroke column is not a number.
            return Zi.TryGetValue(c, out p) ? Convert.ToInt32(p[2]) : 0;
        }

        public string getPinyin(char c)
        {
            string[] p;
            return Zi.TryGetValue(c, out p) ? p[1] : "";
        }

        /// <summary>
        /// 字的五行，按笔画的个位数
        /// </summary>
        public string getZiwuxing(char c)
        {
            // For example, 8 strokes gives index 8, which is 金. A character missing from the table
            // gives 0 strokes and so 水.
            return Wugewuxing[getBihua(c) % 10].ToString();
        }

        /// <summary>
        /// 农历{年, 月, 日, 时辰}；闰月记作本月
        /// </summary>
        public string[] getNongli(DateTime d)
        {
            ChineseLunisolarCalendar cal = new ChineseLunisolarCalendar();
            int year = cal.GetYear(d);
            int month = cal.GetMonth(d);
            int leap = cal.GetLeapMonth(year);
            // ChineseLunisolarCalendar numbers a leap year's months 1–13, with the leap month in
            // slot GetLeapMonth. Subtracting 1 from that slot onward maps the leap month onto its
            // base month. For example, in 2023 the leap slot is 3, so 22 Mar 2023 reads as month
            // 2.
            if (leap > 0 && month >= leap) month--;
            // The hour branch is (Hour + 1) / 2 % 12: 23h and 0h give 子, 1h gives 丑 and 12h gives
            // 午. The day itself is not advanced at 23h.
            return new string[] { year.ToString(), month.ToString(), cal.GetDayOfMonth(d).ToString(), Zhi[(d.Hour + 1) / 2 % 12].ToString() };
        }

        public string getShengXiao(string year)
        {
            // Counting from year 4 as 鼠 gives 2024 → 2020 % 12 = 4 → 龙. The double modulo keeps
            // years below 4 non-negative.
            return "鼠牛虎兔龙蛇马羊猴鸡狗猪"[((Convert.ToInt32(year) - 4) % 12 + 12) % 12].ToString();
        }

        public string getXingzuo(DateTime d)
        {
            int i = d.Month - 1 + (d.Day >= XingzuoStart[d.Month - 1] ? 1 : 0);
            return Xingzuo.Substring(i * 2, 2) + "座";
        }

        /// <summary>
        /// 太阳视黄经（度），北京时间；低精度公式，约0.01度
        /// </summary>
        private static double sunLongitude(DateTime beijing)
        {
            // ToOADate counts days from 1899-12-30 (Julian Day 2415018.5), so this gives Julian
            // centuries since J2000. AddHours(-8) turns Beijing time into UT.
            double t = (beijing.AddHours(-8).ToOADate() + 2415018.5 - 2451545.0) / 36525;
            double m = (357.52911 + 35999.05029 * t - 0.0001537 * t * t) * Math.PI / 180;
            double c = (1.914602 - 0.004817 * t - 0.000014 * t * t) * Math.Sin(m) + (0.019993 - 0.000101 * t) * Math.Sin(2 * m) + 0.000289 * Math.Sin(3 * m);
            double omega = (125.04 - 1934.136 * t) * Math.PI / 180;
            // Mean longitude plus the equation of centre c, then the aberration and nutation terms
            // through omega, give the apparent longitude.
            double l = 280.46646 + 36000.76983 * t + 0.0003032 * t * t + c - 0.00569 - 0.00478 * Math.Sin(omega);
            return (l % 360 + 360) % 360;
        }

        private static string ganzhi(int n)
        {
            // n is a position in the 60-pair cycle with 0 = 甲子. The stem is n % 10 and the branch
            // n % 12, so 54 gives 戊午.
            n = (n % 60 + 60) % 60;
            return Gan[n % 10].ToString() + Zhi[n % 12];
        }

        /// <summary>
        /// 四柱{年, 月, 日, 时}：年以立春为界，月以节为界（太阳黄经每30度）
        /// </summary>
        public string[] getBazi(DateTime d)
        {
            // 月序 0 为寅月（立春，黄经315度起），11 为丑月
            int month = (int)(((sunLongitude(d) - 315) % 360 + 360) % 360 / 30);
            // Only January and February dates in the 子 or 丑 solar month (index 10 or 11, before
            // 立春) belong to the previous year. For example, 2024-02-04 12:00 has a longitude just
            // under 315, giving month 11 and year 2023.
            int year = d.Year - (d.Month <= 2 && month >= 10 ? 1 : 0);
            // Year 2023: 2019 % 10 = 9 (癸), and ganzhi(2019) is 39, which is 癸卯.
            int yearGan = ((year - 4) % 10 + 10) % 10;
            // A 甲 or 己 year starts its 寅 month at 丙 (2), and each later stem pair shifts by 2. For
            // 癸 (9), 9 % 5 * 2 + 2 + 11 = 21, giving 乙, so 丑 month is 乙丑.
            int monthGan = (yearGan % 5 * 2 + 2 + month) % 10;
            // Uses d.Date, so the hour never changes the day pillar. Dates before 2000 give
            // negative counts, which ganzhi normalises.
            int day = 54 + (int)(d.Date - new DateTime(2000, 1, 1)).TotalDays; // 2000-01-01 为戊午日
            int hourZhi = (d.Hour + 1) / 2 % 12;
            // The 子-hour stem is the day stem % 5 * 2. For a 戊 day (4) it is 8 (壬), and 午 (6)
            // gives (8 + 6) % 10 = 4, which is 戊午.
            int hourGan = ((day % 10 + 10) % 10 % 5 * 2 + hourZhi) % 10;
            return new string[] { ganzhi(year - 4), Gan[monthGan].ToString() + Zhi[(month + 2) % 12], ganzhi(day), Gan[hourGan].ToString() + Zhi[hourZhi] };
        }

        /// <summary>
        /// 天干或地支的五行
        /// </summary>
        public string getWuxing(char c)
        {
            int i = Gan.IndexOf(c);
            // A character that is neither a stem nor a branch gives index -1 and throws
            // IndexOutOfRangeException.
            return i >= 0 ? GanWuxing[i].ToString() : ZhiWuxing[Zhi.IndexOf(c)].ToString();
        }

        public string getNayin(string zhu)
        {
            // (6g − 5z) mod 60 is the cycle index whose stem is g and branch is z, for any pair
            // with matching parity. For 戊午 (4, 6): −6 → 54, and 54 / 2 = 27 gives 天上火.
            int n = ((6 * Gan.IndexOf(zhu[0]) - 5 * Zhi.IndexOf(zhu[1])) % 60 + 60) % 60;
            return Nayin[n / 2];
        }

        /// <summary>
        /// 八字五行中缺的五行，按金木水火土；不缺为""
        /// </summary>
        public string getXiyongshen(string wuxing)
        {
            string que = "";
            foreach (char c in "金木水火土")
            {
                // Repeats in the input make no difference. The result follows the order 金木水火土, and
                // empty input returns all five.
                if (wuxing.IndexOf(c) < 0) que += c;
            }
            return que;
        }

        /// <summary>
        /// 五格{天格, 人格, 地格, 总格, 外格}
        /// </summary>
        public int[] getWugeshuzhi(string xing, string ming)
        {
            int x = 0, m = 0;
            foreach (char c in xing) x += getBihua(c);
            foreach (char c in ming) m += getBihua(c);
            // A one-character surname adds 1 to 天格; the same rule applies to 地格 for a
            // one-character given name. 人格 is the last surname character plus the first given-name
            // character. For example, 王(4) 明(8) gives 5, 12, 9, 12, 2. An empty ming throws at
            // ming[0].
            int tian = xing.Length == 1 ? x + 1 : x;
            int ren = getBihua(xing[xing.Length - 1]) + getBihua(ming[0]);
            int di = ming.Length == 1 ? m + 1 : m;
            return new int[] { tian, ren, di, x + m, tian + di - ren };
        }

        /// <summary>
        /// 总分：五格各按sl.ini的吉凶，吉20，半吉10，凶0
        /// </summary>
        public int getFenshu(string name)
        {
            // A four-character name is split as a two-character surname; any other length uses
            // one.
            int xl = name.Length == 4 ? 2 : 1;
            ClsIni ini = new ClsIni();
            int fen = 0;
            // Five grids at up to 20 each give at most 100. sl.ini is parsed once thanks to
            // ClsIni's static cache.
            foreach (int g in getWugeshuzhi(name.Substring(0, xl), name.Substring(xl)))
            {
                string jx = ini.IniReadValue(g.ToString(), "吉凶", DataPath + "sl.ini");
                fen += jx == "吉" ? 20 : jx == "半吉" ? 10 : 0;
            }
            return fen;
        }
    }
}
