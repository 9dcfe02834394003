// Replaces the DotNetExtender library (no registry serves it): only the members that src/ calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using DotNetExtender.Text;

namespace DotNetExtender.Form
{
	/// <summary>
	/// フォルダ内のテキストファイルから文字列（正規表現）を検索し、ファイル・行・テキストを一覧にする
	/// </summary>
	public class TGrepDialog : GrepDialog
	{
		public TGrepDialog() : base("TGrep", "文字列", "*.*", "行", "テキスト")
		{
		}

		protected override IEnumerable<string[]> SearchFile(string path, string key)
		{
			Regex regex = new Regex(key);
			TextEncoding encoding = new TextEncoding();
			encoding.SetFile(path);
			string[] lines = System.IO.File.ReadAllLines(path, encoding.Encoding);
			List<string[]> hits = new List<string[]>();
			for (int i = 0; i < lines.Length; i++) {
				if (regex.IsMatch(lines[i])) {
					hits.Add(new string[] { (i + 1).ToString(), lines[i] });
				}
			}
			return hits;
		}
	}
}
