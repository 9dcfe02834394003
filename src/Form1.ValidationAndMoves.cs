/*
 * Handles the main editor window's actions: schema validation, searching and syncing the source
 * view, declaration and encoding updates, toolbar mode toggles, undo/redo dropdown labels, focus
 * and shortcut handling, and moving tree nodes. Edits go through m_XmlEdit first, and then
 * changed, UpdateView, UpdateTextView and treeView1 bring the other views in line. The flags
 * srcChanged, attChanged, encodingChanged and tableViewChanged mark pending edits, and several of
 * them are acted on when the edited control loses focus. Each node move copies the selected node,
 * selects a neighbouring node, removes the original and pastes the copy relative to that
 * neighbour. If the paste fails, an Undo is attempted.
 */
#region 実装コード（ユーザー）

using System;
using System.Drawing;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Data;
using System.IO;
using DotNetExtender.Control;
using DotNetExtender.Form;
using DotNetExtender.Data;
using DotNetExtender.Text;
using DotNetExtender.Xml;
using DotNetExtender.VO;

namespace xml
{
	/// <summary>
	/// XML Editor for .NET Main Window (Form implementation)
	/// </summary>
	public partial class Form1 : Form, IXmlSearchHost, ITextSearchHost
	{
		#region デリゲート定義

		/// <summary>
		/// ソーステキスト更新を開始します。更新用の補助値を初期化します。
		/// </summary>
		delegate void BeginSourceViewUpdateDelegate();
		/// <summary>
		/// ソーステキスト更新を終了します。
		/// </summary>
		delegate void EndSourceViewUpdateDelegate();
		/// <summary>
		/// ソーステキストを更新します。
		/// </summary>
		/// <param name="text">追加するテキスト</param>
		delegate void SourceViewAppendDelegate(string text);
		/// <summary>
		/// リッチテキストを更新
		/// </summary>
		delegate void SourceViewUpdateRTFDelegate();

		#endregion
		
		#region メニュー
		
		/// <summary>
		/// 『スキーマの妥当性検証』メニューハンドラ
		/// </summary>
		private void menuToolValidationSchema_Click(object sender, System.EventArgs e)
		{
			// Cancelling the file dialog returns before any text refresh or validation happens.
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "XMLSchema files (*.xsd)|*.xsd|All files (*.*)|*.*";
            DialogResult dr = dlg.ShowDialog();
			if(dr != DialogResult.OK )
				return;

            // Validation reads richTextBox1.Text rather than the document, so the text is
            // refreshed first when the source view is not enabled.
            if (!IsSourceViewEnable())
            {
                ForceUpdateTextView();
            }
			
			ValidateXml(
				richTextBox1.Text, 
				m_XmlEdit.GetNamespaceManager(),
				m_XmlEdit.BaseUri,
				dlg.FileName);
		}
		
		/// <summary>
		/// スキーマ・DTDの妥当性検証
		/// </summary>
		/// <param name="xmlText">検証対象XMLテキスト</param>
		/// <param name="nsmgr">検証対象XML名前空間マネージャ</param>
		/// <param name="baseUri">検証対象XMLベースURI</param>
		/// <param name="schemaPath">XMLスキーマファイル名</param>
		private void ValidateXml(string xmlText, XmlNamespaceManager nsmgr, string baseUri, string schemaPath)
		{
			XmlValidation validator = new XmlValidation();
			
			try
			{
				// A null schemaPath selects the overload that takes no schema file.
				if(schemaPath != null)
					validator.ValidateAll(xmlText, nsmgr, baseUri, schemaPath);
				else
					validator.ValidateAll(xmlText, nsmgr, baseUri);
			}
			catch(ApplicationException ex)
			{
				// An ApplicationException from the validator is shown as an information message
				// and ends validation; exceptions of other types are not caught here.
				MessageBox.Show(
					ex.Message,
					"XmlEditor",
					MessageBoxButtons.OK,
					MessageBoxIcon.Information);
				return;
			}
			
			// An empty Messages array means no errors were reported, so no highlighting is done
			// and no result dialog is shown.
			if(validator.Messages.Length < 1)
			{
				MessageBox.Show(
					"エラーはありませんでした。",
					"XmlEditor",
					MessageBoxButtons.OK,
					MessageBoxIcon.Information);
				return;
			}
			
			// Error locations are highlighted only when source word wrap is off; with word wrap
			// on, the messages are still listed but nothing is highlighted.
			if(!conf.vwSourceViewWordWrap)
			{
				// ソーステキストのハイライトを初期化
				string rtf = richTextBox1.Rtf;
				// Stripping these RTF highlight control words clears highlighting left from an
				// earlier validation run before the new highlights are applied.
				rtf = rtf.Replace(@"\highlight3", "");
				rtf = rtf.Replace(@"\highlight0", "");
				richTextBox1.Rtf = rtf;
				
				XmlSchemaException[] exs = validator.Exceptions;
				int row_num = 0;
				foreach(XmlSchemaException ex in exs)
				{
					// XmlSchemaException line numbers and positions start at 1. For example,
					// LineNumber 3 and LinePosition 5 give row 2 and column 4, and the yellow
					// selection runs from column 4 to the end of that row.
					row_num = ex.LineNumber - 1;
					int char_index = richTextBox1.GetRowCharIndex(row_num);
					int row_length = richTextBox1.GetRowLength(char_index);
					int column = ex.LinePosition - 1;
					
					richTextBox1.SelectionStart = char_index + column;
					richTextBox1.SelectionLength = row_length - column;
					richTextBox1.SelectionBackColor = Color.Yellow;
				}
			}
			
			// The result dialog is shown non-modally, with one message per line.
			ResultTextDialog cDlg = new ResultTextDialog();
			cDlg.Title = "妥当性検証エラー";
			cDlg.WordWrap = true;
			foreach(string message in validator.Messages)
				cDlg.AddText(message + Environment.NewLine);
			cDlg.Show();
		}
		
		#endregion
		
		#region ソースビュー
		
		/// <summary>
		/// ソースビューを対象に文字列検索を行います。
		/// </summary>
		/// <param name="key">検索キー</param>
		/// <param name="options">検索オプション</param>
		/// <returns>検索結果の位置</returns>
		public int FindText(string key, RichTextBoxFinds options)
		{
			// The search starts one character after the current caret, so repeating it moves on to
			// the next match instead of finding the same one again; at the end of the text it
			// starts at the end, and finds nothing.
			int ret = richTextBox1.Find(
				key, 
				Math.Min(richTextBox1.SelectionStart + 1, richTextBox1.TextLength), 
				-1, 
				options);

			// 検索後にフォーカスにより検索文字列へのマーキングをキャンセルする。
			richTextBox1.Focus();
			return ret;
		}

		#endregion
		
		#region 宣言ビュー
		
		/// <summary>
		/// 宣言部分の更新
		/// </summary>
		private void UpdateDeclaration()
		{
			CharSetVO charSet = (CharSetVO)comboBox2.SelectedItem;
			// The views are refreshed and the document is marked changed only when m_XmlEdit
			// reports that the declaration was updated.
			if(m_XmlEdit.UpdateDeclaration(textBox2.Text, charSet, comboBox3.Text))
			{
				UpdateTextView();
				changed = true;
				UpdateView();
			}
		}

        #endregion

		#region メインメニューバー・ツールバー
		
		private void tsbReadMode_Click(object sender, System.EventArgs e)
		{
			// The toolbar button's checked state is copied to conf.opReadNode and to the matching
			// menu item, so all three stay in step.
			if(tsbReadMode.Checked)
			{
				conf.opReadNode = true;
				miModeAutoNodeReading.Checked = true;
			}
			else
			{
				conf.opReadNode = false;
				miModeAutoNodeReading.Checked = false;
			}
		}

		private void tsbAutoMode_Click(object sender, System.EventArgs e)
		{
			// Same mirroring as the read-mode button, for conf.opAutoUpdate and its menu item.
			if(tsbAutoMode.Checked)
			{
				conf.opAutoUpdate = true;
				miModeAutoNodeUpdate.Checked = true;
			}
			else
			{
				conf.opAutoUpdate = false;
				miModeAutoNodeUpdate.Checked = false;
			}
		
		}

		#endregion
		#region 元に戻す・やり直しコンテキストメニュー

		private void tsbUndo_DropDownOpening(object sender, System.EventArgs e)
		{
			// At most 8 undo entry names are requested. Every item is first reset to "（なし）" so
			// that labels from an earlier opening do not linger, and the names then fill the items
			// from index 0.
			StringCollection mic = m_XmlEdit.GetRecordItemNameListBack(8);
			int i = 0;
			foreach(ToolStripMenuItem mi in contextMenuUndo.Items)
			{
				mi.Text = "（なし）";
			}
			foreach(string str in mic)
			{
				contextMenuUndo.Items[i].Text = str;
				i++;
			}
		}

		
		private void tsbRedo_DropDownOpening(object sender, System.EventArgs e)
		{
			// Same labelling as the undo dropdown, using up to 8 redo entry names.
			StringCollection mic = m_XmlEdit.GetRecordItemNameListForward(8);
			int i = 0;
			foreach(ToolStripMenuItem mi in contextMenuRedo.Items)
			{
				mi.Text = "（なし）";
			}
			foreach(string str in mic)
			{
				contextMenuRedo.Items[i].Text = str;
				i++;
			}
		}
		
		#endregion
		#region 属性ビュー

		private void dgAttributes_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// Negative indices come from header cells and are ignored; attChanged is set only on
			// the first change, and attributes are applied at once only when neither the grid nor
			// its cell editor has focus (an edit in the grid is applied when the grid is left).
			if(e.ColumnIndex >= 0 && e.RowIndex >= 0 && !attChanged)
			{
				attChanged = true;

				if(!dgAttributes.ContainsFocus)
					UpdateAttributes();
			}
		}

		private void dgAttributes_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e)
		{
			// attChanged is set only while rows remain; removing the last row leaves the flag as
			// it was.
			if(dgAttributes.RowCount > 0)
			{
				attChanged = true;
			}
		}
		#endregion
		#region メインウィンドウ
		
		/// <summary>
		/// ソースビューにフォーカスされたときのイベント用ハンドラ
		/// </summary>
		private void richTextBox1_Enter(object sender, System.EventArgs e)
		{
			// While the source view has focus, Ctrl+F goes to the source-view search instead of
			// the general search; Leave swaps the shortcuts back.
			miSearch.ShortcutKeys = Keys.None;
			miSearchSourceView.ShortcutKeys = Keys.Control | Keys.F;
		}

		
		/// <summary>
		/// ソースビューからフォーカスが抜かれたときのイベント用ハンドラ
		/// 変更が行われていた場合は、ツリービューにソースビューの変更内容を反映させる。
		/// </summary>
		private void richTextBox1_Leave(object sender, System.EventArgs e)
		{
			miSearchSourceView.ShortcutKeys = Keys.None;
			miSearch.ShortcutKeys = Keys.Control | Keys.F;

			// srcChanged is set only by typing in the focused source view. Whether the user
			// applies the changes or declines, the flag is cleared, so the same edits are not
			// asked about again.
			if(srcChanged)
			{
				if(DialogResult.OK == 
					MessageBox.Show(
					"ソースビューの内容が変更されています。変更を反映しますか？",
					"確認",
					MessageBoxButtons.OKCancel,
					MessageBoxIcon.Warning))
				{
					SyncSourceViewToTreeView();
				}
				
				srcChanged = false;
			}
		}
		
		/// <summary>
		/// ソースビューのテキストが変更されたら変更フラグを立てる
		/// </summary>
		private void richTextBox1_TextChanged(object sender, System.EventArgs e)
		{
			// Programmatic updates happen while the box is not focused, so requiring focus here
			// keeps them from marking the source as changed; an empty document never sets the
			// flag.
			if(!m_XmlEdit.Empty)
			{
				if(richTextBox1.Focused)
				{
					srcChanged = true;
				}
			}
		}
		
		#endregion
		
		#region ファイルメニュー
		
		/// <summary>
		/// 『閉じる』メニューハンドラ
		/// </summary>
		private void menuItemClose_Click(object sender, System.EventArgs e)
		{
			// Closing stops when SaveBeforeClose returns false. Otherwise the document is
			// unloaded, the tree is rebuilt from m_XmlEdit.XmlDoc and the source view is cleared.
			if (!SaveBeforeClose()) {
				return;
			}
			changed = false;
			m_XmlEdit.Unload();
			UpdateView();
			treeView1.UpdateAll(m_XmlEdit.XmlDoc, conf.vwExpandTreeAtLoad);
			richTextBox1.Clear();
		}

		/// <summary>
		/// 次のタブへ
		/// </summary>
		private void menuItemTabNext_Click(object sender, System.EventArgs e)
		{
			// Tab switching does not wrap around; on the last tab this does nothing.
			if( tabControl1.TabCount > tabControl1.SelectedIndex + 1)
				tabControl1.SelectedIndex += 1;
		}

		/// <summary>
		/// 前のタブへ
		/// </summary>
		private void menuItemTabPrev_Click(object sender, System.EventArgs e)
		{
			if( 0 < tabControl1.SelectedIndex)
				tabControl1.SelectedIndex-= 1;
		}
		#endregion
		#region 置換本文
		/// <summary>
		/// 置換実行直前に通知されます。
		/// 
		/// 置換・貼り付け操作では、ソースビューの更新は破棄され、
		/// ツリービューの内容に置き換わるため、
		/// いったんソースビューの表示を消す。
		/// </summary>
		public void BeginReplace()
		{
			// BeginReplace and EndReplace are called as a pair. m_isTempUnvisibleSourceView
			// records that the source view was toggled off here, so EndReplace toggles it back on
			// only in that case and otherwise does nothing.
			if(conf.vwSourceView)
			{
				m_isTempUnvisibleSourceView = true;
				miSourceView_Click(null, null);
			}
		}

		/// <summary>
		/// 置換実行直後に通知されます。
		/// 
		/// 置換・貼り付け操作で破棄されたソースビューの表示を元に戻す
		/// </summary>
		public void EndReplace()
		{
			if(m_isTempUnvisibleSourceView)
			{
				miSourceView_Click(null, null);
				m_isTempUnvisibleSourceView = false;
			}
		}

		#endregion
		#region キー処理
		
		private void Form1_KeyDown(object sender, KeyEventArgs e)
		{
		}
		
		#endregion

		#region Tool's menu

		
		/// <summary>
		/// ショートカットキーの編集
		/// </summary>
		private void miEditShortcutKeys_Click(object sender, System.EventArgs e)
		{
			// The shortcut file path is built from the executable's folder; when the file is
			// missing, shortcut.Save() is called before the file is opened.
			string app_dir = Path.GetDirectoryName(Application.ExecutablePath) + "\\";
			string user_shortcuts_path = app_dir + shortcut.FileName;
			
			// ショートカットキーファイルが存在しない場合は作成
			if(!File.Exists(user_shortcuts_path))
				shortcut.Save();

			// ユーザー用ショートカットキーファイルを編集するための説明を表示
			try
			{
				string notice_text = "";

				// keys.txt is read from the executable's folder as UTF-8.
				using(StreamReader sr = new StreamReader(
						  app_dir + "keys.txt",
						  System.Text.Encoding.UTF8))
                {
                    notice_text = sr.ReadToEnd();
                }

				ResultTextDialog cDlg = new ResultTextDialog();
			
				cDlg.TextBoxText = notice_text;
				cDlg.Title = "説明";
				cDlg.Show();
			}
			catch(Exception ex)
			{
				// A failure to read or show the notice is only reported as a warning; the shortcut
				// file is still opened afterwards.
				MessageBox.Show(
						ex.Message,
						"エラー",
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);
			}
			
			// ショートカットキーファイルを関連付けされたエディタで開く
			OpenNewApp(user_shortcuts_path);
		}

		#endregion
		#region 設定メニュー
		
		private void miSelectTreeView_Click(object sender, EventArgs e)
		{
			// These menu handlers move keyboard focus to the tree, the name box, the value box,
			// the attribute grid and the source view.
			treeView1.Select();
		}


		private void miSelectNodeEditViewName_Click(object sender, EventArgs e)
		{
			textBox1.Select();
		}

		private void miSelectNodeEditViewValue_Click(object sender, EventArgs e)
		{
			richTextBox2.Select();
		}

		private void miSelectNodeEditViewAttribute_Click(object sender, EventArgs e)
		{
			dgAttributes.Select();
		}

		private void miSelectSourceView_Click(object sender, EventArgs e)
		{
			richTextBox1.Select();
		}

		
		#endregion

		#region テーブルビュー
		private void dgTableView_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// Any change of current cell marks the table view as changed, even when no value was
			// edited.
			tableViewChanged = true;
		}

		private void dgTableView_Leave(object sender, EventArgs e)
		{
			RestoreUserShortcutsForDataGrid();
		}

		private void dgTableView_Enter(object sender, EventArgs e)
		{
			// User shortcuts are removed while the table grid has focus and restored when it loses
			// focus.
			RemoveUserShortcutsForDataGrid();
		}
		#endregion

		#region ノード単体表示ビューイベントハンドラ

		/// <summary>
		/// フォーカスが移動するときにテキストを全選択状態にする
		/// </summary>
		private void richTextBox2_Enter(object sender, System.EventArgs e)
		{
			richTextBox2.Focus();
			// Selecting all on entry lets typing replace the node value at once.
			richTextBox2.SelectAll();
		}

		#endregion

		#region 表示メニュー
		
		private void miBackGroundColor_Click(object sender, EventArgs e)
		{
			ColorDialog cDlg = new ColorDialog();
			if(cDlg.ShowDialog() == DialogResult.OK)
			{
				// The colour is stored in conf as an ARGB integer; SetBackColorByConfig converts
				// it back and applies it.
				conf.vwBackColor = cDlg.Color.ToArgb();
				SetBackColorByConfig();
			}
		}

		/// <summary>
		/// 背景色を設定値を元に設定します
		/// </summary>
		private void SetBackColorByConfig()
		{
			Color _c = Color.FromArgb(conf.vwBackColor);

			richTextBox1.BackColor = _c;
			richTextBox2.BackColor = _c;
			treeView1.BackColor = _c;
			textBox1.BackColor = _c;
			textBox2.BackColor = _c;

			comboBox2.BackColor = _c;
			comboBox3.BackColor = _c;
			comboBox4.BackColor = _c;
			comboBox5.BackColor = _c;

			// The attribute grid has no single BackColor like the other controls, so its default
			// cell style is set instead.
			dgAttributes.DefaultCellStyle.BackColor = _c;
		}

		#endregion

		#region その他コンボボックス
		
		private void comboBox2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The encoding flag is raised only when a document is loaded.
			if(!m_XmlEdit.Empty)
			{
				encodingChanged = true;
			}
		}
		
		/// <summary>
		/// エンコード設定変更のダイアログ表示
		/// </summary>
		private void comboBox2_Leave(object sender, System.EventArgs e)
		{
			if(encodingChanged)
			{
				DialogResult result = 
					MessageBox.Show(
					"エンコーディングを変更しますか？",
					"確認",
					MessageBoxButtons.OKCancel,
					MessageBoxIcon.Warning);

				// OK applies the new encoding through UpdateDeclaration, and Cancel restores the
				// declaration controls through UpdateDeclarationView. The flag is cleared either
				// way.
				if(result == DialogResult.OK)
				{
					UpdateDeclaration();
				}
				else
				{
					UpdateDeclarationView();
				}

				encodingChanged = false;
			}
		}

		#endregion
		#region ツリービュー右クリックメニュー

		private void miMoveUp_Click(object sender, EventArgs e)
		{
			// The original node is removed after the parent is selected, so the copy made here is
			// the one that gets pasted. If selecting the parent or removing the node fails,
			// nothing further happens.
			m_XmlEdit.CopySelectedNode(false);

			// 複製する前に親ノードの下位にあるノードを特定しておく。
			// 親ノードの在処選択に移るとselectedNodeの指す先が切り替わる。
			XmlNode insertedNode     = m_XmlEdit.SelectedNode;

			if(m_XmlEdit.SelectParentNode() && m_XmlEdit.RemoveNode(insertedNode))
			{
				// INSERT_NEXT relative to the parent makes the node the parent's next sibling. For
				// example, with parent P holding child C, C ends up directly after P, one level
				// higher.
				if(m_XmlEdit.PasteSelectedNode(InsertType.INSERT_NEXT, false))
				{
					changed = true;
					UpdateView();
										
					treeView1.SelectNode(m_XmlEdit.SelectedNode);
				
					// ツリービューの次隣のジャンクションに子ノードを加える。
					treeView1.AddXmlNodeNext(m_XmlEdit.SelectedNode.NextSibling, conf.vwExpandTreeAtLoad);

					// 次隣のノード上にフォーカスを移動
					treeView1.SelectNode(m_XmlEdit.SelectedNode.NextSibling);

					UpdateTextView();
					treeView1_AfterSelect(null,null);
				}
				else
				{
					// A failed paste leaves the node removed, so an Undo is attempted to restore
					// it.
					if(m_XmlEdit.Undo())
					{
						UpdateViewAfterUndoRedo();
					}
				}
			}
		}

		private void miMoveDown_Click(object sender, EventArgs e)
		{
			// The previous sibling becomes the target, and INSERT_AFTER places the copy as its
			// last child. For example, with siblings A then B and B selected, B becomes A's last
			// child, one level deeper.
			m_XmlEdit.CopySelectedNode(false);

			// 複製する前に親ノードの下位にあるノードを特定しておく。
			// 親ノードの在処選択に移るとselectedNodeの指す先が切り替わる。
			XmlNode basedNode        = m_XmlEdit.SelectedNode;
			TreeNode movingTreeNode  = treeView1.SelectedNode;
			
            if(m_XmlEdit.SelectPrevNode() && m_XmlEdit.RemoveNode(basedNode))
			{
				if(m_XmlEdit.PasteSelectedNode(InsertType.INSERT_AFTER, false))
				{
					changed = true;
					UpdateView();

                    // カレントのツリーノードを移動
					treeView1.SelectNode(m_XmlEdit.SelectedNode);
					// The target's tree branch is rebuilt to include the moved node, and the old
					// tree node is removed separately, because the tree view is not rebuilt as a
					// whole.
					treeView1.UpdateSelectedNode(m_XmlEdit.SelectedNode, conf.vwExpandTreeAtLoad);
					treeView1.RemoveNode(movingTreeNode);

					// The moved node is A's last child, so selecting LastChild puts focus back on
					// it.
					if(m_XmlEdit.SelectedNode.LastChild != null)
					{
						// 子ノードが存在するならば最後の子ノードにフォーカスを移動する
						treeView1.SelectNode(m_XmlEdit.SelectedNode.LastChild);
					}

					UpdateTextView();
					treeView1_AfterSelect(null,null);
				}
				else
				{
					if(m_XmlEdit.Undo())
					{
						UpdateViewAfterUndoRedo();
					}
				}
			}
		}

		private void miMovePrev_Click(object sender, EventArgs e)
		{
			m_XmlEdit.CopySelectedNode(false);
			XmlNode insertedNode = m_XmlEdit.SelectedNode;

			// The copy is pasted with INSERT_PREV before the previous sibling. For example,
			// siblings A then B with B selected become B then A.
			if(m_XmlEdit.SelectPrevNode() && m_XmlEdit.RemoveNode(insertedNode))
			{
				if(m_XmlEdit.PasteSelectedNode(InsertType.INSERT_PREV, false))
				{
					changed = true;
					UpdateView();

					// 選択ノードの一つ前に子ノードを加える。
					treeView1.AddXmlNodePrev(m_XmlEdit.SelectedNode.PreviousSibling, conf.vwExpandTreeAtLoad);

					// 前のノード上にフォーカスを変更
					treeView1.SelectNode(m_XmlEdit.SelectedNode.PreviousSibling);

					UpdateTextView();
					treeView1_AfterSelect(null,null);
				}
				else
				{
					if(m_XmlEdit.Undo())
					{
						UpdateViewAfterUndoRedo();
					}
				}
			}
		
		}

		private void miMoveNext_Click(object sender, EventArgs e)
		{
			// 選択中のXmlNodeを複製する
			m_XmlEdit.CopySelectedNode(false);
			XmlNode insertedNode = m_XmlEdit.SelectedNode;

			// 選択中のノードを次の位置に移動
			if(m_XmlEdit.SelectNextNode() && m_XmlEdit.RemoveNode(insertedNode))
			{
				// 選択中のノードに複製したノードを貼り付ける
				if(m_XmlEdit.PasteSelectedNode(InsertType.INSERT_NEXT, false))
				{
					changed = true;
					UpdateView();
				
					// 選択ノードの次隣のジャンクションに子ノードを加える
					treeView1.AddXmlNodeNext(m_XmlEdit.SelectedNode.NextSibling, conf.vwExpandTreeAtLoad);

					// 次隣のノード上にフォーカスを変更
					treeView1.SelectNode(m_XmlEdit.SelectedNode.NextSibling);

					UpdateTextView();
					treeView1_AfterSelect(null,null);
				}
				else
				{
					if(m_XmlEdit.Undo())
					{
						UpdateViewAfterUndoRedo();
					}
				}
			}
		}

		#endregion
		
		#region テキストビューリーブ・エンター

		private void textBox1_Enter(object sender, EventArgs e)
		{
			// Each of these Enter handlers only calls Focus on the control being entered.
			textBox1.Focus();
		}

		private void comboBox5_Enter(object sender, EventArgs e)
		{
			comboBox5.Focus();
		}

		private void comboBox4_Enter(object sender, EventArgs e)
		{
			comboBox4.Focus();
		}

		private void textBox2_Enter(object sender, EventArgs e)
		{
			textBox2.Focus();
		}

		#endregion
	}
	#endregion
}
