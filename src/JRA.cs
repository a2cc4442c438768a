/*
 * Wraps the JV-Link control and fills a RaceProgram with runner data. Connect must run first,
 * because it creates the JVLink wrapper that SetPrevRace later fetches through GetInstance.
 * GetRaceProgram builds each race's runner list and then reads one RCOV stream record by record.
 * RA records go to RaceMaster, SE and UM records go into the program, and KS records go to
 * KisyuMaster. The progress form advances to 40% after the runner lists and to 70% after the
 * stream is read.
 */
using System.Linq;
using AxJVDTLabLib;

namespace OddsBoard
{
    /// <summary>
    /// JRA-VANデータLabの制御操作クラス(シングルトン)
    /// </summary>
    internal class JRA
    {
        /// <summary>
        /// Stays null until Connect runs, so any JVOpen or JVReadLine call made earlier has no
        /// wrapper to use.
        /// </summary>
        public AxJVLinkWrapper JVLink;

        private static JRA m_Instance = new JRA();

        /// <summary>
        /// インスタンスの取得
        /// </summary>
        /// <returns></returns>
        public static JRA GetInstance()
        {
            return m_Instance;
        }

        /// <summary>
        /// JVLink初期化
        /// </summary>
        /// <param name="jvlink"></param>
        public void Connect(AxJVLink jvlink)
        {
            JVLink = new AxJVLinkWrapper( jvlink);
            var ret = JVLink.JVInit();
            // Any non-zero JVInit result counts as failure, and the code travels inside the
            // exception.
            if (ret != 0) throw new EzdmJVLinkException("JVInit()でエラー発生", ret);
        }

        public void Disconnect()
        {
        }

        /// <summary>
        /// 出走馬データをJRA-VANから取得する
        /// </summary>
        /// <returns></returns>
        public RaceProgram GetRaceProgram(frmProgress progress)
        {
            RaceProgram program = new RaceProgram();

            // The sub-progress gets one step per race, matching the IncSub calls in the loop
            // below.
            progress.InitSub(program.Races.Count());

            // 出走馬一覧を作成
            foreach (var r in program.Races)
            {
                r.GetUmaList();
                progress.IncSub();
            }

            progress.SetMain(40); // 40%

            // 前走情報を取得
            SetPrevRace(program, progress);

            progress.SetMain(70); // 70%

            return program;
        }

        /// <summary>
        /// RCOVレコードを読み込み、前走(回り)情報を取得
        /// </summary>
        /// <param name="program"></param>
        private void SetPrevRace(RaceProgram program, frmProgress progress)
        {
            var jvlink = JRA.GetInstance().JVLink;

            string dataSpec = "RCOV";
            var fromTime = "00000000000000";

            int option = 2; // ダイアログなしで最初から1件ずつ取得
            int readCount = 0; // 取得してきたデータ件数
            int downloadCount = 0;
            string lastFileTimeStamp;

            int all = 20000;
            int count = 0;

            // JVOpen returns readCount and downloadCount through ref; only readCount is used, to
            // decide whether there is anything to read.
            int ret = jvlink.JVOpen(dataSpec, fromTime, option, ref readCount, ref downloadCount, out lastFileTimeStamp);
            if (ret != 0) throw new EzdmJVLinkException("JVOpen()" + dataSpec + "でエラー発生", ret);
            // The try starts only after JVOpen has succeeded, so JVClose is called only for a
            // stream that is open.
            try
            {
                if (readCount > 0)
                {
                    progress.InitSub(all);

                    KisyuMaster km = KisyuMaster.GetInstance();
                    RaceMaster rm = RaceMaster.GetInstance();
                    string buff;
                    // Reading stops when JVReadLine returns null.
                    while ((buff = jvlink.JVReadLine()) != null)
                    {
                        count++;
                        // The record type is the first two characters of the line. The prefixes
                        // differ, so each line matches at most one of these checks, and other
                        // types are skipped.
                        if (buff.Substring(0, 2) == "RA")
                        {
                            rm.Set(buff);
                        }
                        if (buff.Substring(0, 2) == "SE")
                        {
                            // SEレコードの読み込み（出走馬ごとのデータ）
                            var d = new JVData_Struct_C.CJV_SE_RACE_UMA(ref buff);
                            program.SetPrevRace(d);
                        }

                        if (buff.Substring(0, 2) == "UM")
                        {
                            var d = new JVData_Struct_C.CJV_UM_UMA(ref buff);
                            program.SetType(d);
                        }

                        if (buff.Substring(0, 2) == "KS")
                        {
                            // KSレコードの読み込み（騎手コードごとのデータ）
                            var d = new JVData_Struct_C.CJV_KS_KISYU(ref buff);

                            // 騎手コードから騎手名を検索するためのDictionaryを作成
                            km.Set(d);
                        }
                        // Counts every line read, including types that are not handled.
                        progress.IncSub();
                    }
                }
                // Also runs when readCount is 0, so the bar shows complete either way.
                progress.SetSub(all);
            }
            finally
            {
                // 読み込み中の例外でもファイルクローズ
                ret = jvlink.JVClose();
            }
            // Checks the JVClose result only when the try finished normally; an exception thrown
            // while reading passes out before this line.
            if (ret != 0) throw new EzdmException("JVClose()" + dataSpec + "の戻り値：" + ret);
        }
    }
}
