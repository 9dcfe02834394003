// Replaces the DotNetExtender library (no registry serves it): only the members that src/ calls.
using System;
using System.Text;

namespace DotNetExtender.VO
{
	/// <summary>
	/// 文字コードの一覧に並べる値（XMLのエンコード名とコードページ）
	/// </summary>
	public class CharSetVO
	{
		private string m_charSet;
		private int m_codePage;

		public CharSetVO(string charSet, int codePage)
		{
			m_charSet = charSet;
			m_codePage = codePage;
		}

		public CharSetVO(string charSet, int codePage, Encoding enc)
		{
			m_charSet = charSet;
			m_codePage = codePage;
		}

		/// <summary>XMLのエンコード名</summary>
		public string CharSet
		{
			get { return m_charSet; }
		}

		/// <summary>一覧に表示する名前</summary>
		public string EncodingName
		{
			get { return m_charSet; }
		}

		/// <summary>XML宣言のエンコード名（""なら省略）</summary>
		public string Name
		{
			get { return m_charSet; }
		}

		/// <summary>コードページ（-1 は空欄）</summary>
		public int CodePage
		{
			get { return m_codePage; }
		}

		public override string ToString()
		{
			return EncodingName;
		}
	}
}
