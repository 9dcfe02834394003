/*
 * Provides a tool-window dialog that searches, and optionally replaces, text held by an
 * ITextSearchHost, reading and writing the selection and source text only through that host. The
 * constructor loads the key and replacement histories and the checkbox states from the shared
 * Configuration instance. The Closing handler writes them back, so the settings carry over to the
 * next opening. Every search runs through Search, which turns the checkboxes into RichTextBoxFinds
 * options and a start/end range, and keeps the last found position in m_selection to step past a
 * repeated match. The dialog starts in search-only mode; the first Replace click calls
 * ChangeReplaceMode, and from then on the visibility of the replace-all button serves as the mode
 * flag.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using DotNetExtender.File;
using DotNetExtender.Text;

namespace xml
{
    /// <summary>
    /// SearchTextDialog ã®æ¦è¦ã®èª¬æã§ãã
    /// </summary>
    public class SearchTextDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set once in the constructor and dereferenced without a null check by Shown, Search and
        /// every replace path, so the host passed in must not be null.
        /// </summary>
        private ITextSearchHost m_host;
        #region ã³ã³ãã¼ã¿ã§ä½æããã¡ã³ãå¤æ°
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox ckSearchFromRoot;
        private System.Windows.Forms.ComboBox cbKey;
        private System.Windows.Forms.ComboBox cbNewString;
        private System.Windows.Forms.CheckBox ckDistinctCase;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.Button btReplaceAll;
        private System.Windows.Forms.Button btReplace;
        private System.Windows.Forms.Button btSearchNext;
        private System.Windows.Forms.CheckBox ckSearchPrevious;
        private System.Windows.Forms.CheckBox ckReplaceSelected;
        /// <summary>
        /// å¿è¦ãªã³ã³ãã¼ã¶å¤æ°ã§ãã
        /// </summary>
        private System.ComponentModel.Container components = null;
        #endregion
        /// <summary>
        /// ãã©ã¼ã ãé¸æããã¦ããä½ç½®ã«ã¢ã¯ã»ã¹ã§ãããã®ãªã©ã ãã¨é¸æä½ç½®ãå¤æ¬¡æ´ï¼å¨ç§»ï¼ãã¦ãã¾ã
        /// </summary>
        private int m_selection = -1;

        public SearchTextDialog(ITextSearchHost host)
        {
            //
            // Windows Form ãã¶ã¤ãã¼ ãµãã¼ãã«å¿è¦ã§ã
            //
            InitializeComponent();
            // ãã¹ãä»ãããããã¹ããã¹ãã®æå­åãªã©ãæä½ãããã¹ã
            m_host= host;
            // è¨­å®ãæ¸ãè¾¼ç 
            Configuration config = Configuration.Instance();
            // The histories and checkbox states are loaded before SetControlCondition runs, so the
            // buttons match the starting search-only mode.
            ConfigurationManager.SetConfigToComboBox(this.cbKey, config.searchTextKeyString);
            ConfigurationManager.SetConfigToComboBox(this.cbNewString, config.searchTextReplaceString);
            this.ckSearchFromRoot.Checked = config.searchTextCkSearchFromRoot;
            this.ckSearchPrevious.Checked = config.searchTextCkSearchPrevious;
            this.ckDistinctCase.Checked = config.searchTextCkDistinctCase;
            this.ckReplaceSelected.Checked= config.searchTextCkReplaceSelected;
            //ã³ã³ãã­ãæ¡ä»¶å¤æ´
            SetControlCondition();
        }

        /// <summary>
        /// ä½¿ç¨ä¸­ã®ãªã½ã¼ã¹ã«ãã¹ã¦ãã¯ãªã¼ã³ã¢ãããã¾ãã
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // InitializeComponent never assigns this container, so it stays null here unless
                // other code sets it.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form ãã¶ã¤ãã¼ã§çæããã³ã¼ã 
        /// <summary>
        /// ãã¶ã¤ã³ ãµãã¼ãã«å¿è¦ãªã¡ã½ããã§ãã ãã®ã¡ã½ããã®å 
        /// å®¹ãã³ã¼ã ã¨ã£ã£ã¿ã§å¤æ´ããªãã§ãã ããã
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.ckSearchFromRoot = new System.Windows.Forms.CheckBox();
            this.ckDistinctCase = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbKey = new System.Windows.Forms.ComboBox();
            this.cbNewString = new System.Windows.Forms.ComboBox();
            this.btClose = new System.Windows.Forms.Button();
            this.btReplaceAll = new System.Windows.Forms.Button();
            this.btReplace = new System.Windows.Forms.Button();
            this.btSearchNext= new System.Windows.Forms.Button();
            this.ckSearchPrevious = new System.Windows.Forms.CheckBox();
            this.ckReplaceSelected = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 23);
            this.label1.TabIndex = 4;
            this.label1.Text = "検索する文字列:";
            // 
            // ckSearchFromRoot
            // 
            this.ckSearchFromRoot.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ckSearchFromRoot.Location = new System.Drawing.Point(13, 88);
            this.ckSearchFromRoot.Name = "ckSearchFromRoot";
            this.ckSearchFromRoot.Size = new System.Drawing.Size(120, 16);
            this.ckSearchFromRoot.TabIndex = 13;
            this.ckSearchFromRoot.Text = "先頭から検索(&O)";
            // 
            // ckDistinctCase
            // 
            this.ckDistinctCase.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ckDistinctCase.Location = new System.Drawing.Point(13, 104);
            this.ckDistinctCase.Name = "ckDistinctCase";
            this.ckDistinctCase.Size = new System.Drawing.Size(152, 16);
            this.ckDistinctCase.TabIndex = 14;
            this.ckDistinctCase.Text = "大文字と小文字を区別(&I)";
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
            // cbKey
            // 
            this.cbKey.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cbKey.Location = new System.Drawing.Point(8, 24);
            this.cbKey.Name = "cbKey";
            this.cbKey.Size = new System.Drawing.Size(304, 20);
            this.cbKey.TabIndex = 1;
            // 
            // cbNewString
            // 
            this.cbNewString.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cbNewString.Location = new System.Drawing.Point(8, 64);
            this.cbNewString.Name = "cbNewString";
            this.cbNewString.Size = new System.Drawing.Size(304, 20);
            this.cbNewString.TabIndex = 2;
            this.cbNewString.Visible = false;
            // 
            // btClose
            // 
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btClose.Location = new System.Drawing.Point(320, 40);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(88, 23);
            this.btClose.TabIndex = 31;
            this.btClose.Text = "閉じる";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // btReplaceAll
            // 
            this.btReplaceAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btReplaceAll.Location = new System.Drawing.Point(320, 104);
            this.btReplaceAll.Name = "btReplaceAll";
            this.btReplaceAll.Size = new System.Drawing.Size(88, 23);
            this.btReplaceAll.TabIndex = 33;
            this.btReplaceAll.Text = "すべて置換(&A)";
            this.btReplaceAll.Visible = false;
            this.btReplaceAll.Click += new System.EventHandler(this.btReplaceAll_Click);
            // 
            // btReplace
            // 
            this.btReplace.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btReplace.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btReplace.Location = new System.Drawing.Point(320, 72);
            this.btReplace.Name = "btReplace";
            this.btReplace.Size = new System.Drawing.Size(88, 23);
            this.btReplace.TabIndex = 32;
            this.btReplace.Text = "置換(&R)";
            this.btReplace.Click += new System.EventHandler(this.btReplace_Click);
            // 
            // btSearchNext
            // 
            this.btSearchNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btSearchNext.Location = new System.Drawing.Point(320, 8);
            this.btSearchNext.Name = "btSearchNext";
            this.btSearchNext.Size = new System.Drawing.Size(88, 23);
            this.btSearchNext.TabIndex = 30;
            this.btSearchNext.Text = "次を検索(&F)";
            this.btSearchNext.Click += new System.EventHandler(this.btSearchNext_Click);
            // 
            // ckSearchPrevious
            // 
            this.ckSearchPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ckSearchPrevious.Location = new System.Drawing.Point(13, 120);
            this.ckSearchPrevious.Name = "ckSearchPrevious";
            this.ckSearchPrevious.Size = new System.Drawing.Size(120, 16);
            this.ckSearchPrevious.TabIndex = 15;
            this.ckSearchPrevious.Text = "上方向に検索(&U)";
            // 
            // ckReplaceSelected
            // 
            this.ckReplaceSelected.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ckReplaceSelected.Location = new System.Drawing.Point(171, 88);
            this.ckReplaceSelected.Name = "ckReplaceSelected";
            this.ckReplaceSelected.Size = new System.Drawing.Size(120, 16);
            this.ckReplaceSelected.TabIndex = 16;
            this.ckReplaceSelected.Text = "選択範囲を置換(&S)";
            this.ckReplaceSelected.Visible = false;
            this.ckReplaceSelected.CheckedChanged += new System.EventHandler(this.ckReplaceSelected_CheckedChanged);
            // 
            // SearchTextDialog
            // 
            this.AcceptButton = this.btSearchNext;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(418, 138);
            this.Controls.Add(this.ckReplaceSelected);
            this.Controls.Add(this.ckSearchPrevious);
            this.Controls.Add(this.cbNewString);
            this.Controls.Add(this.cbKey);
            this.Controls.Add(this.btReplaceAll);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btReplace);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.btSearchNext);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ckSearchFromRoot);
            this.Controls.Add(this.ckDistinctCase);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchTextDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ソースビュー検索";
            this.Shown += new System.EventHandler(this.SearchTextDialog_Shown);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SearchTextDialog_Closing);
            this.ResumeLayout(false);

        }
        #endregion

        #region ã³ã¢å¦ç
        /// <summary>
        /// ã³ã¢å¦ç 
        /// </summary>
        private void SetControlCondition()
        {
            //å¾ã§é«åº¦ãªãã¤ã¢ãã°ã®æ¤ç´¢å¯¾è±¡ãèãããªã
            this.btReplace.Enabled = true;
            // Replace-all is enabled only once it is visible, which happens only after
            // ChangeReplaceMode.
            if (this.btReplaceAll.Visible)
            {
                this.btReplaceAll.Enabled = true;
            }
        }
        /// <summary>
        /// ã³ã¨å¦ç
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void controlCondition_Change(object sender, System.EventArgs e)
        {
            SetControlCondition();
        }

        /// <summary>
        /// ç¨éï¼ééããããé¢æ°ã¨ã£ã¦ããã ã
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btClose_Click(object sender, System.EventArgs e)
        {
            // Owner is dereferenced, so the dialog must have been shown with an owner. Close then
            // raises Closing, which saves the settings.
            Owner.Focus();
            this.Close();
        }
        /// <summary>
        /// æ¤ç´¢å¦ç
        /// </summary>
        /// éå§ä½ç½®ã®è¿å
        private int Search()
        {
            // An empty key shows a message and returns 0, not -1, so the callers add no second
            // "not found" message.
            if (cbKey.Text.Length < 1)
            {
                MessageBox.Show("空文字での検索は出来ません。", "XmlEditor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return 0; // ã¨ã©ã¼ã®å¦ç 
            }

            RichTextBoxFinds opsion = RichTextBoxFinds.None;
            int topPosition = 0;
            // For a forward search the range stays from the caret with -1 as the end. A reverse
            // search instead runs from 0 up to the caret.
            int bottomPosition = -1;
            //æ¤ç´¢ãªãã·ã§ã³æå®
            if (ckDistinctCase.Checked)
            {
                opsion |= RichTextBoxFinds.MatchCase;
            }
            if (ckSearchPrevious.Checked)
            {//ä¸åæ¹åã®å ´åæ¤ç´¢æå®
                opsion |= RichTextBoxFinds.Reverse;
                bottomPosition = m_host.TextSelectionStart;
            }
            else
            {//ä¸åæ¹åã®å ´åæ¤ç´¢æå®
                topPosition = m_host.TextSelectionStart;
            }
            //ã«ã¼ã½ã«ç§»åã ã®å ´å
            if (ckSearchFromRoot.Checked)
            {
                // Search-from-top forces the start to 0 in either direction. In a reverse search
                // the end stays at the caret.
                topPosition = 0;
            }
            else if (topPosition == m_selection && !ckSearchPrevious.Checked)
            {
                // Example: a forward search last found a match at 10 and the caret still starts at
                // 10, so the start becomes 11 and the same match is not returned again. A reverse
                // search needs no step, because its end is already the caret.
                topPosition++;//åºç¹ãå¥ä»ã§ãªãããã¤ã³ã¯ãªã¡ã³ã
            }

            //æ¤ç´¢ç¯å²ãªãã§ã®å ´å
            if (topPosition == 0 && bottomPosition == 0)
            {
                // Only a reverse search with the caret at 0 gets here: there is no text before it,
                // so the result is "not found" without asking the host.
                return -1;
            }
            //æ¤ç´¢å¾éå§ä½ç½®/çµäºä½ç½®ãä¿å­ãã¦ãã
            m_selection = m_host.FindText(cbKey.Text, topPosition, bottomPosition, opsion);

            //å¸¸ã«åãã§æ¤ç´¢ãç¶ããªããã«ãã§ãã¯ã»ã«ã·ãç®¡çãåæ¢ãã
            ckSearchFromRoot.Checked = false;

            // The search-from-top box was cleared just above, so the next press continues from the
            // caret instead of restarting at the top. Callers treat only -1 as "nothing found".
            return m_selection;
        }

        /// <summary>
        /// æ¬¡æ¤ç´¢
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btSearchNext_Click(object sender, System.EventArgs e)
        {
            //æ¤ç´¢é¨åãç¨æ
            int ret = Search();
            //æ¤ç´¢çµæã®è¡¨ç¤º
            if (ret == -1)
            {
                // After the message, focus returns to the dialog so Enter (AcceptButton) can
                // repeat the search.
                MessageBox.Show("検索条件に一致する文字列がこれ以上見つかりません。", "XmlEditor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            //ãã©ã¼ã«ã¹å¥ªå
            this.Focus();
        }
        /// <summary>
        /// ç½®æ¿å¦ç
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btReplace_Click(object sender, System.EventArgs e)
        {
            // While the replace controls are hidden, the first press only switches to replace mode
            // and replaces nothing.
            if (!this.btReplaceAll.Visible)
            {//ç½®æ¿ã¢ã¼ãã«å¤æ´
                ChangeReplaceMode();
                return;
            }
            if (cbKey.Text.Length < 1)
            {
                MessageBox.Show("空文字での検索は出来ません。", "XmlEditor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return; // ã¨ã©ã¼ã®å¦ç
            }

            //é¸æä¸­æå­åãåãå¯¾è±¡æå­åã¨åããã¨ãç¢ºèª
            bool isEqual = false;
            // The case-sensitive test is an ordinal string.Equals; otherwise the current culture
            // ignoring case is used. The selection is overwritten only when it equals the key, so
            // a press replaces the current match and then moves on to the next one.
            if (ckDistinctCase.Checked)
            {//å·®ç°ãç¡ãå ´åã¯å¤§å°ä¸¡æ¹ãç½®æ
                //ãã®ã·ã¹ãã ã®ã«ã¼ã«ã«å¾ã£ããæ¯è¼ã«ãªã
                isEqual = m_host.SelectedText.Equals(cbKey.Text);
            }
            else
            {//è­å¥ãç¡ãå ´åã¯å¥éå®ç¾©
               isEqual= m_host.SelectedText.Equals(cbKey.Text, StringComparison.CurrentCultureIgnoreCase);
            }
            if (isEqual)
            {
                //é¸æä¸­ãªãç½®æã
                m_host.SelectedText = cbNewString.Text;
            }

            //æ¬¡ãæ¤ç´¢ã«æ»ã
            int ret = Search();
            //æ¤ç´¢çµæã®è¡¨ç¤º
            if (ret == -1)
            {
                MessageBox.Show("検索条件に一致する文字列がこれ以上見つかりません。","XmlEditor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btReplaceAll_Click(object sender, System.EventArgs e)
        {
            // The selected-range box decides whether the whole source text or only the current
            // selection is rewritten.
            if(ckReplaceSelected.Checked){
                ReplaceSelected();
            }
            else{
                ReplaceAll();
            }
        }

        void ReplaceAll()
        {
            // Cancel leaves the text untouched.
            if (MessageBox.Show("検索条件に一致する全ての文字列を置換しますか？", "XmlEditor", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.Cancel)
            {
                return;
            }
            string source =m_host.SourceText;
            int count = 0;
            // The count uses TextSearch.CountText with the same case rule as the checkbox. The
            // source is reassigned only when the count is above zero, so a text with no match is
            // not rewritten.
            if (ckDistinctCase.Checked)
            {
                //å¤§å°ç¡è¦ã®å ´å
                count = TextSearch.CountText(source, cbKey.Text, StringComparison.CurrentCulture);
                if (count > 0)
                {
                    // Escape makes regex metacharacters in the key match literally, and doubling $
                    // makes the replacement literal: "$1" becomes "$$1", which inserts the two
                    // characters $1.
                    m_host.SourceText= Regex.Replace(source, Regex.Escape(cbKey.Text), cbNewString.Text.Replace("$", "$$"));
                }
            }
            else
            {
                //å¤§å°åºå¥ã®å ´å
                count = TextSearch.CountText(source, cbKey.Text, StringComparison.CurrentCultureIgnoreCase);
                if (count > 0)
                {
                    m_host.SourceText=Regex.Replace(source, Regex.Escape(cbKey.Text), cbNewString.Text.Replace("$", "$$"), RegexOptions.IgnoreCase);
                }
            }

            // The count is reported even when it is 0.
            MessageBox.Show(count + "個の文字列を置換しました。", "XmlEditor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

        }
        void ReplaceSelected()
        {
            // Works like ReplaceAll but on SelectedText only, and asks for no confirmation.
            string source = m_host.SelectedText;
            int count = 0;
            if (ckDistinctCase.Checked)
            {
                //å¤§å°ç¡è¦ã®å ´å
                count = TextSearch.CountText(source, cbKey.Text, StringComparison.CurrentCulture);
                if (count > 0)
                {
                    m_host.SelectedText = Regex.Replace(source, Regex.Escape(cbKey.Text), cbNewString.Text.Replace("$", "$$"));
                }
            }
            else
            {
                //å¤§å°åºå¥ã®å ´å
                count = TextSearch.CountText(source, cbKey.Text, StringComparison.CurrentCultureIgnoreCase);
                if (count > 0)
                {
                    m_host.SelectedText = Regex.Replace(source, Regex.Escape(cbKey.Text), cbNewString.Text.Replace("$", "$$"), RegexOptions.IgnoreCase);
                }
            }
            MessageBox.Show(count + "個の文字列を置換しました。", "XmlEditor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

        }
        /// <summary>
        /// ç½®æ¿ã¢ã¼ãã«å¤æ´
        /// </summary>
        public void ChangeReplaceMode()
        {
            // Reveals the replace controls. Nothing in this class hides them again, so the dialog
            // stays in replace mode until it is closed.
            this.cbNewString.Visible = true;
            this.label2.Visible = true;
            this.btReplaceAll.Visible = true;
            this.ckReplaceSelected.Visible = true;
            this.Text = "検索／置換";
        }
        /// <summary>
        /// ãã¼ã å¥ªééã®ã¤ãã³ããã³ãã©å¦ç
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// </summary>
        private void SearchTextDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //è¨­å®ãæ¸ãåºç
            Configuration config= Configuration.Instance();
            // Each history is saved back with at most searchMaxSaveCount entries.
            ConfigurationManager.SetComboBoxToConfig(this.cbKey, config.searchTextKeyString, config.searchMaxSaveCount);
            ConfigurationManager.SetComboBoxToConfig(this.cbNewString, config.searchTextReplaceString, config.searchMaxSaveCount);
            config.searchTextCkSearchFromRoot= this.ckSearchFromRoot.Checked;
            config.searchTextCkSearchPrevious= this.ckSearchPrevious.Checked;
            config.searchTextCkDistinctCase= this.ckDistinctCase.Checked;
            config.searchTextCkReplaceSelected = this.ckReplaceSelected.Checked;
        }

        private void SearchTextDialog_Shown(object sender, EventArgs e)
        {
            // With no selection, the most recent history entry (index 0) becomes the key if there
            // is one; otherwise the selected text is used as the key.
            if (m_host.SelectedText == "")
            {
                //ä½ãé¸æãããéæã®å ´åã¯ç´æ¬¡æ¤ç´¢
                if (cbKey.Items.Count > 0)
                {
                    cbKey.SelectedIndex = 0;
                }
                return;
            }
            //é¸æä¸­ã®æå­åãæ¤ç´¢ãã¼ã«è¨­å®
            cbKey.Text = m_host.SelectedText;
        }

        /// <summary>
        /// æ¤ç´¢æå­åãå¤åçã«å¥ãæè¾¼ã
        /// </summary>
        public string SearchKeyword
        {
            // Reads and writes the key combo's text directly, so a value set from outside is what
            // the next search uses.
            get { return this.cbKey.Text; }
            set { this.cbKey.Text= value; }
        }
        #endregion

        private void ckReplaceSelected_CheckedChanged(object sender, EventArgs e)
        {
            // Only the caption changes; btReplaceAll_Click reads the checkbox itself when it is
            // clicked.
            if (this.ckReplaceSelected.Checked)
            {
                this.btReplaceAll.Text = "範囲置換(&A)";
            }
            else
            {
                this.btReplaceAll.Text = "すべて置換(&A)";
            }
        }
    }
}
