// Replaces the DotNetExtender library (no registry serves it): only the members that src/ calls.
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace DotNetExtender.Form
{
	/// <summary>
	/// 結果の文字列を表示し、ファイルに保存できるダイアログ（モードレス）
	/// </summary>
	public class ResultTextDialog : System.Windows.Forms.Form
	{
		private TextBox textBox1;
		private Button btSave;
		private Button btClose;
		private Encoding m_encoding = Encoding.UTF8;
		private string m_filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";

		public ResultTextDialog()
		{
			this.textBox1 = new TextBox();
			this.btSave = new Button();
			this.btClose = new Button();
			this.SuspendLayout();
			this.textBox1.Multiline = true;
			this.textBox1.ScrollBars = ScrollBars.Both;
			this.textBox1.WordWrap = false;
			this.textBox1.Location = new Point(8, 8);
			this.textBox1.Size = new Size(476, 300);
			this.textBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.textBox1.Name = "textBox1";
			this.btSave.Text = "保存(&S)...";
			this.btSave.Name = "btSave";
			this.btSave.Location = new Point(328, 316);
			this.btSave.Size = new Size(75, 24);
			this.btSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btSave.Click += new EventHandler(this.btSave_Click);
			this.btClose.Text = "閉じる(&C)";
			this.btClose.Name = "btClose";
			this.btClose.Location = new Point(409, 316);
			this.btClose.Size = new Size(75, 24);
			this.btClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btClose.Click += new EventHandler(this.btClose_Click);
			this.ClientSize = new Size(492, 348);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.btSave);
			this.Controls.Add(this.btClose);
			this.Text = "結果";
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}

		public string Title
		{
			get { return this.Text; }
			set { this.Text = value; }
		}

		public bool WordWrap
		{
			get { return this.textBox1.WordWrap; }
			set
			{
				this.textBox1.WordWrap = value;
				this.textBox1.ScrollBars = value ? ScrollBars.Vertical : ScrollBars.Both;
			}
		}

		public string TextBoxText
		{
			get { return this.textBox1.Text; }
			set { this.textBox1.Text = value; }
		}

		/// <summary>保存するときの文字コード</summary>
		public Encoding Encoding
		{
			get { return m_encoding; }
			set { m_encoding = value; }
		}

		/// <summary>保存ダイアログのファイルの種類フィルタ</summary>
		public string ExtentionFileter
		{
			get { return m_filter; }
			set { m_filter = value; }
		}

		public void AddText(string text)
		{
			this.textBox1.AppendText(text);
		}

		private void btSave_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog dialog = new SaveFileDialog()) {
				dialog.Filter = m_filter;
				if (dialog.ShowDialog(this) != DialogResult.OK) {
					return;
				}
				try {
					System.IO.File.WriteAllText(dialog.FileName, this.textBox1.Text, m_encoding);
				} catch (IOException ex) {
					MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				} catch (UnauthorizedAccessException ex) {
					MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		private void btClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
