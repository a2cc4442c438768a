/*
 * Checks CodeConverter against the CodeTable.csv beside the test assembly: lookups by table, code
 * and column index, defaults for unknown codes, and rejection of repeated codes.
 */
using System.IO;
using System.Text;
using Xunit;

namespace OddsBoard.Tests
{
    public class CodeTableTests
    {
        readonly CodeConverter m_Table = new CodeConverter();

        public CodeTableTests()
        {
            m_Table.Read(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "CodeTable.csv"));
        }

        [Fact]
        public void 呼び出し側の列の名前を返し_知らないコードは既定値()
        {
            Assert.Equal("阪神", m_Table.Convert("2001", "09", 2));
            Assert.Equal("GⅢ", m_Table.Convert("2003", "C", 1));
            Assert.Equal("芝・右外", m_Table.Convert("2009", "18", 1));
            Assert.Equal("オープン", m_Table.Convert("2007", "999", 0));
            Assert.Equal("★", m_Table.Convert("2303", "4", 0));
            // A code not in the table gives an empty string unless a default is passed as the
            // fourth argument.
            Assert.Equal("", m_Table.Convert("2003", " ", 1));
            Assert.Equal("不明", m_Table.Convert("2011", "9", 0, "不明"));
        }

        [Fact]
        public void 同じコード値が二つあると読み込みを止める()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "2010,1,良\r\n2010,1,稍重\r\n", Encoding.GetEncoding("shift_jis"));

            // Two rows for the same table and code make Read throw InvalidDataException.
            Assert.Throws<InvalidDataException>(() => new CodeConverter().Read(path));
        }
    }
}
