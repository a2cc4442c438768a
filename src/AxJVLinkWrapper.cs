/*
 * Wraps a JV-Link control so callers open a data spec, pull records one at a time and close it.
 * JVOpen and JVRTOpen store the spec so that later read errors can name it. JVReadLine turns the
 * control's status codes into a returned record, a null end marker or an exception.
 */
using AxJVDTLabLib;

namespace OddsBoard
{
	public class AxJVLinkWrapper
	{
		AxJVLink m_JVLink;
		string m_DataSpec = "";
		
		public AxJVLinkWrapper(AxJVLink jvlink)
		{
			m_JVLink = jvlink;
		}

		public int JVInit()
		{
			return m_JVLink.JVInit("YOUR_SOFTWARE_ID/ezDM/" + CurrentApp.Version);
		}

		public int JVOpen( string dataspec,
						   string fromdate,
						   int    option,
						   ref int readcount,
						   ref int downloadcount,
						   out string lastfiletimestamp )
		{
			m_DataSpec = dataspec;
			return m_JVLink.JVOpen( dataspec, fromdate, option, ref readcount, ref downloadcount, out lastfiletimestamp );
		}

		public int JVRTOpen( string dataspec, string key )
		{
			m_DataSpec = dataspec;
			return m_JVLink.JVRTOpen( dataspec, key );
		}

		public string JVReadLine( )
		{
			string buffer = new string('\0', 110000); 
			string filename = new string('\0', 256); 
			int size = 110000;
			int ret = 0;

			// Retries until a record or the end is reached. A file switch loops straight back, and
			// a download in progress waits 1 ms before reading again. Every other code throws,
			// with the stored spec in the message.
			while( true )
			{
				if ((ret = m_JVLink.JVRead(out buffer, out size, out filename)) > 0)
				{
					return buffer;
				}
				switch( ret )
				{
				case 0:
					// ファイル終端へ到達
					return null;
				case -1: 
					// ファイル切り替わり 
					break;
				case -3:
					// ダウンロード中 
					System.Threading.Thread.Sleep(1);
					break;
				case -203:
					// JVOpenが行われていない 
					throw new EzdmJVLinkException( "JVOpen()が行われていません。" + m_DataSpec, ret);
				case -503:
					// ファイルがみつからなかった 
					throw new EzdmJVLinkException(filename + "が存在しません。" + m_DataSpec, ret);
				case -20:
					// JVInitが行われていない
					throw new EzdmJVLinkException( "JVInit()が行われていません。" + m_DataSpec, ret );
				default:
					// それ以外なのでエラーとして終了
					throw new EzdmJVLinkException("JVRead()でエラー発生（" + m_DataSpec + "）", ret);
				}
			}
		}

		public int JVClose( )
		{
			return m_JVLink.JVClose( );
		}
	}
}
