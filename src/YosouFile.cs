/*
 * Stores prediction arrays per race id in INI files under the user's local application data
 * folder, one file per eight-character id prefix, in section Yosou.
 */
using System;

namespace OddsBoard
{
    class YosouFile
    {
        public static string ExeName { get { return System.Windows.Forms.Application.ProductName; } }
        public static string DataPath { get { return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\" + System.Windows.Forms.Application.ProductName + @"\"; } }
        private static string IniPath { get { return YosouFile.DataPath + YosouFile.ExeName + ".ini"; } }

        public void Write(string id, int[] yosou)
        {
            string val = "";
            for (int i = 0; i < yosou.Length; i++)
            {
                // Each value ends with a comma, e.g. [3,0,1] is written as "3,0,1,".
                val += yosou[i].ToString() + ",";
            }
            LibIniFile.IniFile ini = new LibIniFile.IniFile(GetFilePath(id));
            ini.Section = "Yosou";
            ini.SetValue(id, val);
        }

        public int[] Read(string id)
        {
            LibIniFile.IniFile ini = new LibIniFile.IniFile(GetFilePath(id));
            ini.Section = "Yosou";

            string[] buff = ini.GetValue(id,"").Split(',');
            int[] ret = new int[buff.Length];
            // The trailing comma yields a final empty element read as 0, so "3,0,1," returns
            // [3,0,1,0].
            for (int i = 0; i < buff.Length; i++)
            {
                string s = buff[i];
                ret[i] = (s == "" ? 0 : Common.ToInt(s, 0));
            }
            return ret;
        }

        private string GetFilePath(string id)
        {
            // Ids shorter than eight characters make Substring throw.
            string subId = id.Substring(0, 8);
            return YosouFile.DataPath + subId + ".txt";
        }
    }
}
