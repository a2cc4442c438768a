/*
 * Reads and writes one INI file through the Win32 profile functions. The path is fixed at
 * construction, and Section selects the section that every later call uses, so set it before
 * calling SetValue or GetValue. Values are written as their ToString text and read back either as
 * strings or as integers.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace LibIniFile
{
	class IniFile
	{
		string m_IniFilePath;
		string m_Section;

		[DllImport("KERNEL32.DLL")]
		static extern uint GetPrivateProfileString
			(
				string lpAppName,
				string lpKeyName,
				string lpDefault,
				System.Text.StringBuilder lpReturnedString,
				uint nSize,		// Byte数を指定
				string lpFileName
			);

		/// <summary>
		/// Binds the ANSI entry point explicitly and fills a raw byte buffer instead of a decoded
		/// string.
		/// </summary>
		[DllImport("KERNEL32.DLL", CharSet = CharSet.Ansi, EntryPoint = "GetPrivateProfileStringA")]
		static extern uint GetPrivateProfileStringByByteArray
			(
				string lpAppName,
				string lpKeyName,
				string lpDefault,
				byte[] lpReturnedString,
				uint nSize,		// Byte数を指定
				string lpFileName
			);

		[DllImport("KERNEL32.DLL")]

		static extern uint GetPrivateProfileInt
			(
				string lpAppName,
				string lpKeyName,
				int nDefault,   // Int型で宣言
				string lpFileName
			);

		[DllImport("KERNEL32.DLL")]
		static extern uint WritePrivateProfileString
		(
			string lpAppName,
			string lpKeyName,
			string lpString,
			string lpFileName
		);

		public string Section
		{
			get
			{
				return m_Section;
			}
			set
			{
				m_Section = value;
			}
		}

		public IniFile( string iniFilePath )
		{
			m_IniFilePath = iniFilePath;
		}

		public void SetValue<T>( string key, T value )
		{
			string sValue;
			sValue = value.ToString();

			WritePrivateProfileString( m_Section, key, sValue, m_IniFilePath );
		}

		public string GetValue( string key, string defaultValue )
		{
			StringBuilder returnedString = new StringBuilder(1024);

			// The buffer holds 1024 characters, so longer values come back truncated to fit.
			GetPrivateProfileString(m_Section, key, defaultValue, returnedString, (uint)returnedString.Capacity, m_IniFilePath);

			return( returnedString.ToString() );
		}

		public int GetValue( string key, int defaultValue )
		{
			// The API returns an unsigned value that is cast back to int; the default applies when
			// the key is absent.
			return( (int)GetPrivateProfileInt( m_Section, key, defaultValue, m_IniFilePath ) );
		}

	}
}
