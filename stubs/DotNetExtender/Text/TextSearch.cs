// Replaces the DotNetExtender library (no registry serves it): only the members that src/ calls.
using System;

namespace DotNetExtender.Text
{
	public static class TextSearch
	{
		/// <summary>
		/// 左から重ならずに現れる key の数。source か key が空なら 0
		/// </summary>
		public static int CountText(string source, string key, StringComparison comparison)
		{
			if (string.IsNullOrEmpty(source) || string.IsNullOrEmpty(key)) {
				return 0;
			}
			int count = 0;
			int pos = source.IndexOf(key, 0, comparison);
			while (pos >= 0) {
				count++;
				pos += key.Length;
				if (pos > source.Length) {
					break;
				}
				pos = source.IndexOf(key, pos, comparison);
			}
			return count;
		}
	}
}
