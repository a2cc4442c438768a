/*
 * Holds one horse entered in a race and derives the values shown and sorted for it. The
 * constructor parses its entry record; the Set overloads add past entry records and the horse
 * master record, while SetOdds, SetBataijyu, SetDM, SetTM and SetSE add live race data. RaceSetEnd
 * must run after the past records are added, because it reduces History to running-style counts
 * and the close-finish count. IsValid turns true only once past records, horse master, DM and TM
 * data are all set.
 */
using System;
using System.Collections.Generic;

namespace OddsBoard
{
    class Uma
    {
        public string KettoNum { get; private set; }
        public string Name { get; private set; }
        public int SexCD { get; private set; }
        public int Barei { get; private set; }
        public int Wakuban { get; private set; }
        public int Umaban { get; private set; }
        /// <summary>
        /// Condition ID of the current race; SetChakusa counts only past races whose condition ID
        /// is at least this, so it has to be set before RaceSetEnd.
        /// </summary>
        public int RaceJyokenID = 0;
        public bool isTorikeshi { get; private set; }
        public int BaTaijyu = 0;
        public int ZogenSa = 0;
        public double Futan { get; private set; }
        public string Minarai { get; private set;}
        public int Yosou = -1;
        public int YosouSort
        {
            get
            {
                // Unmarked horses get 20 so they follow marked ones, and the horse number breaks
                // ties: mark 3 on horse 7 gives 307, no mark on horse 5 gives 2005.
                int sort = this.Yosou;
                if (sort <= 0) sort = 20;
                sort *= 100;
                sort += this.Umaban;
                return sort;
            }
        }
        public double Odds { get; private set; }
        public string OddsDisp
        {
            get
            {
                // Ninki is 0 before SetOdds assigns it, so the cell stays blank; afterwards zero
                // odds show as dashes and others with one decimal.
                if (this.Ninki == 0) return "";
                else
                {
                    if (this.Odds == 0) return "----";
                    else return Odds.ToString("F1");
                }

            }
        }
        public int Ninki { get; private set; }
        public int SeireiForSort
        {
            get
            {
                // Sex code in the hundreds and age in the units, e.g. code 2 at age 4 gives 204,
                // so sorting groups by sex first.
                return SexCD * 100 + Barei;
            }
        }
        /// <summary>
        /// Past entry records in the order Set added them; RaceSetEnd and SetChakusa read only the
        /// first five that qualify.
        /// </summary>
        private List<JVData_Struct_C.CJV_SE_RACE_UMA> History = new List<JVData_Struct_C.CJV_SE_RACE_UMA>();
        public string KisyuRyakusyo = null;
        public string KisyuCode = null;
        public int KisyuHeichiRank = 0;
        public int KisyuSyogaiRank = 0;
        public double HeichiRentai
        {
            get
            {
                return GetRentai(false);
            }
        }
        public string HeichiRentaiDetail
        {
            get
            {
                return GetRentaiDetail(false);
            }
        }
        public double SyogaiRentai
        {
            get
            {
                return GetRentai(true);
            }
        }
        public string SyogaiRentaiDetail
        {
            get
            {
                return GetRentaiDetail(true);
            }
        }
        public string Sex
        {
            get { return GetSex(SexCD); }
        }
        public bool Blinker = false;
        public bool KisyuChange
        {
            get
            {
                if (this.KisyuRyakusyoPrev == null) return false;
                return (this.KisyuRyakusyo != this.KisyuRyakusyoPrev);
            }
        }
        public string SexPrev
        {
            get { return GetSex(this.SexCDPrev); }
        }
        /// <summary>
        /// Id string of the past record that last supplied the Prev fields; Set compares new ids
        /// against it.
        /// </summary>
        private string SE_ID = null;
        private bool SE_is_set = false;
        public string KisyuRyakusyoPrev = null;
        public bool BlinkerPrev = false;
        public int SexCDPrev = 0;

        private bool UM_is_set = false;
        public int RaceCount { get { return this.History.Count; } }
        public int WinCount
        {
            get
            {
                int count = 0;
                foreach (JVData_Struct_C.CJV_SE_RACE_UMA info in this.History)
                {
                    if (Common.ToInt(info.KakuteiJyuni, 0) == 1) count++;
                }
                return count;
            }
        }
        /// <summary>
        /// Running-style counts for four categories from the horse master record; Kyakusitu5 stays
        /// null until RaceSetEnd counts the same categories over up to five past records.
        /// </summary>
        public int[] Kyakusitu = new int[4];
        public int[] Kyakusitu5 = null;

        private bool DM_is_set = false;
        public int Kinsa { get; private set; } = 0;
        public int KinsaCount { get; private set; } = 0;
        public string KinsaDisp { get { return this.Kinsa.ToString() + "/" + this.KinsaCount.ToString(); } }
        public int KinsaForSort
        {
            get
            {
                // With no qualifying past race the key is 10, above any horse with zero close
                // finishes, whose key is at most 4, and below any horse with one or more.
                if (this.KinsaCount == 0)
                {
                    return 10;
                }
                else
                {
                    // Close finishes weigh most, then their integer percentage, then fewer races
                    // counted: 3 of 5 gives 3060, 3 of 4 gives 3000 + 75 + 1 = 3076.
                    return this.Kinsa * 1000 + this.Kinsa * 100 / this.KinsaCount + 5 - this.KinsaCount;
                }
            }
        }
        public double SenkoRyoku { get; private set; } = 0;
        public double SenkoRyoku5 { get; private set; } = 0;
        public string DMTime = "";
        public int DMTimeRank = 0;
        public double DMTimeGraph = 0;
        public int DMTimeMs
        {
            get
            {
                int ms = 0;
                try
                {
                    // DMTime has the form minutes.seconds.hundredths, e.g. "1.23.45" gives 60000 +
                    // 23000 + 450 = 83450; any parse failure, including the empty default, leaves
                    // 0.
                    string[] buff = DMTime.Split('.');
                    ms = int.Parse(buff[0]) * 60 * 1000 + int.Parse(buff[1]) * 1000 + int.Parse(buff[2]) * 10;
                }
                catch { }
                return ms;
            }
        }

        private bool TM_is_set = false;
        private double m_TMScore = 0;
        public double TMScore
        {
            get
            {
                if (this.isTorikeshi) return 0.0;
                else return this.m_TMScore;
            }
        }
        public int TMScoreRank = 0;
        public double TMScoreGraph = 0;

        public int KakuteiJyuni { get; private set; }

        public bool IsValid
        {
            get
            {
                return (this.SE_is_set && this.UM_is_set && this.DM_is_set && this.TM_is_set);
            }
        }

        /// <summary>
        /// Numeric fields go through int.Parse or double.Parse, so a non-numeric field throws;
        /// weight carried is in tenths, e.g. "550" gives 55.0.
        /// </summary>
        public Uma(ref string buff)
        {
            JVData_Struct_C.CJV_SE_RACE_UMA se = new JVData_Struct_C.CJV_SE_RACE_UMA(ref buff);
            CodeConverter convert = CodeConverter.GetInstance();
            this.KettoNum = se.KettoNum;
            this.Name = se.Bamei.Trim();
            this.SexCD = int.Parse(se.SexCD);
            this.Wakuban = int.Parse(se.Wakuban);
            this.Umaban = int.Parse(se.Umaban);
            this.Barei = int.Parse(se.Barei);
            this.KisyuRyakusyo = se.KisyuRyakusyo.Trim();
            this.KisyuCode = se.KisyuCode;
            this.Blinker = (se.Blinker == "1");
            this.Futan = (double.Parse(se.Futan) / 10);
            this.Minarai = convert.Convert("2303", se.MinaraiCD, 0, "");
            // Starts at 1000 so horses without a confirmed finish sort after placed ones; SetSE
            // replaces it.
            this.KakuteiJyuni = 1000;
        }

        public override string ToString()
        {
            return Umaban.ToString().PadRight(3) + this.Name.PadRight(10) + this.DMTime.PadRight(10) + this.TMScore.ToString();
        }

        public void Set(JVData_Struct_C.CJV_SE_RACE_UMA se)
        {
            if (KettoNum != se.KettoNum) return;
            this.History.Add(se);
            string sid = se.id.ToString();
            // Every matching record joins History, but the Prev fields come only from the record
            // whose id string compares greatest so far; an equal id also overwrites.
            if (this.SE_ID != null && this.SE_ID.CompareTo(sid) > 0)
            {
                return;
            }
            this.KisyuRyakusyoPrev = se.KisyuRyakusyo.Trim();
            this.BlinkerPrev = (se.Blinker == "1");
            this.SexCDPrev = int.Parse(se.SexCD);
            this.SE_ID = sid;
            this.SE_is_set = true;
        }

        public void RaceSetEnd()
        {
            int[] kyakusitu = new int[4];
            int count = 0;
            foreach (JVData_Struct_C.CJV_SE_RACE_UMA info in this.History)
            {
                int kyakusituCode = int.Parse(info.KyakusituKubun);
                // Only codes 1 to 4 are counted; other codes are skipped and do not use up the
                // limit of five.
                if (1 <= kyakusituCode && kyakusituCode <= 4)
                {
                    kyakusituCode--;
                    kyakusitu[kyakusituCode]++;
                    count++;
                    if (count >= 5) break;
                }
            }
            this.Kyakusitu5 = kyakusitu;
            this.SenkoRyoku5 = CalcSenkoRyoku(kyakusitu);

            // A past race counts as a close finish when its TimeDiff is at most 2.
            int diffMini = 2;
            SetChakusa(diffMini);
        }

        public void Set(JVData_Struct_C.CJV_UM_UMA um)
        {
            if (KettoNum != um.KettoNum) return;

            this.Kyakusitu[0] = Common.ToInt(um.Kyakusitu[0], 0);
            this.Kyakusitu[1] = Common.ToInt(um.Kyakusitu[1], 0);
            this.Kyakusitu[2] = Common.ToInt(um.Kyakusitu[2], 0);
            this.Kyakusitu[3] = Common.ToInt(um.Kyakusitu[3], 0);
            this.SenkoRyoku = CalcSenkoRyoku(this.Kyakusitu);
            this.UM_is_set = true;
        }
        private double CalcSenkoRyoku(int[] kyakusitu)
        {
            // Weights the four styles 5, 3.5, 2 and 0.5 and scales so all-first-style gives 100:
            // counts [2,1,0,2] give 14.5 / 25 × 100 = 58. With all counts 0 the double division
            // yields NaN.
            double race = kyakusitu[0] + kyakusitu[1] + kyakusitu[2] + kyakusitu[3];
            double senkoRyokuVal = kyakusitu[0] * 5.0 + kyakusitu[1] * 3.5 + kyakusitu[2] * 2.0 + kyakusitu[3] * 0.5;
            return 100.0 * senkoRyokuVal / (race * 5.0);
        }

        public void SetOdds(string odds, string ninki)
        {
            // The first three digits without leading zeros form the integer part and the rest the
            // decimal: "0123" gives "12.3". Built before the validity check, so odds needs at
            // least three characters.
            string firstOdds =  System.Text.RegularExpressions.Regex.Replace(odds.Substring(0, 3), @"^0+","") + "." + odds.Substring(3);
            if(!isInvalidOdds(odds))
            {
                this.Odds = double.Parse(firstOdds);
            }
            else
            {
                // A leading * or -, or a blank value, marks the horse scratched; MaxValue odds
                // also make SetDM write the placeholder time.
                this.Odds = double.MaxValue;
                this.isTorikeshi = true;
            }
            if(!isInvalidOdds(ninki))
            {
                int retNinki;
                if(int.TryParse(ninki, out retNinki))
                {
                    this.Ninki = retNinki;
                }
                else
                {
                    // Unparsable popularity sorts last but does not mark the horse scratched.
                    this.Ninki = 99999;
                }
            }
            else
            {
                this.Ninki = 99999;
                this.isTorikeshi = true;
            }
        }

        private bool isInvalidOdds(string odds)
        {
            string s = odds.Substring(0, 1);
            return (s == "*" || s == "-" || odds.Trim() == "");
        }

        public void SetBataijyu(JVData_Struct_C.BATAIJYU_INFO btInfo)
        {
            // BaTaijyu must parse; a blank difference counts as 0 and a "-" sign flips it, e.g.
            // "012" with "-" gives -12.
            this.BaTaijyu = int.Parse(btInfo.BaTaijyu);
            if (btInfo.ZogenSa.Trim() != "")
            {
                this.ZogenSa = int.Parse(btInfo.ZogenSa);
            }
            else
            {
                this.ZogenSa = 0;
            }
            if (btInfo.ZogenFugo.Trim() == "-")
            {
                this.ZogenSa *= (-1);
            }
        }

        public void SetDM(JVData_Struct_C.DM_INFO dm_info)
        {
            string dmTime = dm_info.DMTime;
            // Scratch detection depends on SetOdds having run; Odds is 0 before that, so the time
            // is formatted.
            if (this.Odds < double.MaxValue)
            {
                // Five digits become minutes.seconds.hundredths, e.g. "12345" gives "1.23.45"; the
                // "9.99.99" placeholder reads as 639990 in DMTimeMs.
                this.DMTime = dmTime.Substring(0, 1) + "." + dmTime.Substring(1, 2) + "." + dmTime.Substring(3, 2);
            }
            else
            {
                this.DMTime = "9.99.99";
            }
            this.DM_is_set = true;
        }
        public void SetTM(JVData_Struct_C.TM_INFO tm_info)
        {
            // The score is stored in tenths, e.g. "0855" gives 85.5.
            this.m_TMScore = double.Parse(tm_info.TMScore) / 10;
            this.TM_is_set = true;
        }

        public void SetSE(JVData_Struct_C.CJV_SE_RACE_UMA se)
        {
            // Zero or negative positions keep the earlier value, the 1000 default if none was set.
            int jyuni = int.Parse(se.KakuteiJyuni);
            if (jyuni > 0)
            {
                this.KakuteiJyuni = jyuni;
            }
        }

        private string GetSex(int code)
        {
            switch (code)
            {
                case 1:
                    return "牡";
                case 2:
                    return "牝";
                case 3:
                    return "せん";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Adds the jockey's flat or jump placing counts from HonZenRuikei entries 0 and 1; the
        /// rate is first plus second over all six counts, e.g. 25 of 100 gives 0.25. Any exception
        /// in lookup or parsing returns 0.0.
        /// </summary>
        private double GetRentai(bool isSyogai)
        {
            try
            {
                JVData_Struct_C.CJV_KS_KISYU kisyu = KisyuMaster.GetInstance().Dic[this.KisyuCode];
                double raceCountTotal = 0.0;
                double rentaiTotal = 0.0;
                string[] raceCount;
                for (int i = 0; i <= 1; i++)
                {
                    if (isSyogai)
                    {
                        raceCount = kisyu.HonZenRuikei[i].ChakuKaisuSyogai.ChakuKaisu;
                    }
                    else
                    {
                        raceCount = kisyu.HonZenRuikei[i].ChakuKaisuHeichi.ChakuKaisu;
                    }

                    rentaiTotal += int.Parse(raceCount[0]) + int.Parse(raceCount[1]);
                    raceCountTotal += (int.Parse(raceCount[0]) + int.Parse(raceCount[1]) + int.Parse(raceCount[2]) + int.Parse(raceCount[3]) + int.Parse(raceCount[4]) + int.Parse(raceCount[5]));
                }
                // With all counts 0 this is 0/0, NaN, which GetRentaiDetail shows as .000.
                return rentaiTotal / raceCountTotal;
            }
            catch
            {
                return 0.0;
            }
        }

        private string GetRentaiDetail(bool isSyogai)
        {
            try
            {
                JVData_Struct_C.CJV_KS_KISYU kisyu = KisyuMaster.GetInstance().Dic[this.KisyuCode];
                double[] chakuKaisuTotal = new double[6];
                string[] raceCount;
                for (int i = 0; i <= 1; i++)
                {
                    if (isSyogai)
                    {
                        raceCount = kisyu.HonZenRuikei[i].ChakuKaisuSyogai.ChakuKaisu;
                    }
                    else
                    {
                        raceCount = kisyu.HonZenRuikei[i].ChakuKaisuHeichi.ChakuKaisu;
                    }
                    for (int j = 0; j < 6; j++)
                    {
                        chakuKaisuTotal[j] += int.Parse(raceCount[j]);
                    }
                }
                double rentai;
                if (isSyogai) rentai = (double.IsNaN(this.SyogaiRentai) ? 0 : this.SyogaiRentai);
                else rentai = (double.IsNaN(this.HeichiRentai) ? 0 : this.HeichiRentai);
                // ".000" drops the leading "0" of "0.xxx" and keeps the "1" of "1.000"; the four
                // numbers are 1st, 2nd, 3rd and the sum of 4th to 6th.
                return rentai.ToString(".000") + " (" + chakuKaisuTotal[0] + ", " + chakuKaisuTotal[1] + ", " + chakuKaisuTotal[2] + ", " + (chakuKaisuTotal[3] + chakuKaisuTotal[4] + chakuKaisuTotal[5]) + ")";
            }
            catch
            {
                return ".000";
            }
        }

        /// <summary>
        /// Walks History in insertion order, keeps races whose condition ID is at least
        /// RaceJyokenID and stops at five; Kinsa counts those with TimeDiff at most diffTh, e.g. 2
        /// of 5 shows as 2/5.
        /// </summary>
        public void SetChakusa(int diffTh)
        {
            int kinsa = 0;
            int count = 0;
            RaceMaster rm = RaceMaster.GetInstance();
            foreach (JVData_Struct_C.CJV_SE_RACE_UMA se in this.History)
            {
                string id = se.id.ToString();
                // Each history id is looked up in RaceMaster, so it has to hold every past race
                // before this runs.
                if (rm.Dic[id].JyokenID >= this.RaceJyokenID)
                {
                    if (int.Parse(se.TimeDiff) <= diffTh) kinsa++;
                    count++;
                    if (count >= 5) break;
                }
            }
            this.Kinsa = kinsa;
            this.KinsaCount = count;
        }
    }
}
