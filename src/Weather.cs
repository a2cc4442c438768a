/*
 * Holds the latest weather and going report for one course and formats it for display. Reports are
 * built from WE records, and Merge folds a newer report for the same course into an existing one,
 * so each instance keeps the most recent non-empty values.
 */
using System;
using System.Windows.Forms;

namespace OddsBoard
{
    class Weather
    {
        public string DateID { get; private set; }
        public long Happyo { get; private set; }
        public string Course { get; private set; }
        public string Status { get; private set; }
        public string BabaT { get; private set; }
        public string BabaD { get; private set; }
        public int WeatherIndex { get; private set; }

        public Weather(string courseName)
        {
            this.Course = courseName;
            // A negative announce time marks a placeholder with no report; GetStringInfo then
            // shows no information.
            this.Happyo = -1;
        }

        public Weather(JVData_Struct_C.CJV_WE_WEATHER we)
        {
            CodeConverter convert = CodeConverter.GetInstance();
            this.Course = convert.Convert("2001", we.id.JyoCD, 2, "不明");
            this.Happyo = we.HappyoTime.ToLong();
            this.DateID = we.id.GetDateID();
            this.Status = convert.Convert("2011", we.TenkoBaba.TenkoCD, 0, "不明");
            this.BabaT = convert.Convert("2010", we.TenkoBaba.SibaBabaCD, 0, "不明");
            this.BabaD = convert.Convert("2010", we.TenkoBaba.DirtBabaCD, 0, "不明");
            this.WeatherIndex = Common.ToInt(we.TenkoBaba.TenkoCD, 0);
        }

        public string GetStringInfo(string track = "指定なし")
        {
            if (this.Happyo < 0) return "情報なし";
            // The first character of the track name picks turf or dirt going; any other value,
            // such as the default, shows both.
            string s = track.Substring(0, 1);
            if (s == "芝")
            {
                return "天候：" + this.Status + "  馬場：" + this.BabaT;
            }
            else if (s == "ダ")
            {
                return "天候：" + this.Status + "  馬場：" + this.BabaD;
            }
            else
            {
                return "天候：" + this.Status + "  芝：" + this.BabaT + "  ダ：" + this.BabaD;
            }
        }

        public int GetWeatherIndex()
        {
            return 0;
        }

        public void Merge(Weather newWeather)
        {
            if (newWeather.Course != this.Course) return;
            // Reports for another course or with an earlier announce time are ignored; an equal
            // time still merges, and empty texts or a zero index keep the old values.
            if (newWeather.Happyo < this.Happyo) return;
            this.Happyo = newWeather.Happyo;
            if (newWeather.Status != "") this.Status = newWeather.Status;
            if (newWeather.BabaT != "") this.BabaT = newWeather.BabaT;
            if (newWeather.BabaD != "") this.BabaD = newWeather.BabaD;
            if (newWeather.WeatherIndex > 0) this.WeatherIndex = newWeather.WeatherIndex;
        }
    }
}
