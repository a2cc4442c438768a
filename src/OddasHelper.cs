/*
 * Slices a Shift_JIS field from record bytes by 1-based position, so start 12 reads from index 11.
 */
using System.Text;

namespace OddasHelper
{
    /// <summary>
    /// JV-Dataのレコードから項目を切り出す
    /// </summary>
    static class JVDataHelper
    {
        /// <summary>
        /// Shift_JISのバイト位置（1始まり）と長さで項目を切り出す
        /// </summary>
        public static string MidB(byte[] bytes, int start, int length)
        {
            return Encoding.GetEncoding("shift_jis").GetString(bytes, start - 1, length);
        }
    }
}
