// Replaces the DotNetExtender library (no registry serves it): only the members that src/ calls.
using System;
using System.Text.RegularExpressions;

namespace DotNetExtender.Text
{
	/// <summary>
	/// 改行コード（"\r\n" と "CRLF" のように、文字列と名前の組）
	/// </summary>
	public class LineFeed
	{
		private string m_separator;
		private string m_name;

		public LineFeed(string lineSeparator, string lineSeparatorName)
		{
			m_separator = lineSeparator;
			m_name = lineSeparatorName;
		}

		public string LineSeparator
		{
			get { return m_separator; }
		}

		public string LineSeparatorName
		{
			get { return m_name; }
		}

		/// <summary>
		/// CRLF・CR・LF のどれもを指定の改行コードにそろえる
		/// </summary>
		public static string NormalizeLineFeed(string text, string lineSeparator)
		{
			if (text == null) {
				return null;
			}
			return Regex.Replace(text, "\r\n|\r|\n", lineSeparator.Replace("$", "$$"));
		}
	}
}
