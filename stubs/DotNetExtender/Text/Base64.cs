// Replaces the DotNetExtender library (no registry serves it): only the members that src/ calls.
using System;
using System.Text;
using System.Windows.Forms;

namespace DotNetExtender.Text
{
	/// <summary>
	/// Base64 のエンコード・デコード
	/// </summary>
	public static class Base64
	{
		/// <summary>
		/// バイト列を改行なしの Base64 にする
		/// </summary>
		public static string EncodeBinary(byte[] data)
		{
			return Convert.ToBase64String(data);
		}

		/// <summary>
		/// 文字列を指定の文字コードのバイト列にして Base64 にする
		/// </summary>
		public static string EncodeStringFromBase64(string src, Encoding enc)
		{
			return Convert.ToBase64String(enc.GetBytes(src));
		}

		/// <summary>
		/// L プロトコル：文字列を UTF-16 (リトルエンディアン) のバイト列にして Base64 にする
		/// </summary>
		public static string EncodeStringFromBase64L(string src)
		{
			return Convert.ToBase64String(Encoding.Unicode.GetBytes(src));
		}

		/// <summary>
		/// Base64 を指定の文字コードの文字列に戻す。Base64 でなければ警告を出して null を返す
		/// </summary>
		public static string DecodeBase64FromString(string b64, Encoding enc)
		{
			try {
				return enc.GetString(Convert.FromBase64String(b64));
			} catch (FormatException) {
				MessageBox.Show("Base64 形式の文字列ではありません。", "Base64", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}
		}

		/// <summary>
		/// Base64 をバイト列に戻す
		/// </summary>
		public static byte[] DecodeBase64FromString(string b64)
		{
			return Convert.FromBase64String(b64);
		}
	}
}
