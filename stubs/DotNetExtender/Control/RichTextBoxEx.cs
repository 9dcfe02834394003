// Replaces the DotNetExtender library (no registry serves it): only the members that src/ calls.
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace DotNetExtender.Control
{
	/// <summary>
	/// 空白・タブ・改行の記号表示、選択行の強調表示、自動インデント、行の位置を扱う RichTextBox
	/// </summary>
	/// <remarks>記号と下線は描画の上に重ねて描くだけで、Text や Rtf は変えない。</remarks>
	public class RichTextBoxEx : RichTextBox
	{
		private const int WM_PAINT = 0x000F;

		private bool m_spaceMarkDraw = false;
		private bool m_controlDraw = false;
		private bool m_underLineDraw = false;
		private bool m_autoIndent = false;
		private bool m_updating = false;
		private int m_lastRow = -1;

		/// <summary>空白・タブを記号で表示</summary>
		public bool SpaceMarkDraw
		{
			get { return m_spaceMarkDraw; }
			set { m_spaceMarkDraw = value; this.Invalidate(); }
		}

		/// <summary>改行を記号で表示</summary>
		public bool ControlDraw
		{
			get { return m_controlDraw; }
			set { m_controlDraw = value; this.Invalidate(); }
		}

		/// <summary>選択行を強調表示</summary>
		public bool UnderLineDraw
		{
			get { return m_underLineDraw; }
			set { m_underLineDraw = value; this.Invalidate(); }
		}

		/// <summary>改行したとき、前の行の先頭の空白でインデントする</summary>
		public bool AutoIndent
		{
			get { return m_autoIndent; }
			set { m_autoIndent = value; }
		}

		/// <summary>記号の描画を止める（入れ子にしない）</summary>
		public void BeginUpdate()
		{
			m_updating = true;
		}

		public void EndUpdate()
		{
			m_updating = false;
			this.Invalidate();
		}

		/// <summary>
		/// RTF。Mono の RichTextBox は 0x80 以上の文字を桁数の決まらない \'hex で書くので、そのまま読み戻すと
		/// 文字化けする。本文の文字と突き合わせて \uN? に書き換えて返す
		/// </summary>
		public new string Rtf
		{
			get { return UnicodeEscapes(base.Rtf, this.Text); }
			set { base.Rtf = value; }
		}

		private static string UnicodeEscapes(string rtf, string text)
		{
			StringBuilder sb = new StringBuilder(rtf.Length);
			int next = 0;
			for (int i = 0; i < rtf.Length; i++) {
				if (rtf[i] != '\\' || i + 1 >= rtf.Length) {
					sb.Append(rtf[i]);
				} else if (rtf[i + 1] != '\'') {
					sb.Append(rtf, i, 2);
					i++;
				} else {
					while (next < text.Length && text[next] < 0x80) {
						next++;
					}
					if (next >= text.Length) {
						return rtf;
					}
					string hex = ((int)text[next]).ToString("X");
					if (string.Compare(rtf, i + 2, hex, 0, hex.Length, StringComparison.OrdinalIgnoreCase) != 0) {
						return rtf;
					}
					sb.Append("\\u").Append((short)text[next]).Append('?');
					next++;
					i += 1 + hex.Length;
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// 文字列を消し、書式も既定に戻す（Mono の RichTextBox は消したあとの文字に前の書式を引き継ぐ）
		/// </summary>
		public new void Clear()
		{
			base.Clear();
			this.SelectionBackColor = this.BackColor;
			this.SelectionColor = this.ForeColor;
			this.SelectionFont = this.Font;
		}

		/// <summary>
		/// 文字列を検索し、見つかった文字列を選択する（Mono の RichTextBox は位置を返すだけで選択しない）
		/// </summary>
		public new int Find(string str, int start, int end, RichTextBoxFinds options)
		{
			int position = base.Find(str, start, end, options);
			if (position >= 0) {
				this.Select(position, str.Length);
			}
			return position;
		}

		/// <summary>行の先頭の文字位置。行がなければ -1</summary>
		public int GetRowCharIndex(int row)
		{
			if (row < 0 || row >= this.Lines.Length) {
				return -1;
			}
			return this.GetFirstCharIndexFromLine(row);
		}

		/// <summary>文字位置を含む行の長さ（改行を含まない）</summary>
		public int GetRowLength(int charIndex)
		{
			int start = this.GetFirstCharIndexFromLine(this.GetLineFromCharIndex(Math.Max(charIndex, 0)));
			string text = this.Text;
			int end = start;
			while (end < text.Length && text[end] != '\n' && text[end] != '\r') {
				end++;
			}
			return end - start;
		}

		/// <summary>選択位置の行（0 から）</summary>
		public int SelectedRowIndex
		{
			get { return this.GetLineFromCharIndex(this.SelectionStart); }
		}

		/// <summary>選択位置の桁（0 から）</summary>
		public int SelectedColIndex
		{
			get { return this.SelectionStart - this.GetFirstCharIndexFromLine(this.SelectedRowIndex); }
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (m_autoIndent && e.KeyCode == Keys.Enter && e.Modifiers == Keys.None && !this.ReadOnly) {
				int row = this.SelectedRowIndex;
				string line = row < this.Lines.Length ? this.Lines[row] : "";
				int n = 0;
				while (n < line.Length && (line[n] == ' ' || line[n] == '\t' || line[n] == '\u3000')) {
					n++;
				}
				this.SelectedText = "\n" + line.Substring(0, Math.Min(n, this.SelectedColIndex));
				e.Handled = true;
				e.SuppressKeyPress = true;
				return;
			}
			base.OnKeyDown(e);
		}

		protected override void OnSelectionChanged(EventArgs e)
		{
			base.OnSelectionChanged(e);
			if (m_underLineDraw && this.SelectedRowIndex != m_lastRow) {
				this.Invalidate();
			}
		}

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			if (m.Msg == WM_PAINT && !m_updating && (m_spaceMarkDraw || m_controlDraw || m_underLineDraw) && this.IsHandleCreated) {
				using (Graphics g = this.CreateGraphics()) {
					DrawMarks(g);
				}
			}
		}

		/// <summary>
		/// 見えている範囲に記号と下線を重ねて描く
		/// </summary>
		private void DrawMarks(Graphics g)
		{
			string text = this.Text;
			if (text.Length == 0) {
				return;
			}
			int first = this.GetCharIndexFromPosition(new Point(0, 0));
			int last = this.GetCharIndexFromPosition(new Point(this.ClientSize.Width, this.ClientSize.Height));
			int height = this.Font.Height;
			using (Pen pen = new Pen(Color.Gray)) {
				for (int i = Math.Max(first, 0); i <= last && i < text.Length; i++) {
					char c = text[i];
					if (!((m_spaceMarkDraw && (c == ' ' || c == '\t' || c == '\u3000')) || (m_controlDraw && c == '\n'))) {
						continue;
					}
					Point p = this.GetPositionFromCharIndex(i);
					if (c == ' ') {
						g.DrawRectangle(pen, p.X + 1, p.Y + height - 4, 1, 1);
					} else if (c == '\t') {
						g.DrawString("»", this.Font, Brushes.Gray, p);
					} else if (c == '\u3000') {
						g.DrawRectangle(pen, p.X + 1, p.Y + 2, height - 4, height - 4);
					} else {
						g.DrawString("↓", this.Font, Brushes.Gray, p);
					}
				}
				if (m_underLineDraw) {
					m_lastRow = this.SelectedRowIndex;
					Point p = this.GetPositionFromCharIndex(this.GetFirstCharIndexFromLine(m_lastRow));
					g.DrawLine(Pens.Blue, 0, p.Y + height - 1, this.ClientSize.Width, p.Y + height - 1);
				}
			}
		}
	}
}
