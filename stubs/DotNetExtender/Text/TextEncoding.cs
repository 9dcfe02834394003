// Replaces the DotNetExtender library (no registry serves it): only the members that src/ calls.
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace DotNetExtender.Text
{
	/// <summary>
	/// ファイルの文字コード・BOM・改行コードを判定する
	/// </summary>
	public class TextEncoding
	{
		private Encoding m_encoding = Encoding.UTF8;
		private LineFeed m_lineFeed = new LineFeed("\r\n", "CRLF");
		private bool m_bom = false;

		public TextEncoding()
		{
		}

		public Encoding Encoding
		{
			get { return m_encoding; }
		}

		public LineFeed LineSeparator
		{
			get { return m_lineFeed; }
		}

		public bool BOM
		{
			get { return m_bom; }
		}

		public void SetFile(string path)
		{
			byte[] data = System.IO.File.ReadAllBytes(path);
			m_bom = false;
			int codePage = DetectCodePage(data);
			m_encoding = Encoding.GetEncoding(codePage);
			string text = m_encoding.GetString(data);
			m_lineFeed = DetectLineFeed(text);
		}

		private int DetectCodePage(byte[] b)
		{
			if (b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF) {
				m_bom = true;
				return 65001;
			}
			if (b.Length >= 2 && b[0] == 0xFF && b[1] == 0xFE) {
				m_bom = true;
				return 1200;
			}
			if (b.Length >= 2 && b[0] == 0xFE && b[1] == 0xFF) {
				m_bom = true;
				return 1201;
			}
			// BOMなしのUTF-16（"<" の前後にNUL）
			if (b.Length >= 2 && b[0] == '<' && b[1] == 0) {
				return 1200;
			}
			if (b.Length >= 2 && b[0] == 0 && b[1] == '<') {
				return 1201;
			}
			bool ascii = true;
			for (int i = 0; i < b.Length; i++) {
				if (b[i] == 0x1B && i + 2 < b.Length
					&& ((b[i + 1] == 0x24 && (b[i + 2] == 0x42 || b[i + 2] == 0x40))
					|| (b[i + 1] == 0x28 && (b[i + 2] == 0x4A || b[i + 2] == 0x42)))) {
					return 50220;
				}
				if (b[i] >= 0x80) {
					ascii = false;
				}
			}
			if (ascii) {
				return 65001;
			}
			if (IsUtf8(b)) {
				return 65001;
			}
			return ScoreSjis(b) >= ScoreEuc(b) ? 932 : 51932;
		}

		private static bool IsUtf8(byte[] b)
		{
			int i = 0;
			while (i < b.Length) {
				int c = b[i];
				int n;
				if (c < 0x80) { i++; continue; }
				else if (c >= 0xC2 && c <= 0xDF) n = 1;
				else if (c >= 0xE0 && c <= 0xEF) n = 2;
				else if (c >= 0xF0 && c <= 0xF4) n = 3;
				else return false;
				for (int k = 1; k <= n; k++) {
					if (i + k >= b.Length || (b[i + k] & 0xC0) != 0x80) return false;
				}
				i += n + 1;
			}
			return true;
		}

		private static int ScoreSjis(byte[] b)
		{
			int score = 0;
			for (int i = 0; i < b.Length; i++) {
				int c = b[i];
				if (c < 0x80) continue;
				if (c >= 0xA1 && c <= 0xDF) { score++; continue; }
				if (((c >= 0x81 && c <= 0x9F) || (c >= 0xE0 && c <= 0xFC)) && i + 1 < b.Length) {
					int d = b[i + 1];
					if ((d >= 0x40 && d <= 0x7E) || (d >= 0x80 && d <= 0xFC)) {
						score += 2;
						i++;
						continue;
					}
				}
				score--;
			}
			return score;
		}

		private static int ScoreEuc(byte[] b)
		{
			int score = 0;
			for (int i = 0; i < b.Length; i++) {
				int c = b[i];
				if (c < 0x80) continue;
				if ((c == 0x8E || (c >= 0xA1 && c <= 0xFE)) && i + 1 < b.Length && b[i + 1] >= 0xA1 && b[i + 1] <= 0xFE) {
					score += 2;
					i++;
					continue;
				}
				score--;
			}
			return score;
		}

		private static LineFeed DetectLineFeed(string text)
		{
			int crlf = Regex.Matches(text, "\r\n").Count;
			int cr = Regex.Matches(text, "\r(?!\n)").Count;
			int lf = Regex.Matches(text, "(?<!\r)\n").Count;
			if (crlf == 0 && cr == 0 && lf == 0) {
				return new LineFeed("\r\n", "CRLF");
			}
			if (crlf >= lf && crlf >= cr) {
				return new LineFeed("\r\n", "CRLF");
			}
			if (lf >= cr) {
				return new LineFeed("\n", "LF");
			}
			return new LineFeed("\r", "CR");
		}
	}
}
