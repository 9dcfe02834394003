/*
 * Implements main-window actions of an XML editor whose document lives in m_XmlEdit: page setup,
 * the search, replace, XGrep and TGrep dialogs, a save prompt on close, committing edits from the
 * tag, text and attribute panes back into the document, inserting text, comment, CDATA,
 * processing-instruction and element nodes around the selected node, and enabling cut, copy and
 * delete by node type. After a successful change the handlers set changed and refresh the tree,
 * the source view and UpdateView. The source view is rebuilt on a worker thread that appends the
 * text in chunks through Invoke, then posts an optional RTF recolouring pass. Double-clicking the
 * tree moves the source-view caret to the selected element by counting same-key tags at each
 * ancestor level, and the caret handler reports line, column, offset and the encoded bytes of the
 * character under the caret.
 */
using System;
using System.Threading;
using System.Security.Cryptography.X509Certificates;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Resources;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Data;
using System.Collections.Specialized;
using System.Drawing.Printing;
using System.Text;
using Microsoft.Win32;


namespace xml {
    /// <summary>
    /// Form1 の概要の説明です。
    /// </summary>
    public partial class Form1
        : System.Windows.Forms.Form, IXmlSearchHost, ITextSearchHost
    {
        /// <summary>
        /// The margins are kept in hundredths of an inch. EnableMetric has the dialog convert the
        /// millimetres it shows on metric systems to and from that unit, so OK with nothing
        /// changed leaves the margins as they were.
        /// </summary>
        private void menuItemPageSetup_Click(object sender, System.EventArgs e) {

            // The dialog is bound to printDocument1, so the margins and paper it edits are that
            // document's default page settings. The dialog result is not inspected; whatever the
            // dialog accepted is already held by printDocument1.
            PageSetupDialog PD = new PageSetupDialog();

            PD.Document = printDocument1;
            PD.EnableMetric = true;
            // Displays the dialog box. 
            PD.ShowDialog();

        }

        // 「編集」メニュー「検索(F)」－「検索(D)」クリック
        private void miSearch_Click(object sender, System.EventArgs e) {
            // A single search dialog is kept per window and recreated only when it was never made
            // or has been closed and disposed. Setting Owner keeps it above the main form and
            // minimizes it along with the form.
            if (searchDlg == null || searchDlg.IsDisposed) {
                searchDlg = new SearchDialogEx(this);
                searchDlg.Owner = this;
            }

            // The dialog is re-centred over the main form on every show. For example, with the
            // form at X = 100 and 800 wide and the dialog 400 wide, the dialog lands at X = 100 +
            // (800 - 400) / 2 = 300; Y is worked out the same way from the heights.
            searchDlg.Location = new Point(
                this.Location.X + (this.Width - searchDlg.Width) / 2,
                this.Location.Y + (this.Height - searchDlg.Height) / 2);

            searchDlg.Show();
        }

        // 「編集」メニュー「検索(F)」－「置換(R)」クリック
        private void menuEditReplace_Click(object sender, System.EventArgs e) {
            if (searchDlg == null || searchDlg.IsDisposed) {
                searchDlg = new SearchDialogEx(this);
                searchDlg.Owner = this;
            }
            // Search and replace share one dialog instance. This handler differs from
            // miSearch_Click only in this call, which switches the shared dialog into replace mode
            // before it is positioned and shown.
            searchDlg.ChangeReplaceMode();
            searchDlg.Location = new Point(
                this.Location.X + (this.Width - searchDlg.Width) / 2,
                this.Location.Y + (this.Height - searchDlg.Height) / 2);
            searchDlg.Show();
        }

        /// <summary>
        /// Returns false when the caller must abort: the user chose Cancel, or the Save As dialog
        /// was cancelled. It returns true when nothing is unsaved, when the user chose No, or after
        /// a save. A file name that exists on disk is saved in place; otherwise the parameterless
        /// SaveFile asks for a name.
        /// </summary>
        bool SaveBeforeClose() {
            if (changed) { // 文書に未保存の変更点がある場合
                DialogResult result = MessageBox.Show("未保存の文書が残っています。保存しますか？", "確認", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (result == DialogResult.Cancel) {
                    return false;
                } else if (result == DialogResult.Yes) {
                    string path = m_XmlEdit.FileName;
                    if (File.Exists(path)) {
                        SaveFile(path);
                    } else if (!SaveFile()) { // 名前をつけて保存ダイアログが出てキャンセルされた場合
                        return false;
                    }
                }
            }
            return true;
        }

        private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            // Closing is cancelled only when SaveBeforeClose reports that the user backed out, so
            // unsaved edits survive a cancelled prompt.
            if (!SaveBeforeClose()) {
                e.Cancel = true;
                return;
            }
            e.Cancel = false;
        }

        /// <summary>
        /// The menu check, the toolbar button and conf.opAutoUpdate are always flipped together,
        /// which keeps the two controls in step with the flag. UpdateText, UpdateTag and
        /// UpdateAttributes read that flag.
        /// </summary>
        private void miModeAutoNodeUpdate_Click(object sender, System.EventArgs e) {
            if (miModeAutoNodeUpdate.Checked) {
                miModeAutoNodeUpdate.Checked = false;
                tsbAutoMode.Checked = false;
                conf.opAutoUpdate = false;
            } else {
                miModeAutoNodeUpdate.Checked = true;
                tsbAutoMode.Checked = true;
                conf.opAutoUpdate = true;
            }
        }

        private void richTextBox2_Leave(object sender, System.EventArgs e) {
            // Leaving the text pane is the point at which its edits are written back into the
            // document.
            UpdateText();
        }

        /// <summary>
        /// Text is written back only when auto update and opReadNode are both on, a document is
        /// loaded, and textChanged was set since the last commit. textChanged is cleared on every
        /// call, so an edit skipped here is not retried on a later leave.
        /// </summary>
        void UpdateText() {
            if (conf.opAutoUpdate && conf.opReadNode && !m_XmlEdit.Empty && textChanged) {
                UpdateSelectedElement();
            }
            textChanged = false;
        }


        private void textBox1_Leave(object sender, System.EventArgs e) {
            UpdateTag();
        }

        /// <summary>
        /// Renames the selected element to the tag box text while keeping the currently selected
        /// namespace prefix and URI. On success it marks the document changed, refreshes the view,
        /// the selected tree node and the source view. On failure it refreshes the tree entry for
        /// the parent of the selected node. tagChanged is cleared in both cases.
        /// </summary>
        void UpdateTag() {
            if (conf.opAutoUpdate && conf.opReadNode && !m_XmlEdit.Empty && tagChanged) {
                string NamespaceURI = GetSelectedNamespaceURI();
                string NamespacePrefix = GetSelectedNamespacePrefix();

                if (m_XmlEdit.UpdateTagName(textBox1.Text, NamespacePrefix, NamespaceURI)) {
                    changed = true;
                    UpdateView();
                    treeView1.UpdateSelectedNode(m_XmlEdit.SelectedNode, conf.vwExpandTreeAtLoad);
                    UpdateTextView();
                } else {
                    if (m_XmlEdit.SelectedNode != null) {
                        treeView1.UpdateSelectedNodeParentOnlyTag(m_XmlEdit.SelectedNode.ParentNode);
                    }
                }

            }
            tagChanged = false;
        }

        #region DataGrid



        // 「編集」メニュー等でのショートカット利用と、DataGrid内での編集が競合しているため、対処しています。
        private void RemoveUserShortcutsForDataGrid() {
            // Each menu shortcut is stored in its item's Tag before being cleared, so the grid
            // receives keys such as the copy and undo combinations. The check on miCut means a
            // second Enter without a Leave does not overwrite the saved keys with Keys.None.
            if(miCut.ShortcutKeys != Keys.None) {
                miCut.Tag = miCut.ShortcutKeys;
                miCut.ShortcutKeys = Keys.None;
                miCopy.Tag = miCopy.ShortcutKeys;
                miCopy.ShortcutKeys = Keys.None;
                miPasteNext.Tag = miPasteNext.ShortcutKeys;
                miPasteNext.ShortcutKeys = Keys.None;
                miUndo.Tag = miUndo.ShortcutKeys;
                miUndo.ShortcutKeys = Keys.None;
                miRedo.Tag = miRedo.ShortcutKeys;
                miRedo.ShortcutKeys = Keys.None;
            }
        }

        /// <summary>
        /// Must run after RemoveUserShortcutsForDataGrid. Each Tag is expected to hold the boxed
        /// Keys value that was saved there, and it is unboxed back into the shortcut.
        /// </summary>
        private void RestoreUserShortcutsForDataGrid() {
            miCut.ShortcutKeys = (Keys)miCut.Tag;
            miCopy.ShortcutKeys = (Keys)miCopy.Tag;
            miPasteNext.ShortcutKeys = (Keys)miPasteNext.Tag;
            miUndo.ShortcutKeys = (Keys)miUndo.Tag;
            miRedo.ShortcutKeys = (Keys)miRedo.Tag;
        }

        private void dgAttributes_Enter(object sender, System.EventArgs e) {
            // Enter and Leave form a pair: shortcuts are removed while the attribute grid has
            // focus and are restored when it loses focus.
            RemoveUserShortcutsForDataGrid();
        }

        private void dgAttributes_Leave(object sender, System.EventArgs e) {
            // Shortcuts are restored before the attribute commit, so they are back even if the
            // commit path returns early.
            RestoreUserShortcutsForDataGrid();
            UpdateAttributes();
        }

        /// <summary>
        /// Uses the same commit rule as UpdateText, with an extra guard for conf being null;
        /// attChanged is cleared whether or not a commit happened.
        /// </summary>
        void UpdateAttributes() {
            if (conf != null) {
                if (conf.opAutoUpdate && conf.opReadNode && attChanged && !m_XmlEdit.Empty) {
                    UpdateSelectedElement();
                }
            }
            attChanged = false;
        }
        #endregion



        private void menuItemNewWindow_Click(object sender, System.EventArgs e) {
            OpenNewApp();
        }

        private void OpenNewApp() {
            // This overload opens an empty window by passing an empty path through the file
            // overload.
            OpenNewApp("");
        }

        /// <summary>
        /// Starts a fresh instance of this same executable directly, without the shell. The path is
        /// wrapped in quotes so that a path with spaces reaches the new instance as one argument.
        /// </summary>
        private void OpenNewApp(string file) {
            Process process = new Process();
            process.StartInfo.FileName = Application.ExecutablePath;
            process.StartInfo.Arguments = "\"" + file + "\"";
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = false;
            process.StartInfo.RedirectStandardOutput = false;
            process.Start();
        }



        private void menuScriptCheck_Click(object sender, System.EventArgs e) {
            // Asks for a check-definition file, builds an XmlCheckManager from it and runs it
            // against the document held in memory, not against a file on disk.
            OpenFileDialog fileDlg = CreateOpenFileDialog();
            DialogResult result = fileDlg.ShowDialog();

            if (result != DialogResult.OK) {
                return;
            }

            DotNetExtender.XmlCheck.XmlCheckManager xcMgr = new DotNetExtender.XmlCheck.XmlCheckManager(fileDlg.FileName);

            xcMgr.Check(m_XmlEdit.XmlDoc);
        }

        private void miXGrep_Click(object sender, System.EventArgs e) {
            // Uses the same lazy pattern as the search dialog: a new XGrep dialog is built when
            // none exists or the old one was disposed.
            if (xgrepDlg == null) {
                xgrepDlg = new DotNetExtender.Form.XGrepDialog();
                xgrepDlg.Owner = this;
            } else if (xgrepDlg.IsDisposed) {
                xgrepDlg = new DotNetExtender.Form.XGrepDialog();
                xgrepDlg.Owner = this;
            }
            xgrepDlg.Show();
        }

        private void menuCopyXPath_Click(object sender, System.EventArgs e) {
            // Puts the XPath that m_XmlEdit builds for the selected node on the clipboard.
            Clipboard.SetDataObject(m_XmlEdit.GetXPath());
        }

        // 「編集(O)」メニュー「要素の前にテキストを挿入(X)」クリック
        private void menuEditInsBeText_Click(object sender, System.EventArgs e) {
            // Every insert-before handler follows this shape. The name argument is null for text,
            // comment and CDATA nodes. On success the selected tree node is refreshed, then the
            // source view, then changed is set and the window view updated. On failure only the
            // tree entry for the parent of the selected node is refreshed.
            if (m_XmlEdit.InsertChildTextBefore(null, richTextBox2.Text, XmlNodeType.Text)) {
                treeView1.UpdateSelectedNode(m_XmlEdit.SelectedNode, conf.vwExpandTreeAtLoad);
                UpdateTextView();
                changed = true;
                UpdateView();
            } else {
                if (m_XmlEdit.SelectedNode != null) {
                    treeView1.UpdateSelectedNodeParentOnlyTag(m_XmlEdit.SelectedNode.ParentNode);
                }
            }
        }

        // 「編集(O)」メニュー「要素の前にコメント(O)」クリック
        private void menuEditInsBeComment_Click(object sender, System.EventArgs e) {
            if (m_XmlEdit.InsertChildTextBefore(null, richTextBox2.Text, XmlNodeType.Comment)) {
                treeView1.UpdateSelectedNode(m_XmlEdit.SelectedNode, conf.vwExpandTreeAtLoad);
                UpdateTextView();
                changed = true;
                UpdateView();
            } else {
                if (m_XmlEdit.SelectedNode != null) {
                    treeView1.UpdateSelectedNodeParentOnlyTag(m_XmlEdit.SelectedNode.ParentNode);
                }
            }
        }

        // 「編集(O)」メニュー「要素の前に CDATA(C)」クリック
        private void menuEditInsBeCDATA_Click(object sender, System.EventArgs e) {
            if (m_XmlEdit.InsertChildTextBefore(null, richTextBox2.Text, XmlNodeType.CDATA)) {
                treeView1.UpdateSelectedNode(m_XmlEdit.SelectedNode, conf.vwExpandTreeAtLoad);
                UpdateTextView();
                changed = true;
                UpdateView();
            } else {
                if (m_XmlEdit.SelectedNode != null) {
                    treeView1.UpdateSelectedNodeParentOnlyTag(m_XmlEdit.SelectedNode.ParentNode);
                }
            }
        }

        // 「編集(O)」メニュー「要素の前に処理命令(P)」クリック
        private void menuEditInsBeProcessingInstruction_Click(object sender, System.EventArgs e) {
            // For a processing instruction the tag box supplies the target name and the text pane
            // supplies its data; this is the only before-variant that reads textBox1.
            if (m_XmlEdit.InsertChildTextBefore(textBox1.Text, richTextBox2.Text, XmlNodeType.ProcessingInstruction)) {
                treeView1.UpdateSelectedNode(m_XmlEdit.SelectedNode, conf.vwExpandTreeAtLoad);
                UpdateTextView();
                changed = true;
                UpdateView();
            } else {
                if (m_XmlEdit.SelectedNode != null) {
                    treeView1.UpdateSelectedNodeParentOnlyTag(m_XmlEdit.SelectedNode.ParentNode);
                }
            }
        }

        // 「編集(O)」メニュー「要素の後にテキストを挿入(R)」クリック
        private void menuEditInsAfText_Click(object sender, System.EventArgs e) {
            // The insert-after handlers mirror the insert-before ones, calling
            // InsertChildTextAfter with the same arguments.
            if (m_XmlEdit.InsertChildTextAfter(null, richTextBox2.Text, XmlNodeType.Text)) {
                treeView1.UpdateSelectedNode(m_XmlEdit.SelectedNode, conf.vwExpandTreeAtLoad);
                UpdateTextView();
                changed = true;
                UpdateView();
            } else {
                if (m_XmlEdit.SelectedNode != null) {
                    treeView1.UpdateSelectedNodeParentOnlyTag(m_XmlEdit.SelectedNode.ParentNode);
                }
            }
        }

        // 「編集(O)」メニュー「要素の後にコメント(M)」項目のクリック
        private void menuEditInsAfComment_Click(object sender, System.EventArgs e) {
            if (m_XmlEdit.InsertChildTextAfter(null, richTextBox2.Text, XmlNodeType.Comment)) {
                treeView1.UpdateSelectedNode(m_XmlEdit.SelectedNode, conf.vwExpandTreeAtLoad);
                UpdateTextView();
                changed = true;
                UpdateView();
            } else {
                if (m_XmlEdit.SelectedNode != null) {
                    treeView1.UpdateSelectedNodeParentOnlyTag(m_XmlEdit.SelectedNode.ParentNode);
                }
            }
        }

        // 「編集(O)」メニュー「要素の後に CDATA(<)」項目のクリック
        private void menuEditInsAfCDATA_Click(object sender, System.EventArgs e) {
            if (m_XmlEdit.InsertChildTextAfter(null, richTextBox2.Text, XmlNodeType.CDATA)) {
                treeView1.UpdateSelectedNode(m_XmlEdit.SelectedNode, conf.vwExpandTreeAtLoad);
                UpdateTextView();
                changed = true;
                UpdateView();
            } else {
                if (m_XmlEdit.SelectedNode != null) {
                    treeView1.UpdateSelectedNodeParentOnlyTag(m_XmlEdit.SelectedNode.ParentNode);
                }
            }
        }

        // 「編集(O)」メニュー「要素の後に処理命令(Q)」項目のクリック
        private void menuEditInsAfProcessingInstruction_Click(object sender, System.EventArgs e) {
            // As with the before-variant, the tag box supplies the processing-instruction target
            // and the text pane supplies its data.
            if (m_XmlEdit.InsertChildTextAfter(textBox1.Text, richTextBox2.Text, XmlNodeType.ProcessingInstruction)) {
                treeView1.UpdateSelectedNode(m_XmlEdit.SelectedNode, conf.vwExpandTreeAtLoad);
                UpdateTextView();
                changed = true;
                UpdateView();
            } else {
                if (m_XmlEdit.SelectedNode != null) {
                    treeView1.UpdateSelectedNodeParentOnlyTag(m_XmlEdit.SelectedNode.ParentNode);
                }
            }
        }

        // 「編集(O)」メニュー「次の兄弟要素となる要素を挿入(N)」設定
        private void menuEditInsNxElement_Click(object sender, System.EventArgs e) {
            // The new element is built from the tag box, the text pane, the attribute grid and the
            // namespace currently selected.
            string NamespacePrefix = GetSelectedNamespacePrefix();
            string NamespaceURI = GetSelectedNamespaceURI();

            // On success the tree adds a node for SelectedNode.NextSibling, so this code relies on
            // SelectedNode still being the original node, with the inserted element right after
            // it. The closing treeView1_AfterSelect call reloads the editing panes from the tree's
            // selection.
            if (m_XmlEdit.InsertNextElement(textBox1.Text, richTextBox2.Text, GetAttributeTable(), NamespacePrefix, NamespaceURI)) {
                treeView1.AddXmlNodeNext(m_XmlEdit.SelectedNode.NextSibling, conf.vwExpandTreeAtLoad);
                UpdateTextView();
                changed = true;
                UpdateView();
                treeView1_AfterSelect(null, null);
            } else {
                if (m_XmlEdit.SelectedNode != null) {
                    treeView1.UpdateSelectedNodeParentOnlyTag(m_XmlEdit.SelectedNode.ParentNode);
                }
            }
        }

        // 「編集(O)」メニュー「後のテキストとして新しいテキストを挿入する(N)」クリック
        private void menuEditInsNxText_Click(object sender, System.EventArgs e) {
            // The insert-next text, comment, CDATA and processing-instruction handlers follow the
            // element handler's pattern: the new node is expected to be the next sibling of the
            // still-selected node, and the panes are reloaded afterwards.
            if (m_XmlEdit.InsertNextText(null, richTextBox2.Text, XmlNodeType.Text)) {
                treeView1.AddXmlNodeNext(m_XmlEdit.SelectedNode.NextSibling, conf.vwExpandTreeAtLoad);
                UpdateTextView();
                changed = true;
                UpdateView();
                treeView1_AfterSelect(null, null);
            } else {
                if (m_XmlEdit.SelectedNode != null) {
                    treeView1.UpdateSelectedNodeParentOnlyTag(m_XmlEdit.SelectedNode.ParentNode);
                }
            }
        }

        // 「編集(O)」メニュー「後のテキストとして新しいコメントを挿入する(M)」クリック
        private void menuEditInsNxComment_Click(object sender, System.EventArgs e) {
            if (m_XmlEdit.InsertNextText(null, richTextBox2.Text, XmlNodeType.Comment)) {
                treeView1.AddXmlNodeNext(m_XmlEdit.SelectedNode.NextSibling, conf.vwExpandTreeAtLoad);
                UpdateTextView();
                changed = true;
                UpdateView();
                treeView1_AfterSelect(null, null);
            } else {
                if (m_XmlEdit.SelectedNode != null) {
                    treeView1.UpdateSelectedNodeParentOnlyTag(m_XmlEdit.SelectedNode.ParentNode);
                }
            }
        }

        // 「編集(O)」メニュー「後のテキストとして新しい CDATA を挿入する(<)」項目のクリック
        private void menuEditInsNxCDATA_Click(object sender, System.EventArgs e) {
            if (m_XmlEdit.InsertNextText(null, richTextBox2.Text, XmlNodeType.CDATA)) {
                treeView1.AddXmlNodeNext(m_XmlEdit.SelectedNode.NextSibling, conf.vwExpandTreeAtLoad);
                UpdateTextView();
                changed = true;
                UpdateView();
                treeView1_AfterSelect(null, null);
            } else {
                if (m_XmlEdit.SelectedNode != null) {
                    treeView1.UpdateSelectedNodeParentOnlyTag(m_XmlEdit.SelectedNode.ParentNode);
                }
            }
        }

        // 「編集(O)」メニュー「後のテキストとして新しい処理命令を挿入する(P)」項目のクリック
        private void menuEditInsNxProcessingInstruction_Click(object sender, System.EventArgs e) {
            // Only the processing-instruction variant passes the tag box text, as its target name.
            if (m_XmlEdit.InsertNextText(textBox1.Text, richTextBox2.Text, XmlNodeType.ProcessingInstruction)) {
                treeView1.AddXmlNodeNext(m_XmlEdit.SelectedNode.NextSibling, conf.vwExpandTreeAtLoad);
                UpdateTextView();
                changed = true;
                UpdateView();
                treeView1_AfterSelect(null, null);
            } else {
                if (m_XmlEdit.SelectedNode != null) {
                    treeView1.UpdateSelectedNodeParentOnlyTag(m_XmlEdit.SelectedNode.ParentNode);
                }
            }
        }
        // 編集メニュー「カット」「コピー」「削除」のイネーブル／ディセーブル
        private void menuItem35_Select(object sender, System.EventArgs e) {
            // The rule is: an element enables cut, copy and delete; the document node enables cut
            // and copy but not delete; any other node type enables delete only. With nothing
            // selected, the items keep whatever state they had before.
            if (m_XmlEdit.SelectedNode == null) {
                return;
            }
            if (m_XmlEdit.SelectedNode.NodeType == XmlNodeType.Element) {
                menuEdit31.Enabled = true; 	// 「カット」
                menuEdit32.Enabled = true;		// 「コピー」
                menuEdit33.Enabled = true;		// 「削除」
            } else if (m_XmlEdit.SelectedNode.NodeType == XmlNodeType.Document) {
                menuEdit31.Enabled = true; 	// 「カット」
                menuEdit32.Enabled = true;		// 「コピー」
                menuEdit33.Enabled = false;		// 「削除」
            } else {
                menuEdit31.Enabled = false;	// 「カット」
                menuEdit32.Enabled = false;	// 「コピー」
                menuEdit33.Enabled = true;		// 「削除」
            }
        }

        // コンテキストメニュー１の「カット」「コピー」「削除」のイネーブル／ディセーブル
        private void contextMenu1_Popup(object sender, System.EventArgs e) {
            // This applies the same enable rule as the Edit menu to the first context menu's
            // items.
            if (m_XmlEdit.SelectedNode == null) {
                return;
            }
            if (m_XmlEdit.SelectedNode.NodeType == XmlNodeType.Element) {

                conMenu1Item21.Enabled = true;		// 「カット」
                conMenu1Item22.Enabled = true;		// 「コピー」
                conMenu1Item23.Enabled = true;		// 「削除」
            } else if (m_XmlEdit.SelectedNode.NodeType == XmlNodeType.Document) {
                conMenu1Item21.Enabled = true; 	// 「カット」
                conMenu1Item22.Enabled = true;		// 「コピー」
                conMenu1Item23.Enabled = false;		// 「削除」
            } else {
                conMenu1Item21.Enabled = false;	// 「カット」
                conMenu1Item22.Enabled = false;	// 「コピー」
                conMenu1Item23.Enabled = true;		// 「削除」
            }
        }

        // コンテキストメニュー２の「カット」「コピー」「削除」のイネーブル／ディセーブル
        private void contextMenu2_Popup(object sender, System.EventArgs e) {
            // This applies the same enable rule to the second context menu's items.
            if (m_XmlEdit.SelectedNode == null) {
                return;
            }
            if (m_XmlEdit.SelectedNode.NodeType == XmlNodeType.Element) {

                menuItem25.Enabled = true;		// 「カット」
                menuItem26.Enabled = true;		// 「コピー」
                menuItem8.Enabled = true;		// 「削除」
            } else if (m_XmlEdit.SelectedNode.NodeType == XmlNodeType.Document) {
                menuItem25.Enabled = true;		// 「カット」
                menuItem26.Enabled = true;		// 「コピー」
                menuItem8.Enabled = false;		// 「削除」
            } else {
                menuItem25.Enabled = false;		// 「カット」
                menuItem26.Enabled = false;		// 「コピー」
                menuItem8.Enabled = true;		// 「削除」
            }
        }

        private bool IsSourceViewEnable() {
            // The source view counts as shown whenever the second panel of splitContainer2 is not
            // collapsed.
            return (!splitContainer2.Panel2Collapsed);
        }

        /// <summary>
        /// The source view is rebuilt only when it is visible, which spares the text generation and
        /// threading work while it is hidden. srcChanged is cleared in both cases.
        /// </summary>
        private void UpdateTextView() {
            if (IsSourceViewEnable()) {
                ForceUpdateTextView();
            }
            srcChanged = false;
        }

        private void ForceUpdateTextView() {
            string sourceText;
            // The source view shows either the outer XML of the selected node or the full document
            // text, depending on conf.vwShowSelectedNodeOnly.
            if (conf.vwShowSelectedNodeOnly) {
                sourceText = m_XmlEdit.GetOuterXml();
            } else {
                sourceText = m_XmlEdit.GetXmlText();
            }
            ChangeTextViewColor(sourceText);
        }

        private void ChangeTextViewColor(string newText) {
            // Only one rebuild thread runs at a time. A live one is aborted before a new one
            // starts, so appends from two rebuilds never interleave in richTextBox1.
            if (sourceViewUpdateThread != null) {
                if (sourceViewUpdateThread.IsAlive) {
                    sourceViewUpdateThread.Abort();
                    sourceViewUpdateThread = null;
                }
            }
            sourceViewUpdateThread = new System.Threading.Thread(new ParameterizedThreadStart(ChangeTextViewColorThread));
            sourceViewUpdateThread.Start(newText);
        }
        #region ソースビュー内容更新

        /// <summary>
        /// Cuts the text into pieces of 7500 characters, with a shorter last piece. For example,
        /// 16000 characters give pieces of 7500, 7500 and 1000. An empty string gives an empty
        /// array, so nothing is appended.
        /// </summary>
        private string[] SplitString(string source) {
            List<string> list = new List<string>();

            int length = source.Length;
            int index = 0;
            int unit = 7500;

            while (index < length) {
                if (index + unit > length) {
                    unit = length - index;
                }
                list.Add(source.Substring(index, unit));
                index += unit;
            }
            return list.ToArray();
        }

        private void OnBeginSourceViewUpdate() {
            // The box is hidden and updates are suspended before it is cleared, so the chunked
            // appends do not repaint one by one. OnEndSourceViewUpdate undoes both steps and must
            // follow.
            richTextBox1.Visible = false;
            richTextBox1.BeginUpdate();
            richTextBox1.Clear();
        }

        private void OnEndSourceViewUpdate() {
            richTextBox1.EndUpdate();
            // The caret is put back at the start of the text once the rebuild finishes.
            richTextBox1.Select(0, 0);
            richTextBox1.Visible = true;
        }

        private void OnSourceViewAppend(string text) {
            richTextBox1.AppendText(text);
        }

        private void OnSourceViewUpdateRTF() {
            // Prefixes the box's current RTF with a header that defines colour 1 (blue) and colour
            // 2 (brown), then colours markup by plain text replacement. Brackets and quotes get
            // colour 1, tag and attribute names colour 2, and text and attribute values colour 0.
            string rtfText = @"{\rtf1\ansi\deff0{\fonttbl{\f0\fnil\fcharset128 MS UI Gothic;}}{\colortbl ;\red0\green0\blue255;\red165\green42\blue42;}\viewkind4\uc1\pard\cf1\lang1041\f0\fs18 " + richTextBox1.Rtf;
            // Colouring of the body starts after the prolog. If the first '<' opens "<?", startPos
            // moves past its '>'. A DOCTYPE found at or after that point moves startPos past the
            // DOCTYPE's '>'.
            int startPos = rtfText.IndexOf("<?");
            if (startPos >= 0 && rtfText.IndexOf("<") == startPos) {
                startPos = rtfText.IndexOf(">", startPos) + 1;
            } else {
                startPos = 0;
            }
            int docTypePos = rtfText.IndexOf("<!DOCTYPE");
            if (docTypePos >= startPos) {
                startPos = rtfText.IndexOf(">", docTypePos) + 1;
            }

            StringBuilder sb1 = new StringBuilder(rtfText);

            if (conf.vwSourceViewBold) {
                // '="' is replaced before the lone '"', so the quote that opens a value is
                // coloured and the value itself falls back to colour 0. All these replacements
                // insert text only at or after startPos, so indexes below startPos stay valid for
                // the prolog pass further down.
                sb1.Replace("<", @"\b0\cf1<\cf2 ", startPos, sb1.Length - startPos);
                sb1.Replace(">", @"\cf1>\cf0\b ", startPos, sb1.Length - startPos);
                sb1.Replace("=\"", @"\cf1=""\cf0\b ", startPos, sb1.Length - startPos);
                sb1.Replace("\"", @"\cf1\b0""\cf2 ", startPos, sb1.Length - startPos);
            } else {
                sb1.Replace("<", @"\cf1<\cf2 ", startPos, sb1.Length - startPos);
                sb1.Replace(">", @"\cf1>\cf0 ", startPos, sb1.Length - startPos);
                sb1.Replace("=\"", @"\cf1=""\cf0 ", startPos, sb1.Length - startPos);
                sb1.Replace("\"", @"\cf1""\cf2 ", startPos, sb1.Length - startPos);
            }

            // This moves the slash of an end tag ("</a") and of an empty element ("/>") into
            // bracket colour instead of name colour.
            sb1.Replace(@"<\cf2 /", @"</\cf2 ", startPos, sb1.Length - startPos);
            sb1.Replace(@"/\cf1>", @"\cf1/>", startPos, sb1.Length - startPos);

            if (startPos > 0) {
                // Only the prolog part before startPos is touched here: the XML declaration and
                // DOCTYPE are coloured 1, with a reset to colour 0 after the '>' characters inside
                // that range.
                sb1.Replace("<?xml", @"\cf1<?xml", 0, startPos - 1);
                sb1.Replace("<!DOCTYPE", @"\cf1<!DOCTYPE", 0, startPos - 1);
                sb1.Replace(">", @">\cf0", 0, startPos - 1);
            }

            // Strips the name-colour codes inside "<?...>" and "<!...>" found in the body. For
            // example, a comment comes out of the earlier passes as "\cf1<\cf2 !-- c --\cf1>\cf0
            // ", and the regex turns it into "\cf1<!-- c -->\cf0 ", so the whole comment shows in
            // colour 1. The match is greedy, so it runs to the last "\cf1>" on the same RTF line.
            Regex re = new Regex(@"(<)\\cf2 ([?!].*[\?]?)\\cf1(>)");
            rtfText = re.Replace(sb1.ToString(), "$1$2$3");

            richTextBox1.Rtf = rtfText;
            richTextBox1.Select(0, 0);

        }

        /// <summary>
        /// Runs on the worker thread. Each Invoke waits for the UI thread to finish that step, and
        /// Sleep(0) yields between chunks.
        /// </summary>
        private void ChangeTextViewColorThread(Object o) {
            string sourceText = (string)o;
            string[] sources = SplitString(sourceText);

            richTextBox1.Invoke(new BeginSourceViewUpdateDelegate(OnBeginSourceViewUpdate));
            foreach (string t in sources) {
                Thread.Sleep(0);
                richTextBox1.Invoke(new SourceViewAppendDelegate(OnSourceViewAppend), new object[] { t });
            }
            richTextBox1.Invoke(new EndSourceViewUpdateDelegate(OnEndSourceViewUpdate));

            // Colouring is skipped when it is disabled or the text is longer than the threshold;
            // for example, a threshold of 100000 and a text of 120000 characters leave the view as
            // plain text.
            if (!(conf.vwSourceViewColor && sourceText.Length <= conf.vwSourceViewColorThresholdLength)) {
                return;
            }

            // BeginInvoke queues the recolouring on the UI thread, and this thread ends without
            // waiting for it to finish.
            richTextBox1.BeginInvoke(new SourceViewUpdateRTFDelegate(OnSourceViewUpdateRTF));

        }
        #endregion

        #region TGREP

        private void menuToolTGrep_Click(object sender, System.EventArgs e) {
            // Uses the same lazy create-or-recreate pattern as the XGrep dialog.
            if (TGrepDlg == null) {
                TGrepDlg = new DotNetExtender.Form.TGrepDialog();
                TGrepDlg.Owner = this;
            } else if (TGrepDlg.IsDisposed) {
                TGrepDlg = new DotNetExtender.Form.TGrepDialog();
                TGrepDlg.Owner = this;
            }
            TGrepDlg.Show();
        }

        #endregion

        // Source View のキャレット位置の変化を検出して、カーソル位置と文字コードを表示する
        private void richTextBox1_SelectionChanged(object sender, System.EventArgs e) {

            // ソースビューが表示していなければコードの処理の実行をやめる
            if (!conf.vwSourceViewStatus) {
                return;
            }

            // Row, column and offset are shown 1-based, separated by ideographic spaces.
            int start = richTextBox1.SelectionStart;
            int col = richTextBox1.SelectedColIndex;
            toolStripStatusLabel2.Text = (richTextBox1.SelectedRowIndex + 1) + "行\u3000" + (col + 1) + "桁\u3000" + (start + 1) + "文字";

            // A caret at the very end of the text has no character under it, so the byte display
            // is cleared instead.
            if (richTextBox1.Text.Length > start && richTextBox1.Text.Length > 0) {
                System.Text.Encoding encoding = m_XmlEdit.Encoding;
                if (encoding == null) return;
                // The character under the caret is encoded into an 8-byte buffer. Each non-zero
                // byte is appended as hex with no zero padding, so a byte of 0x0A shows as "a" and
                // zero bytes are left out.
                byte[] encodedBytes = new byte[8];
                encoding.GetBytes(richTextBox1.Text, start, 1, encodedBytes, 0);
                string result = "";
                foreach (byte b in encodedBytes) {
                    if (b != 0) {
                        result += Convert.ToString(b, 16);
                    }
                }
                // ISO-2022-JP (code page 50220) wraps a double-byte character in 3-byte escape
                // sequences, 6 hex digits each. For example, ESC $ B then two bytes then ESC ( B
                // gives "1b2442" + 4 digits + "1b2842", and the outer 6 digits are cut from each
                // end. UTF-7 (code page 65000) wraps a character in '+' and '-', "2b" and "2d", so
                // 2 digits are cut from each end.
                if (encoding.CodePage == 50220) {
                    if (result.Length > 12) {
                        result = result.Remove(0, 6);
                        result = result.Remove(result.Length - 6, 6);
                    }
                } else if (encoding.CodePage == 65000) {
                    if (result.Length > 8) {
                        result = result.Remove(0, 2);
                        result = result.Remove(result.Length - 2, 2);
                    }
                }

                toolStripStatusLabel3.Text = result;

            } else {
                toolStripStatusLabel3.Text = "";
            }
        }

        // ツリー上でダブルクリックで、テキストビューで
        // 該当する要素タグを検索する関数
        private void FindRTB() {
            // Only elements that have a parent are searched. Nodes of any other type leave the
            // caret where it is.
            XmlNode node = m_XmlEdit.SelectedNode;
            if (node == null) return;
            if (node.NodeType != XmlNodeType.Element) return;
            if (node.ParentNode == null) return;

            // The list runs from the selected node up to the top-level element, so the loop below
            // walks it from the end, outermost level first.
            StringCollection scoll = GetXmlNodeListToRoot(node);
            string[] ss;
            int count = 0;
            string key;

            string[] rtbLines = richTextBox1.Lines;
            int pos = 0;
            int org = 0;
            int tpos = 0;
            int startPos = 0;

            for (int i = scoll.Count; i > 0; i--) {
                ss = scoll[i - 1].Split(',');
                key = ss[0];
                count = int.Parse(ss[1]);

                toolStripProgressBar1.Minimum = 0;
                toolStripProgressBar1.Maximum = count;
                toolStripProgressBar1.Value = 0;
                startPos = 0;

                while (count > 0) {
                    // Once the lines run out, the remaining counts are used up without moving pos.
                    if (tpos < rtbLines.Length) {
                        org = FindFirst(key, rtbLines[tpos], startPos);
                        startPos = org;

                        // 見つかった
                        if (org >= 0) {
                            if (i == 1 && count == 1) {
                                pos += startPos;
                            } else if (count == 1) {
                                pos += rtbLines[tpos].Length + 1;
                                tpos++;
                            } else {
                                startPos++;
                            }
                        } else {//行移動
                            startPos = 0;
                            pos += rtbLines[tpos].Length + 1;
                            tpos++;
                            continue;
                        }
                    }
                    toolStripProgressBar1.Increment(1);

                    count--;
                }
            }
            // A pos of zero leaves the caret and focus unchanged. The progress bar is reset
            // afterwards either way.
            if (pos > 0) {
                richTextBox1.Focus();
                richTextBox1.SelectionStart = pos;
            }
            toolStripProgressBar1.Value = 0;
        }

        private void treeView1_DoubleClick(object sender, System.EventArgs e) {
            FindRTB();
        }

        /// <summary>
        /// Returns the index in target where key starts at or after startPos, or -1 when the line
        /// is empty or the end is reached first. For key "&lt;a" and target " &lt;a&gt;", the space
        /// mismatches at 0, then '&lt;' and 'a' match at 1 and 2, and 2 - 1 = 1 is returned.
        /// </summary>
        private int FindFirst(string key, string target, int startPos) {
            if (target == "") {
                return -1;
            }

            char[] keya = key.ToCharArray();
            int tpos = startPos;
            do {
                for (int i = 0; i < keya.Length; i++) {
                    if (keya[i] != target[tpos]) {
                        break;
                    } else {
                        if (i == keya.Length - 1) {

                            return tpos - i;
                        }
                    }
                    tpos++;

                    if (tpos >= target.Length) {
                        return -1;
                    }
                }
                tpos++;
            } while (tpos < target.Length);
            return -1;
        }

        /// <summary>
        /// Tries MatchFirst at each position from startPos onward and returns the first position
        /// that does not give -1. A startPos at or past the end still gets one MatchFirst call,
        /// which returns -1 from its length check.
        /// </summary>
        private int FindFirst2(string key, string target, int startPos) {

            key.ToCharArray();
            int tpos = startPos;
            do {
                int a = MatchFirst(key, target, tpos);
                if (a == -1) {
                    tpos++;
                } else {
                    return tpos;
                }
            } while (tpos < target.Length);
            return -1;
        }

        /// <summary>
        /// The length check comes first, so every later index into target is in range. The first
        /// character is checked, then the last, then the middle, and any mismatch returns -1.
        /// </summary>
        private int MatchFirst(string key, string target, int index) {
            int keyLength = key.Length;

            // 文字数が足りないので全体で比較できない
            if (index + keyLength > target.Length) {
                return -1;
            }

            // 先頭が違うのだから否
            if (key[0] != target[index]) {
                return -1;
            }

            // 先頭（だけ）があっているので先頭（だけ）にマッチしていると判定する
            // ここで先頭と比較するのは、keyの最後の文字が取得できてしまうので
            // 先頭価厳密に比較できるのであれば、ここははずしても処理上は問題ない。
            if (keyLength == 1) {
                return 0;
            }

            // 最後の文字の比較
            if (key[keyLength - 1] != target[index + keyLength - 1]) {
                return -1;
            }

            // On success the result is keyLength - 1 for keys of two or more characters (2 for
            // "<a>"), or 0 for a one-character key. Callers only test it against -1.
            int i = 1;
            for (; i < keyLength - 1; i++) {
                if (key[i] != target[index + i]) {
                    return -1;
                }
            }
            // 比較に成功したので文字数を返す。
            return i;
        }
        // get the List of nodes of root and ancestors to the current node.
        private StringCollection GetXmlNodeListToRoot(XmlNode node) {
            // Each entry is "key,ordinal", starting at the given node and ending at the element
            // whose parent is the document. FindRTB splits each entry on the comma.
            int i;
            StringCollection coll = new StringCollection();

            do {
                i = GetXmlNodeIndex(node);
                coll.Add(GetXmlNodeKeyString(node) + "," + i);
                node = node.ParentNode;
            } while (node.NodeType != XmlNodeType.Document);
            return coll;
        }

        /// <summary>
        /// Counts preceding siblings with the same key string, starting from 1. For siblings a, b,
        /// a and a selected last a, the result is 3. A top-level element always gets 1.
        /// </summary>
        private int GetXmlNodeIndex(XmlNode node) {
            int r = 1;
            XmlNode c = node;
            string key = GetXmlNodeKeyString(node);

            if (node.ParentNode.NodeType == XmlNodeType.Document) {
                return r;
            }

            while (true) {
                c = c.PreviousSibling;
                if (c == null) {
                    break;
                }
                if (key == GetXmlNodeKeyString(c)) {
                    r++;
                }
            }
            return r;
        }
    }
}
