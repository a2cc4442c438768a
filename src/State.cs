/*
 * Status values in order from Normal, which is zero, to Error.
 */
using System.Windows.Forms;




namespace OddsBoard
{
    enum State
    {
        Normal = 0,
        Processing,
        Notice,
        Error
    }
}
