/*
 * Checks that prediction marks written for two races on the same day are each read back correctly,
 * and that a race with nothing saved shows no prediction. The races come from the shared Sample
 * load, so marks set here stay on those Race objects across tests.
 */
using System.Linq;
using Xunit;

namespace OddsBoard.Tests
{
    /// <summary>
    /// 予想の印は開催日ごとのファイル（YosouFile、LibIniFile.IniFile）に残る
    /// </summary>
    public class YosouTests
    {
        readonly Race m_Hanshin = Sample.Race(Sample.Hanshin1R);
        readonly Race m_Nakayama = Sample.Race(Sample.Nakayama11R);

        static void SetYosou(Race race, params int[] yosou)
        {
            for (int i = 0; i < yosou.Length; i++)
            {
                race.UmaList.UmabanJyun[i].Yosou = yosou[i];
            }
        }

        [Fact]
        public void 書いた予想を読み戻す()
        {
            SetYosou(m_Hanshin, 1, 0, 3, -1, 2);
            m_Hanshin.WriteYosou();
            SetYosou(m_Nakayama, 0, 4, 1, 0, -1, 6);
            m_Nakayama.WriteYosou();

            // -1 means no mark, so clearing every horse makes IsYosouzumi false before the marks
            // are read back.
            SetYosou(m_Hanshin, -1, -1, -1, -1, -1);
            Assert.False(m_Hanshin.IsYosouzumi);
            SetYosou(m_Nakayama, -1, -1, -1, -1, -1, -1);
            m_Hanshin.ReadYosou();
            m_Nakayama.ReadYosou();

            Assert.Equal(new[] { 1, 0, 3, -1, 2 }, m_Hanshin.UmaList.UmabanJyun.Select(u => u.Yosou));
            Assert.Equal(new[] { 0, 4, 1, 0, -1, 6 }, m_Nakayama.UmaList.UmabanJyun.Select(u => u.Yosou));
            Assert.True(m_Hanshin.IsYosouzumi);
        }

        [Fact]
        public void 保存のないレースは予想なし()
        {
            Race sunday = Sample.Race(Sample.Sunday1R);
            // Load deleted the 20261213 file, so ReadYosou finds nothing for this race.
            sunday.ReadYosou();

            Assert.False(sunday.IsYosouzumi);
        }
    }
}
