/*
 * Shows a modal settings dialog that copies the flags of a Configuration object into checkboxes
 * and an indent spinner, and writes them back when OK is pressed. The OK handler then calls
 * UpdateConfig on the owning Form1. A third tab lists file extensions. Each extension's check
 * state is read from HKEY_CLASSES_ROOT, and the Apply button writes the associations and the Send
 * To shortcut at once. Apply does not wait for OK, and Cancel does not undo it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace xml
{
	/// <summary>
	/// ConfigDialog の概要の説明です。
	/// </summary>
	public class ConfigDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox CBVTShowValue;
		private System.Windows.Forms.CheckBox CBVSSpaceSymbol;
		private System.Windows.Forms.CheckBox CBVSRowLine;
		private System.Windows.Forms.CheckBox CBVSTextColor;
		private System.Windows.Forms.CheckBox CBVSShowSelectedNodeOnly;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.CheckBox CBGXWellFormed;
		private System.Windows.Forms.CheckBox CBGXSchema;
		private System.Windows.Forms.CheckBox CBGFIndent;
		private System.Windows.Forms.CheckBox CBGODragDrop;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.NumericUpDown numericIndent;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox CBVTShowAttribute;

		/// <summary>
		/// Settings object given to the constructor. OK writes the control values back into it, and
		/// Cancel leaves it untouched.
		/// </summary>
		private Configuration config;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.CheckedListBox checkedListBox1;
		private System.Windows.Forms.Button btRegistExt;
		private System.Windows.Forms.Button btAddExt;
		private System.Windows.Forms.TextBox tbExtToAdd;
		private System.Windows.Forms.Button btDelExt;
		private System.Windows.Forms.CheckBox ckSendTo;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.CheckBox CBVWMemory;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.CheckBox CBGTTagAsText;
		private System.Windows.Forms.CheckBox CBVSWordWrap;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.CheckBox CBVEWordWrap;
		private System.Windows.Forms.CheckBox CBVTExpandTree;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox CBGPForceUsingSystemTemp;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.CheckBox CBGLResolveExtSorce;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.CheckBox CBVSTextBold;
		private System.Windows.Forms.CheckBox CBVSAutoIndent;
		private System.Windows.Forms.CheckBox CBGTUseSingleQuotation;
		private System.Windows.Forms.CheckBox CBVSControlSymbol;
		private System.Windows.Forms.CheckBox CBVEControlSymbol;
		private System.Windows.Forms.CheckBox CBVESpaceSymbol;
		private System.Windows.Forms.CheckBox CBVSShowStatus;
		private System.Windows.Forms.Label label2;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// ProgID written as the default value of each associated extension key. The constructor
		/// compares against this exact string to decide which extensions start checked.
		/// </summary>
		const string DOCTYPE = "XmlEditor.Net.Document";
		/// <summary>
		/// SHChangeNotify event for a changed file association. It is sent after the registry edits
		/// so the shell picks up new icons and handlers.
		/// </summary>
		const int SHCNE_ASSOCCHANGED = 0x8000000;
		const int SHCNF_IDLIST = 0x0;
		[System.Runtime.InteropServices.DllImport("shell32.dll")]
		private static extern void SHChangeNotify(int wEventId, int uFlags,[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string dwItem1,IntPtr dwItem2);

		public ConfigDialog(ref Configuration conf)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			this.config = conf;

			this.CBVWMemory.Checked			= config.vwMemoryWindowSize;
			this.CBGODragDrop.Checked		= config.opEnableDragDrop;
			this.CBGFIndent.Checked			= config.opFileOutIndent;
			this.CBGXSchema.Checked			= config.opXmlSchemaValidation;
			this.CBGXWellFormed.Checked		= config.opXmlValidation;
            this.CBGTTagAsText.Checked      = config.opHandleTagAsText;
            this.CBGPForceUsingSystemTemp.Checked = config.opForceSystemTempOnPreview;
            this.CBGLResolveExtSorce.Checked = config.opResolveExtSource;
			this.CBVTShowValue.Checked		= config.vwShowNodeValue;
			this.CBVTShowAttribute.Checked	= config.vwShowAttribute;
			this.CBVSShowSelectedNodeOnly.Checked = config.vwShowSelectedNodeOnly;
			this.CBVSTextColor.Checked		= config.vwSourceViewColor;
			this.CBVSTextBold.Checked		= config.vwSourceViewBold;
			this.CBVSRowLine.Checked		= config.vwSourceViewLine;
			this.CBVSSpaceSymbol.Checked		= config.vwSourceViewSpace;
			this.CBVSControlSymbol.Checked	= config.vwSourceViewControl;
			this.CBVSWordWrap.Checked		= config.vwSourceViewWordWrap;
			this.CBVSAutoIndent.Checked		= config.vwSourceViewAutoIndent;
			this.CBVSShowStatus.Checked		= config.vwSourceViewStatus;
			this.CBVEWordWrap.Checked		= config.vwEditViewWordWrap;
			this.CBVESpaceSymbol.Checked		= config.vwEditViewSpace;
			this.CBVEControlSymbol.Checked	= config.vwEditViewControl;

			// Setting Value throws ArgumentOutOfRangeException unless numIndent is within the
			// spinner's range of 0 to 99.
			this.numericIndent.Value			= config.numIndent;

			this.ckSendTo.Checked			= config.sendTo;
            this.CBVTExpandTree.Checked = config.vwExpandTreeAtLoad;
            this.CBGTUseSingleQuotation.Checked = config.opUseSingleQuotation;

			// The designer's default list (.xml, .xsl, .xhtml, .xsd) is replaced only when the
			// saved list is non-empty. A null or empty list keeps the defaults.
			if (config.extNameList != null && config.extNameList.Count > 0)
			{
				this.checkedListBox1.Items.Clear();
				this.checkedListBox1.Items.AddRange(config.extNameList.ToArray());
			}

			// Check state is not stored in config; it is derived from the registry. An extension
			// is checked only if its key exists and its default value equals DOCTYPE. For example,
			// a .xml key whose default is "xmlfile" shows as unchecked.
			Microsoft.Win32.RegistryKey hk = null;
			for(int i=0; i<checkedListBox1.Items.Count; i++){
				string key = (string)checkedListBox1.Items[i];
                CheckState cs = CheckState.Unchecked;
				hk = Registry.ClassesRoot.OpenSubKey(key);
				if(hk !=null){
					string s = (string)hk.GetValue("");
					if(s == DOCTYPE){
						cs = CheckState.Checked;
					}
					hk.Close();
				}
				checkedListBox1.SetItemCheckState( i, cs );
			}
           
		}

		/// <summary> 使用されているすべてのリソースをクリーンアップします。</summary>
		protected override void Dispose( bool disposing )
		{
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
		/// Designer-built layout with three tabs. CBGXWellFormed is disabled, so its value returns
		/// to config unchanged.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.CBVEControlSymbol = new System.Windows.Forms.CheckBox();
            this.CBVESpaceSymbol = new System.Windows.Forms.CheckBox();
            this.CBVEWordWrap = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.CBVWMemory = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.CBVTExpandTree = new System.Windows.Forms.CheckBox();
            this.CBVTShowAttribute = new System.Windows.Forms.CheckBox();
            this.CBVTShowValue = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.CBVSShowStatus = new System.Windows.Forms.CheckBox();
            this.CBVSControlSymbol = new System.Windows.Forms.CheckBox();
            this.CBVSAutoIndent = new System.Windows.Forms.CheckBox();
            this.CBVSTextBold = new System.Windows.Forms.CheckBox();
            this.CBVSWordWrap = new System.Windows.Forms.CheckBox();
            this.numericIndent = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.CBVSSpaceSymbol = new System.Windows.Forms.CheckBox();
            this.CBVSRowLine = new System.Windows.Forms.CheckBox();
            this.CBVSTextColor = new System.Windows.Forms.CheckBox();
            this.CBVSShowSelectedNodeOnly = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.CBGLResolveExtSorce = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.CBGPForceUsingSystemTemp = new System.Windows.Forms.CheckBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.CBGTUseSingleQuotation = new System.Windows.Forms.CheckBox();
            this.CBGTTagAsText = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.CBGODragDrop = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.CBGFIndent = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.CBGXSchema = new System.Windows.Forms.CheckBox();
            this.CBGXWellFormed = new System.Windows.Forms.CheckBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.ckSendTo = new System.Windows.Forms.CheckBox();
            this.btDelExt = new System.Windows.Forms.Button();
            this.btAddExt = new System.Windows.Forms.Button();
            this.tbExtToAdd = new System.Windows.Forms.TextBox();
            this.btRegistExt = new System.Windows.Forms.Button();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericIndent)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(464, 295);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox9);
            this.tabPage1.Controls.Add(this.groupBox7);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(456, 270);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "表示";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.CBVEControlSymbol);
            this.groupBox9.Controls.Add(this.CBVESpaceSymbol);
            this.groupBox9.Controls.Add(this.CBVEWordWrap);
            this.groupBox9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox9.Location = new System.Drawing.Point(224, 56);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(216, 70);
            this.groupBox9.TabIndex = 3;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "ノードエディットビュー";
            // 
            // CBVEControlSymbol
            // 
            this.CBVEControlSymbol.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CBVEControlSymbol.Location = new System.Drawing.Point(8, 48);
            this.CBVEControlSymbol.Name = "CBVEControlSymbol";
            this.CBVEControlSymbol.Size = new System.Drawing.Size(160, 16);
            this.CBVEControlSymbol.TabIndex = 28;
            this.CBVEControlSymbol.Text = "改行を記号で表示(&U)";
            this.toolTip1.SetToolTip(this.CBVEControlSymbol, "マウスクリック、↑↓←→キー押下時に改行文字を記号で表示します");
            // 
            // CBVESpaceSymbol
            // 
            this.CBVESpaceSymbol.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CBVESpaceSymbol.Location = new System.Drawing.Point(8, 32);
            this.CBVESpaceSymbol.Name = "CBVESpaceSymbol";
            this.CBVESpaceSymbol.Size = new System.Drawing.Size(160, 16);
            this.CBVESpaceSymbol.TabIndex = 27;
            this.CBVESpaceSymbol.Text = "空白・タブを記号で表示(&Q)";
            this.toolTip1.SetToolTip(this.CBVESpaceSymbol, "マウスクリック、↑↓←→キー押下時に空白・タブ文字を記号で表示します");
            // 
            // CBVEWordWrap
            // 
            this.CBVEWordWrap.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CBVEWordWrap.Location = new System.Drawing.Point(8, 16);
            this.CBVEWordWrap.Name = "CBVEWordWrap";
            this.CBVEWordWrap.Size = new System.Drawing.Size(160, 16);
            this.CBVEWordWrap.TabIndex = 20;
            this.CBVEWordWrap.Text = "テキストを端で折り返す(&R)";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.CBVWMemory);
            this.groupBox7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox7.Location = new System.Drawing.Point(224, 8);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(216, 42);
            this.groupBox7.TabIndex = 2;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "ウインドウ";
            // 
            // CBVWMemory
            // 
            this.CBVWMemory.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CBVWMemory.Location = new System.Drawing.Point(8, 16);
            this.CBVWMemory.Name = "CBVWMemory";
            this.CBVWMemory.Size = new System.Drawing.Size(192, 16);
            this.CBVWMemory.TabIndex = 10;
            this.CBVWMemory.Text = "ウインドウサイズと位置を記憶(&M)";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.CBVTExpandTree);
            this.groupBox2.Controls.Add(this.CBVTShowAttribute);
            this.groupBox2.Controls.Add(this.CBVTShowValue);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox2.Location = new System.Drawing.Point(8, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(208, 118);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "ツリービュー";
            // 
            // CBVTExpandTree
            // 
            this.CBVTExpandTree.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CBVTExpandTree.Location = new System.Drawing.Point(8, 48);
            this.CBVTExpandTree.Name = "CBVTExpandTree";
            this.CBVTExpandTree.Size = new System.Drawing.Size(160, 17);
            this.CBVTExpandTree.TabIndex = 3;
            this.CBVTExpandTree.Text = "自動的に全展開する(&E)";
            this.toolTip1.SetToolTip(this.CBVTExpandTree, "XML文書のロード、編集時にツリーを全展開します。オフの場合は節度を持って展開します。");
            // 
            // CBVTShowAttribute
            // 
            this.CBVTShowAttribute.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CBVTShowAttribute.Location = new System.Drawing.Point(8, 32);
            this.CBVTShowAttribute.Name = "CBVTShowAttribute";
            this.CBVTShowAttribute.Size = new System.Drawing.Size(136, 16);
            this.CBVTShowAttribute.TabIndex = 2;
            this.CBVTShowAttribute.Text = "属性を表示(&A)";
            // 
            // CBVTShowValue
            // 
            this.CBVTShowValue.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CBVTShowValue.Location = new System.Drawing.Point(8, 16);
            this.CBVTShowValue.Name = "CBVTShowValue";
            this.CBVTShowValue.Size = new System.Drawing.Size(136, 16);
            this.CBVTShowValue.TabIndex = 1;
            this.CBVTShowValue.Text = "要素値を表示(&V)";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.CBVSShowStatus);
            this.groupBox1.Controls.Add(this.CBVSControlSymbol);
            this.groupBox1.Controls.Add(this.CBVSAutoIndent);
            this.groupBox1.Controls.Add(this.CBVSTextBold);
            this.groupBox1.Controls.Add(this.CBVSWordWrap);
            this.groupBox1.Controls.Add(this.numericIndent);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.CBVSSpaceSymbol);
            this.groupBox1.Controls.Add(this.CBVSRowLine);
            this.groupBox1.Controls.Add(this.CBVSTextColor);
            this.groupBox1.Controls.Add(this.CBVSShowSelectedNodeOnly);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(8, 132);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(432, 133);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "ソースビュー";
            // 
            // CBVSShowStatus
            // 
            this.CBVSShowStatus.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CBVSShowStatus.Location = new System.Drawing.Point(224, 32);
            this.CBVSShowStatus.Name = "CBVSShowStatus";
            this.CBVSShowStatus.Size = new System.Drawing.Size(144, 16);
            this.CBVSShowStatus.TabIndex = 29;
            this.CBVSShowStatus.Text = "ステータスを表示(&H)";
            this.toolTip1.SetToolTip(this.CBVSShowStatus, "選択行の行数やバイト情報などを表示します");
            // 
            // CBVSControlSymbol
            // 
            this.CBVSControlSymbol.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CBVSControlSymbol.Location = new System.Drawing.Point(8, 96);
            this.CBVSControlSymbol.Name = "CBVSControlSymbol";
            this.CBVSControlSymbol.Size = new System.Drawing.Size(160, 16);
            this.CBVSControlSymbol.TabIndex = 26;
            this.CBVSControlSymbol.Text = "改行を記号で表示(&T)";
            this.toolTip1.SetToolTip(this.CBVSControlSymbol, "マウスクリック、↑↓←→キー押下時に改行文字を記号で表示します");
            // 
            // CBVSAutoIndent
            // 
            this.CBVSAutoIndent.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CBVSAutoIndent.Location = new System.Drawing.Point(224, 16);
            this.CBVSAutoIndent.Name = "CBVSAutoIndent";
            this.CBVSAutoIndent.Size = new System.Drawing.Size(144, 16);
            this.CBVSAutoIndent.TabIndex = 28;
            this.CBVSAutoIndent.Text = "自動インデント(&I)";
            this.toolTip1.SetToolTip(this.CBVSAutoIndent, "改行入力時にインデントを自動挿入します");
            // 
            // CBVSTextBold
            // 
            this.CBVSTextBold.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CBVSTextBold.Location = new System.Drawing.Point(8, 48);
            this.CBVSTextBold.Name = "CBVSTextBold";
            this.CBVSTextBold.Size = new System.Drawing.Size(136, 16);
            this.CBVSTextBold.TabIndex = 23;
            this.CBVSTextBold.Text = "太字を使用(&B)";
            this.toolTip1.SetToolTip(this.CBVSTextBold, "強調表示に太字を使用します");
            // 
            // CBVSWordWrap
            // 
            this.CBVSWordWrap.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CBVSWordWrap.Location = new System.Drawing.Point(8, 112);
            this.CBVSWordWrap.Name = "CBVSWordWrap";
            this.CBVSWordWrap.Size = new System.Drawing.Size(160, 16);
            this.CBVSWordWrap.TabIndex = 27;
            this.CBVSWordWrap.Text = "テキストを端で折り返す(&W)";
            // 
            // numericIndent
            // 
            this.numericIndent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numericIndent.Location = new System.Drawing.Point(336, 108);
            this.numericIndent.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numericIndent.Name = "numericIndent";
            this.numericIndent.Size = new System.Drawing.Size(48, 19);
            this.numericIndent.TabIndex = 30;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(222, 112);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "インデントのスペース数:";
            // 
            // CBVSSpaceSymbol
            // 
            this.CBVSSpaceSymbol.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CBVSSpaceSymbol.Location = new System.Drawing.Point(8, 80);
            this.CBVSSpaceSymbol.Name = "CBVSSpaceSymbol";
            this.CBVSSpaceSymbol.Size = new System.Drawing.Size(160, 16);
            this.CBVSSpaceSymbol.TabIndex = 25;
            this.CBVSSpaceSymbol.Text = "空白・タブを記号で表示(&P)";
            this.toolTip1.SetToolTip(this.CBVSSpaceSymbol, "マウスクリック、↑↓←→キー押下時に空白・タブ文字を記号で表示します");
            // 
            // CBVSRowLine
            // 
            this.CBVSRowLine.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CBVSRowLine.Location = new System.Drawing.Point(8, 64);
            this.CBVSRowLine.Name = "CBVSRowLine";
            this.CBVSRowLine.Size = new System.Drawing.Size(152, 16);
            this.CBVSRowLine.TabIndex = 24;
            this.CBVSRowLine.Text = "選択行を強調表示(&L)";
            this.toolTip1.SetToolTip(this.CBVSRowLine, "選択中のテキストの行にアンダーラインを引きます");
            // 
            // CBVSTextColor
            // 
            this.CBVSTextColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CBVSTextColor.Location = new System.Drawing.Point(8, 32);
            this.CBVSTextColor.Name = "CBVSTextColor";
            this.CBVSTextColor.Size = new System.Drawing.Size(136, 16);
            this.CBVSTextColor.TabIndex = 22;
            this.CBVSTextColor.Text = "テキスト強調表示(&C)";
            this.toolTip1.SetToolTip(this.CBVSTextColor, "タグや属性などを見やすいように色分け表示します");
            // 
            // CBVSShowSelectedNodeOnly
            // 
            this.CBVSShowSelectedNodeOnly.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CBVSShowSelectedNodeOnly.Location = new System.Drawing.Point(8, 16);
            this.CBVSShowSelectedNodeOnly.Name = "CBVSShowSelectedNodeOnly";
            this.CBVSShowSelectedNodeOnly.Size = new System.Drawing.Size(144, 16);
            this.CBVSShowSelectedNodeOnly.TabIndex = 21;
            this.CBVSShowSelectedNodeOnly.Text = "選択ノードのみ表示(&S)";
            this.toolTip1.SetToolTip(this.CBVSShowSelectedNodeOnly, "ツリービューで選択されたノードのソースのみ表示します");
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox10);
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Controls.Add(this.groupBox8);
            this.tabPage2.Controls.Add(this.groupBox6);
            this.tabPage2.Controls.Add(this.groupBox5);
            this.tabPage2.Controls.Add(this.groupBox4);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(456, 270);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "全般";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.CBGLResolveExtSorce);
            this.groupBox10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox10.Location = new System.Drawing.Point(8, 0);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(227, 77);
            this.groupBox10.TabIndex = 6;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "ロード";
            // 
            // CBGLResolveExtSorce
            // 
            this.CBGLResolveExtSorce.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CBGLResolveExtSorce.Location = new System.Drawing.Point(8, 18);
            this.CBGLResolveExtSorce.Name = "CBGLResolveExtSorce";
            this.CBGLResolveExtSorce.Size = new System.Drawing.Size(144, 16);
            this.CBGLResolveExtSorce.TabIndex = 12;
            this.CBGLResolveExtSorce.Text = "外部参照を解決する(&E)";
            this.toolTip1.SetToolTip(this.CBGLResolveExtSorce, "XML文書内で参照された外部のXML SchemaとDTDをロード時に読み込みます");
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.CBGPForceUsingSystemTemp);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox3.Location = new System.Drawing.Point(241, 189);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(206, 56);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "ブラウザプレビュー";
            // 
            // CBGPForceUsingSystemTemp
            // 
            this.CBGPForceUsingSystemTemp.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CBGPForceUsingSystemTemp.Location = new System.Drawing.Point(8, 16);
            this.CBGPForceUsingSystemTemp.Name = "CBGPForceUsingSystemTemp";
            this.CBGPForceUsingSystemTemp.Size = new System.Drawing.Size(158, 30);
            this.CBGPForceUsingSystemTemp.TabIndex = 30;
            this.CBGPForceUsingSystemTemp.Text = "システムテンポラリフォルダを強制的に使用(&F)";
            this.toolTip1.SetToolTip(this.CBGPForceUsingSystemTemp, "ブラウザプレビュー時に保存する一時ファイルの保存先として強制的にシステム一時フォルダを使用します。チェックを外した場合は可能な限り作業中のフォルダを一時保存先に使用するようにします。");
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.CBGTUseSingleQuotation);
            this.groupBox8.Controls.Add(this.CBGTTagAsText);
            this.groupBox8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox8.Location = new System.Drawing.Point(8, 83);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(227, 162);
            this.groupBox8.TabIndex = 1;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "編集";
            // 
            // CBGTUseSingleQuotation
            // 
            this.CBGTUseSingleQuotation.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CBGTUseSingleQuotation.Location = new System.Drawing.Point(8, 45);
            this.CBGTUseSingleQuotation.Name = "CBGTUseSingleQuotation";
            this.CBGTUseSingleQuotation.Size = new System.Drawing.Size(200, 32);
            this.CBGTUseSingleQuotation.TabIndex = 2;
            this.CBGTUseSingleQuotation.Text = "属性値の引用符にシングルクオーテーションを使用(&Q)";
            // 
            // CBGTTagAsText
            // 
            this.CBGTTagAsText.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CBGTTagAsText.Location = new System.Drawing.Point(8, 16);
            this.CBGTTagAsText.Name = "CBGTTagAsText";
            this.CBGTTagAsText.Size = new System.Drawing.Size(200, 32);
            this.CBGTTagAsText.TabIndex = 1;
            this.CBGTTagAsText.Text = "追加・変更する要素内容をテキストとして扱う(&T)";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.CBGODragDrop);
            this.groupBox6.Location = new System.Drawing.Point(241, 83);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(207, 50);
            this.groupBox6.TabIndex = 3;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "操作";
            // 
            // CBGODragDrop
            // 
            this.CBGODragDrop.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CBGODragDrop.Location = new System.Drawing.Point(8, 16);
            this.CBGODragDrop.Name = "CBGODragDrop";
            this.CBGODragDrop.Size = new System.Drawing.Size(184, 16);
            this.CBGODragDrop.TabIndex = 20;
            this.CBGODragDrop.Text = "ツリーノードのドラッグを許可(&G)";
            this.toolTip1.SetToolTip(this.CBGODragDrop, "ツリーノードをD&Dで子ノード、Shift＋D&Dで次ノードに移動します。さらにCtrlを押しながらでコピーします。");
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.CBGFIndent);
            this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox5.Location = new System.Drawing.Point(241, 136);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(207, 47);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "ファイル出力";
            // 
            // CBGFIndent
            // 
            this.CBGFIndent.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CBGFIndent.Location = new System.Drawing.Point(8, 16);
            this.CBGFIndent.Name = "CBGFIndent";
            this.CBGFIndent.Size = new System.Drawing.Size(112, 16);
            this.CBGFIndent.TabIndex = 30;
            this.CBGFIndent.Text = "インデント付加(&I)";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.CBGXSchema);
            this.groupBox4.Controls.Add(this.CBGXWellFormed);
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox4.Location = new System.Drawing.Point(241, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(207, 80);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "リアルタイム検証";
            // 
            // CBGXSchema
            // 
            this.CBGXSchema.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CBGXSchema.Location = new System.Drawing.Point(8, 32);
            this.CBGXSchema.Name = "CBGXSchema";
            this.CBGXSchema.Size = new System.Drawing.Size(144, 16);
            this.CBGXSchema.TabIndex = 11;
            this.CBGXSchema.Text = "妥当性検証(&S)";
            this.toolTip1.SetToolTip(this.CBGXSchema, "文書の読み込み、修正時に自動的にXML SchemaまたはDTDを使用したXML文書の妥当性検証をおこないます。XML SchemaとDTDが混在した場合はXML Schemaが優先されます。");
            // 
            // CBGXWellFormed
            // 
            this.CBGXWellFormed.Enabled = false;
            this.CBGXWellFormed.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CBGXWellFormed.Location = new System.Drawing.Point(8, 16);
            this.CBGXWellFormed.Name = "CBGXWellFormed";
            this.CBGXWellFormed.Size = new System.Drawing.Size(112, 16);
            this.CBGXWellFormed.TabIndex = 10;
            this.CBGXWellFormed.Text = "整形式検証(&W)";
            this.toolTip1.SetToolTip(this.CBGXWellFormed, "文書の読み込み、修正時に自動的に整形式かどうかの検証を行います。このオプションはオフにできません。");
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.label2);
            this.tabPage3.Controls.Add(this.ckSendTo);
            this.tabPage3.Controls.Add(this.btDelExt);
            this.tabPage3.Controls.Add(this.btAddExt);
            this.tabPage3.Controls.Add(this.tbExtToAdd);
            this.tabPage3.Controls.Add(this.btRegistExt);
            this.tabPage3.Controls.Add(this.checkedListBox1);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(456, 270);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "関連付け";
            // 
            // ckSendTo
            // 
            this.ckSendTo.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ckSendTo.Location = new System.Drawing.Point(176, 168);
            this.ckSendTo.Name = "ckSendTo";
            this.ckSendTo.Size = new System.Drawing.Size(232, 24);
            this.ckSendTo.TabIndex = 5;
            this.ckSendTo.Text = "｢送る｣メニューにショートカットを作成(&S)";
            // 
            // btDelExt
            // 
            this.btDelExt.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btDelExt.Location = new System.Drawing.Point(160, 56);
            this.btDelExt.Name = "btDelExt";
            this.btDelExt.Size = new System.Drawing.Size(24, 23);
            this.btDelExt.TabIndex = 3;
            this.btDelExt.Text = "＞";
            this.btDelExt.Click += new System.EventHandler(this.btDelExt_Click);
            // 
            // btAddExt
            // 
            this.btAddExt.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btAddExt.Location = new System.Drawing.Point(160, 24);
            this.btAddExt.Name = "btAddExt";
            this.btAddExt.Size = new System.Drawing.Size(24, 23);
            this.btAddExt.TabIndex = 1;
            this.btAddExt.Text = "＜";
            this.btAddExt.Click += new System.EventHandler(this.btAddExt_Click);
            // 
            // tbExtToAdd
            // 
            this.tbExtToAdd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbExtToAdd.Location = new System.Drawing.Point(192, 28);
            this.tbExtToAdd.Name = "tbExtToAdd";
            this.tbExtToAdd.Size = new System.Drawing.Size(56, 19);
            this.tbExtToAdd.TabIndex = 2;
            this.tbExtToAdd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbExtToAdd_KeyDown);
            // 
            // btRegistExt
            // 
            this.btRegistExt.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btRegistExt.Location = new System.Drawing.Point(168, 200);
            this.btRegistExt.Name = "btRegistExt";
            this.btRegistExt.Size = new System.Drawing.Size(75, 23);
            this.btRegistExt.TabIndex = 6;
            this.btRegistExt.Text = "適用(&A)";
            this.btRegistExt.Click += new System.EventHandler(this.btRegistExt_Click);
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.checkedListBox1.Items.AddRange(new object[] {
            ".xml",
            ".xsl",
            ".xhtml",
            ".xsd"});
            this.checkedListBox1.Location = new System.Drawing.Point(16, 8);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new System.Drawing.Size(136, 226);
            this.checkedListBox1.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button1.Location = new System.Drawing.Point(286, 299);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 100;
            this.button1.Text = "OK";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button2.Location = new System.Drawing.Point(377, 299);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 101;
            this.button2.Text = "キャンセル";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(250, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 7;
            this.label2.Text = "拡張子追加";
            // 
            // ConfigDialog
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(464, 327);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "設定";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericIndent)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// OK handler. It copies every control back into config in one pass.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			config.vwMemoryWindowSize		= this.CBVWMemory.Checked;
			config.opEnableDragDrop			= this.CBGODragDrop.Checked;
			config.opFileOutIndent			= this.CBGFIndent.Checked;
			config.opXmlSchemaValidation	= this.CBGXSchema.Checked;
			config.opXmlValidation			= this.CBGXWellFormed.Checked;
            config.opHandleTagAsText        = this.CBGTTagAsText.Checked;
            config.opForceSystemTempOnPreview = this.CBGPForceUsingSystemTemp.Checked;
            config.opResolveExtSource = this.CBGLResolveExtSorce.Checked;
			this.config.opUseSingleQuotation= this.CBGTUseSingleQuotation.Checked;
			config.vwShowNodeValue			= this.CBVTShowValue.Checked;
			config.vwShowAttribute			= this.CBVTShowAttribute.Checked;
			config.vwShowSelectedNodeOnly	= this.CBVSShowSelectedNodeOnly.Checked;
			config.vwSourceViewColor		= this.CBVSTextColor.Checked;
			config.vwSourceViewBold			= this.CBVSTextBold.Checked;
			config.vwSourceViewLine			= this.CBVSRowLine.Checked;
			config.vwSourceViewSpace			= this.CBVSSpaceSymbol.Checked;
			config.vwSourceViewControl		= this.CBVSControlSymbol.Checked;
			config.vwSourceViewWordWrap		= this.CBVSWordWrap.Checked;
			config.vwSourceViewAutoIndent	= this.CBVSAutoIndent.Checked;
			config.vwSourceViewStatus		= this.CBVSShowStatus.Checked;
			config.vwEditViewWordWrap		= this.CBVEWordWrap.Checked;
			config.vwEditViewSpace			= this.CBVESpaceSymbol.Checked;
			config.vwEditViewControl			= this.CBVEControlSymbol.Checked;

			// The decimal fits in an int because the spinner's maximum is 99.
			config.numIndent					= (int)this.numericIndent.Value;

			// All listed extensions are saved, checked or not. Adding or removing extensions
			// persists only through this line, not through Apply.
			config.extNameList = new System.Collections.ArrayList(this.checkedListBox1.Items);

			config.sendTo					= this.ckSendTo.Checked;

            config.vwExpandTreeAtLoad       = this.CBVTExpandTree.Checked;

			// The dialog must be shown with a Form1 as its Owner so that UpdateConfig can apply
			// the new settings.
			Form1 f = (Form1)this.Owner;
			f.UpdateConfig();

			this.Close();
		}

		/// <summary>
		/// Cancel discards control changes, but registry and shortcut changes already made by Apply
		/// stay in place.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btRegistExt_Click(object sender, System.EventArgs e)
		{
			// Open command for the ProgID: the quoted executable path followed by the quoted %1
			// and %2 arguments.
			string s = "\""+System.Reflection.Assembly.GetEntryAssembly().Location+"\" \"%1\" \"%2\"";
			Microsoft.Win32.RegistryKey hk = null;
			try{

				// If any extension is checked, this builds the ProgID with a DefaultIcon entry
				// (icon index 1 of xeresource.dll beside the executable) and a shell\open\command
				// entry. Otherwise the whole ProgID tree is deleted if it exists.
				if(checkedListBox1.CheckedItems.Count > 0){
					hk = Registry.ClassesRoot.CreateSubKey(DOCTYPE);
					hk = hk.CreateSubKey("DefaultIcon");
					hk.SetValue("",System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\xeresource.dll,1");

					// Reopens the ProgID as writable, because hk now points at DefaultIcon.
					hk = Registry.ClassesRoot.OpenSubKey(DOCTYPE,true);
					hk = hk.CreateSubKey("shell");
					hk.SetValue("","open");

					hk = hk.CreateSubKey("open");
					hk.SetValue("","&Open");

					hk = hk.CreateSubKey("command");
					hk.SetValue("",s);
				}else{
					hk = Registry.ClassesRoot.OpenSubKey(DOCTYPE,true);
					if(hk != null){
						Registry.ClassesRoot.DeleteSubKeyTree(DOCTYPE);
					}
				}
				if(hk != null){
					hk.Close();
				}

				// First detaches every listed extension, checked or not. Keys that have subkeys
				// or named values only get their default value blanked, so other applications'
				// data under them survives. Keys holding nothing else are deleted outright.
				for(int i=0; i<checkedListBox1.Items.Count; i++){
					string key = (string)checkedListBox1.Items[i];
					hk = Registry.ClassesRoot.OpenSubKey(key,true);
					if(hk !=null){
						// ValueCount includes the default value when one is set. A key holding
						// only its default has ValueCount 1 against a threshold of 1, so it is
						// deleted. A key with a default value plus one named value has 2 against
						// 1, so it is only blanked.
						if(hk.SubKeyCount>0 || hk.ValueCount>(hk.GetValue("")==null ? 0 : 1)){
							hk.SetValue("","");
						}else{
							Registry.ClassesRoot.DeleteSubKey(key);
						}
						hk.Close();
					}
				}


				// Checked extensions are then pointed at the ProgID. CreateSubKey recreates any
				// key the loop above deleted.
				foreach(string s1 in checkedListBox1.CheckedItems){
					hk = Registry.ClassesRoot.CreateSubKey(s1);
					hk.SetValue("",DOCTYPE);
					hk.Close();
				}
				// Whether the notification is sent depends on hk being non-null. With items
				// checked it always is. With nothing checked, hk holds the result of opening the
				// last listed extension, so the call is skipped if that key is absent.
				if(hk != null){
					hk.Close();
					SHChangeNotify(SHCNE_ASSOCCHANGED, SHCNF_IDLIST, null, System.IntPtr.Zero);
				}

				//Sendto shortcut
				string shortcutPath =System.IO.Path.Combine(System.Environment.GetFolderPath( Environment.SpecialFolder.SendTo),"XMLEDITOR.NET.lnk");
				// The shortcut is created or deleted here to match the checkbox. config.sendTo
				// itself is saved only when OK is pressed.
				DotNetExtender.Win32.Shell.ShellLink shortcut;
				if(ckSendTo.Checked){
					shortcut = new DotNetExtender.Win32.Shell.ShellLink();
					shortcut.Description="XMLEDITOR.NETのショートカットです。";
					shortcut.TargetPath= System.Reflection.Assembly.GetEntryAssembly().Location;
					shortcut.DisplayMode = DotNetExtender.Win32.Shell.ShellLink.ShellLinkDisplayMode.Normal;
					shortcut.Save(shortcutPath);
					shortcut.Dispose();
					shortcut = null;
				}else{
					if(System.IO.File.Exists(shortcutPath)){
						System.IO.File.Delete(shortcutPath);
					}
				}

				
			}catch(Exception){
				// Any registry or file error propagates to the caller, and the steps that already
				// ran are not rolled back.
				throw;
			}
					
			
		}

		/// <summary>
		/// Adds an extension, prefixing a dot when it is missing, so "xml" becomes ".xml". It is
		/// added unchecked and without a duplicate check, and it takes effect only after Apply with
		/// its box checked.
		/// </summary>
		private void btAddExt_Click(object sender, System.EventArgs e)
		{
			if(this.tbExtToAdd.Text != ""){
				string s = this.tbExtToAdd.Text;
				if(s[0] != '.'){
					s = "."+s;
				}
				checkedListBox1.Items.Add(s,false);
			}
		}

		private void tbExtToAdd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Pressing Return in the text box adds the extension just like the button. The text
			// box is not cleared afterward.
			if(e.KeyCode == System.Windows.Forms.Keys.Return){
				this.btAddExt_Click(null,null);
			}
		}

		/// <summary>
		/// Removes the item from the list only. Apply walks only the listed items, so the removed
		/// extension's registry key is left as it is.
		/// </summary>
		private void btDelExt_Click(object sender, System.EventArgs e)
		{
			if(this.checkedListBox1.SelectedItem != null){
				checkedListBox1.Items.Remove(this.checkedListBox1.SelectedItem);
			}
		}
	}
}
