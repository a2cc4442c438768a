/*
 * Loads a Shift_JIS code table into a two-level dictionary, keyed by code name and then by code
 * value, and looks up one column of the stored values. A single shared instance is handed out by
 * GetInstance, so Read must run on it before Convert returns anything but defaults.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

class CodeConverter {

	//==========================================================
	// 内部変数
	//==========================================================
	Dictionary<string, Dictionary<string, string[]>> m_CodeDic = new Dictionary<string,Dictionary<string, string[]>>();
	Dictionary<string, string[]> m_ColumnDic = new Dictionary<string, string[]>();

	//==========================================================
	// インスタンス取得
	//==========================================================
	static CodeConverter m_Instance = new CodeConverter();
	public static CodeConverter GetInstance()
	{
		return m_Instance;
	}

	//==========================================================
	// データ読込
	//==========================================================
	public void Read(string filePath)
	{
		Encoding sjis = Encoding.GetEncoding("shift_jis");
		using (var sr = new StreamReader(filePath, sjis))
		{
			string line;
			while((line = sr.ReadLine()) != null) {
				// "コード名,コード値,値1,値2(,...)"を
				// コード名、コード値、値1,値2(,...)の３つに分割
				Match m = Regex.Match(line, @"^([^,]+),([^,]+),(.*)$");
				if (m.Success) {
					// コード名/コード値/内容を取得
					string codeName  = m.Groups[1].Value;
					string codeValue = m.Groups[2].Value;
					string[] codeData = m.Groups[3].Value.Split(',');

					// コード名がKEYにない場合はKEY登録
					if (!m_CodeDic.ContainsKey(codeName)) {

						// コード値かKEYにない場合はKEY登録
						Dictionary<string, string[]> subDic = new Dictionary<string, string[]>();
						subDic.Add(codeValue, codeData);
						m_CodeDic.Add(codeName, subDic);

					// 含まれている場合
					} else {
						// コード値かKEYにない場合はKEY登録
						if (!m_CodeDic[codeName].ContainsKey(codeValue)) {
							m_CodeDic[codeName].Add(codeValue, codeData);
						} else {
							// A repeated value under one name stops the read, and the entries read
							// before it stay stored.
							throw new InvalidDataException("同一コード内に重複した値が存在");
						}
					}

				}
			}
		}
	}

	//==========================================================
	// 変換
	//==========================================================
	public string Convert(string code, string value, int column, string defaultValue = "")
	{
		try {
			// Any missing name, value or column, or a null argument, falls through to the default.
			// With the example above, column 1 gives y and column 2 gives the default.
			return m_CodeDic[code][value][column];
		} catch (Exception) {
		}
		return defaultValue;
	}

	//==========================================================
	// 全情報のダンプ
	//==========================================================
	public void Dump()
	{
		foreach (string key1 in m_CodeDic.Keys)
		{
			foreach (string key2 in m_CodeDic[key1].Keys) {
				Console.Write(key1 + "," + key2 + ",");
				foreach (string val in m_CodeDic[key1][key2]) {
					Console.Write(val + ",");
				}
				Console.WriteLine();
			}
		}
	}

}
