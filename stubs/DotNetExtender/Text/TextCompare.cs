// Replaces the DotNetExtender library (no registry serves it): only the members that src/ calls.
using System;
using System.Text.RegularExpressions;

namespace DotNetExtender.Text
{
	/// <summary>
	/// 比較方法（検索ダイアログのコンボボックスの順）
	/// </summary>
	public enum CheckCondition
	{
		Exact,
		Contains,
		StartsWith,
		EndsWith,
		RegularExpression,
		WholeWord
	}

	/// <summary>
	/// 検索キーと比較方法による文字列の一致・置換
	/// </summary>
	public class TextCompare
	{
		private string m_key;
		private bool m_ignoreCase;
		private CheckCondition m_cond;

		public TextCompare(string key, bool ignoreCase, CheckCondition cond)
		{
			m_key = key;
			m_ignoreCase = ignoreCase;
			m_cond = cond;
		}

		/// <summary>
		/// コンボボックスの表示文字列から比較方法を得る。知らない文字列は部分一致
		/// </summary>
		public static CheckCondition GetCheckCondition(string comboText)
		{
			switch (comboText) {
				case "完全一致":
				case "完全に一致":
					return CheckCondition.Exact;
				case "前方一致":
					return CheckCondition.StartsWith;
				case "後方一致":
					return CheckCondition.EndsWith;
				case "正規表現":
					return CheckCondition.RegularExpression;
				case "単語単位":
					return CheckCondition.WholeWord;
				default:
					return CheckCondition.Contains;
			}
		}

		/// <summary>
		/// 一致するかどうか
		/// </summary>
		public bool IsMatch(string text)
		{
			if (text == null || string.IsNullOrEmpty(m_key)) {
				return false;
			}
			return CreateRegex(m_key, m_ignoreCase, m_cond).IsMatch(text);
		}

		/// <summary>
		/// 一致した部分を newStr で置き換える
		/// </summary>
		public string Replace(string text, string newStr)
		{
			return Replace(text, m_key, newStr, m_ignoreCase, m_cond);
		}

		public static string Replace(string source, string key, string newStr, bool ignoreCase, CheckCondition cond)
		{
			if (source == null || string.IsNullOrEmpty(key)) {
				return source;
			}
			Regex regex = CreateRegex(key, ignoreCase, cond);
			string replacement = cond == CheckCondition.RegularExpression ? newStr : newStr.Replace("$", "$$");
			int count = (cond == CheckCondition.StartsWith || cond == CheckCondition.EndsWith) ? 1 : -1;
			return regex.Replace(source, replacement, count);
		}

		private static Regex CreateRegex(string key, bool ignoreCase, CheckCondition cond)
		{
			RegexOptions options = ignoreCase ? RegexOptions.IgnoreCase | RegexOptions.CultureInvariant : RegexOptions.None;
			string escaped = Regex.Escape(key);
			switch (cond) {
				case CheckCondition.Exact:
					return new Regex(@"\A" + escaped + @"\z", options);
				case CheckCondition.StartsWith:
					return new Regex(@"\A" + escaped, options);
				case CheckCondition.EndsWith:
					return new Regex(escaped + @"\z", options | RegexOptions.RightToLeft);
				case CheckCondition.RegularExpression:
					return new Regex(key, options);
				case CheckCondition.WholeWord:
					return new Regex(@"\b" + escaped + @"\b", options);
				default:
					return new Regex(escaped, options);
			}
		}
	}
}
