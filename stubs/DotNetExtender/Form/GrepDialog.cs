// Replaces the DotNetExtender library (no registry serves it): only the members that src/ calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DotNetExtender.Form
{
	/// <summary>
	/// フォルダ内のファイルを検索して一覧にするダイアログ（TGrep と XGrep の共通部分、モードレス）
	/// </summary>
	public abstract class GrepDialog : System.Windows.Forms.Form
	{
		private TextBox tbFolder;
		private TextBox tbPattern;
		private TextBox tbKey;
		private Button btBrowse;
		private Button btSearch;
		private ListView listView1;
		private Label lbStatus;

		protected GrepDialog(string title, string keyLabel, string defaultPattern, string positionColumn, string valueColumn)
		{
			this.tbFolder = new TextBox();
			this.tbPattern = new TextBox();
			this.tbKey = new TextBox();
			this.btBrowse = new Button();
			this.btSearch = new Button();
			this.listView1 = new ListView();
			this.lbStatus = new Label();
			this.SuspendLayout();
			AddLabel("フォルダ", 12);
			AddLabel("ファイル", 40);
			AddLabel(keyLabel, 68);
			this.tbFolder.Name = "tbFolder";
			this.tbFolder.Location = new Point(80, 8);
			this.tbFolder.Size = new Size(420, 20);
			this.tbFolder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.tbFolder.Text = Environment.CurrentDirectory;
			this.btBrowse.Name = "btBrowse";
			this.btBrowse.Text = "参照...";
			this.btBrowse.Location = new Point(508, 7);
			this.btBrowse.Size = new Size(75, 24);
			this.btBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btBrowse.Click += new EventHandler(this.btBrowse_Click);
			this.tbPattern.Name = "tbPattern";
			this.tbPattern.Location = new Point(80, 36);
			this.tbPattern.Size = new Size(160, 20);
			this.tbPattern.Text = defaultPattern;
			this.tbKey.Name = "tbKey";
			this.tbKey.Location = new Point(80, 64);
			this.tbKey.Size = new Size(420, 20);
			this.tbKey.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.btSearch.Name = "btSearch";
			this.btSearch.Text = "検索(&S)";
			this.btSearch.Location = new Point(508, 63);
			this.btSearch.Size = new Size(75, 24);
			this.btSearch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btSearch.Click += new EventHandler(this.btSearch_Click);
			this.listView1.Name = "listView1";
			this.listView1.View = View.Details;
			this.listView1.FullRowSelect = true;
			this.listView1.Location = new Point(8, 92);
			this.listView1.Size = new Size(576, 240);
			this.listView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.listView1.Columns.Add("ファイル", 200);
			this.listView1.Columns.Add(positionColumn, 120);
			this.listView1.Columns.Add(valueColumn, 300);
			this.listView1.DoubleClick += new EventHandler(this.listView1_DoubleClick);
			this.lbStatus.Name = "lbStatus";
			this.lbStatus.Location = new Point(8, 338);
			this.lbStatus.Size = new Size(576, 16);
			this.lbStatus.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.tbFolder, this.btBrowse, this.tbPattern, this.tbKey, this.btSearch, this.listView1, this.lbStatus });
			this.AcceptButton = this.btSearch;
			this.ClientSize = new Size(592, 360);
			this.Text = title;
			this.ResumeLayout(false);
		}

		private void AddLabel(string text, int y)
		{
			Label label = new Label();
			label.Text = text;
			label.Location = new Point(8, y);
			label.AutoSize = true;
			this.Controls.Add(label);
		}

		/// <summary>
		/// 1つのファイルを検索して、一致したところを（位置、値）の組で返す
		/// </summary>
		protected abstract IEnumerable<string[]> SearchFile(string path, string key);

		private void btSearch_Click(object sender, EventArgs e)
		{
			if (this.tbKey.Text == "" || !Directory.Exists(this.tbFolder.Text)) {
				MessageBox.Show("フォルダと検索する文字列を指定してください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			this.listView1.Items.Clear();
			this.lbStatus.Text = "";
			List<ListViewItem> items = new List<ListViewItem>();
			string folder = this.tbFolder.Text;
			try {
				foreach (string path in Directory.GetFiles(folder, this.tbPattern.Text == "" ? "*" : this.tbPattern.Text, SearchOption.AllDirectories)) {
					foreach (string[] hit in SearchFile(path, this.tbKey.Text)) {
						ListViewItem item = new ListViewItem(new string[] { path.Substring(folder.Length).TrimStart(Path.DirectorySeparatorChar), hit[0], hit[1] });
						item.Tag = path;
						items.Add(item);
					}
				}
			} catch (ArgumentException ae) {
				MessageBox.Show(ae.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			} catch (ApplicationException ae) {
				MessageBox.Show(ae.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			} catch (IOException ie) {
				MessageBox.Show(ie.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			this.listView1.Items.AddRange(items.ToArray());
			this.lbStatus.Text = items.Count + " 件";
		}

		private void btBrowse_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog()) {
				dialog.SelectedPath = this.tbFolder.Text;
				if (dialog.ShowDialog(this) == DialogResult.OK) {
					this.tbFolder.Text = dialog.SelectedPath;
				}
			}
		}

		/// <summary>
		/// ファイルをこのプログラムの新しいウインドウで開く
		/// </summary>
		private void listView1_DoubleClick(object sender, EventArgs e)
		{
			if (this.listView1.SelectedItems.Count < 1) {
				return;
			}
			System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo(Application.ExecutablePath, "\"" + this.listView1.SelectedItems[0].Tag + "\"");
			info.UseShellExecute = false;
			System.Diagnostics.Process.Start(info);
		}
	}
}
