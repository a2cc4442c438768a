/*
 * Builds the race program from one JVOpen read of the "RACE" spec. Each RA2 or RA7 line becomes a
 * Race, chained to its neighbours through Prev and Next in read order, and indexed by ID and by
 * DateID and course. Races is an array of the indexed races taken after reading. SetPrevRace,
 * SetType and UpdateOdds walk every race in it, and the first two also read each race's UmaList,
 * so GetUmaList must have run for every race first.
 */
using JVData_Struct_C;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace OddsBoard
{
    class RaceProgram
    {
        public Race[] Races { get; private set; }
        private Dictionary<string, Race> m_RaceDic = new Dictionary<string, Race>();

        public Dictionary<string, RaceDate> RaceDates = new Dictionary<string, RaceDate>();

        public RaceProgram()
        {
            Clear();
            GetRaces();
        }

        /// <summary>
        /// 開催レースの一覧取得
        /// </summary>
        private void GetRaces()
        {
            AxJVLinkWrapper link = JRA.GetInstance().JVLink;

            string dataspec = "RACE";
            string fromTime = "00000000000000";
            int option = 2;
            int readCount = 0;
            int downLoadCount = 0;
            string lastFileTimestamp = "";

            int ret = link.JVOpen(dataspec, fromTime, option, ref readCount, ref downLoadCount, out lastFileTimestamp);
            // A failed open throws before the try block, so no close is attempted for it.
            if (ret != 0)
                throw new EzdmJVLinkException("JVOpen()" + dataspec + "でエラー発生", ret);

            try
            {
                if (readCount > 0)
                {
                    string buff;
                    Race prev = null;
                    while ((buff = link.JVReadLine()) != null)
                    {
                        // The type is read from three characters here, unlike the two used for
                        // Race's streams.
                        string recordType = buff.Substring(0, 3);
                        if (recordType == "RA2" || recordType == "RA7")
                        {
                            // A Race constructor failure ends the read; the finally still closes
                            // the link.
                            Race next = new Race(buff);
                            Add(next);
                            if (prev != null)
                            {
                                prev.Next = next;
                            }
                            next.Prev = prev;
                            prev = next;
                        }
                    }
                }
                // Set even when readCount is 0, giving an empty array rather than null.
                Races = m_RaceDic.Values.ToArray();
            }
            finally
            {
                // 読み込み中の例外でもファイルクローズ
                ret = link.JVClose();
            }
            if (ret != 0)
                throw new EzdmException("JVClose()" + dataspec + "の戻り値：" + ret);
        }

        private void Clear()
        {
            m_RaceDic.Clear();
        }

        private void Add(Race race)
        {
            // A duplicate ID throws here, before the race is added to any RaceDate.
            m_RaceDic.Add(race.ID, race);

            if (!RaceDates.ContainsKey(race.DateID))
            {
                RaceDate date = new RaceDate(race.DateID);
                RaceDates.Add(race.DateID, date);
            }
            RaceDates[race.DateID].Add(race);
        }

        /// <summary>
        /// Gives the same record to every runner of every race, then finishes each runner in a
        /// second pass, so RaceSetEnd runs only after all Set calls.
        /// </summary>
        public void SetPrevRace(CJV_SE_RACE_UMA se)
        {
            foreach (Race race in Races)
            {
                foreach (var uma in race.UmaList.UmabanJyun)
                {
                    uma.Set(se);
                }
            }
            foreach (Race race in Races)
            {
                foreach (var uma in race.UmaList.UmabanJyun)
                {
                    uma.RaceSetEnd();
                }
            }
        }

        /// <summary>
        /// Gives one record to every runner of every race.
        /// </summary>
        public void SetType(CJV_UM_UMA um)
        {
            foreach (Race race in Races)
            {
                foreach (var uma in race.UmaList.UmabanJyun)
                {
                    uma.Set(um);
                }
            }
        }

        /// <summary>
        /// Errors are absorbed inside each Race.UpdateOdds, so one failing race does not stop the
        /// rest.
        /// </summary>
        public void UpdateOdds()
        {
            foreach (Race race in Races)
            {
                race.UpdateOdds();
            }
        }

        public void Dump()
        {
            foreach (Race race in Races)
            {
                foreach (var uma in race.UmaList.UmabanJyun)
                {
                }
            }
        }
    }
}
