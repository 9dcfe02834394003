/*
 * Handles the tab pages, browser preview, table view, tool menus and window shutdown of the XML
 * editor form, and implements the members that the search dialogs reach through the host
 * interfaces. Switching to tab 1 writes the source text to a temporary file and opens it in a
 * browser control that is created on first use. Switching to tab 2 loads the selected node into a
 * new DataSet that is bound to the grid, and menuItem79_Click writes that DataSet's XML back into
 * the document. Temporary paths are kept in tempFileList and tempFolderList; they are removed
 * before each new preview and again on close. The host members pass their work on to m_XmlEdit,
 * treeView1 and richTextBox1.
 */
using System;
using System.Xml;
using System.Text;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace xml
{
	public partial class Form1 : System.Windows.Forms.Form, IXmlSearchHost, ITextSearchHost
	{
		/// <summary>
		/// Builds a short opening-tag prefix for a node: "&lt;" plus its name. An element with
		/// attributes gets only its first attribute added, with the quote opened but not closed. An
		/// element with no attributes whose only child is text gets "&gt;" and that text. For
		/// example, &lt;item id="7"&gt; gives &lt;item id="7 and &lt;b&gt;hi&lt;/b&gt; gives
		/// &lt;b&gt;hi. Other node types return only "&lt;" and the name, such as &lt;#comment.
		/// </summary>
		private String GetXmlNodeKeyString( XmlNode node )
		{
			// node.Name is used as is, so any namespace prefix stays in the string, and nothing
			// here closes the tag.
			String word = "<"+node.Name;
			if ( node.NodeType == XmlNodeType.Element )
			{
				if ( node.Attributes != null && node.Attributes.Count != 0 )
				{
					// The quote character follows the same single or double quotation setting that
					// m_XmlEdit uses, so the prefix matches how attributes are written out.
					if ( conf.opUseSingleQuotation )
					{
						word += " " + node.Attributes[0].Name + "='" + node.Attributes[0].Value;
					}
					else
					{
						word += " " + node.Attributes[0].Name + "=\"" + node.Attributes[0].Value;
					}
				}
				else if( node.ChildNodes.Count == 1 && node.FirstChild.NodeType==XmlNodeType.Text )
				{
					word += ">" + node.FirstChild.Value;
				}
			}
			return word;
		}

		//メニュー －　コールバック－　編集　－　元に戻す

		private void menuItemUndo1_Click( object sender, System.EventArgs e ) { m_XmlEdit.Undo(1); UpdateViewAfterUndoRedo(); }
		/// <summary>
		/// Each undo handler passes a fixed step count equal to its suffix (1 to 8) and then
		/// refreshes every view through UpdateViewAfterUndoRedo.
		/// </summary>
		private void menuItemUndo2_Click( object sender, System.EventArgs e ) { m_XmlEdit.Undo(2); UpdateViewAfterUndoRedo(); }
		private void menuItemUndo3_Click( object sender, System.EventArgs e ) { m_XmlEdit.Undo(3); UpdateViewAfterUndoRedo(); }
		private void menuItemUndo4_Click( object sender, System.EventArgs e ) { m_XmlEdit.Undo(4); UpdateViewAfterUndoRedo(); }
		private void menuItemUndo5_Click( object sender, System.EventArgs e ) { m_XmlEdit.Undo(5); UpdateViewAfterUndoRedo(); }
		private void menuItemUndo6_Click( object sender, System.EventArgs e ) { m_XmlEdit.Undo(6); UpdateViewAfterUndoRedo(); }
		private void menuItemUndo7_Click( object sender, System.EventArgs e ) { m_XmlEdit.Undo(7); UpdateViewAfterUndoRedo(); }
		private void menuItemUndo8_Click( object sender, System.EventArgs e ) { m_XmlEdit.Undo(8); UpdateViewAfterUndoRedo(); }

		/// <summary>
		/// The redo handlers mirror the undo ones, redoing 1 to 8 steps according to their suffix.
		/// </summary>
		private void menuItemRedo1_Click( object sender, System.EventArgs e ) { m_XmlEdit.Redo(1); UpdateViewAfterUndoRedo(); }
		private void menuItemRedo2_Click( object sender, System.EventArgs e ) { m_XmlEdit.Redo(2); UpdateViewAfterUndoRedo(); }
		private void menuItemRedo3_Click( object sender, System.EventArgs e ) { m_XmlEdit.Redo(3); UpdateViewAfterUndoRedo(); }
		private void menuItemRedo4_Click( object sender, System.EventArgs e ) { m_XmlEdit.Redo(4); UpdateViewAfterUndoRedo(); }
		private void menuItemRedo5_Click( object sender, System.EventArgs e ) { m_XmlEdit.Redo(5); UpdateViewAfterUndoRedo(); }
		private void menuItemRedo6_Click( object sender, System.EventArgs e ) { m_XmlEdit.Redo(6); UpdateViewAfterUndoRedo(); }
		private void menuItemRedo7_Click( object sender, System.EventArgs e ) { m_XmlEdit.Redo(7); UpdateViewAfterUndoRedo(); }
		private void menuItemRedo8_Click( object sender, System.EventArgs e ) { m_XmlEdit.Redo(8); UpdateViewAfterUndoRedo(); }

		//メニュー －　コールバック　－　形式　－　終了

		private void Form1_Closed(object sender, System.EventArgs e)
		{
			// A source view still being filled would call into the closed window, so it is stopped.
			if ( sourceViewUpdateThread != null && sourceViewUpdateThread.IsAlive )
			{
				sourceViewUpdateThread.Abort();
			}
			//一時ファイル、フォルダの削除
			DeleteTempDirectries();
			// Preview folders are removed first and then preview files, and both lists are
			// emptied, so nothing made for the browser view outlives the window.
			DeleteTempFiles();
            //ウィンドウの表示状態を保存
			if ( Location.X >=0 && Location.Y >=0 )
			{
				// Size, position and splitter layout are stored only when both coordinates are
				// non-negative. A position off the top or left edge, such as the negative one
				// Windows reports for a minimized form, therefore does not overwrite the last good
				// layout.
				conf.vwWindowSize = Size;
				conf.vwWindowLocation = Location;
				conf.vwTreeViewWidth = splitContainer1.SplitterDistance;
				conf.vwAttributeDataGridHeight = splitContainer3.SplitterDistance;
				conf.vwSourceViewHeight = splitContainer2.SplitterDistance;
				conf.vwToolBarMainPosition = toolStripMain.Location;
				conf.vwToolBarBase64Position = toolStripBase64.Location;
				conf.vwMainMenuLocation = mainMenu1.Location;
			}
			// A minimized state is never stored, so the next start opens either maximized or
			// normal.
			if ( WindowState == FormWindowState.Maximized || WindowState == FormWindowState.Normal)
			{
				conf.vwWindowState = WindowState;
			}
			//フォント情報の保存	

			conf.vwSourceViewFont.Name = richTextBox1.Font.Name;
			conf.vwSourceViewFont.Size = richTextBox1.Font.Size;
			conf.vwSourceViewFont.Style = richTextBox1.Font.Style;

			conf.vwEditViewFont.Name = richTextBox2.Font.Name;
			conf.vwEditViewFont.Size = richTextBox2.Font.Size;
			conf.vwEditViewFont.Style = richTextBox2.Font.Style;

            //設定情報の保存
            conf.base64EncodingListIndex = toolStripComboBox1.SelectedIndex;
			try
			{
				// Puts back the value copied in UpdateConfig, so the expand-tree setting written
				// to disk is the one the settings last supplied.
				conf.vwExpandTreeAtLoad = backupVwExpandTreeAtLoad;
				conf.Save();
			}
			catch ( System.IO.IOException ex )
			{
				// Only IOException from Save is caught and reported; any other exception passes
				// out of the close handler.
				MessageBox.Show( ex.Message, "設定ファイル保存エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
			}
		}

		//タブ選択指定時
		private void tabControl1_Selecting(object sender, System.Windows.Forms.TabControlCancelEventArgs e)
		{
			// Unapplied grid edits block the tab change until the user answers. Yes applies them
			// through menuItem79_Click, Cancel stays on the current tab, and No moves on without
			// applying. The flag is cleared afterwards in tabControl1_SelectedIndexChanged.
			if ( tableViewChanged )
			{
                DialogResult r = MessageBox.Show("表の編集内容がまだ反映されていません。反映しますか？", "確認", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
				if (r == DialogResult.Yes)
				{
					menuItem79_Click(null, null);
				}
				else if (r == DialogResult.Cancel)
				{
					e.Cancel = true;
				}
			}

			//Webブラウザを使用する時は初期化する
			if ( e.TabPageIndex == 1 && webBrowser1==null )
			{
				// The browser is built only the first time tab 1 is about to be shown and is kept
				// from then on. tabControl1_SelectedIndexChanged calls Navigate on it for tab 1,
				// so it must exist by then.
				webBrowser1 = new System.Windows.Forms.WebBrowser();
				this.webBrowser1.AllowWebBrowserDrop = false;
				this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
				this.webBrowser1.Location = new System.Drawing.Point(0, 0);
				this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
				this.webBrowser1.Name = "webBrowser1";
				this.webBrowser1.Size = new System.Drawing.Size(539, 452);
				this.webBrowser1.TabIndex = 0;
				tabPage2.Controls.Add(this.webBrowser1);
			}
		}
		//タブ選択したとき
		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Tab 1 is the browser preview and tab 2 is the table view. Any other tab only clears
			// the table-changed flag.
			if ( tabControl1.SelectedIndex == 1 )
			{
				//ブラウザビューページに移った時はタグファイルに保存
				String path;
				if ( conf.opForceSystemTempOnPreview )
				{
					//シェルからの起動の可能性があるのでシステム一時フォルダ指定する場合
					path = MakeTempFile( richTextBox1.Text );
				}
				else
				{
					//可能ならばファイルをコピーして一時的に必要なファイルを公開する
					path = MakeTempFileDirect( richTextBox1.Text );
				}
				
				// Both temp-file helpers return null when the file could not be written, and in
				// that case the browser keeps its previous page.
				if ( path != null )
				{
					webBrowser1.Navigate( path );
				}
			}
			else if ( tabControl1.SelectedIndex == 2 )
			{
				//表表示ページに移った時は表示を更新
				try
				{
					//一旦全オブジェクト削除用
					dataSet2.Dispose();
					// A new DataSet replaces the old one, so tables inferred from the previously
					// selected node do not mix with the new ones, and the grid is rebound to it
					// before loading.
					dataSet2 = new DataSet();
					dgTableView.DataSource = dataSet2;
					// With no node selected, the grid stays bound to the empty DataSet.
					XmlNode node = m_XmlEdit.SelectedNode;
					if ( node != null )
					{
						//リーダオブジェクト作成
						XmlNodeReader reader = new XmlNodeReader(node);
						//データセットの読み込み
						dataSet2.ReadXml( reader, XmlReadMode.Auto );
						// The grid opens directly on the table only when exactly one table was
						// inferred. Otherwise DataMember is left unchanged and the grid starts
						// from the DataSet.
						if ( dataSet2.Tables.Count ==1 )
						{
							dgTableView.DataMember = dataSet2.Tables[0].TableName;
						}
						//表作成
						ExpandTableView();
					}
				}
				catch ( System.Xml.XmlException ex )
				{
					// Each of these failures is only shown in a message box, and the grid keeps
					// whatever the DataSet held when the exception was thrown.
					MessageBox.Show( ex.Message );
				}
				catch ( ArgumentException ex )
				{
					MessageBox.Show( ex.Message );
				}
				catch ( System.Data.DataException ex )
				{
					MessageBox.Show( ex.Message );
				}
				catch ( FileNotFoundException ex )
				{
					MessageBox.Show( ex.Message );
				}
				catch ( System.Xml.Schema.XmlSchemaException ex )
				{
					MessageBox.Show( ex.Message );
				}
			}

			// Cleared on every tab change, including after a No answer in tabControl1_Selecting,
			// so discarded grid edits are not asked about again.
			tableViewChanged = false;
		}

		//表の全行を展開する（Mono の DataGrid は全行を表す -1 を受け付けないので、1行ずつ展開する）
		private void ExpandTableView()
		{
			// The row count comes from the same currency manager the grid uses for its source and
			// member, so rows 0 to count-1 are exactly the rows it shows.
			int rowCount = dgTableView.BindingContext[dgTableView.DataSource, dgTableView.DataMember].Count;
			for ( int i = 0; i < rowCount; i++ )
			{
				dgTableView.Expand(i);
			}
		}

		//テキストがHTMLかどうか判定する
		private bool IsHtml( String content )
		{
			try
			{
				// Parsing stops at the first element. The text counts as HTML only when that
				// element's name is exactly "html", which is case-sensitive, so <HTML> returns
				// false.
				using ( XmlReader reader = XmlReader.Create(new System.IO.StringReader(content)) )
				{
					while ( reader.Read() )
					{
						if ( reader.NodeType == XmlNodeType.Element )
						{
							if ( reader.Name == "html" ) {return true;} //条件が厳しい
							return false; //2行目以降には判定しない
						}
					}
					// Reaching the end without meeting any element returns false.
					return false;
				}
			}
			catch ( System.Exception )
			{
				// Any parse error before the first element, including text that is not well-formed
				// XML, makes the content count as HTML.
				return true;	//無理ならHTMLだと思うもんだとする
			}
		}

		//ブラウザプレビューのための一時ファイル作成
		private String MakeTempFile( String content )
		{
			//一時フォルダ文字列を得る
			String tPath = System.IO.Path.GetTempPath();
			//テンポラリフォルダ名をランダムに決める
			String tFolderName = tPath + System.Guid.NewGuid();	//フォルダ名
			//一時ファイルパスを決める
			String tTmpFile;
			// An unsaved document, with an empty FileName, gets a GUID as its name and so has no
			// extension.
			String name = m_XmlEdit.FileName;	//拡張子を取得するためにここから取得しない
			if ( name == String.Empty ) name = System.Guid.NewGuid().ToString();
			// With HTML content the file name keeps its base name and gets .html; otherwise it
			// keeps its own name and extension. For example, doc.xml holding <html> becomes
			// <temp>\<guid>\doc.html.
			if ( IsHtml(content) )
			{
				//html拡張子にしとかないとexternal styleが機能しない
				tTmpFile = tFolderName + @"\"  + System.IO.Path.GetFileNameWithoutExtension(name)+".html";
			}
			else
			{
				tTmpFile = tFolderName + @"\"  +  System.IO.Path.GetFileName(name);
			}
			//一時ファイルフォルダを削除する
			DeleteTempDirectries();
			//フォルダ作成
			System.IO.Directory.CreateDirectory( tFolderName );
			// Earlier preview folders are deleted just before this one is created, so at most the
			// latest folder stays registered.
			try
			{
				//XmlTextWriter作って書くの遅いのでやめ
				System.IO.File.WriteAllText( tTmpFile, content, m_XmlEdit.Encoding );
			}
			catch ( System.UnauthorizedAccessException ex )
			{
				MessageBox.Show( ex.Message, "ファイル保存エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				// The folder is registered even when the write fails, so it is still deleted
				// later. Returning null tells the caller not to navigate.
				tempFolderList.Add( tFolderName );
				return null;
			}

			//外部スタイルシートの指定がある場合はそのファイルを一時フォルダにコピー
			string externalStyle = m_XmlEdit.ExternalStyleSheetName;
			if ( externalStyle!=null )
			{
                // A path that already exists is used as is. For a saved document, any other path
                // is resolved against the document's folder. An unsaved document uses the name as
                // given.
                string cp;
                // An unsaved document has no folder to resolve a relative reference against.
                if (File.Exists(externalStyle) || m_XmlEdit.FileName == String.Empty)
                {
                    cp = externalStyle;
                }
                else
                {
                    //相対指定してくるときもある
                    cp = Path.GetDirectoryName(m_XmlEdit.FileName) + @"\" + externalStyle;
                }

                // The stylesheet is copied under its bare file name into the preview folder, next
                // to the preview file, and only when the resolved path exists.
                if (File.Exists(cp))
                {
                    externalStyle = Path.GetFileName(externalStyle);
                    File.Copy(cp, tFolderName + @"\" + externalStyle);
                }
			}
			// Registered only after a successful write, so DeleteTempDirectries removes it on the
			// next preview or on close.
			tempFolderList.Add( tFolderName );
			return tTmpFile;
		}

		/// <summary>
		/// Writes the preview file into the document's own folder, so relative references in it
		/// resolve as they do for the document itself. It falls back to MakeTempFile when the
		/// document is not on disk or the folder cannot be written.
		/// </summary>
		private String MakeTempFileDirect( String content )
		{
			string parent;
			// An unsaved document has no folder, so the system temp folder is used instead.
			if ( File.Exists(m_XmlEdit.FileName) )
			{
				parent = System.IO.Path.GetDirectoryName(m_XmlEdit.FileName);
			}
			else
			{
				return MakeTempFile(content);
			}
			//一時ファイルパスを決める
			String tTmpFile;
			// A GUID file name avoids clashing with files already in the document's folder. Only
			// the extension, .html or .xml, depends on IsHtml.
			if ( IsHtml(content) )
			{
				//html拡張子にしとかないとexternal styleが機能しない
				tTmpFile = parent +@"\"+ System.Guid.NewGuid() + @".html";
			}
			else
			{
				//XML拡張子にしないとスクリプトの実行が出来るので。
				tTmpFile = parent +@"\"+ System.Guid.NewGuid().ToString() + @".xml";
			}

			// Collapses doubled backslashes, e.g. when GetDirectoryName returns a root such as
			// "C:\" and another "\" is appended. The first character is kept apart, so a leading
			// UNC "\\server" stays as it is.
			tTmpFile = tTmpFile.Substring( 0, 1 ) + tTmpFile.Substring( 1 ).Replace( @"\\", @"\" ); //ネットワークファイルの時に変な表示になるのでその対略
			//元ファイルの一時ファイル消しとく
			DeleteTempFiles();
			// Only the earlier preview files are deleted here; preview folders made by
			// MakeTempFile stay until they are cleared by that method or on close.
			try
			{
				File.WriteAllText( tTmpFile, content, m_XmlEdit.Encoding );
			}
			catch ( UnauthorizedAccessException )
			{
				// The user is told about the fallback, and the preview is then built in the system
				// temp folder instead.
				MessageBox.Show( "ファイルの保存が許可されていません。かわりにシステム一時フォルダを使用します。", "ファイル保存エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				return MakeTempFile( content );
			}
			// The file is registered before being hidden, so it is deleted later even if the
			// attribute change fails.
			tempFileList.Add( tTmpFile );
			//テンポラリファイルを隠しファイルにする
			File.SetAttributes( tTmpFile, FileAttributes.Hidden );
			return tTmpFile;
		}

		//ブラウザビュー中で使用した一時ファイル削除
		private void DeleteTempFiles()
		{
			// Missing files are skipped. An IOException is shown but does not stop the loop.
			foreach ( String file in tempFileList )
			{
				if ( File.Exists(file) )
				{
					try
					{
						File.Delete(file);
					}
					catch ( IOException ex )
					{
						MessageBox.Show( ex.Message );
					}
				}
			}
			// The list is emptied even when a delete failed, so such a file is not tried again.
			tempFileList.Clear();
		}

		private void DeleteTempDirectries()
		{
			foreach ( String dir in tempFolderList )
			{
				if ( Directory.Exists(dir) )
				{
					try
					{
						// The recursive delete also removes any stylesheet copied into the folder.
						System.IO.Directory.Delete(dir, true);
					}
					catch ( IOException ex )
					{
						MessageBox.Show( ex.Message );
					}
				}
			}
			// As with the file list, folders that failed to delete are dropped from the list.
			tempFolderList.Clear();
		}

		//ツリービュー中で選択が切り替わる前
		private void treeView1_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			// UpdateText and UpdateTag run while the old node is still selected, before the tree
			// moves to the new one.
			UpdateText();
			UpdateTag();
		}

		//テキストボックス入力されたとき(フォント状態変化を制御しているので入力変化ではなく、表示を更新する直前になっている)
		private void richTextBox2_TextChanged(object sender, System.EventArgs e)
		{
			//テキストが来たら文字フォントを画面フォントと合わせる
			richTextBox2.SelectionFont = richTextBox2.Font;

			//テキストボックスに作成された時はデータがないのでダメ
			if ( !m_XmlEdit.Empty )
			{
				// Only changes made while the box has focus count as user edits. Text loaded into
				// it from code, while it is not focused, leaves textChanged as it was.
				if ( richTextBox2.Focused )
				{
					textChanged = true;
				}
			}
		}

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			//テキストボックスに作成された時はデータがないのでダメ
			if ( !m_XmlEdit.Empty )
			{
				// Same rule as the node text box: tagChanged is set only for typing while textBox1
				// has focus.
				if ( textBox1.Focused )
				{
					tagChanged = true;
				}
			}
		}

		//表ビュー　適応　ボタン
		private void menuItem79_Click(object sender, System.EventArgs e)
		{
			// The flag is cleared first, so an early return with no selected node still counts as
			// handled. tabControl1_Selecting calls this handler with null arguments.
			tableViewChanged = false;
			XmlNode node = m_XmlEdit.SelectedNode;
			if ( node == null )
			{
				return;
			}
			// When the document node is selected, the selection is moved to the root element,
			// because the root element is what the DataSet's XML replaces.
			if ( node.NodeType == XmlNodeType.Document )
			{
				m_XmlEdit.SelectNode( ((XmlDocument)node).DocumentElement );
				if ( m_XmlEdit.ReplaceSelectedNodeByXmlText(dataSet2.GetXml()) )
				{
					// Replacing the root element can change the document encoding, so the encoding
					// combo box is synced again and the whole tree is rebuilt.
					int index = FindCodePageByCharSetList( CHARSET, m_XmlEdit.Encoding );
					comboBox2.SelectedIndex = index;
					changed = true;
					UpdateView();
					treeView1.UpdateAll( m_XmlEdit.XmlDoc, conf.vwExpandTreeAtLoad );
					UpdateTextView();
				}
			}
			else if ( node == node.OwnerDocument.DocumentElement )
			{
				if ( m_XmlEdit.ReplaceSelectedNodeByXmlText(dataSet2.GetXml()) )
				{
					int index = FindCodePageByCharSetList( CHARSET, m_XmlEdit.Encoding );
					comboBox2.SelectedIndex = index;
					changed = true;
					UpdateView();
					treeView1.UpdateAll( m_XmlEdit.XmlDoc, conf.vwExpandTreeAtLoad );
					UpdateTextView();
				}
			}
			else
			{
				// Below the root, only the selected subtree is refreshed in the tree.
				if ( m_XmlEdit.ReplaceSelectedNodeByXmlText(dataSet2.GetXml()) )
				{
					changed = true;
					UpdateView();
					treeView1.UpdateSelectedNode( m_XmlEdit.SelectedNode, conf.vwExpandTreeAtLoad );
					UpdateTextView();
				}
			}
		}

		//表ビュー　CSVボタン
		private void btSaveCsv_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog saveFileDialog1 = new SaveFileDialog();
			saveFileDialog1.Filter = "CSV files (*.csv)|*.csv|Text files (*.txt)|*.txt|All files (*.*)|*.*";
			DialogResult r = saveFileDialog1.ShowDialog();
			if ( r == DialogResult.OK )
			{
				try
				{
					// The table is found by the grid's current DataMember. If no table matches,
					// the ApplicationException below is caught and shown like any other error.
					String dataMember = dgTableView.DataMember;
					DataTable table = dataSet2.Tables[dataMember];
					if ( table == null ) { throw new ApplicationException("テーブル化可能なXMLノードが選択されていません。"); }

					//ファイル保存
					DotNetExtender.Data.Csv.SaveCsv( table,  saveFileDialog1.FileName, Encoding.GetEncoding("Shift_JIS"));
				}
				catch ( Exception ex )
				{
					MessageBox.Show( ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				}
			}
		}

		//表ビュー　選択名前空間変更
		private void comboBox5_SelectionChangeCommitted(object sender,EventArgs e)
		{
			// The chosen prefix is turned into its URI through the document's namespace manager.
			// If that URI is not in comboBox4, IndexOf gives -1 and the URI box ends up with
			// nothing selected.
			string prefix = (string)comboBox5.SelectedValue;
			//URIをたぐる
			String uri = m_XmlEdit.GetNamespaceManager().LookupNamespace( prefix );
			//検索
			int i = comboBox4.Items.IndexOf(uri);
			//一致させる
			comboBox4.SelectedIndex = i;
			// The tag is marked changed and written back at once, so the namespace change is
			// applied without further input.
			tagChanged = true;
			UpdateTag();
		}
		//ネームスペース　接頭辞取得
		//下の関数との間違い防止用
		private string GetSelectedNamespacePrefix()
		{
			// Falls back to the typed text when no list item is selected, so a prefix that is not
			// in the list can still be used.
			String prefix = (string)comboBox5.SelectedValue;
			if ( prefix == null ) { prefix = comboBox5.Text; }
			return prefix;
		}
		//ネームスペース　URI取得
		private string GetSelectedNamespaceURI()
		{
			// Same fallback as GetSelectedNamespacePrefix, for a URI that is typed in.
			String uri = (string)comboBox4.SelectedValue;
			if ( uri == null ) { uri = comboBox4.Text; }
			return uri;
		}

		//表ビュー　戻る
		private void menuItem81_Click(object sender, System.EventArgs e)
		{
			dgTableView.NavigateBack();
		}

		//メニュー　編集　ノード整理
		private void menuEditNormalize_Click(object sender, System.EventArgs e)
		{
			// XmlDocument.Normalize merges adjacent text nodes across the whole document, so the
			// full tree and source view are rebuilt.
			m_XmlEdit.XmlDoc.Normalize();
			changed = true;
			UpdateView();
			treeView1.UpdateAll( m_XmlEdit.XmlDoc, conf.vwExpandTreeAtLoad );
			UpdateTextView();
		}

		//メニュー　ツール　XSLT
		private void menuApplyXSLT_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "XSLT files (*.xsl)|*.xsl|All files (*.*)|*.*";
			DialogResult r = openFileDialog.ShowDialog();
			if ( r != DialogResult.OK )
			{
				return;
			}
			// A null result means the transform did not run to completion, and the document is
			// left as it was.
			string xmlText = m_XmlEdit.TransformXslt( openFileDialog.FileName );
			if ( xmlText == null )
			{
				return;
			}
			// Valid output replaces the current document. Its file name is cleared, so the result
			// is no longer tied to the file it came from.
			if ( m_XmlEdit.LoadXmlText(xmlText,conf.opResolveExtSource) )
			{
				m_XmlEdit.ClearFileName();
				changed = true;
				UpdateView();
				treeView1.UpdateAll( m_XmlEdit.XmlDoc, conf.vwExpandTreeAtLoad );
				UpdateTextView();
			}
			else
			{
				// Output that is not valid XML, such as text produced by an XSLT, is shown as
				// plain source text. An empty result is dropped without a message.
				if ( xmlText != string.Empty )
				{
					MessageBox.Show( "XSL変換結果が有効なXMLではないためソースビューにテキスト表示します。" );
					// textEncoding records the encoding for the text shown; menuItemSaveText_Click
					// prefers it, and it falls back to UTF-8 when the document has no encoding.
					textEncoding = m_XmlEdit.Encoding;
					if ( textEncoding == null )
					{
						textEncoding = System.Text.Encoding.UTF8;			//既定値
					}
					toolStripStatusLabel4.Text = textEncoding.EncodingName;
					toolStripStatusLabel5.Text = m_XmlEdit.LineSeparator.LineSeparatorName;
					richTextBox1.Text = xmlText;
				}
			}
		}

		//ポップアップメニュー　ツリービュー　選択ノード以下全開き
		private void conMenu1Expand_Click(object sender, System.EventArgs e)
		{
			// The selected node is used without a null check.
			treeView1.SelectedNode.ExpandAll();
			treeView1.SelectedNode.EnsureVisible();
		}

		//ポップアップメニュー　ツリービュー　選択ノード以下全閉じ
		private void conMenu1Collapse_Click(object sender, System.EventArgs e)
		{
			treeView1.SelectedNode.Collapse();
		}

		//メニュー　表示　その他　ツリーを全開き
		private void miExpandTree_Click(object sender, System.EventArgs e)
		{
			treeView1.ExpandAll();
			// After expanding, the tree scrolls so that any selected node is still in view.
			if (treeView1.SelectedNode != null)
				treeView1.SelectedNode.EnsureVisible();
		}

		//メニュー　表示　その他　ツリーを全閉じ
		private void miCollapseTree_Click(object sender, System.EventArgs e)
		{
			treeView1.CollapseAll();
		}

		//メニュー　ファイル　保存　テキスト
		private void menuItemSaveText_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog saveFileDialog1 = CreateSaveFileDialog();
            // The filter is swapped only while the dialog is open and then put back, so the dialog
            // from CreateSaveFileDialog keeps its usual filter.
            string s = saveFileDialog1.Filter;
            saveFileDialog1.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
			DialogResult r = saveFileDialog1.ShowDialog();
            saveFileDialog1.Filter = s;
			if ( r != DialogResult.OK )
			{
				return;
			}
			// Text left in the source view by an XSLT uses the encoding recorded then; otherwise
			// the document's encoding is used.
			Encoding encoding = textEncoding;
			if ( encoding == null )
			{
				encoding = m_XmlEdit.Encoding;		//読み込んでない状態で保存とかしたときのため
			}
			// Line feeds are normalized to the current separator before the file is written. The
			// false argument makes the writer overwrite any existing file.
			String text = DotNetExtender.Text.LineFeed.NormalizeLineFeed( richTextBox1.Text, lineSeparator.LineSeparator );
			using ( System.IO.StreamWriter w = new System.IO.StreamWriter(saveFileDialog1.FileName,false,encoding) )
			{
				w.Write( text );
			}
		}

		//メニュー　形式　文字列フォント状態正規化
		private void menuViewNormalizeFont_Click(object sender, System.EventArgs e)
		{
			// Setting the font one point larger and then back again leaves an equal font but makes
			// the box apply a new Font to all its text. ChangeTextViewColor then colours the text
			// again.
			richTextBox1.Font = new System.Drawing.Font(richTextBox1.Font.FontFamily.Name, richTextBox1.Font.Size + 1.0f, richTextBox1.Font.Style);
			richTextBox1.Font = new System.Drawing.Font(richTextBox1.Font.FontFamily.Name, richTextBox1.Font.Size - 1.0f, richTextBox1.Font.Style);
			ChangeTextViewColor(richTextBox1.Text);
		}

		//各半種画面更新
		public void UpdateConfig()
		{
			//版数別設定
			backupVwExpandTreeAtLoad = conf.vwExpandTreeAtLoad;
			// The expand-at-load value is backed up here, and Form1_Closed writes this copy back
			// to conf before saving.
			m_xpath.IsCommonExpression = conf.xPathCommonNodeExpression;

			//画面に依存しない設定
			m_XmlEdit.CheckSchema = conf.opXmlSchemaValidation;
			m_XmlEdit.HandleTagAsText = conf.opHandleTagAsText;
			m_XmlEdit.UseSingleQuotation = conf.opUseSingleQuotation;
			richTextBox1.UnderLineDraw = conf.vwSourceViewLine;
			richTextBox1.SpaceMarkDraw = conf.vwSourceViewSpace;
			richTextBox1.ControlDraw = conf.vwSourceViewControl;
			// Each Checked is preset to the opposite of its setting, and the matching click
			// handler is then called with null arguments. These assignments must come before the
			// calls, because each handler starts from this state.
			miTreeView.Checked = !conf.vwTreeView;
			miSourceView.Checked = !conf.vwSourceView;
			miNodeEditView.Checked = !conf.vwEditView;
			richTextBox2.SpaceMarkDraw = conf.vwEditViewSpace;
			richTextBox2.ControlDraw = conf.vwEditViewControl;
			miTreeView_Click(null,null);
			miSourceView_Click(null,null);
			miNodeEditView_Click(null,null);
			miModeAutoNodeReading.Checked = !conf.opReadNode;
			miModeAutoNodeUpdate.Checked = !conf.opAutoUpdate;
			miModeAutoNodeReading_Click(null,null);
			miModeAutoNodeUpdate_Click(null,null);

			//単純に設定時はどうにもならないもの
			richTextBox1.WordWrap = conf.vwSourceViewWordWrap;
			richTextBox2.WordWrap = conf.vwEditViewWordWrap;
            richTextBox1.AutoIndent = conf.vwSourceViewAutoIndent;

			//フォント変更
			//まず文字列フォントについて正規化
			//メニューのコールバックで呼ぶには処理コストが大きいのでここに来た時だけ
			if ( conf.vwSourceViewFont.Name != null  )
			{
				// The source font is rebuilt only when its name, size or style differs, because
				// the menu comment notes this is costly; the edit-view font is always rebuilt. A
				// null font name means no font is stored, and the current font is kept.
				if (	richTextBox1.Font.Name != conf.vwSourceViewFont.Name ||
						richTextBox1.Font.Size != conf.vwSourceViewFont.Size ||
						richTextBox1.Font.Style != conf.vwSourceViewFont.Style )
				{
					richTextBox1.Font = new System.Drawing.Font(
						conf.vwSourceViewFont.Name, conf.vwSourceViewFont.Size, conf.vwSourceViewFont.Style);
				}
			}
			if ( conf.vwEditViewFont.Name != null )
			{
				richTextBox2.Font = new System.Drawing.Font(
					conf.vwEditViewFont.Name, conf.vwEditViewFont.Size, conf.vwEditViewFont.Style);
			}

			//ツリー
			if ( treeView1.ShowText != conf.vwShowNodeValue ||
				treeView1.ShowAttribute != conf.vwShowAttribute )
			{
				// The tree is rebuilt only when one of its two display options changed.
				treeView1.ShowText = conf.vwShowNodeValue;
				treeView1.ShowAttribute = conf.vwShowAttribute;
				UpdateTreeView();
			}
			//インデント変更
			if ( m_XmlEdit.IndentSpace != conf.numIndent  )
			{
				// A new indent width changes the generated text, so the source view is rebuilt;
				// otherwise only the colouring is redone.
				m_XmlEdit.IndentSpace = conf.numIndent;
				UpdateTextView();
			}
			else
			{
				ChangeTextViewColor( richTextBox1.Text );
			}


		}

		//メニュー　設定・オプション　設定
		private void menuOptionSetup_Click(object sender, System.EventArgs e)
		{
			// conf is passed by reference and the dialog is modal, so any changes it makes to conf
			// are in place by the time ShowDialog returns.
			ConfigDialog c = new ConfigDialog( ref conf );
			c.Owner = this;
			c.ShowDialog(this);
		}
		//メニュー 形式　別ウィンドウで表示
		private void menuItem49_Click(object sender, System.EventArgs e)
		{
			// Starts a new instance of the same executable with "  <xml></xml>" as its
			// command-line argument, separate from this window.
			System.Diagnostics.Process ps = new System.Diagnostics.Process();
			ps.StartInfo.FileName = Application.ExecutablePath;	//起動時のファイルパス指定
			ps.StartInfo.Arguments = "  <xml></xml>";
			ps.StartInfo.UseShellExecute = false;
			ps.StartInfo.CreateNoWindow = false;
			ps.StartInfo.RedirectStandardOutput = false;
			ps.Start();
		}
		//ツリービュー　キー押下時
		private void treeView1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The Delete key does the same as the delete button.
			if ( e.KeyCode == Keys.Delete )
			{
				buttonDelete_Click(null,null);
			}
		}

		//メニュー －　ヘルプ　－　ヘルプ
		private void miHelp_Click(object sender, System.EventArgs e)
		{
			// The help file is looked for in the folder of the entry assembly and opened through
			// its file association.
			string p = Path.GetDirectoryName( Assembly.GetEntryAssembly().Location );
			string hlpPath = p+@"\XML.HLP";
			if ( !File.Exists(hlpPath) )
			{
				MessageBox.Show( "ヘルプファイルが見つかりません。", "XMLEDITOR.NET", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				return;
			}
			System.Diagnostics.Process.Start( hlpPath );
		}

		//メニュー －　ヘルプ　－　ホームページ
		private void menuItemHomePage_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start(conf.homePageURL);
		}

		//メニュー '　編集　－　ソースビュー内検索
		private void menuEditSearchSourceView_Click(object sender, System.EventArgs e)
		{
			// Only one search dialog is kept: any open one is closed before a new one is made.
			if ( searchTextDlg != null )
			{
				searchTextDlg.Close();
			}
			searchTextDlg = new SearchTextDialog( this );
			searchTextDlg.Owner = this;
			// Centres the dialog on the form. For example, a form at X 100 and 800 wide with a
			// 400-wide dialog gives X = 100 + (800 - 400) / 2 = 300.
			searchTextDlg.Location = new Point(this.Location.X+(this.Width-searchTextDlg.Width)/2,this.Location.Y+(this.Height-searchTextDlg.Height)/2);
			searchTextDlg.Show();
		}

        //選択ノード
        public XmlNode SelectedXmlNode
        {
            get{return m_XmlEdit.SelectedNode;}
        }

        //ノードを返す
        public XmlNode GetXmlNode(string xPath)
        {
            return m_XmlEdit.GetXmlNode(xPath);
        }

        //指定XPath選択
        public void SelectXmlNode(string xPath, bool silent )
        {
            // An XPath that matches nothing raises ApplicationException with the XPath in the
            // message, rather than returning quietly.
            XmlNode node = m_XmlEdit.GetXmlNode(xPath);
            if (node == null)
            {
                throw new ApplicationException("指定されたノード[" + xPath + "]が存在しません。");
            }
            this.SelectXmlNode(node, silent);
        }

        //指定XmlNode選択
        public void SelectXmlNode( XmlNode node, bool silent )
        {
        	if ( node.NodeType != XmlNodeType.Document )
        	{

                // A node with no parent is ignored, and nothing is selected.
                if (node.ParentNode==null) return;
        		// A text node that is its parent's only child is swapped for the element, because
        		// that element is the one the tree shows.
        		if ( node.NodeType == XmlNodeType.Text && node.ParentNode.ChildNodes.Count  == 1 )
        		{
        			//Textのみを持つ要素はツリー上表示しないので親を指定する
        			node = node.ParentNode;
        		}
        	}
            m_XmlEdit.SelectNode(node);
            // With silent set, m_XmlEdit's selection still changes, but the tree's selection does
            // not.
            if (!silent) treeView1.SelectNode(node);
        }

        //ネームスペースマネージャを返す
        public XmlNamespaceManager NamespaceManager { get { return m_XmlEdit.GetNamespaceManager(); } }

        //設定で選択されたノードを変更する
        public XmlNode ReplaceSelectedNode(XmlNode newNode)
        {
            // Returns the selected node unchanged when it cannot be replaced, the replacement node
            // on success, and null on failure after the tree's tags are refreshed.
            XmlNode node = m_XmlEdit.SelectedNode;

            if ( node.NodeType == XmlNodeType.Document )
            {
                return node; //ドキュメントノードは変更不可
            }
            if ( node.ParentNode == null )
            {
                return node; //ルート要素は変更不可
            }

            // For an element holding only text, a text replacement goes to its inner text node.
            // The selection is then moved back to the element, and the new text node, its first
            // child, is returned.
            if ( node.ChildNodes.Count == 1 &&
                node.FirstChild.NodeType == XmlNodeType.Text &&
                newNode.NodeType == XmlNodeType.Text )
            {
                //Textのみを持つ要素内テキスト変更
                m_XmlEdit.SelectNode( node.FirstChild );
                if( m_XmlEdit.ReplaceSelectedNode(newNode) )
                {
                    m_XmlEdit.SelectNode(m_XmlEdit.SelectedNode.ParentNode );
                    changed = true;
                }
                else
                {
                    // On failure the selection is put back on the element before the tree's tags
                    // under its parent are refreshed.
                    m_XmlEdit.SelectNode(m_XmlEdit.SelectedNode.ParentNode );
                    treeView1.UpdateSelectedNodeParentOnlyTag(m_XmlEdit.SelectedNode.ParentNode);
                    return null;
                }
                return m_XmlEdit.SelectedNode.FirstChild;
            }
            else
            {
                //通常のノード変更
                if ( newNode.NodeType == XmlNodeType.DocumentType )
                {
                    XmlDocumentType dt = (XmlDocumentType)newNode;
                    // Only the name and internal subset are taken from a DocumentType replacement,
                    // through UpdateDocumentType.
                    if (m_XmlEdit.UpdateDocumentType(dt.Name, dt.InternalSubset))
                    {
                        changed = true;
                    }
                    else
                    {
                        treeView1.UpdateAllOnlyTag(m_XmlEdit.XmlDoc);
                        return null;
                    }
                }
                else
                {
                    if (m_XmlEdit.ReplaceSelectedNode(newNode))
                    {
                        changed = true;
                    }
                    else
                    {
                        treeView1.UpdateSelectedNodeParentOnlyTag(m_XmlEdit.SelectedNode.ParentNode);
                        return null;
                    }
                }
                return m_XmlEdit.SelectedNode;
            }
        }

        //各画面　更新
        public void UpdateAllView()
        {
            UpdateTreeView();
            UpdateTextViewAndEtcView();
        }

        //ソースビューと表編集　更新
        public void UpdateTextViewAndEtcView()
        {
            UpdateTextView();
            UpdateView();
        }

        //進捗表示初期化
        public void ResetProgressBar(int maximum)
        {
            // The bar's range runs from 0 to maximum, and IncrementProgressBar adds to it step by
            // step.
            toolStripProgressBar1.Minimum = 0;
            toolStripProgressBar1.Maximum = maximum;
            toolStripProgressBar1.Value = 0;
        }

        //少しだけ進める
        public void IncrementProgressBar(int count)
        {
            toolStripProgressBar1.Increment(count);
        }

        //TextBoxの選択開始位置 
        public int TextSelectionStart
        {
            get
            {
                return richTextBox1.SelectionStart;
            }
        }

        //選択文字列の取得と変更
        public string SelectedText
        {
            get
            {
                return richTextBox1.SelectedText;
            }
            set
            {
                richTextBox1.SelectedText = value;
            }
        }

        //テキスト
        public string SourceText
        {
            get
            {
                return richTextBox1.Text;
            }
            set
            {
                // The setter does not assign Text directly; it hands the value to
                // ChangeTextViewColor.
                ChangeTextViewColor(value);
            }
        }

        //ソースビュー検索
        public int FindText(string key, int start, int end, RichTextBoxFinds options)
        {
            // RichTextBox.Find selects the match and returns its index, or -1 when none is found.
            // Focus moves back to the box, so the selection can be seen while the search dialog is
            // open.
            int p = richTextBox1.Find( key, start, end, options );
            richTextBox1.Focus();
            return p;
        }

		//サンプルXMLの生成
		private void menuGenerateSampleXml_Click(object sender, System.EventArgs e)
		{
			DotNetExtender.Xml.XmlSampleGenerater gen = new DotNetExtender.Xml.XmlSampleGenerater();
			string result = null;
			try
			{
				// Only schema exceptions are caught; on any other failure no result dialog
				// appears.
				result = gen.GenerateSampleXml( m_XmlEdit.XmlDoc );
			}
			catch ( System.Xml.Schema.XmlSchemaException ex )
			{
				MessageBox.Show(ex.Message);
				return;
			}
			DotNetExtender.Form.ResultTextDialog r = new DotNetExtender.Form.ResultTextDialog();
			r.AddText( result );
			r.Show();
		}

		//XML検証
		private void menuToolValidation_Click(object sender, System.EventArgs e)
		{
			// When the source view is not enabled, its text is brought up to date first, so
			// validation runs on the current document.
			if ( !IsSourceViewEnable() ) ForceUpdateTextView();
			ValidateXml( richTextBox1.Text, m_XmlEdit.GetNamespaceManager(), m_XmlEdit.BaseUri, null);
		}
	}
}
