using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;

using System.Configuration;

using DotNetExtender.Text;
using DotNetExtender.Xml;
using DotNetExtender.Control;

namespace xml
{
	/// <summary>
	/// Main form.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form , IXmlSearchHost, ITextSearchHost
	{
		/// <summary>
		/// Entry point of application
		/// </summary>
		[STAThread]
		private static void Main()
		{
			System.Windows.Forms.Application.EnableVisualStyles();
			System.Windows.Forms.Application.Run(new Form1());
		}

    /// <summary>
    /// Show boot display panel and version info
    /// </summary>
    private void ShowLogo()
    {
      slogoDlg   = new LogoDialog();
      slogoDlg.StartPosition = FormStartPosition.CenterScreen;

      System.Reflection.AssemblyName assmName = System.Reflection.Assembly.GetExecutingAssembly().GetName();
      String Ver = assmName.Version.ToString();
      slogoDlg.VersionText  = "Version " + Ver;

      System.Reflection.AssemblyCopyrightAttribute asmCAttr;
      asmCAttr = (System.Reflection.AssemblyCopyrightAttribute)System.Attribute.GetCustomAttribute(
        System.Reflection.Assembly.GetExecutingAssembly(),typeof(System.Reflection.AssemblyCopyrightAttribute));
      slogoDlg.CopyrightText = asmCAttr.Copyright;

      slogoDlg.Show();
    }

		/// <summary>
		/// Initialze GUI components according as Configuration object.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			// Save window title for dispalyed window title changing.
			m_FormName = this.Text;

			// Attach event handler for tree-view node selected.
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);

			// Both handlers below clear m_XmlEdit and exit, so a bad config value stops startup
			// instead of leaving a half-initialised editor. ArgumentNullException is caught first
			// because it derives from ArgumentException.
			try {
				// XmlEdit object create.
				m_XmlEdit = new XmlEdit(m_xpath);

				shortcut = ShortcutKeys.Instance();
        try {
          shortcut.UpdateShortcuts(mainMenu1);
        } catch (ArgumentException) {
          MessageBox.Show(
            "ショートカット定義に無効な値が含まれています。" + shortcut.FileName
            + "を修正するか削除してください。",
            "アプリケーション起動エラー",
            MessageBoxButtons.OK, MessageBoxIcon.Warning);
          // Exit only queues shutdown, so Form1_Load keeps running after this and still builds the
          // rest of the form.
          Application.Exit();
        }

				// Make CharSetVO instances in config.xml of a list having ValueMenber & DisplayMember property.
				conf = Configuration.Instance();

				for (int i = 0; i < conf.charSets.Length; i++) {
          CHARSET.Add(new DotNetExtender.VO.CharSetVO(
            conf.charSets[i].XmlEncodeName,
            conf.charSets[i].CodePage));
				}

				this.toolStripComboBox1.Items.Clear();
				this.toolStripComboBox1.Items.AddRange(CHARSET.ToArray());
				this.toolStripComboBox1.ComboBox.ValueMember = "CharSet";
				this.toolStripComboBox1.ComboBox.DisplayMember = "EncodingName";
				// Default Base64 charset by position in config.xml. This throws
				// ArgumentOutOfRangeException, which the ArgumentException handler catches, when
				// fewer than five charsets are configured.
				this.toolStripComboBox1.ComboBox.SelectedIndex = 4;
				// Index 0 of this list becomes a blank entry with code page -1. Only comboBox2 and
				// the save dialog see it; toolStripComboBox1 was filled before the insert, so its
				// indexes are one lower than comboBox2's for the same charset.
				CHARSET.Insert(0, new DotNetExtender.VO.CharSetVO("", -1, null));

				this.comboBox2.Items.Clear();
				this.comboBox2.Items.AddRange(CHARSET.ToArray());
				this.comboBox2.ValueMember = "CharSet";
				this.comboBox2.DisplayMember = "EncodingName";
				// Index 1 is the first configured charset, because index 0 is the blank entry
				// inserted above.
				this.comboBox2.SelectedIndex = 1;

				// Reflect Configuration object to UI
				UpdateConfig();
				// Select base64 encording from Configuration objec is preserved.
				toolStripComboBox1.SelectedIndex = conf.base64EncodingListIndex;
				SetBackColorByConfig();
				// Restore remembered window layout
				if (conf.vwMemoryWindowSize) {
					if (conf.vwWindowSize != Size.Empty) {
						// Window size
						this.Size = conf.vwWindowSize;
					}
					if (conf.vwWindowLocation != Point.Empty) {
						// Window position
						this.Location = conf.vwWindowLocation;
					}
					// Left-bottom DataGridView height ratio
					if (conf.vwAttributeDataGridHeight != 0){
						// SplitterDistance throws when the value is outside the container's range,
						// for example after a smaller screen; that is reported as a startup error.
						this.splitContainer3.SplitterDistance = conf.vwAttributeDataGridHeight;
					}
					// TreeView width ratio
					if (conf.vwTreeViewWidth != 0){
						this.splitContainer1.SplitterDistance = conf.vwTreeViewWidth;
					}
					// Node edit view height ratio
					if (conf.vwSourceViewHeight != 0){
						this.splitContainer2.SplitterDistance = conf.vwSourceViewHeight;
					}
					// Tool bar bottom position
					if (!conf.vwToolBarMainPosition.IsEmpty) {
						this.toolStripMain.Location = conf.vwToolBarMainPosition;
					}
					// Tool bar middle position
					if (!conf.vwToolBarBase64Position.IsEmpty) {
						this.toolStripBase64.Location = conf.vwToolBarBase64Position;
					}
					// Main menu position
					if (!conf.vwMainMenuLocation.IsEmpty) {
						this.mainMenu1.Location = conf.vwMainMenuLocation;
					}
					// Window maximize mode
					this.WindowState = conf.vwWindowState;
				}
				string[] s = Environment.GetCommandLineArgs();
				// With four or more arguments, the fourth is taken as XML text rather than a file
				// path. In that case the second and third arguments are ignored.
				if (s.Length > 3) {
					// Load XML from memory and show it
					if (m_XmlEdit.LoadXmlText(s[3], conf.opResolveExtSource)) {
						UpdateView();
						treeView1.UpdateAll(m_XmlEdit.XmlDoc, conf.vwExpandTreeAtLoad);
						UpdateTextView();
					}
				} else if (s.Length > 1 && s[1].Length > 0 ) {
					if (!File.Exists(s[1])) {
						MessageBox.Show("指定されたパス " + s[1] + " にファイルが存在しません。",
							"ファイル読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					} else if (LoadXmlFile(s[1])) {
						// The third argument is a path that selects a node after loading. It is
						// applied only when the file loaded as XML.
						if(s.Length > 2) {
							// XmlEdit selects node at the way argument.
							m_XmlEdit.SelectNode(s[2]);
							// Tree view selects node at the argument.
							treeView1.SelectNode(m_XmlEdit.SelectedNode);
						}
					}
				}

				// Set after any initial load or selection, so the tree only uses the cached XPath
				// from here on.
				treeView1.CachingXPath = m_xpath;

				UpdateRecentUsedFileView();
				// Closed only on the success path; if startup throws, the logo dialog stays open
				// until the application exits.
				slogoDlg.Close();
			} catch (ArgumentNullException exc) {
				MessageBox.Show(exc.Message, "アプリケーション起動エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				m_XmlEdit = null;
				Application.Exit();
			} catch (ArgumentException exc) {
				MessageBox.Show(exc.Message, "アプリケーション起動エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				m_XmlEdit = null;
				Application.Exit();
			}
			// Bound after the try, so these run even when startup failed and Exit was requested.
			comboBox4.DataSource = this.uriList;
			comboBox5.DataSource = this.prefixList;
		}

		/// <summary>
		/// Create XmlDocument object from a specified XML file, And select its root node.
		/// </summary>
		/// <param name="path">XML file path</param>
		/// <returns>true:Success,false:Failure</returns>
		private bool LoadXmlFile(string path)
		{
			if (!File.Exists(path)) {
				MessageBox.Show("ファイル" + path + "が見つかりません。");
				return false;
			}
			// A path relative to the current folder is held in full, so the document's folder
			// (its base URI, the browser view's temporary file) stays right.
			path = Path.GetFullPath(path);
			if (m_XmlEdit.Load(path, conf.opResolveExtSource)) {
				int outerLength = m_XmlEdit.GetOuterXml().Length;

				this.richTextBox1.SpaceMarkDraw = conf.vwSourceViewSpace;
				this.richTextBox1.ControlDraw = conf.vwSourceViewControl;

				// Source View performance check. If it's too slow then switch coloring off.
				// Addition:not only colorring but also space and control character.
				if (outerLength > conf.vwSourceViewColorThresholdLength) {
					if (conf.vwSourceViewColor) {
						MessageBox.Show(
							"文字数が閾値" + conf.vwSourceViewColorThresholdLength
							+ "を超えているためソースビューをモノクロ表示します。\n"
							+ "ツリービューの自動全展開も一時的にオフになります。\n"
							+ "閾値はconfig.xmlのvwSourceViewColorThresholdLengthで変更可能です。\n"
							+ "\n"
							+ "※これはパフォーマンス確保のための一時的な措置です。",
							"情報");
						// This changes the shared configuration object, so expansion stays off for
						// later loads in this session too.
						conf.vwExpandTreeAtLoad = false;
					}
					if (conf.vwSourceViewSpace) {
						this.richTextBox1.SpaceMarkDraw = false;
					}
					if (conf.vwSourceViewControl) {
						this.richTextBox1.ControlDraw = false;
					}
				}

				// Flags are cleared before the views are rebuilt so that rebuilding does not leave
				// the new document marked as edited.
				changed = false;
				ClearEditFlags();
				UpdateView();
				treeView1.UpdateAll(m_XmlEdit.XmlDoc, conf.vwExpandTreeAtLoad);
				UpdateTextView();
				AddRecentUsedFileList(path);
				UpdateRecentUsedFileView();
				// update text region
				treeView1_AfterSelect(null, null);
				return true;
			}
			// On parse failure the file is still shown as plain text, but the method returns
			// false, so callers skip node selection.
			MessageBox.Show("XML文書をロードできませんでした。ソースビューにテキスト表示します。");
			LoadPlainText(path);
			return false;
		}

		/// <summary>
		/// Update file history menu.
		/// </summary>
		private void UpdateRecentUsedFileView()
		{
			this.miRecentUsedFile.DropDownItems.Clear();
			int num = 0;
			// Newest first: the list is stored oldest to newest, so it is walked backwards and
			// numbered from 1.
			for (int i = conf.recentUsedFile.Count - 1; i > -1; i--) {
				ToolStripMenuItem menu = new ToolStripMenuItem((++num) + " " + conf.recentUsedFile[i]);
				menu.Click += new System.EventHandler(this.menuItemRecentUsedFile_Click);
				this.miRecentUsedFile.DropDownItems.Add(menu);
			}
		}

		/// <summary>
		/// menuItemRecentUsedFile Click event handler.
		/// </summary>
		private void menuItemRecentUsedFile_Click(object sender, System.EventArgs e)
		{
			string path = ((ToolStripMenuItem)sender).Text;
			// The menu text is "N path". Everything after the first space is the path, so paths
			// with spaces keep them. index > 1 requires at least one digit before the space.
			int index = path.IndexOf(" ") + 1;
			if (index > 1) {
				path = path.Substring(index, path.Length - index);
				LoadXmlFile(path);
			}
		}

		/// <summary>
		/// Recognize file encoding and new line feed code.
		/// </summary>
		/// <param name="path">XML file path</param>
		private void SetTextEncoding(string path)
		{
			DotNetExtender.Text.TextEncoding encoding = new DotNetExtender.Text.TextEncoding();
			encoding.SetFile(path);
			textEncoding = encoding.Encoding;
			lineSeparator = encoding.LineSeparator;
			BOM = encoding.BOM;

			string textBOM = "";
			// A BOM is shown only for UTF-8, UTF-16LE and UTF-16BE (code page 1201); for other
			// encodings the flag is not shown even if it was detected.
			if (textEncoding == System.Text.Encoding.UTF8
				|| textEncoding == System.Text.Encoding.Unicode
				|| textEncoding == System.Text.Encoding.GetEncoding(1201))
			{
				if (encoding.BOM) {
					textBOM = " BOM";
				}
			}

			toolStripStatusLabel4.Text = textEncoding.WebName + textBOM;
			toolStripStatusLabel5.Text = lineSeparator.LineSeparatorName;
		}

		/// <summary>
		/// XPath search handler.
		/// </summary>
		/// <param name="xPath">XPath expression.</param>
		/// <returns></returns>
		public bool SearchXPath(string xPath)
		{
			// Create searcher.
			XmlSearch search = new DotNetExtender.Xml.XmlSearch(m_XmlEdit.XmlDoc);
			// Search from the XPath expression
			XmlSearchResultList results = null;

			results = search.SearchXPath(xPath);
			// Only the first match is selected; the other results are discarded.
			if (results != null && results.Count > 0) {
				XmlNode node = results[0].Node;
				m_XmlEdit.SelectNode(node);
				treeView1.SelectNode(node);
				return true;
			}

			MessageBox.Show("検索条件に一致するノードは見つかりませんでした。",
				"XmlEditor", MessageBoxButtons.OK,
				MessageBoxIcon.Warning);
			return false;
		}

		/// <summary>
		/// Node search handler.
		/// </summary>
		/// <param name="type">Search node type</param>
		/// <param name="name">Search word(nme)</param>
		/// <param name="val">Search word(value)</param>
		/// <param name="ignoreCase">Ignore upper case</param>
		/// <param name="searchFromRoot">true:search from root node</param>
		/// <param name="ckCond">Flag of search condition</param>
		/// <param name="showMessage">show message box(false:no show)</param>
		/// <returns></returns>
		public bool SearchNode(XmlNodeType type, string name, string val, bool ignoreCase, bool searchFromRoot, DotNetExtender.Text.CheckCondition ckCond, bool showMessage)
		{
			XmlSearch search = new DotNetExtender.Xml.XmlSearch(m_XmlEdit.XmlDoc);
			search.IgnoreCaseKey = ignoreCase;
			search.SearchKeyCond = ckCond;
			// Single search: only the first hit after the anchor is needed.
			search.SingleSearch = true;

			XmlNode node = null;
			if (!searchFromRoot) {
				node = m_XmlEdit.SelectedNode;
				// When searching text from the current node, an element whose only child is text
				// is replaced by that text node, so the search starts from the text itself.
				if (((type == XmlNodeType.Text) || (type == XmlNodeType.None && name == null))
					&& (node.ChildNodes.Count == 1 && node.FirstChild.NodeType == XmlNodeType.Text))
				{
					node = node.FirstChild;
				}
			} else {
				// For an XmlDocument, OwnerDocument is null, so "search from root" hands the
				// searcher a null anchor.
				node = m_XmlEdit.XmlDoc.OwnerDocument;
			}
			search.AnchorNode = node;
			XmlSearchResultList results = null;

			results = search.SearchNode(type, name, val);

			if (results != null && results.Count > 0) {
				XmlNode selectNode = results[0].Node;

				// Move selection to childless parent node from text node
				if (selectNode.NodeType == XmlNodeType.Text
					&& selectNode.ParentNode.ChildNodes.Count == 1)
				{
					selectNode = selectNode.ParentNode;
				}
				m_XmlEdit.SelectNode(selectNode);
				treeView1.SelectNode(selectNode);
				return true;
			} else if (showMessage) {
				MessageBox.Show("検索条件に一致するノードは見つかりませんでした。",
					"XmlEditor", MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
			}
			return false;
		}

		/// <summary>
		/// Node replace handler.
		/// </summary>
		/// <param name="type">Replace node type</param>
		/// <param name="newStr">New string for replacing</param>
		/// <param name="name">String before replace(name)</param>
		/// <param name="val">String before replace(value)</param>
		/// <param name="ignoreCase">Ignore upper case</param>
		/// <param name="option">Flag of search condition</param>
		/// <returns></returns>
		public bool ReplaceSelectedNode(XmlNodeType type, string newStr, string name, string val, bool ignoreCase, DotNetExtender.Text.CheckCondition option)
		{
			bool result = false;
			XmlNode selectNode = m_XmlEdit.SelectedNode;
			string str = null;
			string prefix = m_XmlEdit.GetNamespacePrefix();
			string uri = m_XmlEdit.GetNamespaceURI();

      // The types must match, except that an element may stand in for its text or attribute
      // content.
      if ((type == selectNode.NodeType) || (selectNode.NodeType == XmlNodeType.Element
        && (type == XmlNodeType.Text || type == XmlNodeType.Attribute)))
      {
        if (type == XmlNodeType.Element) {
          str = selectNode.Name;
          // Each pre-check matches as the search and the replace do, with ignoreCase and option.
          if (new TextCompare(name, ignoreCase, option).IsMatch(str)) {
            str = TextCompare.Replace(str, name, newStr, ignoreCase, option);
            result = m_XmlEdit.UpdateTagName(str, prefix, uri);
          }
        } else if (type == XmlNodeType.Text) {
          if (selectNode.NodeType != XmlNodeType.Text) {
            // Text can be replaced only when the element has exactly one child. Mixed content
            // returns false without any change.
            if (selectNode.ChildNodes.Count == 1) {
              selectNode = selectNode.FirstChild;
            } else {
              return false;
            }
          }
          str = selectNode.Value;
          if (new TextCompare(val, ignoreCase, option).IsMatch(str)) {
            str = TextCompare.Replace(str, val, newStr, ignoreCase, option);
            // A sole text child is updated through its element; otherwise the text node's value is
            // set directly.
            if (selectNode.ParentNode.ChildNodes.Count == 1) {
              result = m_XmlEdit.UpdateText(str);
            } else {
              result = m_XmlEdit.UpdateValue(str);
            }
          }
        } else if (type == XmlNodeType.Attribute && val != null) {
          // Every attribute value containing val is rewritten in place on the live node before the
          // node is committed as a whole. result comes from that commit even when nothing matched.
          foreach (XmlAttribute attr in selectNode.Attributes) {
            str = attr.Value;
            if (new TextCompare(val, ignoreCase, option).IsMatch(str)) {
              str = TextCompare.Replace(str, val, newStr, ignoreCase, option);
              attr.Value = str;
            }
          }
          result = m_XmlEdit.ReplaceSelectedNode(selectNode);
        } else if (type == XmlNodeType.CDATA || type == XmlNodeType.Comment) {
          str = selectNode.Value;
          if (new TextCompare(val, ignoreCase, option).IsMatch(str)) {
            str = TextCompare.Replace(str, val, newStr, ignoreCase, option);
            result = m_XmlEdit.UpdateValue(str);
          }
        } else if (type == XmlNodeType.ProcessingInstruction && val != null) {
          str = selectNode.Value;
          if (new TextCompare(val, ignoreCase, option).IsMatch(str)) {
            str = TextCompare.Replace(str, val, newStr, ignoreCase, option);
            result = m_XmlEdit.UpdateProcessingInstruction(selectNode.Name, str);
          }
        } else if (type == XmlNodeType.ProcessingInstruction && name != null) {
          str = selectNode.Name;
          if (new TextCompare(name, ignoreCase, option).IsMatch(str)) {
            str = TextCompare.Replace(str, name, newStr, ignoreCase, option);
            result = m_XmlEdit.UpdateProcessingInstruction(str, selectNode.Value);
          }
        }
      }
			return result;
		}

		/// <summary>
		/// XML Schema output handler.
		/// </summary>
		private void menuCreateXSD_Click(object sender, System.EventArgs e)
		{
			XmlNodeReader xmlReader = new System.Xml.XmlNodeReader(m_XmlEdit.XmlDoc);
	
			// Creaet XML Schema instance
			System.Xml.Schema.XmlSchemaInference schema = new System.Xml.Schema.XmlSchemaInference();
			System.Xml.Schema.XmlSchemaSet schemas = null;
			try {
				// Inference fails on documents the schema inference engine cannot model; the
				// message is shown and nothing is written.
				schemas = schema.InferSchema(xmlReader);
			} catch (XmlSchemaInferenceException exc) {
				MessageBox.Show(exc.Message, "XmlEditor", MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				return;
			}

			// String buffer
			StringBuilder sb = new StringBuilder();
			StringWriter  output = new StringWriter(sb);
			
			// XML scheme output
			foreach (System.Xml.Schema.XmlSchema xmlschema in schemas.Schemas()) {
				xmlschema.Write(output);
				// A blank line separates each schema when inference produced more than one
				// namespace.
				output.WriteLine(String.Empty);
			}

			// Show dialog 
			DotNetExtender.Form.ResultTextDialog dlg = new DotNetExtender.Form.ResultTextDialog();
			// The dialog is given UTF-16, matching the encoding a StringWriter declares in the
			// written schema header.
			dlg.Encoding = Encoding.Unicode;
			dlg.AddText(sb.ToString());
			dlg.ExtentionFileter = "XML Schema files (*.xsd)|*.xsd|XML files (*.xml)|*.xml|Text files (*.txt)|*.txt|All files (*.*)|*.*";
			dlg.Show();
		}

		/// <summary>
		/// Update tree view node.
		/// </summary>
		public void UpdateSelectedTreeNode()
		{
			treeView1.UpdateSelectedNode(m_XmlEdit.SelectedNode, conf.vwExpandTreeAtLoad);
			UpdateTextView();
			changed = true;
			UpdateView();
		}

		/// <summary>
		/// Update all nodes of tree view.
		/// </summary>
		public void UpdateTreeView()
		{
			treeView1.UpdateAll(m_XmlEdit.XmlDoc, conf.vwExpandTreeAtLoad);
			UpdateTextView();
			changed = true;
			UpdateView();
		}

		/// <summary>
		/// File | Save
		/// </summary>
		private void miSaveAs_Click(object sender, System.EventArgs e)
		{
			SaveFile();
		}

		/// <summary>
		/// Create instance of SaveFileDialog.
		/// </summary>
		/// <returns></returns>
		private System.Windows.Forms.SaveFileDialog CreateSaveFileDialog()
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = conf.saveFileExtFilter;				// ファイルの種類
			try {
				// FileName may be null or empty for an unsaved document. Any exception is
				// swallowed, leaving the dialog at its default folder.
				dlg.InitialDirectory = Path.GetDirectoryName(m_XmlEdit.FileName);	// Initial dirctory for file open
			} catch  (Exception) {}

			return dlg;
		}

		/// <summary>
		/// Save variable content tree nodes and source text.
		/// </summary>
		/// <returns></returns>
		private bool CommitChanges()
		{
			// Source view edits win: when set, pending node edit view changes are not applied and
			// are overwritten by the reparsed source.
			if(srcChanged) {
				if (MessageBox.Show("ソースビューの編集中です。変更内容を反映して保存しますか？",
					"確認", MessageBoxButtons.OKCancel) == DialogResult.OK)
				{
					// A source that does not parse stops the save, and its edits stay pending.
					if (SyncSourceViewToTreeView()) {
						return true;
					}
					srcChanged = true;
					return false;
				} else {
					// Cancel aborts the save entirely, rather than saving without the pending
					// edits.
					return false;
				}
			} else if (textChanged || tagChanged || attChanged) {
				if (MessageBox.Show("ノードエディットビューの編集中です。変更内容を反映して保存しますか？",
					"確認", MessageBoxButtons.OKCancel) == DialogResult.OK)
				{
					// Text, then tag, then attributes: each call updates the same selected node,
					// so this order decides which edit is applied last.
					if (textChanged) {
						UpdateText();
					}
					if (tagChanged) {
						UpdateTag();
					}
					if (attChanged) {
						UpdateAttributes();
					}
					return true;
				} else {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Open file dialog after output format setting.
		/// </summary>
		/// <returns></returns>
		private bool SaveFile()
		{
			// Pending edits are applied before the dialog, so they are in the document even if the
			// user then cancels the save.
			if (!CommitChanges()) {
				return false;
			}

			System.Windows.Forms.SaveFileDialog dlgFile = CreateSaveFileDialog();
			DialogResult result = dlgFile.ShowDialog();

			if (result != DialogResult.OK) {
				return false;
			}

			// Output file option selection dialog
			DotNetExtender.Form.SaveFileOptionDialog dlgOption = new DotNetExtender.Form.SaveFileOptionDialog(
				m_XmlEdit.Encoding,
				m_XmlEdit.LineSeparator.LineSeparator,
				m_XmlEdit.AppendBOM,
				conf.opFileOutIndent,
        (DotNetExtender.VO.CharSetVO[])this.CHARSET.ToArray(typeof(DotNetExtender.VO.CharSetVO))
      );
			dlgOption.ShowDialog(this);

			// Exit when cancel pressed
			if (!dlgOption.IsOk) {
				return false;
			}

			// Preserve indent flag option
			conf.opFileOutIndent = dlgOption.IsIndent;

			// Save to a file given encoding, new line feed code and BOM flag
			SaveFile(dlgFile.FileName, dlgOption.SelectedEncoding, dlgOption.SelectedLineFeedCode, dlgOption.IsBOM);
			UpdateView();
			UpdateTextView();	// the XML declaration names the chosen encoding
			return true;
		}

		/// <summary>
		/// Create instance of OpenFileDialog.
		/// </summary>
		/// <returns></returns>
		private System.Windows.Forms.OpenFileDialog CreateOpenFileDialog()
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = conf.openFileExtFilter;				// File type
			return dlg;
		}

		/// <summary>
		/// File | Open -> XML file read
		/// </summary>
		private void menuItemOpen_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dlgFile = CreateOpenFileDialog();
			DialogResult result = dlgFile.ShowDialog();

			if (result != DialogResult.OK) {
				return;
			}

			// Load XML file and display
			LoadXmlFile(dlgFile.FileName);
		}

		/// <summary>
		/// Unset content changed flag.
		/// </summary>
		private void ClearEditFlags()
		{
			tagChanged = textChanged = attChanged = srcChanged = false;
		}

		/// <summary>
		/// List updata button clicked
		/// </summary>
		private void miUpdateElement_Click(object sender, System.EventArgs e)
		{
			UpdateSelectedElement();
		}

		/// <summary>
		/// Create a DataTable containing attribute table grid veiw.
		/// </summary>
		/// <returns></returns>
		private System.Data.DataTable GetAttributeTable() {

			// Commits an in-progress cell edit so the last typed value is included.
			dgAttributes.EndEdit();					// EndEdit to reject last empty row

			System.Data.DataTable dt = new System.Data.DataTable();
			dt.Columns.Add();
			dt.Columns.Add();

			foreach(DataGridViewRow dgr in dgAttributes.Rows) {

				if (dgr.IsNewRow) continue;
				// Under Mono the new-row line can become a real row when its edit is ended; a row
				// with neither a name nor a value is not an attribute.
				if (String.IsNullOrEmpty(dgr.Cells[0].Value as String) && String.IsNullOrEmpty(dgr.Cells[1].Value as String)) continue;

				// Empty cells become "" in the grid itself, so no null name or value reaches
				// UpdateElement.
				if(dgr.Cells[0].Value is System.DBNull) dgr.Cells[0].Value = "" ;
				if(dgr.Cells[1].Value is System.DBNull) dgr.Cells[1].Value = "" ;
				dt.Rows.Add(new string[] {(String)(dgr.Cells[0].Value), (String)(dgr.Cells[1].Value)});
			}
			return dt;
		}

		/// <summary>
		/// Update selected node informations into XML document.
		/// </summary>
		private void UpdateSelectedElement() {
			bool result = false;
			XmlNode selectNode = m_XmlEdit.SelectedNode;
			if (selectNode == null) {
				MessageBox.Show("ノードが選択されていないか読取専用です。");
				return;
			}
			// Elements and the document node take name, text, attributes and namespace together;
			// other node types take only some fields.
			if (selectNode.NodeType == XmlNodeType.Element || selectNode.NodeType == XmlNodeType.Document) {
				string uri = GetSelectedNamespaceURI();
				string prefix = GetSelectedNamespacePrefix();
				result = m_XmlEdit.UpdateElement(textBox1.Text,
					richTextBox2.Text,
					this.GetAttributeTable(),
					prefix,
					uri
				);
			} else if (m_XmlEdit.SelectedNode.NodeType == XmlNodeType.ProcessingInstruction) {
				result = m_XmlEdit.UpdateProcessingInstruction(textBox1.Text, richTextBox2.Text);
			} else if (m_XmlEdit.SelectedNode.NodeType == XmlNodeType.DocumentType) {
				result = m_XmlEdit.UpdateDocumentType(textBox1.Text, richTextBox2.Text);
			} else {
				result = m_XmlEdit.UpdateValue(richTextBox2.Text);
			}
			if (result) {
				changed = true;
				UpdateView();
				treeView1.UpdateSelectedNode(m_XmlEdit.SelectedNode, conf.vwExpandTreeAtLoad);
				UpdateTextView();
				treeView1_AfterSelect(null, null);
			} else {
				if (m_XmlEdit.SelectedNode != null) {
					// On failure only the parent's tag is redrawn, so the tree keeps showing the
					// node as it was.
					treeView1.UpdateSelectedNodeParentOnlyTag(m_XmlEdit.SelectedNode.ParentNode);
				}
			}
		}
		/// <summary>
		/// Tree view node selected handler
		/// </summary>
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			string value = null;
			string tagName = null;
			string uri = "";
			string prefix = "";

			if (treeView1.SelectedXmlNode == null) {
				return;
			}

			// Node selected
			XmlNodeType nodeType = treeView1.SelectedXmlNode.NodeType;
			string xPath = treeView1.GetXPath();

			// The editor selects by the tree's XPath, which keeps both on the same node.
			m_XmlEdit.SelectNode(xPath);

			if (treeView1.SelectedXmlNode.ParentNode != null) {
				// Nodes directly under the document, other than the root element, are read
				// straight from the tree node. A document type shows its internal subset as its
				// value.
				if (treeView1.SelectedXmlNode.ParentNode.NodeType == XmlNodeType.Document
					&& nodeType != XmlNodeType.Element)
				{
					// Under to root node
					if (nodeType == XmlNodeType.DocumentType) {
						value = ((XmlDocumentType)treeView1.SelectedXmlNode).InternalSubset;
						tagName = treeView1.SelectedXmlNode.Name;
					} else if (nodeType == XmlNodeType.ProcessingInstruction) {
						tagName = treeView1.SelectedXmlNode.Name;
						value = treeView1.SelectedXmlNode.Value;
					} else {
						value = treeView1.SelectedXmlNode.Value;
					}
				} else if (nodeType == XmlNodeType.Element) {
					// opHandleTagAsText chooses between inner XML and the full text for the value
					// box.
					if (!conf.opHandleTagAsText) {
						value = m_XmlEdit.GetInnerXml();			// inner XML(except the tag at selected node)
					} else {
						value = m_XmlEdit.GetText();				// outer XML(all elements & text at selected node)
					}
					tagName = m_XmlEdit.GetLocalName();				// tag name
					uri = m_XmlEdit.GetNamespaceURI();				// name space URI fro list-up
					prefix = m_XmlEdit.GetNamespacePrefix();		// the same for prefix
				} else if (nodeType == XmlNodeType.ProcessingInstruction) {
					value = m_XmlEdit.GetValue();					// value
					tagName = m_XmlEdit.GetTagName();				// Target
				} else {
					value = m_XmlEdit.GetValue();					// value
					tagName = "";									// tag name stay empty
				}
			}

			toolStripStatusLabel1.Text = xPath;
			toolStripStatusLabel1.ToolTipText = xPath;
      
			if (conf.vwShowSelectedNodeOnly) {
				UpdateTextView();
			}
			if (conf.opReadNode) {
				richTextBox2.Text = value;											// Node value
				m_XmlEdit.GetAttribute(dataTable1);									// Attribute
				// The grid is not bound to dataTable1 (Mono's bound grid loses rows and ends the
				// program when a row is added): it is filled row by row, and the refill is no edit.
				dgAttributes.CellValueChanged -= dgAttributes_CellValueChanged;
				dgAttributes.RowsRemoved -= dgAttributes_RowsRemoved;
				dgAttributes.Rows.Clear();
				foreach (System.Data.DataRow row in dataTable1.Rows) {
					dgAttributes.Rows.Add(row.ItemArray);
				}
				dgAttributes.CellValueChanged += dgAttributes_CellValueChanged;
				dgAttributes.RowsRemoved += dgAttributes_RowsRemoved;
				textBox1.Text = tagName;											// Tag name
				if (uri != null) {
					// IndexOf returns -1 when the namespace is not in the list, which clears the
					// selection.
					comboBox4.SelectedIndex = comboBox4.Items.IndexOf(uri);			// Uri
				}
				if (prefix != null) {
					comboBox5.SelectedIndex = comboBox5.Items.IndexOf(prefix);		// prefix
				}
			}

			// Tab 2 is the table view. It is rebuilt on every selection because DataSet.ReadXml
			// infers a new schema for each node.
			if (tabControl1.SelectedIndex == 2) {
				try {
					dataSet2.Dispose();
					dataSet2 = new System.Data.DataSet();
					this.dgTableView.DataSource = dataSet2;
					System.Xml.XmlNode node = m_XmlEdit.SelectedNode;
					System.Xml.XmlNodeReader nodeReader = new System.Xml.XmlNodeReader(node);
					dataSet2.ReadXml(nodeReader, System.Data.XmlReadMode.Auto);
					// A member is chosen only when inference produced exactly one table; otherwise
					// the grid shows the whole data set for navigation.
					if (dataSet2.Tables.Count == 1) {
						this.dgTableView.DataMember = dataSet2.Tables[0].TableName;
					}
					ExpandTableView();
				} catch(XmlSchemaException exc) {
					MessageBox.Show(exc.Message,"エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				} catch(ArgumentException exc) {
					MessageBox.Show(exc.Message,"エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		/// <summary>
		/// Updata XML text
		/// </summary>
		private void miSyncSourceToTree_Click(object sender, System.EventArgs e)
		{
			SyncSourceViewToTreeView();
		}

		/// <summary>
		/// Apply source view to tre view manipulate.
		/// </summary>
		private bool SyncSourceViewToTreeView()
		{
			bool result = true;
			// Re-store whole of XML source text into the XmlDocument.
			if (!conf.vwShowSelectedNodeOnly || m_XmlEdit.SelectedNode.NodeType == XmlNodeType.Document) {
				if (m_XmlEdit.LoadXmlText(richTextBox1.Text, conf.opResolveExtSource)) {
					// A reparse can change the XML declaration's encoding, so the encoding box is
					// kept in step. The lookup uses CHARSET, which has the blank entry at 0, so it
					// matches comboBox2's indexes.
					int index = FindCodePageByCharSetList(CHARSET, m_XmlEdit.Encoding);
					comboBox2.SelectedIndex = index;
					changed = true;
					UpdateView();
					treeView1.UpdateAll(m_XmlEdit.XmlDoc, conf.vwExpandTreeAtLoad);
				} else {
					treeView1.UpdateAllOnlyTag(m_XmlEdit.XmlDoc);
					result = false;
				}
			} else {
				// Re-store source text into the XmlDocument
				if (m_XmlEdit.ReplaceSelectedNodeByXmlText(richTextBox1.Text)) {
					changed = true;
					UpdateView();
					treeView1.UpdateSelectedNode(m_XmlEdit.SelectedNode, conf.vwExpandTreeAtLoad);
					UpdateTextView();
				} else {
					if (m_XmlEdit.SelectedNode != null) {
						treeView1.UpdateSelectedNodeParentOnlyTag(m_XmlEdit.SelectedNode.ParentNode);
					}
					result = false;
				}
			}
			// Cleared even when parsing failed, so rejected source edits are no longer reported as
			// pending; a save puts the flag back.
			srcChanged = false;
			return result;
		}

		/// <summary>
		/// Read XML
		/// </summary>
		private void buttonReadXml_Click(object sender, System.EventArgs e)
		{
			this.menuItemOpen_Click(null, null);
		}

		/// <summary>
		/// Write XML
		/// </summary>
		private void buttonWriteXml_Click(object sender, System.EventArgs e)
		{
			this.miSaveAs_Click(null, null);
		}

		/// <summary>
		/// Restore source text change
		/// </summary>
		private void miSyncTreeToSource_Click(object sender, System.EventArgs e)
		{
			UpdateTextView();
		}

		/// <summary>
		/// Show boot logo
		/// </summary>
		private void miVersion_Click(object sender, System.EventArgs e)
		{
			ShowLogo();
		}

		/// <summary>
		/// Label click
		/// </summary>
		private void label3_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Label click
		/// </summary>
		private void label2_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Delete selected element
		/// </summary>
		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			// The tree node is removed only after the document removal succeeds, keeping both in
			// step.
			if (m_XmlEdit.RemoveNode()) {
				changed = true;
				UpdateView();
				treeView1.RemoveSelectedNode();
				UpdateTextView();
				treeView1_AfterSelect(null, null);
				return;
			}
			if (m_XmlEdit.SelectedNode != null) {
				treeView1.UpdateSelectedNodeParentOnlyTag(m_XmlEdit.SelectedNode.ParentNode);
			}
		}

		/// <summary>
		/// Decode Base64
		/// </summary>
		private void buttonDecode_Click(object sender, System.EventArgs e)
		{
			DecodeBase64(false);
		}

		/// <summary>
		/// Excute Base64 decoding.
		/// </summary>
		/// <param name="fileOut">true:Save result to file </param>
		private void DecodeBase64(bool fileOut)
		{
			DotNetExtender.VO.CharSetVO charset = (DotNetExtender.VO.CharSetVO)this.toolStripComboBox1.SelectedItem;

			string src = richTextBox2.Text;
			// The text is decoded with the selected charset first. A null result means it is not
			// valid Base64, and nothing is saved or shown.
			String result = DotNetExtender.Text.Base64.DecodeBase64FromString(src, Encoding.GetEncoding(charset.CodePage));
			if (result == null) {
				return;
			}
			if (fileOut) {
				// Save as a file
				byte[] b = DotNetExtender.Text.Base64.DecodeBase64FromString(src);
				SaveFileDialog dialog = CreateSaveFileDialog();
				string filterBuf = dialog.Filter;
				dialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
				DialogResult dlgResult = dialog.ShowDialog();
				// The shared dialog's filter is restored right after ShowDialog returns.
				dialog.Filter = filterBuf;
				if (dlgResult != DialogResult.OK) {
					return;
				}
				using (FileStream stream = new FileStream(dialog.FileName, FileMode.Create, FileAccess.Write)) {
					stream.Write(b, 0, b.Length);
				}
			} else {
				richTextBox2.Text = result;
				// Marked as a pending edit, so saving asks whether to apply the decoded text.
				textChanged = true;
			}
		}

		/// <summary>
		/// Execute Base64 encoding
		/// </summary>
		private void buttonEncode_Click(object sender, System.EventArgs e)
		{
			EncodeBase64(false, false);
		}
	}
}
