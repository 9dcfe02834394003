/*
 * Builds a borderless, always-on-top, white 360 by 144 splash with a fixed title and two labels
 * whose text callers set through write-only properties. A click on any label or on the form, or
 * any key press, closes it, and it repaints itself as soon as it becomes visible.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace xml
{
	/// <summary>
	/// 起動時とバージョン情報で表示するロゴ。クリックかキーで閉じる
	/// </summary>
	public class LogoDialog : System.Windows.Forms.Form
	{
		private Label lbTitle;
		private Label lbVersion;
		private Label lbCopyright;

		public LogoDialog()
		{
			this.lbTitle = new Label();
			this.lbVersion = new Label();
			this.lbCopyright = new Label();
			this.SuspendLayout();
			this.lbTitle.Text = "XMLEDITOR .NET";
			this.lbTitle.Font = new Font(FontFamily.GenericSansSerif, 20F, FontStyle.Bold);
			this.lbTitle.Location = new Point(16, 24);
			this.lbTitle.Size = new Size(328, 40);
			this.lbVersion.Location = new Point(16, 80);
			this.lbVersion.Size = new Size(328, 20);
			this.lbCopyright.Location = new Point(16, 104);
			this.lbCopyright.Size = new Size(328, 20);
			this.Controls.AddRange(new Control[] { this.lbTitle, this.lbVersion, this.lbCopyright });
			// A click on a child label does not raise the form's Click, so each of the three
			// labels gets the handler here, and the form is wired on its own below.
			foreach (Control c in this.Controls) {
				c.Click += new EventHandler(this.Logo_Click);
			}
			this.Click += new EventHandler(this.Logo_Click);
			// KeyPreview sends key presses to the form's KeyDown before any child control sees
			// them, so every key closes the dialog.
			this.KeyPreview = true;
			this.KeyDown += new KeyEventHandler(this.Logo_KeyDown);
			this.BackColor = Color.White;
			this.ClientSize = new Size(360, 144);
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.Text = "バージョン情報";
			this.ResumeLayout(false);
		}

		public string VersionText
		{
			set { this.lbVersion.Text = value; }
		}

		public string CopyrightText
		{
			set { this.lbCopyright.Text = value; }
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			// メッセージループの前に表示されるので、ここで描画する
			if (this.Visible) {
				this.Refresh();
			}
		}

		private void Logo_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void Logo_KeyDown(object sender, KeyEventArgs e)
		{
			this.Close();
		}
	}
}
