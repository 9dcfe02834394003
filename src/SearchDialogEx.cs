/*
 * A tool-window form that searches the host's XML document by an XPath expression, by text
 * conditions on chosen node kinds, or by both, lists the hits, and replaces text in listed nodes.
 * A search starts from the host's selected node or its owner document. XPath runs first, and its
 * result is then filtered by the condition tree that CreateCompareNode builds from the check
 * boxes. DoSearch turns each hit into a list row whose Tag holds that node's XPath. Replacing,
 * narrowing and selecting all resolve nodes again from that stored XPath through the host, so rows
 * assume the document has not changed since the search. Settings are loaded from Configuration in
 * the constructor and written back on Closing.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using DotNetExtender.Text;
using DotNetExtender.Form;
using DotNetExtender.XmlLookup;
using DotNetExtender.Xml;


namespace xml
{
    /// <summary>
    /// Every document access goes through IXmlSearchHost: it supplies the selected node and
    /// namespace manager, resolves XPath strings to nodes, and does the selecting, replacing and
    /// refreshing.
    /// </summary>
    public class SearchDialogEx : System.Windows.Forms.Form
    {
        /// <summary>
        /// Restored as the caption after a replace-all loop has overwritten it with a progress
        /// count.
        /// </summary>
        private const string TITLE = "検索／置換／評価";

        //自分をコントロールするホスト
        private IXmlSearchHost m_host;
        //選択ノードを通知しない（リストビューで選択するとき）
        private bool m_silent;
        //XPath評価した結果XMLノードでなかった
        private bool m_isNotNodeSet;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cbCompareMethod;
        private System.Windows.Forms.CheckBox ckSearchFromRoot;
        private System.Windows.Forms.Button btSearchNext;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.ComboBox cbKey;
        private System.Windows.Forms.ComboBox cbNewString;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox ckNTAllName;
        private System.Windows.Forms.CheckBox ckNTAllValue;
        private System.Windows.Forms.CheckBox ckNTElementName;
        private System.Windows.Forms.CheckBox ckNTElementValue;
        private System.Windows.Forms.CheckBox ckNTText;
        private System.Windows.Forms.CheckBox ckNTComment;
        private System.Windows.Forms.CheckBox ckNTAttValue;
        private System.Windows.Forms.CheckBox ckNTAttName;
        private System.Windows.Forms.CheckBox ckNTCData;
        private System.Windows.Forms.CheckBox ckNTPIKey;
        private System.Windows.Forms.CheckBox ckNTPIValue;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
	private System.Windows.Forms.ColumnHeader columnHeader2;
	private System.Windows.Forms.ColumnHeader columnHeader3;
	private System.Windows.Forms.ColumnHeader columnHeader4;
	private System.Windows.Forms.Button btReplaceAll;
	private System.Windows.Forms.CheckBox ckXPath;
	private System.Windows.Forms.CheckBox ckSearchConditon;
	private System.Windows.Forms.CheckBox ckSearchSibiling;
	private System.Windows.Forms.CheckBox ckDistinctCase;
	private System.Windows.Forms.Label label3;
	private System.Windows.Forms.Label lbHitCount;
	private System.Windows.Forms.Button btMoveNext;
	private System.Windows.Forms.Button btReSearch;
	private System.Windows.Forms.ComboBox cbXPath;
	private System.Windows.Forms.Button btCheckAll;
	private System.Windows.Forms.Button btReplaceMoveNext;
	private System.Windows.Forms.Button btUnCheckAll;
	private System.Windows.Forms.ToolTip toolTip1;
	private System.Windows.Forms.TextBox tbReplaceTargetString;
	private System.Windows.Forms.Label label4;
	private System.Windows.Forms.Button btCopy;
	private System.Windows.Forms.CheckBox ckNTDocType;
	private System.Windows.Forms.Button btNarrowSearch;
	private System.ComponentModel.IContainer components;

        // 完成したXPathのキャッシュ
        private XPathGenerator m_xpath = new XPathGenerator();

        /// <summary>
        /// InitializeComponent must run first, since the settings below are written into the
        /// controls it creates. The host is stored unchecked and used by every search and replace.
        /// </summary>
        public SearchDialogEx(IXmlSearchHost host)
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
            m_host = host;
            Text = TITLE;

            // 設定読込
            Configuration config = Configuration.Instance();
            DotNetExtender.File.ConfigurationManager.SetConfigToComboBox(cbXPath, config.searchExXPath);
            DotNetExtender.File.ConfigurationManager.SetConfigToComboBox(cbKey, config.searchExKeyString);
            DotNetExtender.File.ConfigurationManager.SetConfigToComboBox(cbNewString, config.searchExReplaceString);
	    this.ckSearchFromRoot.Checked = config.searchExckSearchFromRoot;
	    this.ckNTAllName.Checked = config.searchExCkNTAllName;
	    this.ckNTAllValue.Checked = config.searchExCkNTAllValue;
	    this.ckNTElementName.Checked = config.searchExCkNTElementName;
	    this.ckNTElementValue.Checked = config.searchExCkNTElementValue;
	    this.ckNTText.Checked = config.searchExCkNTText;
	    this.ckNTComment.Checked = config.searchExCkNTComment;
	    this.ckNTAttValue.Checked = config.searchExCkNTAttValue;
	    this.ckNTAttName.Checked = config.searchExCkNTAttName;
	    this.ckNTCData.Checked = config.searchExCkNTCData;
	    this.ckNTPIKey.Checked = config.searchExCkNTPIKey;
	    this.ckNTPIValue.Checked = config.searchExCkNTPIValue;
            this.ckNTDocType.Checked = config.searchExCkNTDocType;
	    this.ckXPath.Checked = config.searchExCkXPath;
	    this.ckSearchConditon.Checked = config.searchExCkSearchConditon;
            // The setting is stored with the opposite sense, as "children only", so it is negated
            // on load and again on save.
            this.ckSearchSibiling.Checked = !config.searchExCkChildOnly;
	    this.ckDistinctCase.Checked = config.searchExCkDistinctCase;
	    // The setting must be an index in 0..5, matching the six compare-method entries added in
	    // InitializeComponent.
	    this.cbCompareMethod.SelectedIndex = config.searchExCbCompareMethod;

            // Assigning Checked raises CheckedChanged only when the value actually changes, so
            // this explicit call is what brings the enabled states into line when the loaded
            // values match the designer defaults.
            SetControlCondition();
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the designer container is disposed here; the host is not owned by this form.
            if( disposing )
            {
                if (components != null) 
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
	    this.components = new System.ComponentModel.Container();
	    this.btSearchNext = new System.Windows.Forms.Button();
	    this.btClose = new System.Windows.Forms.Button();
	    this.label1 = new System.Windows.Forms.Label();
	    this.groupBox1 = new System.Windows.Forms.GroupBox();
	    this.groupBox4 = new System.Windows.Forms.GroupBox();
	    this.ckNTDocType = new System.Windows.Forms.CheckBox();
	    this.ckNTAttName = new System.Windows.Forms.CheckBox();
	    this.ckNTAttValue = new System.Windows.Forms.CheckBox();
	    this.ckNTPIValue = new System.Windows.Forms.CheckBox();
	    this.ckNTPIKey = new System.Windows.Forms.CheckBox();
	    this.ckNTComment = new System.Windows.Forms.CheckBox();
	    this.ckNTCData = new System.Windows.Forms.CheckBox();
	    this.ckNTText = new System.Windows.Forms.CheckBox();
	    this.ckNTElementValue = new System.Windows.Forms.CheckBox();
	    this.ckNTElementName = new System.Windows.Forms.CheckBox();
	    this.ckNTAllValue = new System.Windows.Forms.CheckBox();
	    this.ckNTAllName = new System.Windows.Forms.CheckBox();
	    this.ckSearchSibiling = new System.Windows.Forms.CheckBox();
	    this.label8 = new System.Windows.Forms.Label();
	    this.cbCompareMethod = new System.Windows.Forms.ComboBox();
	    this.ckDistinctCase = new System.Windows.Forms.CheckBox();
	    this.cbKey = new System.Windows.Forms.ComboBox();
	    this.ckSearchFromRoot = new System.Windows.Forms.CheckBox();
	    this.label2 = new System.Windows.Forms.Label();
	    this.cbNewString = new System.Windows.Forms.ComboBox();
	    this.groupBox2 = new System.Windows.Forms.GroupBox();
	    this.cbXPath = new System.Windows.Forms.ComboBox();
	    this.ckXPath = new System.Windows.Forms.CheckBox();
	    this.ckSearchConditon = new System.Windows.Forms.CheckBox();
	    this.groupBox3 = new System.Windows.Forms.GroupBox();
	    this.label4 = new System.Windows.Forms.Label();
	    this.tbReplaceTargetString = new System.Windows.Forms.TextBox();
	    this.tabControl1 = new System.Windows.Forms.TabControl();
	    this.tabPage1 = new System.Windows.Forms.TabPage();
	    this.btNarrowSearch = new System.Windows.Forms.Button();
	    this.tabPage2 = new System.Windows.Forms.TabPage();
	    this.btCopy = new System.Windows.Forms.Button();
	    this.btUnCheckAll = new System.Windows.Forms.Button();
	    this.btReplaceMoveNext = new System.Windows.Forms.Button();
	    this.lbHitCount = new System.Windows.Forms.Label();
	    this.label3 = new System.Windows.Forms.Label();
	    this.btCheckAll = new System.Windows.Forms.Button();
	    this.btMoveNext = new System.Windows.Forms.Button();
	    this.btReSearch = new System.Windows.Forms.Button();
	    this.listView1 = new System.Windows.Forms.ListView();
	    this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
	    this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
	    this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
	    this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
	    this.btReplaceAll = new System.Windows.Forms.Button();
	    this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
	    this.groupBox1.SuspendLayout();
	    this.groupBox4.SuspendLayout();
	    this.groupBox2.SuspendLayout();
	    this.groupBox3.SuspendLayout();
	    this.tabControl1.SuspendLayout();
	    this.tabPage1.SuspendLayout();
	    this.tabPage2.SuspendLayout();
	    this.SuspendLayout();
	    // 
	    // btSearchNext
	    // 
	    this.btSearchNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
	    this.btSearchNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.btSearchNext.Location = new System.Drawing.Point(400, 24);
	    this.btSearchNext.Name = "btSearchNext";
	    this.btSearchNext.Size = new System.Drawing.Size(88, 23);
	    this.btSearchNext.TabIndex = 100;
	    this.btSearchNext.Text = "検索(&F)";
	    this.btSearchNext.Click += new System.EventHandler(this.btSearchNext_Click);
	    // 
	    // btClose
	    // 
	    this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
	    this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
	    this.btClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.btClose.Location = new System.Drawing.Point(408, 272);
	    this.btClose.Name = "btClose";
	    this.btClose.Size = new System.Drawing.Size(88, 23);
	    this.btClose.TabIndex = 300;
	    this.btClose.Text = "閉じる";
	    this.btClose.Click += new System.EventHandler(this.btClose_Click);
	    // 
	    // label1
	    // 
	    this.label1.Location = new System.Drawing.Point(16, 24);
	    this.label1.Name = "label1";
	    this.label1.Size = new System.Drawing.Size(128, 16);
	    this.label1.TabIndex = 999;
	    this.label1.Text = "検索する文字列:";
	    // 
	    // groupBox1
	    // 
	    this.groupBox1.Controls.Add(this.groupBox4);
	    this.groupBox1.Controls.Add(this.ckSearchSibiling);
	    this.groupBox1.Controls.Add(this.label8);
	    this.groupBox1.Controls.Add(this.cbCompareMethod);
	    this.groupBox1.Controls.Add(this.ckDistinctCase);
	    this.groupBox1.Controls.Add(this.label1);
	    this.groupBox1.Controls.Add(this.cbKey);
	    this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.groupBox1.Location = new System.Drawing.Point(8, 64);
	    this.groupBox1.Name = "groupBox1";
	    this.groupBox1.Size = new System.Drawing.Size(384, 184);
	    this.groupBox1.TabIndex = 11;
	    this.groupBox1.TabStop = false;
	    this.groupBox1.Text = "　　　　　　a";
	    // 
	    // groupBox4
	    // 
	    this.groupBox4.Controls.Add(this.ckNTDocType);
	    this.groupBox4.Controls.Add(this.ckNTAttName);
	    this.groupBox4.Controls.Add(this.ckNTAttValue);
	    this.groupBox4.Controls.Add(this.ckNTPIValue);
	    this.groupBox4.Controls.Add(this.ckNTPIKey);
	    this.groupBox4.Controls.Add(this.ckNTComment);
	    this.groupBox4.Controls.Add(this.ckNTCData);
	    this.groupBox4.Controls.Add(this.ckNTText);
	    this.groupBox4.Controls.Add(this.ckNTElementValue);
	    this.groupBox4.Controls.Add(this.ckNTElementName);
	    this.groupBox4.Controls.Add(this.ckNTAllValue);
	    this.groupBox4.Controls.Add(this.ckNTAllName);
	    this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.groupBox4.Location = new System.Drawing.Point(16, 64);
	    this.groupBox4.Name = "groupBox4";
	    this.groupBox4.Size = new System.Drawing.Size(360, 72);
	    this.groupBox4.TabIndex = 15;
	    this.groupBox4.TabStop = false;
	    this.groupBox4.Text = "ノード指定";
	    // 
	    // ckNTDocType
	    // 
	    this.ckNTDocType.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
	    this.ckNTDocType.Location = new System.Drawing.Point(16, 48);
	    this.ckNTDocType.Name = "ckNTDocType";
	    this.ckNTDocType.Size = new System.Drawing.Size(80, 16);
	    this.ckNTDocType.TabIndex = 22;
	    this.ckNTDocType.Text = "DTD";
	    // 
	    // ckNTAttName
	    // 
	    this.ckNTAttName.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
	    this.ckNTAttName.Location = new System.Drawing.Point(104, 48);
	    this.ckNTAttName.Name = "ckNTAttName";
	    this.ckNTAttName.Size = new System.Drawing.Size(80, 16);
	    this.ckNTAttName.TabIndex = 25;
	    this.ckNTAttName.Text = "属性名";
	    // 
	    // ckNTAttValue
	    // 
	    this.ckNTAttValue.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
	    this.ckNTAttValue.Location = new System.Drawing.Point(184, 16);
	    this.ckNTAttValue.Name = "ckNTAttValue";
	    this.ckNTAttValue.Size = new System.Drawing.Size(64, 16);
	    this.ckNTAttValue.TabIndex = 26;
	    this.ckNTAttValue.Text = "属性値";
	    // 
	    // ckNTPIValue
	    // 
	    this.ckNTPIValue.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
	    this.ckNTPIValue.Location = new System.Drawing.Point(256, 48);
	    this.ckNTPIValue.Name = "ckNTPIValue";
	    this.ckNTPIValue.Size = new System.Drawing.Size(88, 16);
	    this.ckNTPIValue.TabIndex = 31;
	    this.ckNTPIValue.Text = "処理命令値";
	    // 
	    // ckNTPIKey
	    // 
	    this.ckNTPIKey.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
	    this.ckNTPIKey.Location = new System.Drawing.Point(256, 32);
	    this.ckNTPIKey.Name = "ckNTPIKey";
	    this.ckNTPIKey.Size = new System.Drawing.Size(96, 16);
	    this.ckNTPIKey.TabIndex = 30;
	    this.ckNTPIKey.Text = "処理命令キー";
	    // 
	    // ckNTComment
	    // 
	    this.ckNTComment.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
	    this.ckNTComment.Location = new System.Drawing.Point(184, 48);
	    this.ckNTComment.Name = "ckNTComment";
	    this.ckNTComment.Size = new System.Drawing.Size(80, 16);
	    this.ckNTComment.TabIndex = 28;
	    this.ckNTComment.Text = "コメント";
	    // 
	    // ckNTCData
	    // 
	    this.ckNTCData.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
	    this.ckNTCData.Location = new System.Drawing.Point(256, 16);
	    this.ckNTCData.Name = "ckNTCData";
	    this.ckNTCData.Size = new System.Drawing.Size(80, 16);
	    this.ckNTCData.TabIndex = 29;
	    this.ckNTCData.Text = "CDATA";
	    // 
	    // ckNTText
	    // 
	    this.ckNTText.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
	    this.ckNTText.Location = new System.Drawing.Point(184, 32);
	    this.ckNTText.Name = "ckNTText";
	    this.ckNTText.Size = new System.Drawing.Size(80, 16);
	    this.ckNTText.TabIndex = 27;
	    this.ckNTText.Text = "テキスト";
	    // 
	    // ckNTElementValue
	    // 
	    this.ckNTElementValue.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
	    this.ckNTElementValue.Location = new System.Drawing.Point(104, 32);
	    this.ckNTElementValue.Name = "ckNTElementValue";
	    this.ckNTElementValue.Size = new System.Drawing.Size(80, 16);
	    this.ckNTElementValue.TabIndex = 24;
	    this.ckNTElementValue.Text = "要素値";
	    // 
	    // ckNTElementName
	    // 
	    this.ckNTElementName.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
	    this.ckNTElementName.Location = new System.Drawing.Point(104, 16);
	    this.ckNTElementName.Name = "ckNTElementName";
	    this.ckNTElementName.Size = new System.Drawing.Size(80, 16);
	    this.ckNTElementName.TabIndex = 23;
	    this.ckNTElementName.Text = "要素名";
	    // 
	    // ckNTAllValue
	    // 
	    this.ckNTAllValue.Checked = true;
	    this.ckNTAllValue.CheckState = System.Windows.Forms.CheckState.Checked;
	    this.ckNTAllValue.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
	    this.ckNTAllValue.Location = new System.Drawing.Point(16, 32);
	    this.ckNTAllValue.Name = "ckNTAllValue";
	    this.ckNTAllValue.Size = new System.Drawing.Size(80, 16);
	    this.ckNTAllValue.TabIndex = 21;
	    this.ckNTAllValue.Text = "全ての値";
	    this.ckNTAllValue.CheckedChanged += new System.EventHandler(this.controlCondition_Change);
	    // 
	    // ckNTAllName
	    // 
	    this.ckNTAllName.Checked = true;
	    this.ckNTAllName.CheckState = System.Windows.Forms.CheckState.Checked;
	    this.ckNTAllName.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
	    this.ckNTAllName.Location = new System.Drawing.Point(16, 16);
	    this.ckNTAllName.Name = "ckNTAllName";
	    this.ckNTAllName.Size = new System.Drawing.Size(80, 16);
	    this.ckNTAllName.TabIndex = 20;
	    this.ckNTAllName.Text = "全ての名前";
	    this.ckNTAllName.CheckedChanged += new System.EventHandler(this.controlCondition_Change);
	    // 
	    // ckSearchSibiling
	    // 
	    this.ckSearchSibiling.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
	    this.ckSearchSibiling.Location = new System.Drawing.Point(224, 144);
	    this.ckSearchSibiling.Name = "ckSearchSibiling";
	    this.ckSearchSibiling.Size = new System.Drawing.Size(152, 16);
	    this.ckSearchSibiling.TabIndex = 43;
	    this.ckSearchSibiling.Text = "兄弟ノードも検索(&C)";
	    this.toolTip1.SetToolTip(this.ckSearchSibiling, "兄弟ノード（ツリーの下方向）も検索対象とします。");
	    // 
	    // label8
	    // 
	    this.label8.Location = new System.Drawing.Point(16, 144);
	    this.label8.Name = "label8";
	    this.label8.TabIndex = 999;
	    this.label8.Text = "比較方法:";
	    this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
	    this.label8.Size = new System.Drawing.Size(56, 16);
	    // 
	    // cbCompareMethod
	    // 
	    this.cbCompareMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
	    this.cbCompareMethod.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.cbCompareMethod.Items.AddRange(new object[] {
							  "完全一致",
							  "部分一致",
							  "前方一致",
							  "後方一致",
							  "正規表現",
							  "単語単位"});
	    this.cbCompareMethod.Location = new System.Drawing.Point(72, 144);
	    this.cbCompareMethod.Name = "cbCompareMethod";
	    this.cbCompareMethod.Size = new System.Drawing.Size(104, 20);
	    this.cbCompareMethod.TabIndex = 40;
	    this.toolTip1.SetToolTip(this.cbCompareMethod, "文字列を比較する方法を指定します。");
	    // 
	    // ckDistinctCase
	    // 
	    this.ckDistinctCase.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
	    this.ckDistinctCase.Location = new System.Drawing.Point(224, 160);
	    this.ckDistinctCase.Name = "ckDistinctCase";
	    this.ckDistinctCase.Size = new System.Drawing.Size(152, 16);
	    this.ckDistinctCase.TabIndex = 41;
	    this.ckDistinctCase.Text = "大文字と小文字を区別(&I)";
	    // 
	    // cbKey
	    // 
	    this.cbKey.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.cbKey.Location = new System.Drawing.Point(16, 40);
	    this.cbKey.Name = "cbKey";
	    this.cbKey.Size = new System.Drawing.Size(360, 20);
	    this.cbKey.TabIndex = 13;
	    // 
	    // ckSearchFromRoot
	    // 
	    this.ckSearchFromRoot.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
	    this.ckSearchFromRoot.Checked = true;
	    this.ckSearchFromRoot.CheckState = System.Windows.Forms.CheckState.Checked;
	    this.ckSearchFromRoot.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
	    this.ckSearchFromRoot.Location = new System.Drawing.Point(392, 224);
	    this.ckSearchFromRoot.Name = "ckSearchFromRoot";
	    this.ckSearchFromRoot.Size = new System.Drawing.Size(120, 16);
	    this.ckSearchFromRoot.TabIndex = 42;
	    this.ckSearchFromRoot.Text = "ﾙｰﾄから検索(&O)";
	    this.toolTip1.SetToolTip(this.ckSearchFromRoot, "チェックを外すと選択ノードを基点として検索をおこないます。");
	    // 
	    // label2
	    // 
	    this.label2.Location = new System.Drawing.Point(16, 56);
	    this.label2.Name = "label2";
	    this.label2.Size = new System.Drawing.Size(120, 16);
	    this.label2.TabIndex = 999;
	    this.label2.Text = "置換後の文字列:";
	    // 
	    // cbNewString
	    // 
	    this.cbNewString.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.cbNewString.Location = new System.Drawing.Point(16, 72);
	    this.cbNewString.Name = "cbNewString";
	    this.cbNewString.Size = new System.Drawing.Size(352, 20);
	    this.cbNewString.TabIndex = 211;
	    // 
	    // groupBox2
	    // 
	    this.groupBox2.Controls.Add(this.cbXPath);
	    this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.groupBox2.Location = new System.Drawing.Point(8, 8);
	    this.groupBox2.Name = "groupBox2";
	    this.groupBox2.Size = new System.Drawing.Size(384, 48);
	    this.groupBox2.TabIndex = 2;
	    this.groupBox2.TabStop = false;
	    this.groupBox2.Text = "groupBox2";
	    // 
	    // cbXPath
	    // 
	    this.cbXPath.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.cbXPath.Location = new System.Drawing.Point(16, 16);
	    this.cbXPath.Name = "cbXPath";
	    this.cbXPath.Size = new System.Drawing.Size(360, 20);
	    this.cbXPath.TabIndex = 3;
	    // 
	    // ckXPath
	    // 
	    this.ckXPath.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
	    this.ckXPath.Location = new System.Drawing.Point(16, 8);
	    this.ckXPath.Name = "ckXPath";
	    this.ckXPath.Size = new System.Drawing.Size(104, 16);
	    this.ckXPath.TabIndex = 1;
	    this.ckXPath.Text = "XPath指定(&X)";
	    this.toolTip1.SetToolTip(this.ckXPath, "XPathを指定してノードを検索します。");
	    this.ckXPath.CheckedChanged += new System.EventHandler(this.controlCondition_Change);
	    // 
	    // ckSearchConditon
	    // 
	    this.ckSearchConditon.Checked = true;
	    this.ckSearchConditon.CheckState = System.Windows.Forms.CheckState.Checked;
	    this.ckSearchConditon.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
	    this.ckSearchConditon.Location = new System.Drawing.Point(16, 64);
	    this.ckSearchConditon.Name = "ckSearchConditon";
	    this.ckSearchConditon.Size = new System.Drawing.Size(120, 16);
	    this.ckSearchConditon.TabIndex = 10;
	    this.ckSearchConditon.Text = "検索条件指定(&S)";
	    this.toolTip1.SetToolTip(this.ckSearchConditon, "その他の検索条件を指定してノードを検索します。XPathが指定されている場合は絞込みをおこないます。");
	    this.ckSearchConditon.CheckedChanged += new System.EventHandler(this.controlCondition_Change);
	    // 
	    // groupBox3
	    // 
	    this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
	    this.groupBox3.Controls.Add(this.label4);
	    this.groupBox3.Controls.Add(this.tbReplaceTargetString);
	    this.groupBox3.Controls.Add(this.label2);
	    this.groupBox3.Controls.Add(this.cbNewString);
	    this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.groupBox3.Location = new System.Drawing.Point(8, 160);
	    this.groupBox3.Name = "groupBox3";
	    this.groupBox3.Size = new System.Drawing.Size(384, 96);
	    this.groupBox3.TabIndex = 201;
	    this.groupBox3.TabStop = false;
	    this.groupBox3.Text = "置換";
	    // 
	    // label4
	    // 
	    this.label4.Location = new System.Drawing.Point(16, 16);
	    this.label4.Name = "label4";
	    this.label4.TabIndex = 999;
	    this.label4.Text = "置換対象の文字列:";
	    this.label4.Size = new System.Drawing.Size(120, 16);
	    // 
	    // tbReplaceTargetString
	    // 
	    this.tbReplaceTargetString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
	    this.tbReplaceTargetString.Location = new System.Drawing.Point(16, 32);
	    this.tbReplaceTargetString.Name = "tbReplaceTargetString";
	    this.tbReplaceTargetString.Size = new System.Drawing.Size(352, 19);
	    this.tbReplaceTargetString.TabIndex = 210;
	    // 
	    // tabControl1
	    // 
	    this.tabControl1.Alignment = System.Windows.Forms.TabAlignment.Bottom;
	    this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
		| System.Windows.Forms.AnchorStyles.Left) 
		| System.Windows.Forms.AnchorStyles.Right)));
	    this.tabControl1.Controls.Add(this.tabPage1);
	    this.tabControl1.Controls.Add(this.tabPage2);
	    this.tabControl1.Location = new System.Drawing.Point(0, 0);
	    this.tabControl1.Multiline = true;
	    this.tabControl1.Name = "tabControl1";
	    this.tabControl1.SelectedIndex = 0;
	    this.tabControl1.Size = new System.Drawing.Size(506, 288);
	    this.tabControl1.TabIndex = 110;
	    this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
	    // 
	    // tabPage1
	    // 
	    this.tabPage1.Controls.Add(this.btNarrowSearch);
	    this.tabPage1.Controls.Add(this.ckXPath);
	    this.tabPage1.Controls.Add(this.groupBox2);
	    this.tabPage1.Controls.Add(this.ckSearchConditon);
	    this.tabPage1.Controls.Add(this.groupBox1);
	    this.tabPage1.Controls.Add(this.btSearchNext);
	    this.tabPage1.Controls.Add(this.ckSearchFromRoot);
	    this.tabPage1.Location = new System.Drawing.Point(4, 4);
	    this.tabPage1.Name = "tabPage1";
	    this.tabPage1.Size = new System.Drawing.Size(498, 263);
	    this.tabPage1.TabIndex = 0;
	    this.tabPage1.Text = "検索条件";
	    // 
	    // btNarrowSearch
	    // 
	    this.btNarrowSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
	    this.btNarrowSearch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
	    this.btNarrowSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.btNarrowSearch.Location = new System.Drawing.Point(400, 56);
	    this.btNarrowSearch.Name = "btNarrowSearch";
	    this.btNarrowSearch.Size = new System.Drawing.Size(88, 23);
	    this.btNarrowSearch.TabIndex = 1001;
	    this.btNarrowSearch.Text = "絞込み(&N)";
	    this.toolTip1.SetToolTip(this.btNarrowSearch, "検索結果からさらに絞込みます。");
	    this.btNarrowSearch.Click += new System.EventHandler(this.btNarrowSearch_Click);
	    // 
	    // tabPage2
	    // 
	    this.tabPage2.Controls.Add(this.btCopy);
	    this.tabPage2.Controls.Add(this.btUnCheckAll);
	    this.tabPage2.Controls.Add(this.btReplaceMoveNext);
	    this.tabPage2.Controls.Add(this.lbHitCount);
	    this.tabPage2.Controls.Add(this.label3);
	    this.tabPage2.Controls.Add(this.btCheckAll);
	    this.tabPage2.Controls.Add(this.btMoveNext);
	    this.tabPage2.Controls.Add(this.btReSearch);
	    this.tabPage2.Controls.Add(this.listView1);
	    this.tabPage2.Controls.Add(this.groupBox3);
	    this.tabPage2.Controls.Add(this.btReplaceAll);
	    this.tabPage2.Location = new System.Drawing.Point(4, 4);
	    this.tabPage2.Name = "tabPage2";
	    this.tabPage2.Size = new System.Drawing.Size(498, 263);
	    this.tabPage2.TabIndex = 1;
	    this.tabPage2.Text = "検索結果";
	    // 
	    // btCopy
	    // 
	    this.btCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
	    this.btCopy.DialogResult = System.Windows.Forms.DialogResult.Cancel;
	    this.btCopy.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.btCopy.Location = new System.Drawing.Point(400, 124);
	    this.btCopy.Name = "btCopy";
	    this.btCopy.Size = new System.Drawing.Size(88, 23);
	    this.btCopy.TabIndex = 224;
	    this.btCopy.Text = "ﾃｷｽﾄ出力(&T)";
	    this.toolTip1.SetToolTip(this.btCopy, "検索条件タブに戻ります。");
	    this.btCopy.Click += new System.EventHandler(this.btCopy_Click);
	    // 
	    // btUnCheckAll
	    // 
	    this.btUnCheckAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
	    this.btUnCheckAll.DialogResult = System.Windows.Forms.DialogResult.Cancel;
	    this.btUnCheckAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.btUnCheckAll.Location = new System.Drawing.Point(400, 66);
	    this.btUnCheckAll.Name = "btUnCheckAll";
	    this.btUnCheckAll.Size = new System.Drawing.Size(88, 23);
	    this.btUnCheckAll.TabIndex = 222;
	    this.btUnCheckAll.Text = "ﾁｪｯｸをｸﾘｱ(&C)";
	    this.btUnCheckAll.Click += new System.EventHandler(this.btUnCheckAll_Click);
	    // 
	    // btReplaceMoveNext
	    // 
	    this.btReplaceMoveNext.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
	    this.btReplaceMoveNext.DialogResult = System.Windows.Forms.DialogResult.Cancel;
	    this.btReplaceMoveNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.btReplaceMoveNext.Location = new System.Drawing.Point(400, 200);
	    this.btReplaceMoveNext.Name = "btReplaceMoveNext";
	    this.btReplaceMoveNext.Size = new System.Drawing.Size(88, 23);
	    this.btReplaceMoveNext.TabIndex = 230;
	    this.btReplaceMoveNext.Text = "置換(&R)";
	    this.toolTip1.SetToolTip(this.btReplaceMoveNext, "リストで選択されたノードを置換して次に移動します。置換対象となるノードタイプは検索条件に準じます。");
	    this.btReplaceMoveNext.Click += new System.EventHandler(this.btReplaceMoveNext_Click);
	    // 
	    // lbHitCount
	    // 
	    this.lbHitCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
	    this.lbHitCount.Location = new System.Drawing.Point(336, 144);
	    this.lbHitCount.Name = "lbHitCount";
	    this.lbHitCount.Size = new System.Drawing.Size(56, 19);
	    this.lbHitCount.TabIndex = 999;
	    this.lbHitCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
	    // 
	    // label3
	    // 
	    this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
	    this.label3.Location = new System.Drawing.Point(296, 144);
	    this.label3.Name = "label3";
	    this.label3.TabIndex = 999;
	    this.label3.Text = "一致：";
	    this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
	    this.label3.Size = new System.Drawing.Size(40, 16);
	    // 
	    // btCheckAll
	    // 
	    this.btCheckAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
	    this.btCheckAll.DialogResult = System.Windows.Forms.DialogResult.Cancel;
	    this.btCheckAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.btCheckAll.Location = new System.Drawing.Point(400, 37);
	    this.btCheckAll.Name = "btCheckAll";
	    this.btCheckAll.Size = new System.Drawing.Size(88, 23);
	    this.btCheckAll.TabIndex = 221;
	    this.btCheckAll.Text = "全てﾁｪｯｸ(&A)";
	    this.btCheckAll.Click += new System.EventHandler(this.btCheckAll_Click);
	    // 
	    // btMoveNext
	    // 
	    this.btMoveNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
	    this.btMoveNext.DialogResult = System.Windows.Forms.DialogResult.Cancel;
	    this.btMoveNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.btMoveNext.Location = new System.Drawing.Point(400, 8);
	    this.btMoveNext.Name = "btMoveNext";
	    this.btMoveNext.Size = new System.Drawing.Size(88, 23);
	    this.btMoveNext.TabIndex = 220;
	    this.btMoveNext.Text = "次を選択(&N)";
	    this.btMoveNext.Click += new System.EventHandler(this.btMoveNext_Click);
	    // 
	    // btReSearch
	    // 
	    this.btReSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
	    this.btReSearch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
	    this.btReSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.btReSearch.Location = new System.Drawing.Point(400, 95);
	    this.btReSearch.Name = "btReSearch";
	    this.btReSearch.Size = new System.Drawing.Size(88, 23);
	    this.btReSearch.TabIndex = 223;
	    this.btReSearch.Text = "再検索(&S)";
	    this.toolTip1.SetToolTip(this.btReSearch, "検索条件タブに戻ります。");
	    this.btReSearch.Click += new System.EventHandler(this.btReSearch_Click);
	    // 
	    // listView1
	    // 
	    this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
		| System.Windows.Forms.AnchorStyles.Left) 
		| System.Windows.Forms.AnchorStyles.Right)));
	    this.listView1.CheckBoxes = true;
	    this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
	      this.columnHeader2,
	      this.columnHeader1,
	      this.columnHeader4,
	      this.columnHeader3});
	    this.listView1.FullRowSelect = true;
	    this.listView1.GridLines = true;
	    this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
	    this.listView1.Location = new System.Drawing.Point(8, 8);
	    this.listView1.MultiSelect = false;
	    this.listView1.Name = "listView1";
	    this.listView1.Size = new System.Drawing.Size(384, 136);
	    this.listView1.TabIndex = 200;
	    this.listView1.UseCompatibleStateImageBehavior = false;
	    this.listView1.View = System.Windows.Forms.View.Details;
	    this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
	    // 
	    // columnHeader2
	    // 
	    this.columnHeader2.Text = "タイプ";
	    this.columnHeader2.Width = 80;
	    // 
	    // columnHeader1
	    // 
	    this.columnHeader1.Text = "名前";
	    this.columnHeader1.Width = 80;
	    // 
	    // columnHeader4
	    // 
	    this.columnHeader4.Text = "値／属性";
	    this.columnHeader4.Width = 80;
	    // 
	    // columnHeader3
	    // 
	    this.columnHeader3.Text = "XPath";
	    this.columnHeader3.Width = 300;
	    // 
	    // btReplaceAll
	    // 
	    this.btReplaceAll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
	    this.btReplaceAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.btReplaceAll.Location = new System.Drawing.Point(400, 229);
	    this.btReplaceAll.Name = "btReplaceAll";
	    this.btReplaceAll.Size = new System.Drawing.Size(88, 23);
	    this.btReplaceAll.TabIndex = 231;
	    this.btReplaceAll.Text = "ﾁｪｯｸを置換(&P)";
	    this.toolTip1.SetToolTip(this.btReplaceAll, "リストでチェックされたノードを全て置換します。");
	    this.btReplaceAll.Click += new System.EventHandler(this.btReplaceAll_Click);
	    // 
	    // SearchDialogEx
	    // 
	    this.AcceptButton = this.btSearchNext;
	    // No AutoScaleBaseSize: Mono scaled the anchored controls inside the tab pages a second time, out of reach.
	    this.CancelButton = this.btClose;
	    this.ClientSize = new System.Drawing.Size(506, 296);
	    this.Controls.Add(this.btClose);
	    this.Controls.Add(this.tabControl1);
	    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
	    this.KeyPreview = true;
	    this.MaximizeBox = false;
	    this.MinimizeBox = false;
	    this.Name = "SearchDialogEx";
	    this.ShowInTaskbar = false;
	    this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
	    this.Text = "検索";
	    this.Activated += new System.EventHandler(this.SearchDialogEx_Activated);
	    this.Closing += new System.ComponentModel.CancelEventHandler(this.SearchDialogEx_Closing);
	    this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchDialogEx_KeyDown);
	    this.groupBox1.ResumeLayout(false);
	    this.groupBox4.ResumeLayout(false);
	    this.groupBox2.ResumeLayout(false);
	    this.groupBox3.ResumeLayout(false);
	    this.groupBox3.PerformLayout();
	    this.tabControl1.ResumeLayout(false);
	    this.tabPage1.ResumeLayout(false);
	    this.tabPage2.ResumeLayout(false);
	    this.ResumeLayout(false);

        }
        #endregion

        // コントロールの状態を更新する
        private void SetControlCondition() {
            // XPath指定時のみ
            if ( ckXPath.Checked ) {
		// The XPath combo box group is usable only while XPath search is on.
		groupBox2.Enabled = true;
            } else {
		groupBox2.Enabled = false;
            }
            // 検索条件指定時のみ
            if ( ckSearchConditon.Checked ) {
		// The node-kind and compare-method group is usable only while condition search is on.
		groupBox1.Enabled = true;
            } else {
		groupBox1.Enabled = false;
            }

            //　名前＋値指定されてた場合は個別のチェックを無効化
            if ( ckNTAllName.Checked || ckNTAllValue.Checked ) {
		// Either "all" box overrides the individual kinds, and CreateCompareNode ignores them in
		// that case too, so they are disabled and the early return skips the re-enabling below.
		ckNTAttName.Enabled = false;
		ckNTAttValue.Enabled = false;
		ckNTAttValue.Enabled = false;
		ckNTCData.Enabled = false;
		ckNTComment.Enabled = false;
		ckNTElementName.Enabled = false;
		ckNTElementValue.Enabled = false;
		ckNTPIKey.Enabled = false;
		ckNTPIValue.Enabled = false;
		ckNTText.Enabled = false;
                ckNTDocType.Enabled = false;
                return;
            }
	    // Reached only when both "all" boxes are unchecked.
	    ckNTAttName.Enabled = true;
	    ckNTAttValue.Enabled = true;
	    ckNTAttValue.Enabled = true;
	    ckNTCData.Enabled = true;
	    ckNTComment.Enabled = true;
	    ckNTElementName.Enabled = true;
	    ckNTElementValue.Enabled = true;
	    ckNTPIKey.Enabled = true;
	    ckNTPIValue.Enabled = true;
	    ckNTText.Enabled = true;
            ckNTDocType.Enabled = true;
	}

	// 置換モード時に呼び出される
	public void ChangeReplaceMode() {
	}

	/// <summary>
	/// Wired to CheckedChanged of ckXPath, ckSearchConditon, ckNTAllName and ckNTAllValue, so the
	/// enabled states follow each of those toggles.
	/// </summary>
	private void controlCondition_Change(object sender, System.EventArgs e) {
	    SetControlCondition();
	}

	// 閉じるボタン
	private void btClose_Click(object sender, System.EventArgs e) {
	    // Focus returns to the owner before closing; this relies on Owner having been set by
	    // whoever showed the dialog.
	    Owner.Focus();
	    Close();
        }

	// 比較ノードを生成する
	private XmlReplaceTreeNode CreateCompareNode(string key) {
	    // 比較条件条件
	    bool isIgnoreCase = !ckDistinctCase.Checked;
	    // The displayed label of the selected compare method is what is passed to build the
	    // condition, not its index.
	    CheckCondition condition = TextCompare.GetCheckCondition(cbCompareMethod.Text);
	    // The resulting comparer is shared by every node-kind entry built below.
	    TextCompare compare = new TextCompare(key, isIgnoreCase, condition);

	    // 比較ノード抽出
	    ArrayList compareNodes = new ArrayList();
	    if ( ckNTAllName.Checked ) {
		compareNodes.Add(new XmlReplaceTreeNode(compare, XmlNodeType.None, XmlValueType.Name));
	    }
	    if ( ckNTAllValue.Checked ) {
		// "All values" adds two entries: values of any node kind, and the V4 value of DocumentType
		// nodes.
		compareNodes.Add(new XmlReplaceTreeNode(compare, XmlNodeType.None, XmlValueType.Value));
		compareNodes.Add(new XmlReplaceTreeNode(compare, XmlNodeType.DocumentType, XmlValueType.V4));
	    }
	    // Individual kinds are consulted only when neither "all" box is checked.
	    if ( !ckNTAllName.Checked && !ckNTAllValue.Checked ) {
		// 属性名
		if( ckNTAttName.Checked ) {
		    compareNodes.Add(new XmlReplaceTreeNode(compare, XmlNodeType.Attribute, XmlValueType.Name));
		}
		// 属性値
		if ( ckNTAttValue.Checked ) {
		    compareNodes.Add(new XmlReplaceTreeNode(compare, XmlNodeType.Attribute, XmlValueType.Value));
		}
		// CDATA
		if ( ckNTCData.Checked ) {
		    compareNodes.Add(new XmlReplaceTreeNode(compare, XmlNodeType.CDATA, XmlValueType.Value));
		}
		// コメント
		if ( ckNTComment.Checked ) {
		    compareNodes.Add(new XmlReplaceTreeNode(compare, XmlNodeType.Comment, XmlValueType.Value));
		}
		// 要素名
		if ( ckNTElementName.Checked ) {
		    compareNodes.Add(new XmlReplaceTreeNode(compare, XmlNodeType.Element, XmlValueType.Name));
		}
		// 要素値
		if ( ckNTElementValue.Checked ) {
		    compareNodes.Add(new XmlReplaceTreeNode(compare, XmlNodeType.Element, XmlValueType.Value));
		}
		// 処理命令キー
		if ( ckNTPIKey.Checked ) {
		    compareNodes.Add(new XmlReplaceTreeNode(compare, XmlNodeType.ProcessingInstruction, XmlValueType.Name));
		}
		// 処理命令値
		if ( ckNTPIValue.Checked ) {
		    compareNodes.Add(new XmlReplaceTreeNode(compare, XmlNodeType.ProcessingInstruction, XmlValueType.Value));
		}
		// テキスト
		if ( ckNTText.Checked ) {
		    compareNodes.Add(new XmlReplaceTreeNode(compare, XmlNodeType.Text, XmlValueType.Value));
		}
                // 外部DTD
                if (ckNTDocType.Checked)
                {
                    compareNodes.Add(new XmlReplaceTreeNode(compare, XmlNodeType.DocumentType, XmlValueType.V4));
                }
	    }
	    // With no kind checked, the method returns null, which both SearchNodes overloads turn
	    // into an error message.
	    if ( compareNodes.Count < 1 ) {
		return null;
	    }
	    XmlReplaceTreeNode compareNode = (XmlReplaceTreeNode)compareNodes[0];
	    if ( compareNodes.Count == 1 ) {
		return compareNode;
	    }
	    // 条件があるなら配列ノードを生成して返す
	    for ( int i = 1; i < compareNodes.Count; i++ ) {
		XmlReplaceTreeNode nextNode = (XmlReplaceTreeNode)compareNodes[i];
		compareNode = new XmlReplaceTreeNode(compareNode, nextNode);
	    }
	    return compareNode;
	}

	/// <summary>
	/// Reads the host's selection, optionally widens it to the whole document, then runs XPath
	/// and/or condition search. multiResult is passed through to each search.
	/// </summary>
	private System.Xml.XmlNode[] SearchFromSelectedNode(bool multiResult) {
	    System.Xml.XmlNode[] hitNodes = null;

	    // Cleared here so a scalar XPath result from an earlier search does not mislabel this one.
	    m_isNotNodeSet = false;

	    try {
		System.Xml.XmlNode selected = m_host.SelectedXmlNode;
		if ( selected == null ) {
		    // This exception is caught below, so the caller gets a message box and a null result.
		    throw new ApplicationException("選択ノードが存在しません。");
		}

		// A Document node's OwnerDocument is null, so a selection that is already the document is
		// kept as it is.
		if ( ckSearchFromRoot.Checked && selected.NodeType != XmlNodeType.Document ) {
		    selected = selected.OwnerDocument;
		}

		if ( ckXPath.Checked ) {
                    // XPath runs first; when condition search is also on, it filters these hits
                    // instead of searching the whole start node.
                    hitNodes = EvaluateXPath(selected, multiResult);
		}
		
		// 検索条件が指定されているなら検索結果を検索する
		if ( ckSearchConditon.Checked ) {
		    if ( hitNodes == null ) {
			hitNodes = SearchNodes(selected, multiResult);
		    } else {
			hitNodes = SearchNodes(hitNodes, multiResult);
		    }
		}
	    } catch(ApplicationException ae) {
		MessageBox.Show(ae.Message, "XmlEditor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
	    }
	    return hitNodes;
	}

	/// <summary>
	/// Evaluates cbXPath against target as a node set. When the expression yields a scalar instead,
	/// the XPathException branch evaluates it again over an XPathDocument built from target, using
	/// target's XPath as context.
	/// </summary>
	private System.Xml.XmlNode[] EvaluateXPath(System.Xml.XmlNode target, bool multiResult) {
	    System.Xml.XmlNode[] retNodes = null;
	    // XPath評価
	    string xpath = cbXPath.Text;
	    if ( xpath == System.String.Empty ) {
		// An empty expression is rejected before evaluation; callers show this as a message.
		throw new ApplicationException("XPathが指定されていません。");
	    }
	    try {
		retNodes = XmlTreeSearch.Search(target, xpath, m_host.NamespaceManager);
	    } catch(System.Xml.XPath.XPathException) {
		XmlNodeReader reader = null;
		// Tells DoSearch that the result is not a real document node.
		m_isNotNodeSet = true;
		try {
		    reader = new XmlNodeReader(target);
		    XPathDocument doc = new XPathDocument(reader);
		    object result = XmlTreeSearch.Search(doc, m_xpath.GetXPath(target, false), xpath, m_host.NamespaceManager);
		    if ( result == null ) {
			throw new ApplicationException("XPath[" + xpath + "]に対応するノードが見つかりません。");
		    }

		    XmlDocument tempDoc = new XmlDocument();

		    if ( result.GetType() == typeof(System.String) ) {
			// 属性名をString固定にした属性としてマージして返す
			XmlNode att = tempDoc.CreateNode(XmlNodeType.Attribute, "String", null);
			att.Value = result.ToString();
			return new XmlNode[] {att};
		    } else if ( result.GetType() == typeof(System.Double) ) {
			XmlNode att = tempDoc.CreateNode(XmlNodeType.Attribute, "Double", null);
			att.Value = result.ToString();
			return new XmlNode[] {att};
		    } else if ( result.GetType() == typeof(System.Boolean) ) {
			XmlNode att = tempDoc.CreateNode(XmlNodeType.Attribute, "Boolean", null);
			att.Value = result.ToString();
			return new XmlNode[] {att};
		    }
		} finally {
		    // The reader over target is closed on every path, including the early returns above.
		    if ( reader != null ) reader.Close();
		}
	    }
	    // Also reached when a scalar result is of none of the three types handled above; retNodes
	    // is then still null.
	    return retNodes;
	}

	// 指定されたノード群の中から検索条件に一致するノードを取得する
	private XmlNode[] SearchNodes(XmlNode[] targets, bool multiResult) {
	    // Narrowing overload: filters an existing hit set. It builds the same tree as the
	    // start-node overload below.
	    XmlCompareTreeNode compareNode = CreateCompareNode(cbKey.Text);
	    // When checked, sibling nodes further down the tree are searched too; the setting is
	    // passed to XmlTreeSearch.
	    bool searchChild = ckSearchSibiling.Checked;

	    // Thrown as ApplicationException so that callers can show the message.
	    if ( compareNode == null ) {
		// 指定されていない
		throw new ApplicationException("検索条件が指定されていません。");
	    }
	    // ノード構造生成
	    XmlCompareTree tree = new XmlCompareTree(compareNode);
	    XmlTreeSearch search = new XmlTreeSearch(tree, false, true, searchChild);
	    search.MultiResult = multiResult;

	    // 検索実行して
	    return search.Search(targets);
	}

	// 指定したノードの配下で検索条件に一致するノード群を取得する
	private XmlNode[] SearchNodes(XmlNode startNode, bool multiResult) {
	    // Searches under a single start node using the condition tree built from cbKey.
	    XmlCompareTreeNode compareNode = CreateCompareNode(cbKey.Text);
	    bool searchChild = ckSearchSibiling.Checked;

	    if ( compareNode == null ) {
		// 指定されていない
		throw new ApplicationException("検索条件が指定されていません。");
	    }
	    // ノード構造生成
	    XmlCompareTree tree = new XmlCompareTree(compareNode);
	    XmlTreeSearch search = new XmlTreeSearch(tree, false, true, searchChild);
	    search.MultiResult = multiResult;

	    // 検索実行して
	    return search.Search(startNode);
	}

	// リストの次の位置へ移動
	private bool MoveNext() {
	    // Returns false on an empty list or when the last row is already selected. With no
	    // selection it moves to row 0; with 5 rows and row 4 selected, the index becomes 5, which
	    // is at least 5, so it returns false.
	    if( listView1.Items.Count < 1 ) {
		return false;
	    }
	    int selIndex = -1;
	    if ( listView1.SelectedIndices.Count > 0 ) {
		selIndex = listView1.SelectedIndices[0];
	    }
	    selIndex++;
	    if ( selIndex >= listView1.Items.Count ) return false;

	    listView1.Items[selIndex].Selected = true;
	    listView1.Items[selIndex].EnsureVisible();
	    // The list is given focus so that the new selection is shown as active.
	    listView1.Select();
	    return true;
	}

	// 検索処理を実行する
	private void DoSearch(XmlNode[] nodes) {
	    // At least one search mode is needed, otherwise there is nothing to run.
	    if ( !ckSearchConditon.Checked && !ckXPath.Checked  ) {
		MessageBox.Show("XPathか検索条件のいずれかが有効になっている必要があります。", "XmlEditor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		return;
	    }

	    m_isNotNodeSet = false;

	    XmlNode[] hitNodes = null;
	    if ( nodes == null ) {
		try {
		    hitNodes = SearchFromSelectedNode(true);
		} catch(ArgumentException ae) {
		    MessageBox.Show(ae.Message, "XmlEditor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		    return;
		}
	    } else {
		hitNodes = nodes;
		// XPath検索する
		if ( ckXPath.Checked ) {
		    ArrayList xpathHitNodes = new ArrayList();
		    foreach( XmlNode node in nodes ) {
                        XmlNode[] hits = EvaluateXPath(node, true);
			// Results from each context node are concatenated; nothing removes a node found from
			// two contexts.
			xpathHitNodes.AddRange(hits);
		    }
		    hitNodes = (XmlNode[])xpathHitNodes.ToArray(typeof(XmlNode));
		}
		// 検索条件が指定されているなら検索結果を検索する
		if ( ckSearchConditon.Checked ) {
		    hitNodes = SearchNodes(hitNodes, true);
		}
	    }
	    // Null (an error already shown, or a scalar of an unhandled type) and an empty array both
	    // end with the same message.
	    if ( hitNodes == null ) {
		MessageBox.Show("検索条件に一致するノードが見つかりませんでした。", "XmlEditor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		return;
	    }
            if (hitNodes.Length < 1)
            {
		MessageBox.Show("検索条件に一致するノードが見つかりませんでした。", "XmlEditor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		return;
	    }
	    try {
		listView1.Items.Clear();
		// The host progress bar is sized to one step per hit and is reset in the finally block
		// even if building rows fails.
		m_host.ResetProgressBar(hitNodes.Length);

		ArrayList lvis = new ArrayList(hitNodes.Length);

		ListViewItem lvi = null;

                // キャッシュモードをオン（検索が終了したらオフにすること）
                m_xpath.IsCache = true;
                string xPath = null;

		foreach( XmlNode target in hitNodes ) {
		    // XPathを取得してリストビューに表示する
		    string typeName = XmlUtility.GetXmlNodeTypeJapaneseName(target.NodeType);
		    // A scalar result has no position in the tree, so its row is tagged with the root
		    // path.
		    if ( m_isNotNodeSet ) {
                        typeName = "非XMLノード";
                        xPath = "/"; // 非生成・非XMLノードの場合はルートを指していることとする
		    } else {
                        xPath = m_xpath.GetXPath(target);
                    }
		    lvi = new ListViewItem(
					   new string[]{
							   typeName,
							   target.Name,
							   GetNodeValueOrAttribute(target),
							   m_xpath.GetXPath(target)
						       });
		    // The Tag, not the displayed column, is what selection, replacing and narrowing
		    // resolve back to a node.
		    lvi.Tag = xPath;
		    lvis.Add(lvi);
		    m_host.IncrementProgressBar(1);
		}

                // キャッシュモードをオフ
                m_xpath.IsCache = false;

		if ( lvis.Count > 0 ) {
		    listView1.Items.AddRange((ListViewItem[])lvis.ToArray(typeof(ListViewItem)));
		}
		lbHitCount.Text = hitNodes.Length.ToString();
		// The search key is copied as the default text to replace, so replacing can use a
		// different target than the search.
		tbReplaceTargetString.Text = cbKey.Text;
		tabControl1.SelectTab(tabPage2);

	    } finally {
		m_host.ResetProgressBar(0);
	    }
	}

	// 次へボタン(一括マッチ)
	private void btSearchNext_Click(object sender, System.EventArgs e) {
	    // Runs one full search that collects all matches, not a step to a single next match.
	    DoSearch(null);
	}

	// ノードから値・属性を取得する
	private string GetNodeValueOrAttribute(XmlNode node) {
	    StringBuilder sb = new StringBuilder();
	    if ( node.Attributes != null ) {
		foreach( XmlAttribute att in node.Attributes ) {
		    sb.Append(att.Name);
		    sb.Append("=\"");
		    sb.Append(att.Value);
		    sb.Append("\" ");
		}
	    } else {
		return node.Value;
	    }
	    return sb.ToString();
	}

	// 一括置換
	private void btReplaceAll_Click(object sender, System.EventArgs e) {
	    int count = listView1.CheckedItems.Count;
	    if ( count < 1 ) {
		MessageBox.Show("置換対象のノードが選択されていません。", "XmlEditor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		return;
	    }
	    // Cancel in the confirmation leaves the document untouched, and BeginReplace is not
	    // called.
	    if ( MessageBox.Show("チェックされた" + count + "個のノードを全て置換しますか？", "XmlEditor", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel ) {
		return;
	    }
	    // BeginReplace is paired with EndReplace in the finally block below.
	    m_host.BeginReplace();
	    // The tree matches tbReplaceTargetString with the current node-kind and compare settings,
	    // not the original search key.
	    XmlReplaceTreeNode compareNode = CreateCompareNode(tbReplaceTargetString.Text);
	    XmlReplaceTree tree = new XmlReplaceTree(compareNode);
	    int replaceCount = 0;
	    try {
		// While this is true, the selection handler passes silent to the host for each row
		// selected below.
		m_silent = true;
		m_host.ResetProgressBar(listView1.CheckedItems.Count);
		foreach ( ListViewItem lvi in listView1.CheckedItems ) {
		    string xpath = (string)lvi.Tag;
		    // Selecting the row makes the host select its node, and ReplaceNode then replaces the
		    // host's selected node and rewrites the selected row, so the row must be selected
		    // before the replace.
		    lvi.Selected = true;
		    lvi.EnsureVisible();
		    try {
			ReplaceNode(xpath, tree);
			lvi.BackColor = Color.White;
			replaceCount++;
			m_host.IncrementProgressBar(1);
			this.Text = "置換中 (" + replaceCount + " / " + count + ")";
		    } catch(ApplicationException ae) {
			// The failing row is marked red and the loop stops; rows already replaced stay
			// replaced, and the finally block still runs.
			lvi.BackColor = Color.Red;
			MessageBox.Show(ae.Message, "XmlEditor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			MessageBox.Show("処理を中断しました。" + replaceCount + " / " + listView1.CheckedItems.Count + "件の置換をおこないました。", "XmlEditor", MessageBoxButtons.OK, MessageBoxIcon.Information);
			return;
		    }
		}
		this.Text = TITLE;
		// Each row's XPath column is refreshed after all the replacements.
		UpdateListViewItems();
		m_host.UpdateAllView();
	    } catch(ApplicationException ae) {
		MessageBox.Show(ae.Message, "XmlEditor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		return;
	    } finally {
		m_silent = false;
		// The rows above were selected silently, which moved only the editor's node; the tree and
		// the node edit panel are now pointed at that node too.
		m_host.SelectXmlNode(m_host.SelectedXmlNode, false);
		m_host.ResetProgressBar(0);
		m_host.EndReplace();
	    }
	    // Shown only after the whole loop has completed; the early returns skip it.
	    MessageBox.Show(replaceCount + " / " + listView1.CheckedItems.Count + "件の置換をおこないました。", "XmlEditor", MessageBoxButtons.OK, MessageBoxIcon.Information);
	}

	/// <summary>
	/// Replaces the host's selected node, which the caller must have selected through this row. It
	/// then updates the selected row to match.
	/// </summary>
	private void ReplaceNode(string xPath, XmlReplaceTree tree) {
	    string replaceStr = cbNewString.Text;
	    System.Xml.XmlNode node = m_host.GetXmlNode(xPath);
	    if ( node == null ) {
		throw new ApplicationException("選択されたノード[" + xPath + "]が存在しません。");
	    }

	    // コピーを作成してから処理
	    XmlNode newNode = node.CloneNode(true);
	    XmlNode replaceNode = tree.Replace(newNode, replaceStr);
	    // A null result means the tree replaced nothing in this node, and the document and row are
	    // left as they were.
	    if ( replaceNode != null ) {
		replaceNode = m_host.ReplaceSelectedNode(replaceNode);
		if ( replaceNode == null ) {
		    throw new ApplicationException("選択されたノード[" + xPath + "]の置換に失敗しました。");
		}
		listView1.SelectedItems[0].SubItems[1].Text = replaceNode.Name;
		listView1.SelectedItems[0].SubItems[2].Text = GetNodeValueOrAttribute(replaceNode);
		// The new XPath goes into both the column and the Tag, so later lookups find the replaced
		// node.
		listView1.SelectedItems[0].Tag = listView1.SelectedItems[0].SubItems[3].Text = m_xpath.GetXPath(replaceNode);
	    }
	}

	// XPathを更新
	private void UpdateListViewItems() {
	    // Resolves each row's Tag again and rewrites only the displayed XPath column; Tags are
	    // unchanged.
	    foreach( ListViewItem lvi in listView1.Items ) {
		string xpath = (string)lvi.Tag;
		XmlNode node = m_host.GetXmlNode(xpath);
		lvi.SubItems[3].Text = m_xpath.GetXPath(node);
	    }
	}

	private void SearchDialogEx_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
	    // 設定保存
	    Configuration config = Configuration.Instance();
	    // searchMaxSaveCount caps how many combo box history entries are stored.
	    DotNetExtender.File.ConfigurationManager.SetComboBoxToConfig(cbXPath, config.searchExXPath, config.searchMaxSaveCount);
	    DotNetExtender.File.ConfigurationManager.SetComboBoxToConfig(cbKey, config.searchExKeyString, config.searchMaxSaveCount);
	    DotNetExtender.File.ConfigurationManager.SetComboBoxToConfig(cbNewString, config.searchExReplaceString, config.searchMaxSaveCount);
	    config.searchExckSearchFromRoot = ckSearchFromRoot.Checked;
	    config.searchExCkNTAllName = ckNTAllName.Checked;
	    config.searchExCkNTAllValue  = ckNTAllValue.Checked;
	    config.searchExCkNTElementName = ckNTElementName.Checked;
	    config.searchExCkNTElementValue = ckNTElementValue.Checked;
	    config.searchExCkNTText = ckNTText.Checked;
	    config.searchExCkNTComment = ckNTComment.Checked;
	    config.searchExCkNTAttValue = ckNTAttValue.Checked;
	    config.searchExCkNTAttName = ckNTAttName.Checked;
	    config.searchExCkNTCData = ckNTCData.Checked;
	    config.searchExCkNTPIKey = ckNTPIKey.Checked;
	    config.searchExCkNTPIValue = ckNTPIValue.Checked;
            config.searchExCkNTDocType = ckNTDocType.Checked;
	    config.searchExCkXPath = ckXPath.Checked;
	    config.searchExCkSearchConditon = ckSearchConditon.Checked;
            config.searchExCkChildOnly = !ckSearchSibiling.Checked;
	    config.searchExCkDistinctCase = ckDistinctCase.Checked;
	    config.searchExCbCompareMethod = cbCompareMethod.SelectedIndex;
	    // Clears the XPath cache so it does not outlive the dialog.
	    m_xpath.ClearCache();
	}

	// 選択ノードを通知
	private void listView1_SelectedIndexChanged(object sender, System.EventArgs e) {
	    if ( listView1.SelectedItems.Count < 1 ) return;
	    try {
		// m_silent is passed through; it is true only during replace-all.
		m_host.SelectXmlNode((string)listView1.SelectedItems[0].Tag, m_silent);
	    } catch(ApplicationException ae) {
		MessageBox.Show(ae.Message, "XmlEditor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
	    }
	}

	// 次を選択
	private void btMoveNext_Click(object sender, System.EventArgs e) {
	    MoveNext();
	}

	// 再検索
	private void btReSearch_Click(object sender, System.EventArgs e) {
	    // Uses the same full search as the search button, with the conditions currently set on the
	    // first tab.
	    btSearchNext_Click(null, null);
	}

	// 全てチェック
	private void btCheckAll_Click(object sender, System.EventArgs e) {
	    foreach(ListViewItem lvi in listView1.Items) {
		lvi.Checked = true;
	    }
	}

	// チェッククリア
	private void btUnCheckAll_Click(object sender, System.EventArgs e) {
	    foreach(ListViewItem lvi in listView1.Items) {
		lvi.Checked = false;
	    }
	}

	// タブが切り替わった
	private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e) {
	    // Index 0 is the search-conditions tab.
	    if ( tabControl1.SelectedIndex == 0 ) {
		// 検索条件にフォーカスを合わせる
		cbKey.Focus();
	    }
	}

	// 次に置換
	private void btReplaceMoveNext_Click(object sender, System.EventArgs e) {
	    // Replaces the selected row only, then moves to the next row without checking whether it
	    // is checked.
	    if ( listView1.SelectedItems.Count < 1 ) {
		MessageBox.Show("更新対象のノードが選択されていません。", "XmlEditor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		return;
	    }
	    XmlReplaceTreeNode compareNode = CreateCompareNode(tbReplaceTargetString.Text);
	    XmlReplaceTree tree = new XmlReplaceTree(compareNode);
	    // Clears a red mark left by an earlier failure before trying again.
	    listView1.SelectedItems[0].BackColor = Color.White;
	    try {
		string xpath = (string)listView1.SelectedItems[0].Tag;
		ReplaceNode(xpath, tree);
		m_host.UpdateAllView();
		if ( !MoveNext() ) {
		    // At the last row the selection does not change, so the handler is called directly to
		    // point the host at the just-replaced node again.
		    listView1_SelectedIndexChanged(null, null);
		    MessageBox.Show("最後のノードに到達しました。", "XmlEditor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		    return;
		}
	    } catch(ApplicationException ae) {
		listView1.SelectedItems[0].BackColor = Color.Red;
		MessageBox.Show(ae.Message, "XmlEditor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
	    }
	}

	// TSV形式でテキストダイアログに出力
	private void btCopy_Click(object sender, System.EventArgs e) {
	    // Tab-separated text: each cell of the four columns is followed by a tab, including the
	    // last, and each row ends with a newline.
	    StringBuilder sb = new StringBuilder();
	    foreach( ListViewItem lvi in listView1.Items ) {
		for( int i = 0; i < lvi.SubItems.Count; i++ ) {
		    sb.Append(lvi.SubItems[i].Text);
		    sb.Append("\t");
		}
		sb.Append(Environment.NewLine);
            }
            ResultTextDialog resultDialog = new ResultTextDialog();
            resultDialog.AddText(sb.ToString());
	    resultDialog.Show();
	}

	// 絞込み
	private void btNarrowSearch_Click(object sender, System.EventArgs e) {
	    // 表示されているノードを取得して次の検索を開始する
	    ArrayList nodeList = new ArrayList();
	    string xpath = null;
	    foreach( ListViewItem lvi in listView1.Items ) {
		xpath = (string)lvi.Tag;
		XmlNode node = m_host.GetXmlNode(xpath);
		// Any row whose XPath no longer resolves aborts the whole narrowing.
		if ( node == null ) {
		    MessageBox.Show("ノード[" + xpath + "]が存在しません。最後に検索してからノードが変更された可能性があります。再検索をおこなってください。", "XmlEditor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		    return;
		}
		nodeList.Add(node);
	    }
	    // An empty list does nothing.
	    if ( nodeList.Count > 0 ) {
		// A narrowing with no XPath or no node type is reported as the first search reports it.
		try {
		    DoSearch((XmlNode[])nodeList.ToArray(typeof(XmlNode)));
		} catch(ApplicationException ae) {
		    MessageBox.Show(ae.Message, "XmlEditor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
	    }
	}

	// 全体
	private void SearchDialogEx_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
	    // KeyPreview is on, so Alt+Left and Alt+Right switch tabs even while a child control has
	    // focus.
	    if ( e.Alt ) {
		if ( e.KeyCode == System.Windows.Forms.Keys.Left ) {
		    tabControl1.SelectedIndex = 0;
		} else if( e.KeyCode == System.Windows.Forms.Keys.Right ) {
		    tabControl1.SelectedIndex = 1;
		}
	    }
	}

	/// <summary>
	/// Puts focus on the input of whichever search mode is on, with the key string taking
	/// precedence over XPath.
	/// </summary>
	private void SearchDialogEx_Activated(object sender, System.EventArgs e) {
	    // キーフォーカスを強引に設定する
	    if ( ckSearchConditon.Checked ) {
		cbKey.Focus();
	    } else if ( ckXPath.Checked ) {
		cbXPath.Focus();
	    }
	}
    }
}
