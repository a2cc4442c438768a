/*
 * Two exception types: a base one for the program's own errors, and a subtype that carries an
 * integer error number alongside the message.
 */
using System;

namespace OddsBoard
{
    /// <summary>
    /// プログラム内部の例外
    /// </summary>
    class EzdmException : Exception
    {
        public EzdmException()
        {
        }

        public EzdmException(string msg)
            : base(msg)
        {
        }
    }

    /// <summary>
    /// JV-Link内部で発生したアプリ例外
    /// </summary>
    class EzdmJVLinkException : EzdmException
    {

        public int ErrorNo { get; private set; }

        public EzdmJVLinkException()
        {
        }

        public EzdmJVLinkException(string msg, int no)
            : base(msg)
        {
            // When the parameterless constructor is used, ErrorNo stays 0.
            ErrorNo = no;
        }
    }
}
