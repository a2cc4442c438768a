/*
 * Keeps one merged Weather per course name in a shared single instance. Update reads the day's
 * realtime WE records from JV-Link, skips lines already seen, and adds or merges each into the
 * dictionary; GetStringInfo reads from it.
 */
using System;
using System.Collections.Generic;




namespace OddsBoard
{
    class WeatherInfo
    {
        private Dictionary<string, Weather> Dic = new Dictionary<string, Weather>();
        private List<string> m_DataHistory = new List<string>();

        private static WeatherInfo m_Instance = new WeatherInfo();


        public static WeatherInfo GetInstance()
        {
            return m_Instance;
        }

        public string GetStringInfo(string course, string track = "指定なし")
        {
            string ret = "情報なし";
            try
            {
                // A course not yet in the dictionary throws here and the catch keeps the
                // no-information text.
                ret = this.Dic[course].GetStringInfo(track);
            }
            catch { }
            return ret;
        }

        public void Update()
        {
            string raceDate = CurrentApp.Now.ToString("yyyyMMdd");

            AxJVLinkWrapper link = JRA.GetInstance().JVLink;
            try
            {
                // Opens data spec "0B14" for today's date; a non-zero result throws, the empty
                // catch drops it, and finally still closes the link.
                int ret = link.JVRTOpen("0B14", raceDate);
                if (ret != 0)
                {
                    throw new EzdmException("JVRTOpenエラー(0B14)：" + ret.ToString());
                }
                string dataRead;
                while ((dataRead = link.JVReadLine()) != null)
                {
                    // Only WE lines are used; identical raw lines from earlier updates are
                    // skipped.
                    if (dataRead.Substring(0, 2) == "WE" && !m_DataHistory.Contains(dataRead))
                    {
                        m_DataHistory.Add(dataRead);
                        Weather weather = new Weather(new JVData_Struct_C.CJV_WE_WEATHER(ref dataRead));
                        if (this.Dic.ContainsKey(weather.Course))
                        {
                            this.Dic[weather.Course].Merge(weather);
                        }
                        else
                        {
                            this.Dic[weather.Course] = weather;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                link.JVClose();
            }
        }
    }
}
