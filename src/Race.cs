/*
 * Parses one race record into display fields, then loads that race's runners and keeps them
 * current from several realtime streams. The constructor fills jv_ra_race and turns its codes into
 * text through CodeConverter. GetUmaList creates UmaList, fills it from SE records, sorts it and
 * restores saved Yosou values, so it must run before any method that walks UmaList.
 * UpdateRealtimeData reads the WH, O1, DM, TM and SE streams in turn through the shared JVLink
 * wrapper, opening and closing it for each one, and then UpdateRank turns the merged values into
 * ranks and 0–1 graph ratios. CheckDM and CompOddDM compare those ranks with the result and the
 * favourite.
 */
using JVData_Struct_C;
using OddasHelper;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OddsBoard
{
    class Race
    {
        /// <summary>
        /// Raw parsed record; only the constructor reads it to derive the properties below.
        /// </summary>
        JV_RA_RACE jv_ra_race;
        public int No;
        /// <summary>
        /// These three are stored trimmed, so a blank source field becomes "" and makes the name
        /// properties fall back to other text.
        /// </summary>
        private string m_Ryakusyo6;
        private string m_Hondai;
        private string m_Fukudai;
        /// <summary>
        /// CheckDM sets this to 1, 2 or 3 when the runner with KakuteiJyuni 1 is first, second or
        /// third by DMTimeRank; CheckDM never resets it, so if the winner is outside the top three
        /// it keeps its earlier value, which starts at 0.
        /// </summary>
        public int DMTimeResult;
        /// <summary>
        /// Win odds of the top DMTimeRank runner, kept only when that runner won at odds of at
        /// least Common.BetEnableOdds; otherwise 0.
        /// </summary>
        public double DMTimeOdds;
        /// <summary>
        /// 1 when the top DMTimeRank runner's odds reach Common.BetEnableOdds, else 0, whether or
        /// not it won.
        /// </summary>
        public int DMTimeBetCount;
        /// <summary>
        /// These three follow the same rules as the DMTime fields, but for the runner ranked first
        /// by TMScoreRank.
        /// </summary>
        public int DMScoreResult;
        public double DMScoreOdds;
        public int DMScoreBetCount;
        public UmaList UmaList;
        /// <summary>
        /// RaceProgram.GetRaces links races in the order their records are read; the first race has
        /// a null Prev, and the last race's Next is never set.
        /// </summary>
        public Race Prev;
        public Race Next;

        /// <summary>
        /// Becomes true after the first WH stream that opens and is read through, even if it held
        /// no WH lines; UpdateWH then skips every later fetch.
        /// </summary>
        public bool BataijyuSet { get; private set; }
        /// <summary>
        /// Plain concatenation of year, month-day, converted course name and race number strings.
        /// </summary>
        public string SortKey { get; private set; }
        public DateTime Hassou { get; private set; }
        /// <summary>
        /// Hours have no leading zero, so 9:05 shows as "9時05分".
        /// </summary>
        public string HassouDisp => Hassou.ToString("H時mm分");
        public string Course { get; private set; }
        public bool IsSyogai { get; private set; }
        /// <summary>
        /// No is left-padded to two characters, so race 5 gives Course + " 5R".
        /// </summary>
        private string RaceInfo { get => Course + No.ToString().PadLeft(2) + "R"; }
        private string RaceDetail { get => Syubetu + " " + Jyoken + " " + TrackRyakusyo + Kyori + "m"; }
        public string NameForRacePanel
        {
            get
            {
                string ret;
                // A race with no Ryakusyo6 text uses the Syubetu/Jyoken detail line instead of the
                // short name plus Grade.
                if (m_Ryakusyo6 == "")
                    ret = RaceDetail;
                else
                {
                    ret = m_Ryakusyo6 + " " + Grade + " " + TrackRyakusyo + Kyori + "m";
                }
                return ret;
            }
        }

        public string NameForRaceView
        {
            get
            {
                // With a Hondai, the view shows it plus Grade and the full detail; otherwise it
                // reuses the panel name. Both end with Jyuryo in brackets and the post time.
                if (m_Hondai != "")
                    return RaceInfo + "  " + m_Hondai + " " + Grade + " " + RaceDetail + " ［" + Jyuryo + "］ " + HassouDisp;
                else
                    return RaceInfo + "  " + NameForRacePanel + " ［" + Jyuryo + "］ " + HassouDisp;
            }
        }

        public string Syubetu { get; private set; }
        public int JyokenID { get; private set; }
        public string Jyoken { get; private set; }
        public string Grade { get; private set; }
        public string Track { get; private set; }
        public string TrackRyakusyo { get; private set; }
        public int Kyori { get; private set; }
        public string Jyuryo { get; private set; }
        public int TorokuTosu { get; private set; }
        /// <summary>
        /// Uses CurrentApp.Now, not the system clock, so the clock the app uses decides when
        /// betting closes.
        /// </summary>
        public bool IsClose => CurrentApp.Now > Hassou;
        public bool IsError { get; private set; }
        public string ErrorMessage { get; private set; }
        private string JyoCD { get; set; }
        public string RaceNum { get; set; }
        public string ID { get; private set; }
        /// <summary>
        /// The first eight characters of ID; RaceProgram groups races into RaceDate objects by this
        /// key.
        /// </summary>
        public string DateID { get => ID.Substring(0, 8); }
        public int Kubun { get; private set; }
        public double OddsNo1 { get; private set; }
        /// <summary>
        /// These three flags stay null until CompOddDM finds a runner with Ninki 1.
        /// </summary>
        public bool? IsMatchDM { get; private set; }
        public bool? IsMatchTM { get; private set; }
        public bool? IsEqualsDM { get; private set; }

        /// <summary>
        /// True when any runner has a Yosou above 0; ReadYosou checks it so saved values never
        /// overwrite predictions already entered.
        /// </summary>
        public bool IsYosouzumi
        {
            get
            {
                foreach (Uma uma in UmaList.UmabanJyun)
                {
                    if (uma.Yosou > 0) return true;
                }
                return false;
            }
        }

        /// <summary>
        /// buff is passed by ref to SetDataB. Any parse or conversion failure sets IsError and
        /// ErrorMessage and is rethrown as EzdmException, so the caller never gets a half-built
        /// Race.
        /// </summary>
        public Race(string buff)
        {
            // バッファをRA変数に転記
            jv_ra_race.SetDataB(ref buff);

            CodeConverter codeConverter = CodeConverter.GetInstance();

            try
            {
                JyoCD = jv_ra_race.id.JyoCD;
                RaceNum = jv_ra_race.id.RaceNum;
                string course = codeConverter.Convert("2001", JyoCD, 2, "");
                SortKey = jv_ra_race.id.Year + jv_ra_race.id.MonthDay + course + RaceNum;
                int year = int.Parse(jv_ra_race.id.Year);
                int month = int.Parse(jv_ra_race.id.MonthDay.Substring(0, 2));
                int day = int.Parse(jv_ra_race.id.MonthDay.Substring(2, 2));
                int hour = int.Parse(jv_ra_race.HassoTime.Substring(0, 2));
                int min = int.Parse(jv_ra_race.HassoTime.Substring(2, 2));
                // The date comes from the record id and the time from the four-digit HassoTime, so
                // HassoTime "1525" gives 15:25.
                Hassou = new DateTime(year, month, day, hour, min, 0);
                ID = jv_ra_race.id.ToString();
                TorokuTosu = int.Parse(jv_ra_race.TorokuTosu);
                Course = course;
                // Parsing drops leading zeros, so RaceNum "05" gives No 5.
                No = int.Parse(jv_ra_race.id.RaceNum);
                Syubetu = codeConverter.Convert("2005", jv_ra_race.JyokenInfo.SyubetuCD, 0, "");
                // Both JyokenID and Jyoken are taken from the fifth JyokenCD entry only.
                JyokenID = GetJyokenID(jv_ra_race.JyokenInfo.JyokenCD[4]);
                Jyoken = codeConverter.Convert("2007", jv_ra_race.JyokenInfo.JyokenCD[4], 0, "");
                Track = codeConverter.Convert("2009", jv_ra_race.TrackCD, 1, "").Trim();
                // Same conversion as Track but with "？" as the last argument, and only its first
                // character is kept.
                TrackRyakusyo = codeConverter.Convert("2009", jv_ra_race.TrackCD, 1, "？").Substring(0, 1);
                Kyori = int.Parse(jv_ra_race.Kyori);
                Jyuryo = codeConverter.Convert("2008", jv_ra_race.JyokenInfo.JyuryoCD, 0, "");
                int trackCD = int.Parse(jv_ra_race.TrackCD);
                // Numeric test on the code: "51" and above set IsSyogai, "10" does not.
                IsSyogai = trackCD >= 51;
                m_Ryakusyo6 = jv_ra_race.RaceInfo.Ryakusyo6.Trim();
                m_Hondai = jv_ra_race.RaceInfo.Hondai.Trim();
                m_Fukudai = jv_ra_race.RaceInfo.Fukudai.Trim();
                string strGrade = codeConverter.Convert("2003", jv_ra_race.GradeCD, 1, "");
                // The trim is used only for the blank test; a non-blank value is wrapped
                // untrimmed, so "X" becomes "(X)".
                Grade = (strGrade.Trim() != "") ? "(" + strGrade + ")" : "";
            }
            catch (Exception e)
            {
                IsError = true;
                ErrorMessage = e.Message;
                throw new EzdmException(e.Message);
            }
        }

        /// <summary>
        /// Codes 701–703 all map to 1; 005, 010, 016 and 999 map to their numeric value (for
        /// example "010" → 10); any other code, null included, gives 0.
        /// </summary>
        public int GetJyokenID(string jyokenCD)
        {
            switch (jyokenCD)
            {
                case "701":
                case "702":
                case "703":
                    return 1;
                case "005":
                case "010":
                case "016":
                case "999":
                    return int.Parse(jyokenCD);
            }
            return 0;
        }

        public bool GetUmaList()
        {
            AxJVLinkWrapper link = JRA.GetInstance().JVLink;
            string key = this.ID;
            // The list is replaced before fetching, so a failed fetch leaves an empty list rather
            // than the old runners.
            this.UmaList = new UmaList();

            try
            {
                // 前日系のデータ取得
                int ret = link.JVRTOpen("0B15", key);   // 前日までの登録情報（前日系）
                // A failed open is reported through the catch: the method returns false with
                // IsError and ErrorMessage set, and the finally still closes the link.
                if (ret != 0)
                    throw new EzdmException("JVRTOpenエラー(0B15)：" + ret);

                string buff;
                while ((buff = link.JVReadLine()) != null)
                {
                    // The first two characters give the record type; only SE lines become runners.
                    string recordType = buff.Substring(0, 2);
                    if (recordType == "SE")
                    {
                        // RECORDがSEなら馬毎レースデータ変数に転記
                        Uma uma = new Uma(ref buff);
                        // Each runner gets the race's JyokenID.
                        uma.RaceJyokenID = JyokenID;
                        this.UmaList.UmabanJyun.Add(uma);
                    }
                }

                // Sorted before ReadYosou because saved predictions are matched to runners by
                // position.
                this.UmaList.SortByNo();
            }
            catch (Exception e)
            {
                this.IsError = true;
                this.ErrorMessage = e.Message;
                return false;
            }
            finally
            {
                // ファイルクローズ
                link.JVClose();
            }

            // 予想ファイル読み込み
            this.ReadYosou();

            return true;
        }

        /// <summary>
        /// Passes the same threshold to every runner; UmaList must already be loaded.
        /// </summary>
        public void SetChakusa(int diffTh)
        {
            foreach (Uma uma in this.UmaList.UmabanJyun)
            {
                uma.SetChakusa(diffTh);
            }
        }

        public void WriteYosou()
        {
            // Values are saved in list order under the race ID, matching the positions ReadYosou
            // restores.
            int[] yosous = new int[this.UmaList.UmabanJyun.Count];
            for (int i = 0; i < yosous.Length; i++)
            {
                yosous[i] = this.UmaList.UmabanJyun[i].Yosou;
            }
            YosouFile yosouFile = new YosouFile();
            yosouFile.Write(this.ID, yosous);
        }

        public void ReadYosou()
        {
            // Loads saved values only when nothing has been entered yet.
            if (!IsYosouzumi)
            {
                YosouFile yosouFile = new YosouFile();
                int[] yosous = yosouFile.Read(this.ID);
                // Copies only as many values as both sides hold: 16 runners and 18 saved values
                // restore the first 16.
                int count = Math.Min(this.UmaList.UmabanJyun.Count, yosous.Length);
                for (int i = 0; i < count; i++)
                {
                    this.UmaList.UmabanJyun[i].Yosou = yosous[i];
                }
            }
        }

        /// <summary>
        /// The order matters, because UpdateRank reads what the five streams set. UpdateDM,
        /// UpdateTM and UpdateSE throw EzdmException on failure, which skips every later step.
        /// UpdateWH lets its exceptions pass through, and UpdateOdds ignores its errors.
        /// </summary>
        public void UpdateRealtimeData()
        {
            // WHを受信
            UpdateWH();

            // O1を受信
            UpdateOdds();

            // DMを受信
            UpdateDM();

            // TMを受信
            UpdateTM();

            // SEを受信
            UpdateSE();

            // 評価値計算
            UpdateRank();
        }

        /// <summary>
        /// Finds the runners ranked first by DMTimeRank and TMScoreRank and the one with Ninki 1;
        /// if several share a value, the last in list order wins.
        /// </summary>
        public void CompOddDM()
        {
            // double.MinValue marks "no favourite found".
            double Odds = double.MinValue;
            int OddBeretoriUmaban = 0;
            int dmTimeBeretoriUmaban = 0;
            int dmScoreBeretoriUmaban = 0;

            foreach (Uma uma in UmaList.UmabanJyun)
            {
                if (uma.DMTimeRank == 1) dmTimeBeretoriUmaban = uma.Umaban;
                if (uma.TMScoreRank == 1) dmScoreBeretoriUmaban = uma.Umaban;
                if (uma.Ninki == 1)
                {
                    Odds = uma.Odds;
                    OddBeretoriUmaban = uma.Umaban;
                }
            }

            // Without a Ninki 1 runner the three flags go back to null and OddsNo1 to 0.
            if (Odds == double.MinValue)
            {
                IsMatchDM = null;
                IsMatchTM = null;
                IsEqualsDM = null;
                OddsNo1 = 0;
                return;
            }

            // If no runner has DMTimeRank 1, the pick stays 0, so the favourite (for example
            // number 3) does not match and IsMatchDM becomes false.
            IsMatchDM = (OddBeretoriUmaban == dmTimeBeretoriUmaban);
            IsMatchTM = (OddBeretoriUmaban == dmScoreBeretoriUmaban);
            IsEqualsDM = (dmTimeBeretoriUmaban == dmScoreBeretoriUmaban);
            OddsNo1 = Odds;
        }

        /// <summary>
        /// Ranks a copy of the list, so UmabanJyun keeps its order. Each block sorts best-first and
        /// numbers from 1. Both Kisyu ranks are given to every runner, scratched ones included.
        /// </summary>
        public void UpdateRank()
        {
            List<Uma> sortedList = new List<Uma>();
            sortedList.AddRange(UmaList.UmabanJyun);

            // Descending sort: the highest HeichiRentai gets rank 1.
            sortedList.Sort((Uma a, Uma b) => b.HeichiRentai.CompareTo(a.HeichiRentai));
            int rank = 1;
            foreach (Uma uma in sortedList)
            {
                uma.KisyuHeichiRank = rank++;
            }

            sortedList.Sort((Uma a, Uma b) => b.SyogaiRentai.CompareTo(a.SyogaiRentai));
            rank = 1;
            foreach (Uma uma in sortedList)
            {
                uma.KisyuSyogaiRank = rank++;
            }

            // Runners with an empty time sort last and take no rank.
            sortedList.Sort((Uma a, Uma b) => (a.DMTime == "") != (b.DMTime == "") ? (a.DMTime == "").CompareTo(b.DMTime == "") : string.Compare(a.DMTime, b.DMTime));
            rank = 1;
            foreach (Uma uma in sortedList)
            {
                // Only runners with a time are numbered, so the ranks run from 1 without gaps.
                if (uma.DMTime != "")
                    uma.DMTimeRank = rank++;
            }
            // Index 0 holds the fastest time after the sort.
            double fastTimeMs = sortedList[0].DMTimeMs;
            // Span between the slowest qualifying time and the fastest one; the graph gives the
            // fastest 1 and the slowest 0.
            double slowTimeMs = GetDMSlow(sortedList) - fastTimeMs;
            foreach (Uma uma in sortedList)
            {
                if (uma.isTorikeshi || uma.DMTime == "")
                {
                    uma.DMTimeGraph = 0;
                }
                else
                {
                    double upp = uma.DMTimeMs - fastTimeMs;
                    // For example, fastest 90000, slowest 92000, span 2000: a time of 91000 has
                    // upp 1000 and a graph of (2000−1000)/2000 = 0.5.
                    uma.DMTimeGraph = (slowTimeMs - upp) / slowTimeMs;
                }
            }

            // Descending by TMScore; only non-zero scores are ranked.
            sortedList.Sort((Uma a, Uma b) => b.TMScore.CompareTo(a.TMScore));
            rank = 1;
            foreach (Uma uma in sortedList)
            {
                if (uma.TMScore != 0)
                    uma.TMScoreRank = rank++;
            }
            double maxScore = sortedList[0].TMScore;
            double minScore = GetTMMin(sortedList);
            // Range from the top score to the lowest non-zero score of a runner that is not
            // scratched.
            double range = maxScore - minScore;
            foreach (Uma uma in sortedList)
            {
                if (uma.isTorikeshi)
                {
                    uma.TMScoreGraph = 0;
                }
                else
                {
                    double upp = maxScore - uma.TMScore;
                    // For example, max 80, min 40, range 40: a score of 60 has upp 20 and a graph
                    // of (40−20)/40 = 0.5.
                    uma.TMScoreGraph = (range - upp) / range;
                }
            }
        }

        /// <summary>
        /// Largest DMTimeMs among runners that are not scratched and have a non-zero time;
        /// int.MinValue when there are none.
        /// </summary>
        private int GetDMSlow(List<Uma> umas)
        {
            int ret = int.MinValue;
            foreach (Uma uma in umas)
            {
                if (!uma.isTorikeshi && uma.DMTimeMs != 0 && uma.DMTimeMs > ret)
                    ret = uma.DMTimeMs;
            }
            return ret;
        }

        /// <summary>
        /// Smallest non-zero TMScore among runners that are not scratched; double.MaxValue when
        /// there are none.
        /// </summary>
        private double GetTMMin(List<Uma> umas)
        {
            double ret = double.MaxValue;
            foreach (Uma uma in umas)
            {
                if (!uma.isTorikeshi && uma.TMScore != 0 && uma.TMScore < ret)
                    ret = uma.TMScore;
            }
            return ret;
        }

        public void CheckDM()
        {
            // Refreshes all realtime data first, so the ranks and KakuteiJyuni are current.
            UpdateRealtimeData();

            List<Uma> sortedList = new List<Uma>();
            sortedList.AddRange(UmaList.UmabanJyun);

            // Unranked runners (rank 0) go last, so index 0 holds rank 1 whenever any runner is
            // ranked.
            sortedList.Sort((Uma a, Uma b) => CompareRank(a.DMTimeRank, b.DMTimeRank));
            // When the top entry has no time, no runner is ranked and all DMTime result fields
            // keep their values.
            if (sortedList[0].DMTime != "")
            {
                if (sortedList[0].Odds >= Common.BetEnableOdds)
                    DMTimeBetCount = 1;
                else
                    DMTimeBetCount = 0;
                DMTimeOdds = 0;

                // The checks run from third to first, so if several of the top three have
                // KakuteiJyuni 1, the best-ranked one sets the result.
                if (sortedList[2].KakuteiJyuni == 1)
                {
                    DMTimeResult = 3;
                }
                if (sortedList[1].KakuteiJyuni == 1)
                {
                    DMTimeResult = 2;
                }
                if (sortedList[0].KakuteiJyuni == 1)
                {
                    DMTimeResult = 1;
                    if (sortedList[0].Odds >= Common.BetEnableOdds)
                        DMTimeOdds = sortedList[0].Odds;
                }
            }

            sortedList.Sort((Uma a, Uma b) => CompareRank(a.TMScoreRank, b.TMScoreRank));
            // A zero score at index 0 means no runner has a TMScoreRank, so the DMScore fields are
            // left as they are.
            if (sortedList[0].TMScore != 0)
            {
                if (sortedList[0].Odds >= Common.BetEnableOdds)
                    DMScoreBetCount = 1;
                else
                    DMScoreBetCount = 0;
                DMScoreOdds = 0;

                if (sortedList[2].KakuteiJyuni == 1)
                {
                    DMScoreResult = 3;
                }
                if (sortedList[1].KakuteiJyuni == 1)
                {
                    DMScoreResult = 2;
                }
                if (sortedList[0].KakuteiJyuni == 1)
                {
                    DMScoreResult = 1;
                    if (sortedList[0].Odds >= Common.BetEnableOdds)
                        DMScoreOdds = sortedList[0].Odds;
                }
            }
        }

        /// <summary>
        /// Unranked runners keep rank 0 and sort after the ranked ones.
        /// </summary>
        private static int CompareRank(int a, int b)
        {
            // For example, ranks 0 and 3: true.CompareTo(false) is 1, so the 0 sorts after the 3;
            // two non-zero ranks compare by value.
            return (a == 0) != (b == 0) ? (a == 0).CompareTo(b == 0) : a.CompareTo(b);
        }

        /// <summary>
        /// 重量情報を入れる
        /// </summary>
        private void UpdateWH()
        {
            // Once weights are set, this fetch is skipped.
            if (this.BataijyuSet) return;

            AxJVLinkWrapper link = JRA.GetInstance().JVLink;

            try
            {
                int ret = link.JVRTOpen("0B11", this.ID);
                if (ret != 0)
                    return;         // なくても処理を継続させる

                string buff;
                while ((buff = link.JVReadLine()) != null)
                {
                    string recordType = buff.Substring(0, 2);
                    if (recordType == "WH")
                    {
                        CJV_WH_BATAIJYU wh = new CJV_WH_BATAIJYU(ref buff);
                        // Each WH record has 18 slots; a slot whose Umaban is not a number is
                        // skipped, and the first runner with a matching number takes it.
                        int numLines = 18;
                        for (int i = 0; i < numLines; i++)
                        {
                            BATAIJYU_INFO dat = wh.BataijyuInfo[i];
                            foreach (Uma uma in UmaList.UmabanJyun)
                            {
                                if (int.TryParse(dat.Umaban, out int umaban))
                                {
                                    if (uma.Umaban == umaban)
                                    {
                                        uma.SetBataijyu(dat);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                // Only reached when the open succeeded and reading finished without an exception.
                this.BataijyuSet = true;
            }
            finally
            {
                // ファイルクローズ
                link.JVClose();
            }
        }

        /// <summary>
        /// 単勝オッズの更新
        /// </summary>
        public void UpdateOdds()
        {
            // Any failure, including a failed open, returns quietly after closing, so runners keep
            // their previous odds.
            AxJVLinkWrapper link = JRA.GetInstance().JVLink;

            try
            {
                // 速報オッズ
                int ret = link.JVRTOpen("0B31", this.ID);
                if (ret != 0)
                    throw new EzdmException("JVRTOpenエラー(0B31)：" + ret);

                string buff;
                while ((buff = link.JVReadLine()) != null)
                {
                    string recordType = buff.Substring(0, 2);
                    if (recordType == "O1")
                    {
                        CJV_O1_ODDS_TANFUKUWAKU odds = new CJV_O1_ODDS_TANFUKUWAKU(ref buff);
                        int tosu = int.Parse(odds.TorokuTosu);
                        // Loops over as many entries as the record's own TorokuTosu, not the
                        // runners loaded. Every runner with a matching number is updated; the loop
                        // does not stop at the first match.
                        for (int i = 0; i < tosu; i++)
                        {
                            foreach (Uma uma in this.UmaList.UmabanJyun)
                            {
                                if (uma.Umaban == int.Parse(odds.OddsTansyoInfo[i].Umaban))
                                {
                                    uma.SetOdds(odds.OddsTansyoInfo[i].Odds, odds.OddsTansyoInfo[i].Ninki);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                // ファイルクローズ
                link.JVClose();
            }
        }

        private void UpdateDM()
        {
            AxJVLinkWrapper link = JRA.GetInstance().JVLink;

            try
            {
                // Unlike WH, TM and SE, a missing DM stream is an error: the open failure is
                // caught and replaced by a generic EzdmException.
                int ret = link.JVRTOpen("0B13", this.ID);   // データマイニング
                if (ret != 0)
                    throw new EzdmException("JVRTOpenエラー(0B13)：" + ret);

                string buff;
                while ((buff = link.JVReadLine()) != null)
                {
                    string recordType = buff.Substring(0, 2);
                    if (recordType == "DM")
                    {
                        CJV_DM_INFO dm = new CJV_DM_INFO(ref buff);
                        int numLines = 18;
                        for (int i = 0; i < numLines; i++)
                        {
                            DM_INFO dat = dm.DMInfo[i];
                            foreach (Uma uma in UmaList.UmabanJyun)
                            {
                                if (int.TryParse(dat.Umaban, out int umaban))
                                {
                                    if (uma.Umaban == umaban)
                                    {
                                        uma.SetDM(dat);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                throw new EzdmException("データマイニング情報の取得に失敗");
            }
            finally
            {
                // ファイルクローズ
                link.JVClose();
            }
        }

        private void UpdateTM()
        {
            AxJVLinkWrapper link = JRA.GetInstance().JVLink;

            try
            {
                // A missing TM stream is ignored, but a read or parse failure becomes an
                // EzdmException.
                int ret = link.JVRTOpen("0B17", this.ID);
                if (ret != 0)
                    return;             // なくても処理を継続させる

                string buff;
                while ((buff = link.JVReadLine()) != null)
                {
                    string recordType = buff.Substring(0, 2);
                    if (recordType == "TM")
                    {
                        CJV_TM_INFO tmGroup = new CJV_TM_INFO(ref buff);
                        int numLines = 18;
                        // The 18 slots are matched to runners by number, as in UpdateDM; the first
                        // matching runner takes each slot.
                        for (int i = 0; i < numLines; i++)
                        {
                            TM_INFO tm = tmGroup.TMInfo[i];
                            foreach (Uma uma in UmaList.UmabanJyun)
                            {
                                if (int.TryParse(tm.Umaban, out int umaban))
                                {
                                    if (uma.Umaban == umaban)
                                    {
                                        uma.SetTM(tm);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                throw new EzdmException("対戦型データマイニングの取得に失敗");
            }
            finally
            {
                // ファイルクローズ
                link.JVClose();
            }
        }

        /// <summary>
        /// 入線間隔などのデータを入れる
        /// </summary>
        private void UpdateSE()
        {
            // A missing SE stream is ignored; each SE line is parsed and matched to a runner by
            // its Umaban.
            AxJVLinkWrapper link = JRA.GetInstance().JVLink;

            try
            {
                int ret = link.JVRTOpen("0B12", this.ID);
                if (ret != 0)
                    return;         // なくても処理を継続させる

                string buff;
                while ((buff = link.JVReadLine()) != null)
                {
                    string recordType = buff.Substring(0, 2);
                    if (recordType == "SE")
                    {
                        CJV_SE_RACE_UMA se = new CJV_SE_RACE_UMA(ref buff);
                        int numLines = 18;
                        for (int i = 0; i < numLines; i++)
                        {
                            foreach (Uma uma in UmaList.UmabanJyun)
                            {
                                if (int.TryParse(se.Umaban, out int umaban))
                                {
                                    if (uma.Umaban == umaban)
                                    {
                                        uma.SetSE(se);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                throw new EzdmException("速報系着順（SE）の取得に失敗");
            }
            finally
            {
                // ファイルクローズ
                link.JVClose();
            }
        }
    }
}
