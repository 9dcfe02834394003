/*
 * Runs the find and replace dialog over the XML tree of the owning Form1, which does the actual
 * matching and editing. A text search reads the node type, compare option, case option and root
 * option, puts the key into either a name or a value, and passes them to SearchNode. The node type
 * and key it used stay in fields so that a later replace on the selected node reuses them. XPath
 * mode sends the key to SearchXPath and turns replacing off. Options and input histories are
 * restored from the shared Configuration on construction and written back when the form closes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

using DotNetExtender.VO;
using DotNetExtender.Text;

namespace xml
{
	/// <summary>
	/// SearchDialog の概要の説明です。
	/// </summary>
	public class SearchDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Criteria of the last text search, reused by the replace handlers. Search sets one of
		/// keyName and keyValue and leaves the other null.
		/// </summary>
		private string keyName;
		private string keyValue;
		private XmlNodeType nodeType;
		
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cbNodeType;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox cbCompareOption;
		private System.Windows.Forms.CheckBox ckSearchFromRoot;
		private System.Windows.Forms.RadioButton rbXPathSearch;
		private System.Windows.Forms.RadioButton rbSearchString;
		private System.Windows.Forms.Button btSearchNext;
		private System.Windows.Forms.Button btClose;
		private System.Windows.Forms.Button btReplace;
		private System.Windows.Forms.Button btReplaceAll;
		private System.Windows.Forms.ComboBox cbKey;
		private System.Windows.Forms.ComboBox cbNewString;
		private System.Windows.Forms.CheckBox ckDistinctCase;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SearchDialog()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// search node type setting.
			ArrayList valueList = new ArrayList();
			// Two entries share None, two share Attribute and two share ProcessingInstruction, so
			// NodeType alone cannot tell names from values. SetControlCondition and Search tell
			// them apart by the displayed text, which must stay identical to these strings.
			valueList.Add(new XmlNodeTypeVO("全ての名前", XmlNodeType.None));
			valueList.Add(new XmlNodeTypeVO("全ての値", XmlNodeType.None));
			valueList.Add(new XmlNodeTypeVO("要素名（タグ名）", XmlNodeType.Element));
			valueList.Add(new XmlNodeTypeVO("属性名", XmlNodeType.Attribute));
			valueList.Add(new XmlNodeTypeVO("属性値", XmlNodeType.Attribute));
			valueList.Add(new XmlNodeTypeVO("テキスト", XmlNodeType.Text));
			valueList.Add(new XmlNodeTypeVO("CDATA セクション", XmlNodeType.CDATA));
			valueList.Add(new XmlNodeTypeVO("コメント", XmlNodeType.Comment));
			valueList.Add(new XmlNodeTypeVO("処理命令キー", XmlNodeType.ProcessingInstruction));
			valueList.Add(new XmlNodeTypeVO("処理命令値", XmlNodeType.ProcessingInstruction));
			
			this.cbNodeType.Items.Clear();
			this.cbNodeType.Items.AddRange(valueList.ToArray());
			this.cbNodeType.ValueMember = "NodeType";
			this.cbNodeType.DisplayMember = "NodeTypeName";

			Configuration config = Configuration.Instance();
			this.cbCompareOption.SelectedIndex = config.searchCbCompareMethod;
			// The saved index must fit the ten entries added above, or be -1. Setting the node
			// type and the radio buttons fires controlCondition_Change, so nodeType is None until
			// the first search.
			this.cbNodeType.SelectedIndex = config.searchCbNodeType;
			this.ckDistinctCase.Checked = config.searchCkDistinctCase;
			this.ckSearchFromRoot.Checked = config.searchCkRoot;
			this.rbSearchString.Checked = config.searchRbText;
			this.rbXPathSearch.Checked = config.searchRbXPath;

			// Fills the key and replacement drop-downs from the histories that
			// SearchDialog_Closing stores.
			DotNetExtender.File.ConfigurationManager.SetConfigToComboBox(cbKey, config.searchKeyString);
			DotNetExtender.File.ConfigurationManager.SetConfigToComboBox(cbNewString, config.searchReplaceString);
			
			// Called last so the enabled state matches the restored mode and node type.
			this.SetControlCondition();
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.btSearchNext = new System.Windows.Forms.Button();
			this.btClose = new System.Windows.Forms.Button();
			this.btReplace = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.rbSearchString = new System.Windows.Forms.RadioButton();
			this.rbXPathSearch = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.ckSearchFromRoot = new System.Windows.Forms.CheckBox();
			this.label8 = new System.Windows.Forms.Label();
			this.cbCompareOption = new System.Windows.Forms.ComboBox();
			this.ckDistinctCase = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cbNodeType = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.btReplaceAll = new System.Windows.Forms.Button();
			this.cbKey = new System.Windows.Forms.ComboBox();
			this.cbNewString = new System.Windows.Forms.ComboBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btSearchNext
			// 
			this.btSearchNext.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btSearchNext.Location = new System.Drawing.Point(376, 24);
			this.btSearchNext.Name = "btSearchNext";
			this.btSearchNext.Size = new System.Drawing.Size(88, 23);
			this.btSearchNext.TabIndex = 30;
			this.btSearchNext.Text = "次を検索(&F)";
			this.btSearchNext.Click += new System.EventHandler(this.btSearchNext_Click);
			// 
			// btClose
			// 
			this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btClose.Location = new System.Drawing.Point(376, 56);
			this.btClose.Name = "btClose";
			this.btClose.Size = new System.Drawing.Size(88, 23);
			this.btClose.TabIndex = 31;
			this.btClose.Text = "閉じる";
			this.btClose.Click += new System.EventHandler(this.btClose_Click);
			// 
			// btReplace
			// 
			this.btReplace.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btReplace.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btReplace.Location = new System.Drawing.Point(376, 88);
			this.btReplace.Name = "btReplace";
			this.btReplace.Size = new System.Drawing.Size(88, 23);
			this.btReplace.TabIndex = 32;
			this.btReplace.Text = "置換(&R)";
			this.btReplace.Click += new System.EventHandler(this.btReplace_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 23);
			this.label1.TabIndex = 4;
			this.label1.Text = "検索する文字列:";
			// 
			// rbSearchString
			// 
			this.rbSearchString.Checked = true;
			this.rbSearchString.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.rbSearchString.Location = new System.Drawing.Point(24, 96);
			this.rbSearchString.Name = "rbSearchString";
			this.rbSearchString.Size = new System.Drawing.Size(96, 16);
			this.rbSearchString.TabIndex = 10;
			this.rbSearchString.TabStop = true;
			this.rbSearchString.Text = "文字列検索(&T)";
			this.rbSearchString.CheckedChanged += new System.EventHandler(this.controlCondition_Change);
			// 
			// rbXPathSearch
			// 
			this.rbXPathSearch.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.rbXPathSearch.Location = new System.Drawing.Point(24, 168);
			this.rbXPathSearch.Name = "rbXPathSearch";
			this.rbXPathSearch.Size = new System.Drawing.Size(104, 24);
			this.rbXPathSearch.TabIndex = 10;
			this.rbXPathSearch.Text = "XPATH検索(&X)";
			this.rbXPathSearch.CheckedChanged += new System.EventHandler(this.controlCondition_Change);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.ckSearchFromRoot);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.cbCompareOption);
			this.groupBox1.Controls.Add(this.ckDistinctCase);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.cbNodeType);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(8, 96);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(360, 72);
			this.groupBox1.TabIndex = 7;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "\u3000\u3000\u3000\u3000\u3000\u3000a";
			// 
			// ckSearchFromRoot
			// 
			this.ckSearchFromRoot.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.ckSearchFromRoot.Location = new System.Drawing.Point(200, 16);
			this.ckSearchFromRoot.Name = "ckSearchFromRoot";
			this.ckSearchFromRoot.Size = new System.Drawing.Size(120, 16);
			this.ckSearchFromRoot.TabIndex = 13;
			this.ckSearchFromRoot.Text = "ルートから検索(&O)";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 40);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(56, 24);
			this.label8.TabIndex = 37;
			this.label8.Text = "比較方法:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbCompareOption
			// 
			this.cbCompareOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCompareOption.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cbCompareOption.Items.AddRange(new object[] {
																 "完全一致",
																 "部分一致",
																 "前方一致",
																 "後方一致",
																 "正規表現",
																 "単語単位"});
			this.cbCompareOption.Location = new System.Drawing.Point(72, 40);
			this.cbCompareOption.Name = "cbCompareOption";
			this.cbCompareOption.Size = new System.Drawing.Size(88, 20);
			this.cbCompareOption.TabIndex = 12;
			// 
			// ckDistinctCase
			// 
			this.ckDistinctCase.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.ckDistinctCase.Location = new System.Drawing.Point(200, 40);
			this.ckDistinctCase.Name = "ckDistinctCase";
			this.ckDistinctCase.Size = new System.Drawing.Size(152, 16);
			this.ckDistinctCase.TabIndex = 14;
			this.ckDistinctCase.Text = "大文字と小文字を区別(&I)";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 23);
			this.label3.TabIndex = 7;
			this.label3.Text = "ノード型:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbNodeType
			// 
			this.cbNodeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbNodeType.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cbNodeType.Location = new System.Drawing.Point(72, 16);
			this.cbNodeType.Name = "cbNodeType";
			this.cbNodeType.Size = new System.Drawing.Size(120, 20);
			this.cbNodeType.TabIndex = 11;
			this.cbNodeType.SelectedIndexChanged += new System.EventHandler(this.controlCondition_Change);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 23);
			this.label2.TabIndex = 9;
			this.label2.Text = "置換後の文字列:";
			this.label2.Visible = false;
			// 
			// btReplaceAll
			// 
			this.btReplaceAll.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btReplaceAll.Location = new System.Drawing.Point(376, 120);
			this.btReplaceAll.Name = "btReplaceAll";
			this.btReplaceAll.Size = new System.Drawing.Size(88, 23);
			this.btReplaceAll.TabIndex = 33;
			this.btReplaceAll.Text = "すべて置換(&A)";
			this.btReplaceAll.Visible = false;
			this.btReplaceAll.Click += new System.EventHandler(this.btReplaceAll_Click);
			// 
			// cbKey
			// 
			this.cbKey.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cbKey.Location = new System.Drawing.Point(8, 24);
			this.cbKey.Name = "cbKey";
			this.cbKey.TextChanged += new System.EventHandler(this.controlCondition_Change);
			this.cbKey.Size = new System.Drawing.Size(344, 20);
			this.cbKey.TabIndex = 1;
			// 
			// cbNewString
			// 
			this.cbNewString.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cbNewString.Location = new System.Drawing.Point(8, 64);
			this.cbNewString.Name = "cbNewString";
			this.cbNewString.Size = new System.Drawing.Size(344, 20);
			this.cbNewString.TabIndex = 2;
			this.cbNewString.Visible = false;
			// 
			// SearchDialog
			// 
			this.AcceptButton = this.btSearchNext;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.btClose;
			this.ClientSize = new System.Drawing.Size(466, 195);
			this.Controls.Add(this.cbNewString);
			this.Controls.Add(this.cbKey);
			this.Controls.Add(this.btReplaceAll);
			this.Controls.Add(this.rbXPathSearch);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btReplace);
			this.Controls.Add(this.btClose);
			this.Controls.Add(this.btSearchNext);
			this.Controls.Add(this.rbSearchString);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SearchDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "検索";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SearchDialog_Closing);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Enables everything first, then disables by mode. XPath mode disables both replace
		/// buttons and the option group. The entries 全ての名前, 全ての値 and 属性名 only disable replacing.
		/// Replace All is enabled here only while it is visible, so ChangeReplaceMode calls this
		/// again after showing it. Example: text mode with テキスト leaves everything enabled.
		/// </summary>
		private void SetControlCondition() {
			this.groupBox1.Enabled = true;
			this.btReplace.Enabled = true;
			if (this.btReplaceAll.Visible) {
				this.btReplaceAll.Enabled = true;
			}
			if (this.rbXPathSearch.Checked) {
				this.btReplace.Enabled = false;
				if (this.btReplaceAll.Visible) {
					this.btReplaceAll.Enabled = false;
				}
				this.groupBox1.Enabled = false;
				return ;
			}
			if (this.cbNodeType.Text == "全ての名前") {
				this.btReplace.Enabled = false;
				this.btReplaceAll.Enabled = false;
				return ;
			}
			if (this.cbNodeType.Text == "全ての値") {
				this.btReplace.Enabled = false;
				this.btReplaceAll.Enabled = false;
				return ;
			}
			if (this.cbNodeType.Text == "属性名") {
				this.btReplace.Enabled = false;
				this.btReplaceAll.Enabled = false;
				return ;
			}
		}

		private void controlCondition_Change(object sender, System.EventArgs e) {
			// The last search's criteria no longer describe the dialog, so no replace uses them
			// until the next search (a None node type replaces nothing).
			this.nodeType = XmlNodeType.None;
			this.SetControlCondition();
		}

		/// <summary>
		/// Needs a non-null Owner. Close raises Closing, which stores the dialog settings.
		/// </summary>
		private void btClose_Click(object sender, System.EventArgs e)
		{
			this.Owner.Focus();
			this.Close();
		}
		
		/// <summary>
		/// For a text search, returns what SearchNode reports. XPath mode always returns false,
		/// which ends the loop in btReplaceAll_Click at once. showMessage is passed through so that
		/// replace all can search without message boxes.
		/// </summary>
		private bool Search(bool showMessage) {
		
			// XPATH search.
			if (this.rbXPathSearch.Checked) {
				((Form1)this.Owner).SearchXPath(this.cbKey.Text);
				return false;
			}
			// else text search.
			
			// get value from dialog.
			CheckCondition cc = TextCompare.GetCheckCondition(this.cbCompareOption.Text);
			this.nodeType = ((XmlNodeTypeVO)cbNodeType.SelectedItem).NodeType;
			bool noDistinctCase = !this.ckDistinctCase.Checked;
			bool searchFromRoot = this.ckSearchFromRoot.Checked;

			// set keyName and keyValue.
			string nodeTypeString = this.cbNodeType.Text;
			// 全ての名前, 要素名（タグ名）, 属性名 and 処理命令キー search names. Every other entry, including 全ての値,
			// searches values. Example: 属性値 puts the key in keyValue with NodeType Attribute.
			keyName = null;
			keyValue = null;
			if (nodeTypeString == "全ての名前" ||
				nodeTypeString == "要素名（タグ名）" ||
				nodeTypeString == "属性名" ||
				nodeTypeString == "処理命令キー") {
				keyName = this.cbKey.Text;
			}
			else {
				keyValue = this.cbKey.Text;
			}
			bool ret = ((Form1)this.Owner).SearchNode(
				this.nodeType,
				this.keyName,
				this.keyValue,
				noDistinctCase,
				searchFromRoot,
				cc,
				showMessage);
			// Cleared after each search so the next one continues from the current selection
			// instead of restarting at the root.
			this.ckSearchFromRoot.Checked = false;
			return ret;
		}

		private void btSearchNext_Click(object sender, System.EventArgs e)
		{
			// error, if keyword is empty.
			if (this.cbKey.Text.Length < 1) {
				MessageBox.Show("空文字での検索は出来ません。", "XmlEditor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return ;
			}
			this.Search(true);
		}

		/// <summary>
		/// The first click only reveals the replacement controls. Later clicks replace the selected
		/// node and then search for the next match.
		/// </summary>
		private void btReplace_Click(object sender, System.EventArgs e)
		{
			// visible change.
			if (!this.btReplaceAll.Visible) {
				this.ChangeReplaceMode();
				return ;
			}
			
			// error, if keyword is empty.
			if (this.cbKey.Text.Length < 1) {
				MessageBox.Show("空文字での検索は出来ません。", "XmlEditor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return ;
			}
			
			// replace function.
			string newText = this.cbNewString.Text;
			CheckCondition cc = TextCompare.GetCheckCondition(this.cbCompareOption.Text);
			// This reuses nodeType, keyName and keyValue from the last Search call. Before any
			// search has run, or after the key or node type has changed, nodeType is None and
			// nothing is replaced.
			if (((Form1)this.Owner).ReplaceSelectedNode(this.nodeType, newText, this.keyName, this.keyValue, !ckDistinctCase.Checked, cc)) {
				((Form1)this.Owner).UpdateSelectedTreeNode();
			}
			// Searches on from the replaced node, so repeated clicks step through the matches one
			// by one.
			this.Search(true);
		}

		/// <summary>
		/// Replaces the last match and then each further match. The whole tree is refreshed once at
		/// the end and the count is reported.
		/// </summary>
		private void btReplaceAll_Click(object sender, System.EventArgs e)
		{
			// error, if keyword is empty.
			if (this.cbKey.Text.Length < 1) {
				MessageBox.Show("空文字での検索は出来ません。", "XmlEditor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return ;
			}
			
			// replace all.
			string newText = this.cbNewString.Text;
			// Replace all forces the first search to start at the root. The first call below
			// replaces the node that the last search selected, before any search.
			this.ckSearchFromRoot.Checked = true;
			CheckCondition cc = TextCompare.GetCheckCondition(this.cbCompareOption.Text);
			int i = ((Form1)this.Owner).ReplaceSelectedNode(this.nodeType, newText, this.keyName, this.keyValue, !ckDistinctCase.Checked, cc) ? 1 : 0;
			// The loop ends when a search finds nothing. The count includes only replacements that
			// report success.
			while (!this.Search(false).Equals(false)) {
				if (((Form1)this.Owner).ReplaceSelectedNode(this.nodeType, newText, this.keyName, this.keyValue, !this.ckDistinctCase.Checked, cc)) {
					i ++;
				}
			}
			// When no replacement succeeded, the tree is not refreshed and no message is shown.
			if (i > 0) {
				((Form1)this.Owner).UpdateTreeView();
				MessageBox.Show(i+"個のノードを置換しました。", "XmlEditor", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Setting the text raises TextChanged on cbKey, which clears nodeType just like a manual
		/// edit.
		/// </summary>
		public void SetSearchString(string str) {
			this.cbKey.Text = str;
		}

		public void SetReplaceString(string str) {
			this.cbNewString.Text = str;
		}

		/// <summary>
		/// 置換ボタンをクリックされたときに入力欄や置換ボタンを表示する
		/// 
		/// ・新しい文字列入力欄が表示
		/// 
		/// ・新しい文字列入力欄のラベルが表示
		/// 
		/// ・すべて置換ボタンが表示
		/// </summary>
		public void ChangeReplaceMode() {
			// Nothing in this class hides these controls again, so replace mode lasts as long as
			// the dialog. SetControlCondition runs again because Replace All is enabled only while
			// visible.
			this.cbNewString.Visible = true;
			this.label2.Visible = true;
			this.btReplaceAll.Visible = true;
			this.SetControlCondition();
			this.Text = "検索／置換";
		}

		/// <summary>
		/// フォームクローズ時にグローバルなデータを保存する
		/// </summary>
		/// <param name="sender">SearchDialog</param>
		/// <param name="e">何か</param>
		private void SearchDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Each search clears the root check box, so it is stored as checked only when it was
			// checked after the last search.
			Configuration config = Configuration.Instance();
			config.searchCbCompareMethod = this.cbCompareOption.SelectedIndex;
			config.searchCbNodeType = this.cbNodeType.SelectedIndex;
			config.searchCkDistinctCase = this.ckDistinctCase.Checked;
			config.searchCkRoot = this.ckSearchFromRoot.Checked;
			config.searchRbText = this.rbSearchString.Checked;
			config.searchRbXPath = this.rbXPathSearch.Checked;
			
			// Stores both input histories, limited by searchMaxSaveCount, for the constructor to
			// load next time.
			DotNetExtender.File.ConfigurationManager.SetComboBoxToConfig(cbKey, config.searchKeyString, config.searchMaxSaveCount);
			DotNetExtender.File.ConfigurationManager.SetComboBoxToConfig(cbNewString, config.searchReplaceString, config.searchMaxSaveCount);
		}
	}
}
