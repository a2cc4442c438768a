/*
 * Holds one shared, process-wide table of KS jockey records keyed by jockey code, which
 * JRA.SetPrevRace fills as the RCOV stream is read.
 */
using System.Collections.Generic;

namespace OddsBoard
{
    /// <summary>
    /// 騎手マスタ
    /// </summary>
    class KisyuMaster
    {
        static private KisyuMaster m_Instance = new KisyuMaster();

        static public KisyuMaster GetInstance()
        {
            return m_Instance;
        }

        public Dictionary<string, JVData_Struct_C.CJV_KS_KISYU> Dic = new Dictionary<string, JVData_Struct_C.CJV_KS_KISYU>();

        public void Set(JVData_Struct_C.CJV_KS_KISYU ks)
        {
            // Dictionary.Add throws ArgumentException if the same KisyuCode arrives twice.
            Dic.Add(ks.KisyuCode, ks);
        }
    }
}
