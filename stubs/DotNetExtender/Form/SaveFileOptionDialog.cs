// Replaces the DotNetExtender library (no registry serves it): only the members that src/ calls.
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DotNetExtender.Text;
using DotNetExtender.VO;

namespace DotNetExtender.Form
{
	/// <summary>
	/// 保存するときの文字コード・改行コード・BOM・インデントを選ぶダイアログ
	/// </summary>
	public class SaveFileOptionDialog : System.Windows.Forms.Form
	{
		private ComboBox cbEncoding;
		private RadioButton rbCRLF;
		private RadioButton rbLF;
		private RadioButton rbCR;
		private CheckBox ckBOM;
		private CheckBox ckIndent;
		private Button btOK;
		private Button btCancel;
		private bool m_isOk = false;

		public SaveFileOptionDialog(Encoding current, string lineSeparator, bool appendBOM, bool indent, CharSetVO[] charSets)
		{
			this.cbEncoding = new ComboBox();
			this.rbCRLF = new RadioButton();
			this.rbLF = new RadioButton();
			this.rbCR = new RadioButton();
			this.ckBOM = new CheckBox();
			this.ckIndent = new CheckBox();
			this.btOK = new Button();
			this.btCancel = new Button();
			this.SuspendLayout();
			Label label1 = new Label();
			label1.Text = "文字コード";
			label1.Location = new Point(8, 12);
			label1.AutoSize = true;
			this.cbEncoding.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbEncoding.Location = new Point(88, 8);
			this.cbEncoding.Size = new Size(180, 20);
			this.cbEncoding.Name = "cbEncoding";
			this.cbEncoding.Items.AddRange(charSets);
			this.cbEncoding.SelectedIndexChanged += new EventHandler(this.cbEncoding_SelectedIndexChanged);
			this.rbCRLF.Text = "CRLF";
			this.rbCRLF.Name = "rbCRLF";
			this.rbCRLF.Location = new Point(8, 40);
			this.rbCRLF.Size = new Size(60, 20);
			this.rbLF.Text = "LF";
			this.rbLF.Name = "rbLF";
			this.rbLF.Location = new Point(72, 40);
			this.rbLF.Size = new Size(60, 20);
			this.rbCR.Text = "CR";
			this.rbCR.Name = "rbCR";
			this.rbCR.Location = new Point(136, 40);
			this.rbCR.Size = new Size(60, 20);
			this.ckBOM.Text = "BOMを付ける";
			this.ckBOM.Name = "ckBOM";
			this.ckBOM.Location = new Point(8, 68);
			this.ckBOM.Size = new Size(120, 20);
			this.ckIndent.Text = "インデントする";
			this.ckIndent.Name = "ckIndent";
			this.ckIndent.Location = new Point(136, 68);
			this.ckIndent.Size = new Size(120, 20);
			this.btOK.Text = "OK";
			this.btOK.Name = "btOK";
			this.btOK.Location = new Point(112, 100);
			this.btOK.Size = new Size(75, 24);
			this.btOK.Click += new EventHandler(this.btOK_Click);
			this.btCancel.Text = "キャンセル";
			this.btCancel.Name = "btCancel";
			this.btCancel.Location = new Point(193, 100);
			this.btCancel.Size = new Size(75, 24);
			this.btCancel.DialogResult = DialogResult.Cancel;
			this.ClientSize = new Size(276, 132);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { label1, this.cbEncoding, this.rbCRLF, this.rbLF, this.rbCR, this.ckBOM, this.ckIndent, this.btOK, this.btCancel });
			this.AcceptButton = this.btOK;
			this.CancelButton = this.btCancel;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "保存オプション";
			this.ResumeLayout(false);

			int index = 0;
			for (int i = 0; current != null && i < charSets.Length; i++) {
				if (charSets[i].CodePage == current.CodePage) {
					index = i;
					break;
				}
			}
			if (charSets.Length > 0) {
				this.cbEncoding.SelectedIndex = index;
			}
			this.rbLF.Checked = lineSeparator == "\n";
			this.rbCR.Checked = lineSeparator == "\r";
			this.rbCRLF.Checked = !this.rbLF.Checked && !this.rbCR.Checked;
			this.ckBOM.Checked = appendBOM;
			this.ckIndent.Checked = indent;
			UpdateBOM();
		}

		/// <summary>OK で閉じたかどうか</summary>
		public bool IsOk
		{
			get { return m_isOk; }
		}

		/// <summary>選んだ文字コード（空欄なら null）</summary>
		public Encoding SelectedEncoding
		{
			get
			{
				CharSetVO charSet = this.cbEncoding.SelectedItem as CharSetVO;
				if (charSet == null || charSet.CodePage < 0) {
					return null;
				}
				return Encoding.GetEncoding(charSet.CodePage);
			}
		}

		public LineFeed SelectedLineFeedCode
		{
			get
			{
				if (this.rbLF.Checked) {
					return new LineFeed("\n", "LF");
				}
				if (this.rbCR.Checked) {
					return new LineFeed("\r", "CR");
				}
				return new LineFeed("\r\n", "CRLF");
			}
		}

		/// <summary>BOMを付けるかどうか（UTF-8、UTF-16 のときだけ）</summary>
		public bool IsBOM
		{
			get { return this.ckBOM.Enabled && this.ckBOM.Checked; }
		}

		public bool IsIndent
		{
			get { return this.ckIndent.Checked; }
		}

		private void UpdateBOM()
		{
			CharSetVO charSet = this.cbEncoding.SelectedItem as CharSetVO;
			int cp = charSet == null ? -1 : charSet.CodePage;
			this.ckBOM.Enabled = cp == 65001 || cp == 1200 || cp == 1201;
		}

		private void cbEncoding_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateBOM();
		}

		private void btOK_Click(object sender, EventArgs e)
		{
			m_isOk = true;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
