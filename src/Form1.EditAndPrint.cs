/*
 * Runs the editor form's commands for editing, files, views and printing: Base64 encoding into the
 * node editor, loading plain text, dropping files or tree nodes, inserting and pasting nodes,
 * saving, undo and redo, pane and font options, and printing the source text page by page. Each
 * handler that changes a node calls an operation on m_XmlEdit. On success it sets changed, calls
 * UpdateView to refresh the title, declaration, namespace lists and status bar, then refreshes the
 * tree, UpdateTextView and treeView1_AfterSelect; on failure it repairs the tree tags from the
 * selected node's parent. Cut, copy, paste, undo and redo act first on whichever text control has
 * focus, and only then on the XML document. Printing shares fields across events: BeginPrint
 * resets the reader, buffer and carried-over line, and PrintPage uses them up one page at a time.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace xml {
    /// <summary>
    /// Form1 の概要の説明です。
    /// </summary>
    public partial class Form1 : System.Windows.Forms.Form, IXmlSearchHost, ITextSearchHost {

        /// <summary>
        /// Base64エンコードを行う
        /// ファイルが指定された場合は文字コードに注意
        /// </summary>
        /// <param name="fileIn">true: ファイルをバイナリで読み込んで、Base64エンコードを行う</param>
        /// <param name="fileOut">true: エンコードした結果を設定済の文字コードでファイルに出力する</param>
        private void EncodeBase64(bool fileIn, bool fileOut) {
            string base64 = null;
            // The code page of this toolbar selection is used twice: as the encoding for the non-L
            // text path and as the encoding of the output file.
            DotNetExtender.VO.CharSetVO charSet = (DotNetExtender.VO.CharSetVO)toolStripComboBox1.SelectedItem;
            if (fileIn) {
                OpenFileDialog defOpenDialog = new OpenFileDialog();
                // Cancelling the open dialog returns before richTextBox2 or textChanged are
                // touched, so the node editor keeps its text.
                DialogResult retDialog = defOpenDialog.ShowDialog();
                if (retDialog != DialogResult.OK) {
                    return;
                }
                // The whole file is read in one call sized by fs.Length cast to int, and the raw
                // bytes are encoded without any character conversion. In file mode the selected
                // code page therefore matters only when fileOut writes the result.
                using (FileStream fs = new FileStream(defOpenDialog.FileName, FileMode.Open, FileAccess.Read)) {
                    BinaryReader br = new BinaryReader(fs);
                    byte[] buffer = br.ReadBytes((int)fs.Length);
                    base64 = DotNetExtender.Text.Base64.EncodeBinary(buffer);
                    br.Close();
                }
            } else {
                // In text mode the input is the current text of the node editor, and the result
                // replaces that same text further down.
                string source = richTextBox2.Text;
                // Base64L を有効にしていない場合は今まで通りの処理
                if (!conf.opBase64LProtocol) {
                    // Only this path receives the encoding of the selected code page, so the same
                    // text can give different Base64 here depending on the combo; the L variant is
                    // called with the text alone.
                    base64 = DotNetExtender.Text.Base64.EncodeStringFromBase64(source,
                        Encoding.GetEncoding(charSet.CodePage));
                } else { // L プロトコル
                    base64 = DotNetExtender.Text.Base64.EncodeStringFromBase64L(source);
                }
            }
            // The result overwrites the node editor in every mode, including file import, before
            // any output file is written.
            richTextBox2.Text = base64;
            // ノードエディット側のテキストを書き換えたので、textChanged フラグを立てないといけない。
            textChanged = true;
            // The output file is written only after the editor text has been replaced, so
            // cancelling the save dialog below still leaves the encoded text in the editor.
            if (fileOut) {
                // The dialog's own filter is saved and put back right after ShowDialog, so the
                // text-file filter applies only to this save.
                SaveFileDialog sDlg = CreateSaveFileDialog();
                string filter = sDlg.Filter;
                sDlg.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
                DialogResult retDialog = sDlg.ShowDialog();
                sDlg.Filter = filter;
                if (retDialog != DialogResult.OK) {
                    return;
                }
                // Passing false as the append flag overwrites any existing file. The text is
                // written in the same code page used for the non-L encoding, so the file bytes
                // match that choice.
                using (StreamWriter sw = new StreamWriter(
                    sDlg.FileName, false, Encoding.GetEncoding(charSet.CodePage))) {
                    sw.Write(base64);
                }
            }
        }

        /// <summary>
        /// ノードにあるBase64テキストをバイナリデータとしてファイル出力する
        /// </summary>
        private void menuEditB64Export_Click(object sender, EventArgs e) {
            DecodeBase64(true);
        }

        /// <summary>
        /// ファイルをBase64に変換してノードに貼り付ける
        /// </summary>
        private void menuEditB64Import_Click(object sender, EventArgs e) {
            // Import reads a file (fileIn true) and only places the Base64 text in the node editor
            // (fileOut false); the user commits it like any other edit.
            EncodeBase64(true, false);
        }

        /// <summary>
        /// XML以外のファイルを読み込む
        /// </summary>
        private void LoadPlainText(string path) {
            // Any exception from SetTextEncoding is shown and ends the load before
            // menuItemClose_Click runs, so a file that cannot be read leaves the open document as
            // it is.
            try {
                SetTextEncoding(path);
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The current document is closed first, and richTextBox1 is filled with the new text
            // only after that.
            menuItemClose_Click(null, null);
            // The true flag lets a byte order mark in the file take precedence over textEncoding
            // when the reader decodes the text.
            using (StreamReader sr = new StreamReader(path, textEncoding, true)) {
                richTextBox1.Text = sr.ReadToEnd();
            }
            // The document object takes the encoding, line separator, name and BOM flag found for
            // the file; UpdateView reads these back to set the title and the two status labels.
            m_XmlEdit.Encoding = textEncoding;
            m_XmlEdit.LineSeparator = lineSeparator;
            m_XmlEdit.FileName = path;
            m_XmlEdit.AppendBOM = BOM;
            UpdateView();
        }

        /// <summary>
        /// ドラッグ＆ドロップされたファイルを読み込む
        /// </summary>
        private void richTextBox1_DragDrop(object sender, DragEventArgs e) {
            // Only file drops are handled here; any other data dropped on the source view is
            // ignored.
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                string[] MovFiles = (string[])e.Data.GetData(DataFormats.FileDrop);
                // ひとつ目のファイルを読み込む
                LoadXmlFile(MovFiles[0]);
            }
        }

        /// <summary>
        /// ツリーにドラッグされたファイルを読み込む
        /// </summary>
        private void treeView1_DragDrop(object sender, DragEventArgs e) {
            // 描画効果を元に戻す
            if (beforeDragOverNode != null) {
                // The highlight from treeView1_DragOver is undone first, so the hovered node gets
                // the tree's colours back whatever the drop leads to.
                beforeDragOverNode.BackColor = treeView1.BackColor;
                beforeDragOverNode.ForeColor = treeView1.ForeColor;
            }
            // ツリーのノード移動
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false)) {
                TreeView tree = (TreeView)sender;
                // The drop position arrives in screen coordinates and has to be converted to the
                // tree's client coordinates before GetNodeAt can hit-test it.
                Point gcPos = tree.PointToClient(new Point(e.X, e.Y));
                TreeNode desNode = tree.GetNodeAt(gcPos);
                // A drop on empty space below the last node finds no target node and changes
                // nothing.
                if (desNode == null) {
                    return;
                }
                TreeNode srcNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
                // 移動先ノードは移動元ノードの子であってはならない
                TreeNode tNode = desNode;
                // Walks from the target up to the root. If the dragged node is the target or one
                // of its ancestors, the drop is refused, because a node cannot be placed inside
                // its own subtree.
                while (tNode != null) {
                    if (tNode.Equals(srcNode)) {
                        return;
                    }
                    tNode = tNode.Parent;
                }
                // 同一位置にドロップした場合は無視
                if (desNode.Equals(srcNode)) {
                    return;
                }
                // Selecting the target in the tree makes the parameterless GetXPath return the
                // target's path. The same path then becomes the document's insertion point through
                // SelectNode.
                tree.SelectedNode = desNode;
                string desXPath = treeView1.GetXPath();
                XmlNode desXmlNode = m_XmlEdit.GetXmlNode(desXPath);
                // The source XmlNode is looked up before anything is inserted, so it still refers
                // to the original node when a move removes it later.
                XmlNode srcXmlNode = m_XmlEdit.GetXmlNode(treeView1.GetXPath(srcNode));
                m_XmlEdit.SelectNode(desXPath);
                // The tree node's Tag holds its XmlNode. A clone is inserted, which leaves the
                // original in place until the move step deletes it.
                XmlNode copyXmlNode = ((XmlNode)srcNode.Tag).Clone();
                bool bRetInsert = false;
                // Bit 4 of KeyState is the Shift key. With Shift held the copy becomes the next
                // sibling of the target; otherwise it goes in through InsertChildNodeAfter.
                if ((e.KeyState & 4) > 0) {
                    bRetInsert = m_XmlEdit.InsertNextNode(copyXmlNode);
                    if (bRetInsert) {
                        changed = true;
                        UpdateView();
                        // For a sibling insert only the new node, read as the NextSibling of the
                        // still-selected target, is added to the tree, so the tree is not rebuilt.
                        treeView1.AddXmlNodeNext(m_XmlEdit.SelectedNode.NextSibling, conf.vwExpandTreeAtLoad);
                        UpdateTextView();
                        treeView1_AfterSelect(null, null);
                    } else if (m_XmlEdit.SelectedNode != null) {
                        // 失敗したらタグとか直す
                        treeView1.UpdateSelectedNodeParentOnlyTag(m_XmlEdit.SelectedNode.ParentNode);
                    }
                } else {
                    // For a child insert the selected tree node is refreshed from its XmlNode, so
                    // the new child shows up beneath it.
                    bRetInsert = m_XmlEdit.InsertChildNodeAfter(copyXmlNode);
                    if (bRetInsert) {
                        changed = true;
                        UpdateView();
                        treeView1.UpdateSelectedNode(m_XmlEdit.SelectedNode, conf.vwExpandTreeAtLoad);
                        UpdateTextView();
                        treeView1_AfterSelect(null, null);
                    } else if (m_XmlEdit.SelectedNode != null) {
                        // 失敗したらタグとか直す
                        treeView1.UpdateSelectedNodeParentOnlyTag(m_XmlEdit.SelectedNode.ParentNode);
                    }
                }
                // 切り取りの場合は元のノードを削除する
                if (bRetInsert && (e.KeyState & 8) <= 0) {
                    // The source is selected again through the XmlNode captured before the insert.
                    // If that fails, the copy stays inserted and the original is kept.
                    if (!m_XmlEdit.SelectNode(srcXmlNode)) {
                        MessageBox.Show("コピー元のノードが不正です。削除できません。");
                        return;
                    }
                    if (m_XmlEdit.RemoveNode()) {
                        // After a successful removal the target is selected again in both the tree
                        // and the document, so the two selections match. The tree node is removed
                        // only once the document removal has succeeded.
                        tree.SelectedNode = desNode;
                        m_XmlEdit.SelectNode(treeView1.GetXPath());
                        srcNode.Remove();
                        UpdateTextView();
                    } else {
                        MessageBox.Show("移動元ノードの削除に失敗しました。");
                        if (m_XmlEdit.SelectedNode != null) {
                            // 失敗したらタグとか直す
                            treeView1.UpdateSelectedNodeParentOnlyTag(m_XmlEdit.SelectedNode.ParentNode);
                        }
                    }
                }
            } else {
                // Data that is not a tree node, such as dropped files, is handed to the source
                // view's file-drop handling.
                richTextBox1_DragDrop(sender, e);
            }
        }

        /// <summary>
        /// ドラッグされたファイルがソース編集窓上に入ってきた時
        /// </summary>
        private void richTextBox1_DragEnter(object sender, DragEventArgs e) {
            // Only file lists are accepted, and the False argument rules out data that would have
            // to be converted first.
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false)) {
                e.Effect = DragDropEffects.All;
            } else {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// ドラッグされたツリーがツリー編集窓上に入ってきた時
        /// </summary>
        private void treeView1_DragEnter(object sender, DragEventArgs e) {
            // ツリー上からのドラッグ＆ドロップ (ノードの移動)
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false)) {
                // With node dragging turned off in the options, the handler returns without
                // setting Effect, so no Copy or Move effect is offered here.
                if (!conf.opEnableDragDrop) {
                    return;
                }
                // Ctrl (bit 8) shows Copy and anything else shows Move, which matches how
                // treeView1_DragDrop decides whether to delete the source.
                if ((e.KeyState & 8) > 0) {
                    e.Effect = DragDropEffects.Copy | DragDropEffects.Scroll;
                } else {
                    e.Effect = DragDropEffects.Move | DragDropEffects.Scroll;
                }
                return;
            }
            // ファイルからのドラッグ＆ドロップ
            richTextBox1_DragEnter(sender, e);
        }
        
        /// <summary>
        /// ツリー上にMove中の描画
        /// </summary>
        private void treeView1_DragOver(object sender, DragEventArgs e) {
            TreeView tree = sender as TreeView;
            // The Type form of this check looks for the same format named by the string
            // "System.Windows.Forms.TreeNode" in the other handlers.
            if (e.Data.GetDataPresent(typeof(System.Windows.Forms.TreeNode))) {
                Point gcPos = tree.PointToClient(new Point(e.X, e.Y));
                TreeNode desNode = tree.GetNodeAt(gcPos.X, gcPos.Y);
                if (desNode == null) {
                    return;
                }
                // The node under the cursor is highlighted. The node highlighted before is
                // restored only when it is a different node that still has a non-default
                // background.
                desNode.BackColor = SystemColors.ActiveCaption;
                desNode.ForeColor = SystemColors.Window;
                if (beforeDragOverNode != null && !beforeDragOverNode.Equals(desNode) && beforeDragOverNode.BackColor != tree.BackColor) {
                    beforeDragOverNode.BackColor = tree.BackColor;
                    beforeDragOverNode.ForeColor = tree.ForeColor;
                }
                // The node is remembered so that DragLeave and DragDrop can restore its colours.
                beforeDragOverNode = desNode;
                // Hovered nodes are expanded, so a node can be dropped into a branch that was
                // collapsed.
                desNode.Expand();
                // viewHight is the distance from the cursor to the bottom edge. With Height 400, a
                // cursor at y=300 gives 100, under half, so the next visible node is shown and the
                // tree scrolls down. At y=50 it gives 350, over half, so the previous node is
                // shown and the tree scrolls up. At exactly 200 neither branch runs.
                int viewHight = tree.Height - gcPos.Y;
                if (viewHight < tree.Height / 2 && viewHight > 0) {
                    if (desNode.NextVisibleNode != null) {
                        desNode.NextVisibleNode.EnsureVisible();
                    }
                }
                if (viewHight > tree.Height / 2 && viewHight < tree.Height) {
                    if (desNode.PrevVisibleNode != null) {
                        desNode.PrevVisibleNode.EnsureVisible();
                    }
                }
            }
        }

        /// <summary>
        /// ドラッグ中にリーブした時
        /// </summary>
        private void treeView1_DragLeave(object sender, EventArgs e) {
            // The colours are restored when the drag leaves the tree. beforeDragOverNode is not
            // cleared, so a later drop restores that same node again.
            if (beforeDragOverNode != null) {
                beforeDragOverNode.BackColor = treeView1.BackColor;
                beforeDragOverNode.ForeColor = treeView1.ForeColor;
            }
        }

        /// <summary>
        /// ノードのドラッグ＆ドロップ開始
        /// </summary>
        private void treeView1_ItemDrag(object sender, ItemDragEventArgs e) {
            TreeNode node = (TreeNode)e.Item;
            // Only left-button drags start a drag. All effects are allowed here, and DragEnter
            // narrows them to Copy or Move.
            if (Control.MouseButtons == MouseButtons.Left && node != null) {
                treeView1.DoDragDrop(node, DragDropEffects.All);
            }
        }

        /// <summary>
        /// ノードの後に追加
        /// </summary>
        private void buttonInsertAfter_Click(object sender, EventArgs e) {
            // The new element is built from the tag name in textBox1, the text in richTextBox2,
            // the attribute table and the selected namespace prefix and URI.
            string space = GetSelectedNamespacePrefix();
            string uri = GetSelectedNamespaceURI();
            if (m_XmlEdit.InsertChildElementAfter(
                textBox1.Text, richTextBox2.Text, GetAttributeTable(), space, uri) ) {
                changed = true;
                UpdateView();
                treeView1.UpdateSelectedNode(m_XmlEdit.SelectedNode, conf.vwExpandTreeAtLoad);
                UpdateTextView();
                treeView1_AfterSelect(null, null);
            } else if (m_XmlEdit.SelectedNode != null) {
                // 失敗したらタグとか直す
                treeView1.UpdateSelectedNodeParentOnlyTag(m_XmlEdit.SelectedNode.ParentNode);
            }
        }

        /// <summary>
        /// ノードの前に追加
        /// </summary>
        private void buttonInsertBefore_Click(object sender, EventArgs e) {
            // Takes the same inputs as buttonInsertAfter_Click and follows the same refresh or
            // repair steps; only the document call differs.
            string space = GetSelectedNamespacePrefix();
            string uri = GetSelectedNamespaceURI();
            if (m_XmlEdit.InsertChildElementBefore(
                textBox1.Text, richTextBox2.Text, GetAttributeTable(), space, uri) ) {
                changed = true;
                UpdateView();
                treeView1.UpdateSelectedNode(m_XmlEdit.SelectedNode, conf.vwExpandTreeAtLoad);
                UpdateTextView();
                treeView1_AfterSelect(null, null);
            } else if (m_XmlEdit.SelectedNode != null) {
                // 失敗したらタグとか直す
                treeView1.UpdateSelectedNodeParentOnlyTag(m_XmlEdit.SelectedNode.ParentNode);
            }
        }

        /// <summary>
        /// ドキュメント宣言部の値をフォーム上の情報で更新する
        /// (update)
        /// </summary>
        private void UpdateDeclaration(object sender, EventArgs e) {
            // An event-handler shape that forwards to the parameterless UpdateDeclaration, so
            // controls can be wired straight to it.
            UpdateDeclaration();
        }

        /// <summary>
        /// 上書き保存
        /// </summary>
        private void miSave_Click(object sender, EventArgs e) {
            string path = m_XmlEdit.FileName;
            // If the name no longer exists on disk, as with a new document or a deleted file, the
            // command falls back to Save As.
            if (File.Exists(path)) {
                // 上書き保存の場合はちゃんと保存する
                SaveFile(path);
                // SaveFile clears changed on success, so refreshing the view afterwards removes
                // the '*' from the title.
                UpdateView();
            } else {
                miSaveAs_Click(null, null);
            }
        }

        /// <summary>
        /// 新規作成
        /// </summary>
        private void miCreateNew_Click(object sender, EventArgs e) {
            DialogResult ret;
            // The confirmation is asked only when there are unsaved changes; Cancel keeps the
            // current document.
            if (changed) {
                ret = MessageBox.Show("未保存の文書が残っています。破棄して新しい文書を作成しますか？",
                    "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (ret == DialogResult.Cancel) {
                    return;
                }
            }
            // The new document takes its root name from textBox1, its version from textBox2, its
            // encoding from comboBox2, its standalone value from comboBox3 and the selected
            // namespace.
            DotNetExtender.VO.CharSetVO charSet = (DotNetExtender.VO.CharSetVO)comboBox2.SelectedItem;
            string space = GetSelectedNamespacePrefix();
            string uri = GetSelectedNamespaceURI();
            if (m_XmlEdit.CreateNew(textBox1.Text, textBox2.Text, charSet, comboBox3.Text, space, uri) ) {
                // A new document is marked as changed straight away, so the title shows '*' and it
                // counts as unsaved until it is saved.
                changed = true;
                UpdateView();
                treeView1.UpdateAll(m_XmlEdit.XmlDoc, conf.vwExpandTreeAtLoad);
                UpdateTextView();
                // Once the tree has been rebuilt from the new document, the document selection is
                // set to the root "/".
                m_XmlEdit.SelectNode("/");
            }
        }

        /// <summary>
        /// ファイルを保存する
        /// </summary>
        private bool SaveFile(string sFileName) {
            // Pending edits are committed first. If that fails, nothing is written and changed
            // stays as it was.
            if (!CommitChanges()) {
                return false;
            }
            try {
                // The opFileOutIndent option is passed for both of the formatting arguments.
                m_XmlEdit.Save(sFileName, true,
                    conf.opFileOutIndent, conf.opFileOutIndent
                );
                // changed is cleared only when Save returns without throwing. Any exception is
                // shown in a message box and false is returned, so the document stays marked as
                // unsaved.
                changed = false;
                return true;
            }catch(Exception ex) {
                MessageBox.Show(ex.Message, "ファイル保存エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }
        /// <summary>
        /// ファイルを設定した文字コードで保存する
        /// </summary>
        private bool SaveFile(string sFileName, System.Text.Encoding enc,
            DotNetExtender.Text.LineFeed lineSeparator, bool appendBOM) {
            // This overload skips CommitChanges and writes with the encoding, line separator and
            // BOM flag given by the caller.
            try {
                m_XmlEdit.Save(sFileName, true,
                    conf.opFileOutIndent, conf.opFileOutIndent, enc, lineSeparator, appendBOM);
                changed = false;
                return true;
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "ファイル保存エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// 情報表示部を更新する
        /// </summary>
        private void UpdateView() {
            // The title is refreshed first and reads changed. The declaration and namespace
            // widgets follow, then the encoding and line-separator labels.
            UpdateTitle();
            UpdateDeclarationView();
            UpdateNamespaceView();
            string append_bom = "";
            // A BOM suffix is shown only for UTF-8, UTF-16 little-endian (Encoding.Unicode) and
            // code page 1201 (UTF-16 big-endian), for example "utf-8 BOM". For any other encoding
            // no suffix is shown, even when AppendBOM is set.
            if (m_XmlEdit.Encoding == Encoding.UTF8
                || m_XmlEdit.Encoding == Encoding.Unicode
                || m_XmlEdit.Encoding == Encoding.GetEncoding(1201) ) {
                if (m_XmlEdit.AppendBOM) {
                    append_bom = " BOM";
                }
            }
            toolStripStatusLabel4.Text = m_XmlEdit.Encoding.WebName + append_bom;
            toolStripStatusLabel5.Text = m_XmlEdit.LineSeparator.LineSeparatorName;
        }

        /// <summary>
        /// ドキュメント宣言部を表示する
        /// </summary>
        private void UpdateDeclarationView() {
            // エンコーディングの設定
            int n = FindCodePageByCharSetList(CHARSET, m_XmlEdit.Encoding);
            // The index comes from FindCodePageByCharSetList, which returns 0 when the encoding is
            // not in CHARSET, so the first entry is shown in that case.
            comboBox2.SelectedIndex = n;
            comboBox3.Text = m_XmlEdit.StandAlone;
            textBox2.Text = m_XmlEdit.Version;
        }

        /// <summary>
        /// 名前空間用のテーブルを表示する
        /// </summary>
        private void UpdateNamespaceView() {
            // 名前空間の選択
            uriList = m_XmlEdit.GetNamespaceURIList();
            // Both lists are kept in fields and bound as DataSource; setting DataSource again
            // refreshes the two combos with the current document's namespaces.
            prefixList = m_XmlEdit.GetNamespacePrefixList();
            comboBox4.DataSource = uriList;
            comboBox5.DataSource = prefixList;
        }

        private void UpdateTitle() {
            // A '*' after the bracketed file name marks unsaved changes, for example "Name -
            // [a.xml] *".
            if (changed) {
                this.Text = m_FormName + " - [" + m_XmlEdit.FileName + "] *";
            } else {
                this.Text = m_FormName + " - [" + m_XmlEdit.FileName + "]";
            }
        }
        /// <summary>
        /// CharSetVO のリストからエンコーディングを探し、添字を返す。<br/>
        /// 見つからない場合は 0 を返す。
        /// </summary>
        private int FindCodePageByCharSetList(System.Collections.ArrayList aCharSet, System.Text.Encoding enc) {
            // A null encoding gives 0, and so does an encoding that is not in the list, so the two
            // cases cannot be told apart from the result. If the list held UTF-8 (65001) at index
            // 2, UTF-8 would give 2.
            if (enc == null) {
                return 0;
            }
            // Entries are matched on CodePage only, and the first match wins.
            for (int i=0; i < aCharSet.Count; i++) {
                DotNetExtender.VO.CharSetVO charset = (DotNetExtender.VO.CharSetVO)aCharSet[i];
                if (charset.CodePage == enc.CodePage) {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// リカレントフォルダの一覧に追加
        /// </summary>
        private void AddRecentUsedFileList(string path) {
            // An existing entry is removed first, so a path appears only once and moves to the
            // newest end. With a limit of 3 and [a,b,c], adding d gives [b,c,d]; adding b then
            // gives [c,d,b].
            if (conf.recentUsedFile.Contains(path)) {
                conf.recentUsedFile.Remove(path);
            }
            // The oldest entry sits at index 0, so that is the one dropped when the list is at its
            // limit.
            if (conf.recentUsedFile.Count >= conf.recentUsedFileCount) {
                conf.recentUsedFile.RemoveAt(0);
            }
            conf.recentUsedFile.Add(path);
        }

        /// <summary>
        /// 終了
        /// </summary>
        private void menuItemQuit_Click(object sender, System.EventArgs e) {
            // Closing the main window asks to save (Form1_Closing), then keeps the settings and
            // removes the temporary files (Form1_Closed), and ends the application.
            Close();
        }

        /// <summary>
        /// ノード属性編集エリアの表示、非表示
        /// </summary>
        private void miNodeEditView_Click(object sender, System.EventArgs e) {
            // The menu check mark is the state. Turning it off while the source pane is already
            // collapsed would leave the container empty, so the whole splitContainer2 is hidden
            // instead.
            if (miNodeEditView.Checked) {
                miNodeEditView.Checked = false;
                // あふれていたら親コントロールサイズ変更
                if (splitContainer2.Panel2Collapsed) {
                    splitContainer2.Hide();
                }
                splitContainer2.Panel1Collapsed = true;
                // 設定の保持
                conf.vwEditView = false;
            } else {
                miNodeEditView.Checked = true;
                // The container is shown again before the panel is expanded, in case an earlier
                // toggle hid it.
                splitContainer2.Show();
                splitContainer2.Panel1Collapsed = false;
                // 設定の保持
                conf.vwEditView = true;
            }
        }

        /// <summary>
        /// ソース表示エリアの表示、非表示
        /// </summary>
        private void miSourceView_Click(object sender, System.EventArgs e) {
            if (miSourceView.Checked) {
                miSourceView.Checked = false;
                // あふれていたら親コントロールサイズ変更
                if (splitContainer2.Panel1Collapsed) {
                    splitContainer2.Hide();
                }
                splitContainer2.Panel2Collapsed = true;
                // 設定の保持
                conf.vwSourceView = false;
            } else {
                miSourceView.Checked = true;
                splitContainer2.Show();
                splitContainer2.Panel2Collapsed = false;
                // 設定の保持
                conf.vwSourceView = true;
                // The source text is rebuilt whenever the pane is shown again.
                UpdateTextView();
            }
        }

        /// <summary>
        /// ノードツリーエリアの表示、非表示
        /// </summary>
        private void miTreeView_Click(object sender, System.EventArgs e) {
            if (miTreeView.Checked) {
                miTreeView.Checked = false;
                // The tree pane is the first panel of splitContainer1 and is collapsed without
                // hiding the container.
                splitContainer1.Panel1Collapsed = true;
                // 設定の保持
                conf.vwTreeView = false;
            } else {
                miTreeView.Checked = true;
                splitContainer1.Panel1Collapsed = false;
                // 設定の保持
                conf.vwTreeView = true;
            }
        }

        /// <summary>
        /// 切り取り (cut)
        /// </summary>
        private void miCut_Click(object sender, System.EventArgs e) {
            // The first focused control wins. With the tree focused, cut means copying the node to
            // the clipboard and then deleting it, in that order.
            if (richTextBox1.Focused) {
                richTextBox1.Cut();
            } else if (richTextBox2.Focused) {
                richTextBox2.Cut();
            } else if (textBox1.Focused) {
                textBox1.Cut();
            } else if (textBox2.Focused) {
                textBox2.Cut();
            } else if(treeView1.Focused) {
                miCopy_Click(null,null);
                buttonDelete_Click(null, null);
            }
        }

        /// <summary>
        /// 削除 (delete XmlNode only)
        /// </summary>
        private void miDelete_Click(object sender, System.EventArgs e) {
            // Delete does nothing unless the tree has focus.
            if (treeView1.Focused) {
                buttonDelete_Click(null, null);
            }
        }

        /// <summary>
        /// コピー (copy)
        /// </summary>
        private void miCopy_Click(object sender, System.EventArgs e) {
            if (richTextBox1.Focused) {
                richTextBox1.Copy();
            } else if (richTextBox2.Focused) {
                richTextBox2.Copy();
            } else if (textBox1.Focused) {
                textBox1.Copy();
            } else if (textBox2.Focused) {
                textBox2.Copy();
            } else if(treeView1.Focused) {
                // ツリーのコピーはクリップボードにも格納する
                m_XmlEdit.CopySelectedNode(true);
            }
        }
        /// <summary>
        /// ソース編集窓、又はノード属性編集窓で貼り付け操作のみを処理する (paste)
        /// </summary>
        /// <returns>true: テキストボックス上で処理した, false: 他のコントロール上だった</returns>
        private bool PasteAnotherControl() {
            // The rich text boxes paste only the Unicode text format, so no rich formatting from
            // the clipboard is inserted.
            if (richTextBox1.Focused) {
                richTextBox1.Paste(DataFormats.GetFormat(DataFormats.UnicodeText));
            } else if (richTextBox2.Focused) {
                richTextBox2.Paste(DataFormats.GetFormat(DataFormats.UnicodeText));
                // Pasting into the node editor or the tag box sets textChanged or tagChanged, so
                // the edit is treated as a pending change. Pasting into richTextBox1 or textBox2
                // sets no flag.
                textChanged = true;
            } else if (textBox1.Focused) {
                textBox1.Paste();
                tagChanged =true;
            } else if (textBox2.Focused) {
                textBox2.Paste();
            } else {
                // The method returns false when no text control has focus, which lets the caller
                // try a node paste instead.
                return false;
            }
            return true;
        }
        /// <summary>
        /// 後ろに追加 (paste)
        /// </summary>
        private void menuEditPasteAfter_Click(object sender, EventArgs e) {
            // Text controls are handled first, and a node is pasted only when the tree itself has
            // focus.
            if (PasteAnotherControl()) {
                return;
            }
            if (treeView1.Focused) {
                // For this insert type the selected tree node is refreshed from its XmlNode, as
                // for the other child inserts.
                if (m_XmlEdit.PasteSelectedNode(InsertType.INSERT_AFTER, true)) {
                    changed = true;
                    UpdateView();
                    treeView1.UpdateSelectedNode(m_XmlEdit.SelectedNode, conf.vwExpandTreeAtLoad);
                    UpdateTextView();
                    treeView1_AfterSelect(null, null);
                } else if (m_XmlEdit.SelectedNode != null) {
                    // 失敗したらタグとか直す
                    treeView1.UpdateSelectedNodeParentOnlyTag(m_XmlEdit.SelectedNode.ParentNode);
                }
            }
        }
        /// <summary>
        /// 最後に追加 (paste)
        /// </summary>
        private void menuEditPasteNext_Click(object sender, EventArgs e) {
            if (PasteAnotherControl()) {
                return;
            }
            if (treeView1.Focused) {
                if (m_XmlEdit.PasteSelectedNode(InsertType.INSERT_NEXT, true)) {
                    changed = true;
                    UpdateView();
                    // The pasted node is read as the NextSibling of the selected node, and only
                    // that one node is added to the tree.
                    treeView1.AddXmlNodeNext(m_XmlEdit.SelectedNode.NextSibling, conf.vwExpandTreeAtLoad);
                    UpdateTextView();
                    treeView1_AfterSelect(null, null);
                } else if (m_XmlEdit.SelectedNode != null) {
                    // 失敗したらタグとか直す
                    treeView1.UpdateSelectedNodeParentOnlyTag(m_XmlEdit.SelectedNode.ParentNode);
                }
            }
        }
        /// <summary>
        /// 前に追加 (paste)
        /// </summary>
        private void menuEditPastePrev_Click(object sender, EventArgs e) {
            if (PasteAnotherControl()) {
                return;
            }
            if (treeView1.Focused) {
                if (m_XmlEdit.PasteSelectedNode(InsertType.INSERT_PREV, true)) {
                    changed = true;
                    UpdateView();
                    // The pasted node is read as the PreviousSibling of the selected node and
                    // added in front of it in the tree.
                    treeView1.AddXmlNodePrev(m_XmlEdit.SelectedNode.PreviousSibling, conf.vwExpandTreeAtLoad);
                    UpdateTextView();
                    treeView1_AfterSelect(null, null);
                } else if (m_XmlEdit.SelectedNode != null) {
                    // 失敗したらタグとか直す
                    treeView1.UpdateSelectedNodeParentOnlyTag(m_XmlEdit.SelectedNode.ParentNode);
                }
            }
        }
        /// <summary>
        /// 一番最初に追加 (paste)
        /// </summary>
        private void menuEditPasteBefore_Click(object sender, EventArgs e) {
            if (PasteAnotherControl()) {
                return;
            }
            if (treeView1.Focused) {
                // This follows the same refresh as menuEditPasteAfter_Click, through
                // UpdateSelectedNode, with only the insert type changed.
                if (m_XmlEdit.PasteSelectedNode(InsertType.INSERT_BEFORE, true)) {
                    changed = true;
                    UpdateView();
                    treeView1.UpdateSelectedNode(m_XmlEdit.SelectedNode, conf.vwExpandTreeAtLoad);
                    UpdateTextView();
                    treeView1_AfterSelect(null, null);
                } else if (m_XmlEdit.SelectedNode != null) {
                    // 失敗したらタグとか直す
                    treeView1.UpdateSelectedNodeParentOnlyTag(m_XmlEdit.SelectedNode.ParentNode);
                }
            }
        }

        /// <summary>
        /// 取消 (undo)
        /// </summary>
        private void miUndo_Click(object sender, System.EventArgs e) {
            // Text controls use their own undo. Otherwise the document undo runs, and the whole
            // view is redrawn only when it reports success.
            if (richTextBox1.Focused) {
                richTextBox1.Undo();
            } else if (richTextBox2.Focused) {
                richTextBox2.Undo();
            } else if (textBox1.Focused) {
                textBox1.Undo();
            } else if (textBox2.Focused) {
                textBox2.Undo();
            } else if (m_XmlEdit.Undo()) {
                UpdateViewAfterUndoRedo();
            }
        }

        /// <summary>
        /// やり直し (redo)
        /// </summary>
        private void miRedo_Click(object sender, System.EventArgs e) {
            // richTextBox1 and richTextBox2 use their Redo, while textBox1 and textBox2 get Undo.
            // Otherwise the document redo runs, with a full redraw on success.
            if (richTextBox1.Focused) {
                richTextBox1.Redo();
            } else if (richTextBox2.Focused) {
                richTextBox2.Redo();
            } else if (textBox1.Focused) {
                textBox1.Undo();
            } else if (textBox2.Focused) {
                textBox2.Undo();
            } else if (m_XmlEdit.Redo()) {
                UpdateViewAfterUndoRedo();
            }
        }

        /// <summary>
        /// ドキュメント全体を再描画
        /// </summary>
        void UpdateViewAfterUndoRedoPart() {
            // The tree selection is set before UpdateAll rebuilds the tree, and the document
            // selection is not looked up again from its XPath; in UpdateViewAfterUndoRedo both of
            // these are handled the other way.
            treeView1.SelectNode(m_XmlEdit.SelectedNode);
            changed = true;
            UpdateView();
            treeView1.UpdateAll(m_XmlEdit.XmlDoc, conf.vwExpandTreeAtLoad);
            int n = FindCodePageByCharSetList(CHARSET, m_XmlEdit.Encoding);
            comboBox2.SelectedIndex = n;

            UpdateTextView();
        }

        /// <summary>
        /// ドキュメント全体を再描画
        /// </summary>
        void UpdateViewAfterUndoRedo() {
            // The selected node's XPath is taken and selected again, so the selection is looked up
            // afresh in the document as it stands after the undo or redo.
            string strXPath = m_XmlEdit.GetXPath();
            m_XmlEdit.SelectNode(strXPath);
            // The document is marked as changed after every successful undo or redo, even one that
            // goes back to the saved state.
            changed = true;
            UpdateView();
            treeView1.UpdateAll(m_XmlEdit.XmlDoc, conf.vwExpandTreeAtLoad);
            // The tree selection is applied only after UpdateAll, so it refers to nodes of the
            // rebuilt tree.
            treeView1.SelectNode(m_XmlEdit.SelectedNode);
            int n = FindCodePageByCharSetList(CHARSET, m_XmlEdit.Encoding);
            comboBox2.SelectedIndex = n;
            UpdateTextView();
        }
        /// <summary>
        /// ドキュメント宣言部の値をフォーム上の情報で更新する
        /// (XML編集メニュー)
        /// </summary>
        private void miUpdateDeclaration_Click(object sender, System.EventArgs e) {
            // The menu counterpart of the UpdateDeclaration event handler; both run the same
            // update.
            UpdateDeclaration();
        }

        /// <summary>
        /// ソース編集欄のフォントを変更する
        /// </summary>
        
        private void miFontSourceView_Click(object sender, System.EventArgs e) {
            FontDialog fontDlg = new FontDialog();
            // The dialog starts with the current source font. The chosen font and colour are
            // applied to richTextBox1.
            fontDlg.Font = richTextBox1.Font;
            if (fontDlg.ShowDialog() == DialogResult.OK) {
                richTextBox1.Font = fontDlg.Font;
                richTextBox1.ForeColor = fontDlg.Color;
                // 設定の保持
                conf.vwSourceViewFont.Name = fontDlg.Font.Name;
                conf.vwSourceViewFont.Size = fontDlg.Font.Size;
                conf.vwSourceViewFont.Style = fontDlg.Font.Style;
                // ハイライトするなら文字列を書き直す
                ChangeTextViewColor(richTextBox1.Text);
            }
        }

        /// <summary>
        /// ノード属性編集欄のフォントを変更する
        /// </summary>
        private void menuOptionNodeEditViewFont_Click(object sender, System.EventArgs e) {
            FontDialog fontDlg = new FontDialog();
            // This works like miFontSourceView_Click for the node editor, but no highlight redraw
            // is needed afterwards.
            fontDlg.Font = richTextBox2.Font;
            if (fontDlg.ShowDialog() == DialogResult.OK) {
                richTextBox2.Font = fontDlg.Font;
                richTextBox2.ForeColor = fontDlg.Color;
                // 設定の保持
                conf.vwEditViewFont.Name = fontDlg.Font.Name;
                conf.vwEditViewFont.Size = fontDlg.Font.Size;
                conf.vwEditViewFont.Style = fontDlg.Font.Style;
            }
        }

        /// <summary>
        /// 自動でノード情報を表示する
        /// </summary>
        private void miModeAutoNodeReading_Click(object sender, EventArgs e) {
            // The menu item, the toolbar button and the setting are switched together, so all
            // three stay in step.
            if (miModeAutoNodeReading.Checked) {
                miModeAutoNodeReading.Checked = false;
                tsbReadMode.Checked = false;
                conf.opReadNode = false;
            } else {
                miModeAutoNodeReading.Checked = true;
                tsbReadMode.Checked = true;
                conf.opReadNode = true;
            }
        }

        /// <summary>
        /// 印刷
        /// </summary>
        private void menuItemPrint_Click(object sender, EventArgs e) {
            PrintDialog defPrtDialog = new PrintDialog();
            // The dialog is bound to printDocument1, so the printer chosen there is used when
            // Print runs.
            defPrtDialog.Document = printDocument1;
            // The font is captured before the dialog is shown, because the PrintPage handler reads
            // it for every page. The reader and the carry-over state are reset for each job by
            // printDocument1_BeginPrint.
            printFont = richTextBox1.Font;
            DialogResult retDialog = defPrtDialog.ShowDialog();
            if (retDialog == DialogResult.OK) {
                // Print raises printDocument1_BeginPrint once and then printDocument1_PrintPage
                // for each page until HasMorePages is false.
                printDocument1.Print();
            }
        }

        /// <summary>
        /// 印刷プレビュー
        /// </summary>
        private void menuItemPrintPrev_Click(object sender, System.EventArgs e) {
            PrintPreviewDialog defPrtDialog = new PrintPreviewDialog();
            defPrtDialog.Document = printDocument1;
            defPrtDialog.UseAntiAlias = true;
            // The preview renders pages through the same PrintPage handler, so it needs the same
            // font; printDocument1_BeginPrint gives it a fresh reader and reset state.
            printFont = richTextBox1.Font;
            // The preview window takes the size of the main form.
            defPrtDialog.Width = this.Width;
            defPrtDialog.Height = this.Height;
            // Mono's preview keeps a controller that a print has left on the document, and leaves
            // its own there afterwards: the preview gets a preview controller, and the document's
            // own is put back after it, as on Windows. Mono's print button (tag 0) only writes a
            // line, so there the button prints the document with its own controller.
            System.Drawing.Printing.PrintController controller = printDocument1.PrintController;
            // The Mono runtime is recognised by the presence of the type "Mono.Runtime".
            if (Type.GetType("Mono.Runtime") != null) {
                printDocument1.PrintController = new System.Drawing.Printing.PreviewPrintController();
                foreach (Control c in defPrtDialog.Controls) {
                    if (c is ToolBar) {
                        ((ToolBar)c).ButtonClick += delegate(object o, ToolBarButtonClickEventArgs a) {
                            // 0.Equals compares with a boxed int, so only a Tag holding the
                            // integer 0 matches; a null Tag or any other value falls through.
                            if (0.Equals(a.Button.Tag)) {
                                printDocument1.PrintController = controller;
                                printDocument1.Print();
                                // Once printing is done, a preview controller is set again so the
                                // open preview window can keep rendering.
                                printDocument1.PrintController = new System.Drawing.Printing.PreviewPrintController();
                            }
                        };
                    }
                }
            }
            defPrtDialog.ShowDialog();
            // The document's own controller is put back after the preview closes, on every
            // platform.
            printDocument1.PrintController = controller;
        }

        /// <summary>
        /// 印刷開始
        /// </summary>
        private void printDocument1_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e) {
            // Each job (print, preview, or print from the preview window) reads the source text
            // from its start, and its first page does not resume a line left over from an earlier
            // job.
            textToPrint = new StringReader(richTextBox1.Text);
            // An empty carry-over line and an empty buffer tell the first page that no line was
            // cut off.
            printLineToNextPage = "";
            printBuffer = new StringBuilder();
        }

        /// <summary>
        /// 印刷実行
        /// </summary>
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e) {
            // Lays out one page of the source text, wrapping by measured width. The print state
            // carries over between pages: printLineToNextPage holds the line cut off at the page
            // end, and printLineStart is the index of the character where the next page resumes
            // it. The first page starts with an empty buffer and an empty carry-over line.
            // Mono places and measures printed text in points, not in the hundredths of an inch of
            // the margins, so a printed page is scaled to hundredths of an inch (the preview is not).
            // Mono keeps one Graphics for the whole job, so the scale of the page before is reset first.
            if (Type.GetType("Mono.Runtime") != null && !printDocument1.PrintController.IsPreview) {
                e.Graphics.ResetTransform();
                e.Graphics.ScaleTransform(0.72f, 0.72f);
            }
            // count is the number of rows already drawn on this page, and each row's Y is
            // topMargin plus count line heights.
            float YPosition = 0;
            float XPosition = 0;
            int count = 0;
            float leftMargin = e.MarginBounds.Left;
            float topMargin = e.MarginBounds.Top;
            int pageWidth = e.MarginBounds.Width;
            string line = null;
            // The number of rows that fit is the margin height divided by the line height, as a
            // float; a margin height of 900 and a line height of 20 give 45.
            float pageLines = e.MarginBounds.Height / printFont.GetHeight(e.Graphics);

            // The buffer is non-empty only when the page before returned in the middle of a
            // wrapped line. At that point it still holds the character that had overflowed.
            if (printBuffer.Length > 0) {
                printBuffer.Remove(0, printBuffer.Length);
                // The cut line is resumed at printLineStart, the index of the character that did
                // not fit, so that character is added again here.
                for (int i = printLineStart; i < printLineToNextPage.Length; i++) {
                    printBuffer.Append(printLineToNextPage[i]);
                    if (e.Graphics.MeasureString(printBuffer.ToString(), printFont).Width > pageWidth) {
                        YPosition = topMargin + count * printFont.GetHeight(e.Graphics);
                        // All characters except the last are drawn, and Remove keeps only that
                        // last character as the start of the next row. With a width that fits 10
                        // characters, the 11th triggers the row, and characters 0 to 9 are printed
                        // while character 10 is carried.
                        e.Graphics.DrawString(printBuffer.ToString(0, printBuffer.Length - 1), printFont, Brushes.Black,
                            leftMargin, YPosition, new StringFormat());
                        printBuffer.Remove(0, printBuffer.Length - 1);
                        count++;
                    }
                    // If the rest of the line again fills the page, only the index moves on;
                    // printLineToNextPage keeps the same line.
                    if (count >= pageLines) {
                        printLineStart = i;
                        e.HasMorePages = true;
                        return;
                    }
                }
                // Whatever remains of the carried line is drawn as one more row. The buffer is
                // cleared just below, before new lines are read.
                if (printBuffer.Length > 0) {
                    YPosition = topMargin + count * printFont.GetHeight(e.Graphics);
                    e.Graphics.DrawString(printBuffer.ToString(), printFont, Brushes.Black,
                        leftMargin, YPosition, new StringFormat());
                    count++;
                }
            }
            // Without this the remainder just drawn would be put in front of the next wrapped
            // line.
            printBuffer.Remove(0, printBuffer.Length);
            // count is tested before ReadLine, and && short-circuits, so no line is read and lost
            // once the page is full. ReadLine removes the line break.
            while (count < pageLines && ((line = textToPrint.ReadLine()) != null)) {
                // A line that fits is drawn in one call; only a line that is too wide is built up
                // one character at a time.
                if (e.Graphics.MeasureString(line, printFont).Width > pageWidth) {
                    for (int i = 0; i < line.Length; i++) {
                        printBuffer.Append(line[i]);
                        if (e.Graphics.MeasureString(printBuffer.ToString(), printFont).Width > pageWidth) {
                            YPosition = topMargin + count * printFont.GetHeight(e.Graphics);
                            e.Graphics.DrawString(printBuffer.ToString(0, printBuffer.Length - 1), printFont, Brushes.Black,
                                leftMargin, YPosition, new StringFormat());
                            printBuffer.Remove(0, printBuffer.Length - 1);
                            count++;
                        }
                        if (count >= pageLines) {
                            // The line and the index of the character that overflowed are saved.
                            // That character is still in the buffer and starts the next page.
                            printLineStart = i;
                            printLineToNextPage = line;
                            e.HasMorePages = true;
                            return;
                        }
                    }
                    // The last part of a wrapped line is drawn as its own row. The buffer is then
                    // cleared so the next line starts from nothing.
                    if (printBuffer.Length > 0) {
                        YPosition = topMargin + count * printFont.GetHeight(e.Graphics);
                        e.Graphics.DrawString(printBuffer.ToString(), printFont, Brushes.Black,
                            leftMargin, YPosition, new StringFormat());
                        printBuffer.Remove(0, printBuffer.Length);
                        count++;
                    }
                } else {
                    YPosition = topMargin + count * printFont.GetHeight(e.Graphics);
                    e.Graphics.DrawString(line, printFont, Brushes.Black,
                        leftMargin, YPosition, new StringFormat());
                    count++;
                }
            }

            // line is non-null only when the loop stopped because the page was full, not because
            // the text ran out. In that case the last line read has already been printed, and
            // another page is requested. So it is when the rest of a carried-over line filled this
            // page and lines are still unread.
            if (line != null || textToPrint.Peek() >= 0) {
                e.HasMorePages = true;
            } else {
                // With all text read and no cut-off line pending, the job ends with this page.
                e.HasMorePages = false;
            }
        }

    }
}
