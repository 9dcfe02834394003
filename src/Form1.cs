using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Diagnostics;							//ファイル参照先で開くためのクラスのおまじない
using Microsoft.Win32;								//レジストリを使うためのおまじない
using System.Collections.Generic;
using System.Drawing.Printing;
using DotNetExtender;

namespace xml {
    /// <summary>
    /// Form1 の概要の説明です。
    /// </summary>
    public partial class Form1 : Form, IXmlSearchHost, ITextSearchHost {
        public Form1() {
			ShowLogo();
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuStrip mainMenu1;
		private System.Windows.Forms.ToolStripMenuItem menuItem1;
		private System.Windows.Forms.ToolStripMenuItem miCreateNew;
		private System.Windows.Forms.ToolStripMenuItem miOpen;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem miClose;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem miNewWindow;
		private System.Windows.Forms.ToolStripMenuItem miSave;
		private System.Windows.Forms.ToolStripMenuItem miSaveAs;
		private System.Windows.Forms.ToolStripMenuItem miSaveSourceView;
		private System.Windows.Forms.ToolStripSeparator menuItem84;
		private System.Windows.Forms.ToolStripMenuItem miPageSetup;
		private System.Windows.Forms.ToolStripMenuItem miPrintPrev;
		private System.Windows.Forms.ToolStripMenuItem miPrint;
		private System.Windows.Forms.ToolStripSeparator menuItem104;
		private System.Windows.Forms.ToolStripMenuItem miRecentUsedFile;
		private System.Windows.Forms.ToolStripSeparator menuItem45;
		private System.Windows.Forms.ToolStripMenuItem miQuit;
		private System.Windows.Forms.ToolStripMenuItem menuItem10;
		private System.Windows.Forms.ToolStripMenuItem miUndo;
		private System.Windows.Forms.ToolStripMenuItem miRedo;
		private System.Windows.Forms.ToolStripSeparator menuItem14;
		private System.Windows.Forms.ToolStripMenuItem miCut;
		private System.Windows.Forms.ToolStripMenuItem miCopy;
		private System.Windows.Forms.ToolStripMenuItem miPasteNext;
		private System.Windows.Forms.ToolStripMenuItem miPastePrev;
		private System.Windows.Forms.ToolStripMenuItem miPasteAfter;
		private System.Windows.Forms.ToolStripMenuItem miPasteBefore;
		private System.Windows.Forms.ToolStripMenuItem miDelete;
		private System.Windows.Forms.ToolStripSeparator menuItem24;
		private System.Windows.Forms.ToolStripMenuItem miUpdateElement;
		private System.Windows.Forms.ToolStripMenuItem miUpdateDeclaration;
		private System.Windows.Forms.ToolStripSeparator menuItem32;
		private System.Windows.Forms.ToolStripMenuItem menuItem35;
		private System.Windows.Forms.ToolStripMenuItem menuEdit31;
		private System.Windows.Forms.ToolStripMenuItem miInsertElementBefore;
		private System.Windows.Forms.ToolStripMenuItem miInsertTextBefore;
		private System.Windows.Forms.ToolStripMenuItem miInsertCommentBefore;
		private System.Windows.Forms.ToolStripMenuItem miInsertCDATABefore;
		private System.Windows.Forms.ToolStripMenuItem miInsertProcessingInstructionBefore;
		private System.Windows.Forms.ToolStripMenuItem menuEdit32;
		private System.Windows.Forms.ToolStripMenuItem miInsertElementAfter;
		private System.Windows.Forms.ToolStripMenuItem miInsertTextAfter;
		private System.Windows.Forms.ToolStripMenuItem miInsertCommentAfter;
		private System.Windows.Forms.ToolStripMenuItem miInsertCDATAAfter;
		private System.Windows.Forms.ToolStripMenuItem miInsertProcessingInstructionAfter;
		private System.Windows.Forms.ToolStripMenuItem menuEdit33;
		private System.Windows.Forms.ToolStripMenuItem miInsertElementNext;
		private System.Windows.Forms.ToolStripMenuItem miInsertTextNext;
		private System.Windows.Forms.ToolStripMenuItem miInsertCommentNext;
		private System.Windows.Forms.ToolStripMenuItem miInsertCDATANext;
		private System.Windows.Forms.ToolStripMenuItem miInsertProcessingInstructionNext;
		private System.Windows.Forms.ToolStripMenuItem miMoveNode;
		private System.Windows.Forms.ToolStripMenuItem miMoveUp;
		private System.Windows.Forms.ToolStripMenuItem miMoveDown;
		private System.Windows.Forms.ToolStripMenuItem miMovePrev;
		private System.Windows.Forms.ToolStripMenuItem miMoveNext;
		private System.Windows.Forms.ToolStripMenuItem menuItem36;
		private System.Windows.Forms.ToolStripMenuItem miSyncTreeToSource;
		private System.Windows.Forms.ToolStripMenuItem miSyncSourceToTree;
		private System.Windows.Forms.ToolStripMenuItem menuItem31;
		private System.Windows.Forms.ToolStripMenuItem miEncodeBase64;
		private System.Windows.Forms.ToolStripMenuItem miEncodeBase64FromFile;
		private System.Windows.Forms.ToolStripSeparator menuItem86;
		private System.Windows.Forms.ToolStripMenuItem miDecodeBase64;
		private System.Windows.Forms.ToolStripMenuItem miDecodeBase64ToFile;
		private System.Windows.Forms.ToolStripSeparator menuItem48;
		private System.Windows.Forms.ToolStripMenuItem miCopyXPath;
		private System.Windows.Forms.ToolStripMenuItem miNormalize;
		private System.Windows.Forms.ToolStripSeparator menuItem82;
		private System.Windows.Forms.ToolStripMenuItem miSearchSourceView;
		private System.Windows.Forms.ToolStripMenuItem miSearch;
		private System.Windows.Forms.ToolStripMenuItem menuItem9;
		private System.Windows.Forms.ToolStripMenuItem miTreeView;
		private System.Windows.Forms.ToolStripMenuItem miSourceView;
		private System.Windows.Forms.ToolStripMenuItem miNodeEditView;
		private System.Windows.Forms.ToolStripSeparator menuItem47;
		private System.Windows.Forms.ToolStripMenuItem miTabNext;
		private System.Windows.Forms.ToolStripMenuItem miTabPrev;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
		private System.Windows.Forms.ToolStripMenuItem miNormalizeFont;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
		private System.Windows.Forms.ToolStripMenuItem miFontNodeEditView;
		private System.Windows.Forms.ToolStripMenuItem miFontSourceView;
		private System.Windows.Forms.ToolStripMenuItem miBackGroundColor;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
		private System.Windows.Forms.ToolStripMenuItem micViewControl;
		private System.Windows.Forms.ToolStripMenuItem miExpandTree;
		private System.Windows.Forms.ToolStripMenuItem miCollapseTree;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
		private System.Windows.Forms.ToolStripMenuItem miSelectTreeView;
		private System.Windows.Forms.ToolStripMenuItem miSelectNodeEditViewName;
		private System.Windows.Forms.ToolStripMenuItem miSelectNodeEditViewValue;
		private System.Windows.Forms.ToolStripMenuItem miSelectNodeEditViewAttribute;
		private System.Windows.Forms.ToolStripMenuItem miSelectSourceView;
		private System.Windows.Forms.ToolStripMenuItem menuItem83;
		private System.Windows.Forms.ToolStripMenuItem miApplyXslt;
		private System.Windows.Forms.ToolStripMenuItem menuItem80;
		private System.Windows.Forms.ToolStripMenuItem miCreateXsd;
		private System.Windows.Forms.ToolStripMenuItem miGenerateSampleXml;
		private System.Windows.Forms.ToolStripMenuItem menuItem4;
		private System.Windows.Forms.ToolStripMenuItem miModeAutoNodeReading;
		private System.Windows.Forms.ToolStripMenuItem miModeAutoNodeUpdate;
		private System.Windows.Forms.ToolStripSeparator menuItem39;
		private System.Windows.Forms.ToolStripMenuItem miEditShortcutKeys;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem11;
		private System.Windows.Forms.ToolStripMenuItem miConfiguration;
		private System.Windows.Forms.ToolStripMenuItem menuItem52;
		private System.Windows.Forms.ToolStripMenuItem miValidation;
		private System.Windows.Forms.ToolStripMenuItem miValidationByFile;
		private System.Windows.Forms.ToolStripSeparator menuItem49;
		private System.Windows.Forms.ToolStripMenuItem menuScriptCheck;
		private System.Windows.Forms.ToolStripMenuItem miTGrep;
		private System.Windows.Forms.ToolStripMenuItem miXGrep;
		private System.Windows.Forms.ToolStripMenuItem menuItem2;
		private System.Windows.Forms.ToolStripMenuItem miHelp;
		private System.Windows.Forms.ToolStripMenuItem miHomePage;
		private System.Windows.Forms.ToolStripMenuItem miVersion;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ContextMenuStrip contextMenu1;
		private System.Windows.Forms.ToolStripMenuItem menuItem12;
		private System.Windows.Forms.ToolStripMenuItem conMenu1Item11;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem12;
		private System.Windows.Forms.ToolStripMenuItem menuItem50;
		private System.Windows.Forms.ToolStripMenuItem menuItem51;
		private System.Windows.Forms.ToolStripMenuItem menuItem90;
		private System.Windows.Forms.ToolStripMenuItem conMenu1Item13;
		private System.Windows.Forms.ToolStripMenuItem menuItem54;
		private System.Windows.Forms.ToolStripSeparator menuItem19;
		private System.Windows.Forms.ToolStripMenuItem conMenu1Item21;
		private System.Windows.Forms.ToolStripMenuItem menuItem55;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem menuItem56;
		private System.Windows.Forms.ToolStripMenuItem menuItem57;
		private System.Windows.Forms.ToolStripMenuItem menuItem58;
		private System.Windows.Forms.ToolStripMenuItem conMenu1Item22;
		private System.Windows.Forms.ToolStripMenuItem menuItem59;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
		private System.Windows.Forms.ToolStripMenuItem menuItem60;
		private System.Windows.Forms.ToolStripMenuItem menuItem61;
		private System.Windows.Forms.ToolStripMenuItem menuItem62;
		private System.Windows.Forms.ToolStripMenuItem conMenu1Item23;
		private System.Windows.Forms.ToolStripMenuItem menuItem63;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
		private System.Windows.Forms.ToolStripMenuItem menuItem64;
		private System.Windows.Forms.ToolStripMenuItem menuItem65;
		private System.Windows.Forms.ToolStripMenuItem menuItem66;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem13;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem14;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem15;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem16;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem17;
		private System.Windows.Forms.ToolStripSeparator menuItem18;
		private System.Windows.Forms.ToolStripMenuItem conMenu1Item31;
		private System.Windows.Forms.ToolStripSeparator menuItem85;
		private System.Windows.Forms.ToolStripMenuItem conMenu1Expand;
		private System.Windows.Forms.ToolStripMenuItem conMenu1Collapse;
		private System.Windows.Forms.ToolStrip toolStripMain;
		private System.Windows.Forms.ToolStripButton tsbNew;
		private System.Windows.Forms.ToolStripButton tsbOpen;
		private System.Windows.Forms.ToolStripButton tsbSave;
		private System.Windows.Forms.ToolStripSeparator toolBarButton4;
		private System.Windows.Forms.ToolStripButton tbbCut;
		private System.Windows.Forms.ToolStripButton tsbCopy;
		private System.Windows.Forms.ToolStripButton tsbPaste;
		private System.Windows.Forms.ToolStripButton tbbDelete;
		private System.Windows.Forms.ToolStripSeparator toolBarButton8;
		private System.Windows.Forms.ToolStripSplitButton tsbUndo;
		private System.Windows.Forms.ContextMenuStrip contextMenuUndo;
		private System.Windows.Forms.ToolStripMenuItem menuItemUndo1;
		private System.Windows.Forms.ToolStripMenuItem menuItemUndo2;
		private System.Windows.Forms.ToolStripMenuItem menuItemUndo3;
		private System.Windows.Forms.ToolStripMenuItem menuItemUndo4;
		private System.Windows.Forms.ToolStripMenuItem menuItemUndo5;
		private System.Windows.Forms.ToolStripMenuItem menuItemUndo6;
		private System.Windows.Forms.ToolStripMenuItem menuItemUndo7;
		private System.Windows.Forms.ToolStripMenuItem menuItemUndo8;
		private System.Windows.Forms.ToolStripSplitButton tsbRedo;
		private System.Windows.Forms.ContextMenuStrip contextMenuRedo;
		private System.Windows.Forms.ToolStripMenuItem menuItemRedo1;
		private System.Windows.Forms.ToolStripMenuItem menuItemRedo2;
		private System.Windows.Forms.ToolStripMenuItem menuItemRedo3;
		private System.Windows.Forms.ToolStripMenuItem menuItemRedo4;
		private System.Windows.Forms.ToolStripMenuItem menuItemRedo5;
		private System.Windows.Forms.ToolStripMenuItem menuItemRedo6;
		private System.Windows.Forms.ToolStripMenuItem menuItemRedo7;
		private System.Windows.Forms.ToolStripMenuItem menuItemRedo8;
		private System.Windows.Forms.ToolStripSeparator toolBarButton11;
		private System.Windows.Forms.ToolStripButton tsbInsertBefore;
		private System.Windows.Forms.ToolStripButton tsbInsertAfter;
		private System.Windows.Forms.ToolStripButton tsbInsertNext;
		private System.Windows.Forms.ToolStripSeparator toolBarButton23;
		private System.Windows.Forms.ToolStripButton tsbUpdateDeclaration;
		private System.Windows.Forms.ToolStripButton tsbUpdateElement;
		private System.Windows.Forms.ToolStripSeparator toolBarButton18;
		private System.Windows.Forms.ToolStripButton tsbSyncSourceToTree;
		private System.Windows.Forms.ToolStripButton tsbSyncTreeToSource;
		private System.Windows.Forms.ToolStripSeparator toolBarButton25;
		private System.Windows.Forms.ToolStripButton tsbSearch;
		private System.Windows.Forms.ToolStripSeparator toolBarButton28;
		private System.Windows.Forms.ToolStripButton tsbReadMode;
		private System.Windows.Forms.ToolStripButton tsbAutoMode;
		private System.Windows.Forms.ToolStripComboBox toolStripComboBox1;
		private System.Windows.Forms.ComboBox comboBox5;
		private System.Windows.Forms.ComboBox comboBox4;
		private System.Data.DataSet dataSet1;
		private System.Data.DataTable dataTable1;
		private System.Data.DataColumn dataColumn1;
		private System.Data.DataColumn dataColumn2;
		private System.Windows.Forms.ComboBox comboBox3;
		private System.Windows.Forms.ComboBox comboBox2;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.ContextMenuStrip contextMenu2;
		private System.Windows.Forms.ToolStripMenuItem menuItem20;
		private System.Windows.Forms.ToolStripMenuItem menuItem11;
		private System.Windows.Forms.ToolStripMenuItem menuItem46;
		private System.Windows.Forms.ToolStripSeparator menuItem15;
		private System.Windows.Forms.ToolStripMenuItem menuItem21;
		private System.Windows.Forms.ToolStripMenuItem menuItem22;
		private System.Windows.Forms.ToolStripSeparator menuItem23;
		private System.Windows.Forms.ToolStripMenuItem menuItem25;
		private System.Windows.Forms.ToolStripMenuItem menuItem67;
		private System.Windows.Forms.ToolStripMenuItem TToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem menuItem68;
		private System.Windows.Forms.ToolStripMenuItem menuItem69;
		private System.Windows.Forms.ToolStripMenuItem menuItem70;
		private System.Windows.Forms.ToolStripMenuItem menuItem26;
		private System.Windows.Forms.ToolStripMenuItem menuItem71;
		private System.Windows.Forms.ToolStripMenuItem TToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem menuItem72;
		private System.Windows.Forms.ToolStripMenuItem menuItem73;
		private System.Windows.Forms.ToolStripMenuItem menuItem74;
		private System.Windows.Forms.ToolStripMenuItem menuItem8;
		private System.Windows.Forms.ToolStripMenuItem menuItem75;
		private System.Windows.Forms.ToolStripMenuItem TToolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem menuItem76;
		private System.Windows.Forms.ToolStripMenuItem menuItem77;
		private System.Windows.Forms.ToolStripMenuItem menuItem78;
		private System.Windows.Forms.ToolStripSeparator menuItem33;
		private System.Windows.Forms.ToolStripMenuItem menuItem17;
		private System.Windows.Forms.ToolStripMenuItem menuItem16;
		private System.Windows.Forms.ToolStripSeparator menuItem30;
		private System.Windows.Forms.ToolStripMenuItem menuItem27;
		private System.Windows.Forms.ToolStripMenuItem menuItem28;
		private System.Windows.Forms.ToolStripMenuItem menuItem87;
		private System.Windows.Forms.ToolStripSeparator menuItem89;
		private System.Windows.Forms.ToolStripMenuItem menuItem29;
		private System.Windows.Forms.ToolStripMenuItem menuItem88;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ContextMenuStrip contextMenu3;
		private System.Windows.Forms.ToolStripMenuItem menuItem34;
		private System.Windows.Forms.ToolStripMenuItem menuItem37;
		private System.Windows.Forms.ToolStripMenuItem menuItem38;
		private System.Windows.Forms.ToolStripSeparator menuItem40;
		private System.Windows.Forms.ToolStripMenuItem menuItem41;
		private System.Windows.Forms.ToolStripMenuItem menuItem42;
		private System.Windows.Forms.ToolStripSeparator menuItem43;
		private System.Windows.Forms.ToolStripMenuItem menuItem44;
		private System.Windows.Forms.ToolStripSeparator menuItem13;
		private System.Windows.Forms.ToolStripMenuItem menuItem5;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemReset;
		private System.Windows.Forms.ContextMenuStrip contextMenu4;
		private System.Windows.Forms.ToolStripMenuItem menuItem81;
		private System.Windows.Forms.ToolStripMenuItem menuItem79;
		private System.Data.DataSet dataSet2;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private DotNetExtender.Control.XmlTreeView treeView1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.SplitContainer splitContainer3;
		private DotNetExtender.Control.RichTextBoxEx richTextBox2;
		private System.Windows.Forms.DataGridView dgAttributes;
		private System.Windows.Forms.DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn propertyDataGridViewTextBoxColumn;
		private DotNetExtender.Control.RichTextBoxEx richTextBox1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.DataGrid dgTableView;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Button btSaveCsv;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ToolStripContainer toolStripContainer1;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
		private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
		private System.Windows.Forms.ToolStrip toolStripBase64;
		private System.Windows.Forms.ToolStripButton tsbBase64Encode;
		private System.Windows.Forms.ToolStripButton tsbBase64Decode;

		private XmlEdit m_XmlEdit = null;
		private Configuration conf = null;
		private ShortcutKeys shortcut = null;
		private DotNetExtender.Xml.XPathGenerator m_xpath = new DotNetExtender.Xml.XPathGenerator();
		private System.Collections.ArrayList CHARSET = new System.Collections.ArrayList();
		private string m_FormName;
		private bool changed = false;
		private bool textChanged = false;
		private bool tagChanged = false;
		private bool attChanged = false;
		private bool srcChanged = false;
		private bool tableViewChanged = false;
		private bool encodingChanged = false;
		private bool m_isTempUnvisibleSourceView = false;
		private bool backupVwExpandTreeAtLoad = false;
		private bool BOM = false;
		private System.Text.Encoding textEncoding = null;
		private DotNetExtender.Text.LineFeed lineSeparator = new DotNetExtender.Text.LineFeed("\r\n", "CRLF");
		private System.Collections.Specialized.StringCollection uriList = null;
		private System.Collections.Specialized.StringCollection prefixList = null;
		private TreeNode beforeDragOverNode = null;
		private WebBrowser webBrowser1 = null;
		private List<string> tempFileList = new List<string>();
		private List<string> tempFolderList = new List<string>();
		private System.Threading.Thread sourceViewUpdateThread = null;
		private LogoDialog slogoDlg;
		private SearchDialogEx searchDlg = null;
		private SearchTextDialog searchTextDlg = null;
		private DotNetExtender.Form.XGrepDialog xgrepDlg = null;
		private DotNetExtender.Form.TGrepDialog TGrepDlg = null;
		private System.IO.StringReader textToPrint;
		private Font printFont;
		private System.Text.StringBuilder printBuffer;
		private string printLineToNextPage = "";
		private int printLineStart = 0;

    #region [ Windows で生成されたコード ]
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			DotNetExtender.Xml.XPathGenerator xPathGenerator1 = new DotNetExtender.Xml.XPathGenerator();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			this.mainMenu1 = new System.Windows.Forms.MenuStrip();
			this.menuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.miCreateNew = new System.Windows.Forms.ToolStripMenuItem();
			this.miOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.miClose = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.miNewWindow = new System.Windows.Forms.ToolStripMenuItem();
			this.miSave = new System.Windows.Forms.ToolStripMenuItem();
			this.miSaveAs = new System.Windows.Forms.ToolStripMenuItem();
			this.miSaveSourceView = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem84 = new System.Windows.Forms.ToolStripSeparator();
			this.miPageSetup = new System.Windows.Forms.ToolStripMenuItem();
			this.miPrintPrev = new System.Windows.Forms.ToolStripMenuItem();
			this.miPrint = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem104 = new System.Windows.Forms.ToolStripSeparator();
			this.miRecentUsedFile = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem45 = new System.Windows.Forms.ToolStripSeparator();
			this.miQuit = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem10 = new System.Windows.Forms.ToolStripMenuItem();
			this.miUndo = new System.Windows.Forms.ToolStripMenuItem();
			this.miRedo = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem14 = new System.Windows.Forms.ToolStripSeparator();
			this.miCut = new System.Windows.Forms.ToolStripMenuItem();
			this.miCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.miPasteNext = new System.Windows.Forms.ToolStripMenuItem();
			this.miPastePrev = new System.Windows.Forms.ToolStripMenuItem();
			this.miPasteAfter = new System.Windows.Forms.ToolStripMenuItem();
			this.miPasteBefore = new System.Windows.Forms.ToolStripMenuItem();
			this.miDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem24 = new System.Windows.Forms.ToolStripSeparator();
			this.miUpdateElement = new System.Windows.Forms.ToolStripMenuItem();
			this.miUpdateDeclaration = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem32 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItem35 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEdit31 = new System.Windows.Forms.ToolStripMenuItem();
			this.miInsertElementBefore = new System.Windows.Forms.ToolStripMenuItem();
			this.miInsertTextBefore = new System.Windows.Forms.ToolStripMenuItem();
			this.miInsertCommentBefore = new System.Windows.Forms.ToolStripMenuItem();
			this.miInsertCDATABefore = new System.Windows.Forms.ToolStripMenuItem();
			this.miInsertProcessingInstructionBefore = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEdit32 = new System.Windows.Forms.ToolStripMenuItem();
			this.miInsertElementAfter = new System.Windows.Forms.ToolStripMenuItem();
			this.miInsertTextAfter = new System.Windows.Forms.ToolStripMenuItem();
			this.miInsertCommentAfter = new System.Windows.Forms.ToolStripMenuItem();
			this.miInsertCDATAAfter = new System.Windows.Forms.ToolStripMenuItem();
			this.miInsertProcessingInstructionAfter = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEdit33 = new System.Windows.Forms.ToolStripMenuItem();
			this.miInsertElementNext = new System.Windows.Forms.ToolStripMenuItem();
			this.miInsertTextNext = new System.Windows.Forms.ToolStripMenuItem();
			this.miInsertCommentNext = new System.Windows.Forms.ToolStripMenuItem();
			this.miInsertCDATANext = new System.Windows.Forms.ToolStripMenuItem();
			this.miInsertProcessingInstructionNext = new System.Windows.Forms.ToolStripMenuItem();
			this.miMoveNode = new System.Windows.Forms.ToolStripMenuItem();
			this.miMoveUp = new System.Windows.Forms.ToolStripMenuItem();
			this.miMoveDown = new System.Windows.Forms.ToolStripMenuItem();
			this.miMovePrev = new System.Windows.Forms.ToolStripMenuItem();
			this.miMoveNext = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem36 = new System.Windows.Forms.ToolStripMenuItem();
			this.miSyncTreeToSource = new System.Windows.Forms.ToolStripMenuItem();
			this.miSyncSourceToTree = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem31 = new System.Windows.Forms.ToolStripMenuItem();
			this.miEncodeBase64 = new System.Windows.Forms.ToolStripMenuItem();
			this.miEncodeBase64FromFile = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem86 = new System.Windows.Forms.ToolStripSeparator();
			this.miDecodeBase64 = new System.Windows.Forms.ToolStripMenuItem();
			this.miDecodeBase64ToFile = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem48 = new System.Windows.Forms.ToolStripSeparator();
			this.miCopyXPath = new System.Windows.Forms.ToolStripMenuItem();
			this.miNormalize = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem82 = new System.Windows.Forms.ToolStripSeparator();
			this.miSearchSourceView = new System.Windows.Forms.ToolStripMenuItem();
			this.miSearch = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem9 = new System.Windows.Forms.ToolStripMenuItem();
			this.miTreeView = new System.Windows.Forms.ToolStripMenuItem();
			this.miSourceView = new System.Windows.Forms.ToolStripMenuItem();
			this.miNodeEditView = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem47 = new System.Windows.Forms.ToolStripSeparator();
			this.miTabNext = new System.Windows.Forms.ToolStripMenuItem();
			this.miTabPrev = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
			this.miNormalizeFont = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
			this.miFontNodeEditView = new System.Windows.Forms.ToolStripMenuItem();
			this.miFontSourceView = new System.Windows.Forms.ToolStripMenuItem();
			this.miBackGroundColor = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
			this.micViewControl = new System.Windows.Forms.ToolStripMenuItem();
			this.miExpandTree = new System.Windows.Forms.ToolStripMenuItem();
			this.miCollapseTree = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
			this.miSelectTreeView = new System.Windows.Forms.ToolStripMenuItem();
			this.miSelectNodeEditViewName = new System.Windows.Forms.ToolStripMenuItem();
			this.miSelectNodeEditViewValue = new System.Windows.Forms.ToolStripMenuItem();
			this.miSelectNodeEditViewAttribute = new System.Windows.Forms.ToolStripMenuItem();
			this.miSelectSourceView = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem83 = new System.Windows.Forms.ToolStripMenuItem();
			this.miApplyXslt = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem80 = new System.Windows.Forms.ToolStripMenuItem();
			this.miCreateXsd = new System.Windows.Forms.ToolStripMenuItem();
			this.miGenerateSampleXml = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem4 = new System.Windows.Forms.ToolStripMenuItem();
			this.miModeAutoNodeReading = new System.Windows.Forms.ToolStripMenuItem();
			this.miModeAutoNodeUpdate = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem39 = new System.Windows.Forms.ToolStripSeparator();
			this.miEditShortcutKeys = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
			this.miConfiguration = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem52 = new System.Windows.Forms.ToolStripMenuItem();
			this.miValidation = new System.Windows.Forms.ToolStripMenuItem();
			this.miValidationByFile = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem49 = new System.Windows.Forms.ToolStripSeparator();
			this.menuScriptCheck = new System.Windows.Forms.ToolStripMenuItem();
			this.miTGrep = new System.Windows.Forms.ToolStripMenuItem();
			this.miXGrep = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.miHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.miHomePage = new System.Windows.Forms.ToolStripMenuItem();
			this.miVersion = new System.Windows.Forms.ToolStripMenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.contextMenu1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItem12 = new System.Windows.Forms.ToolStripMenuItem();
			this.conMenu1Item11 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem50 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem51 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem90 = new System.Windows.Forms.ToolStripMenuItem();
			this.conMenu1Item13 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem54 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem19 = new System.Windows.Forms.ToolStripSeparator();
			this.conMenu1Item21 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem55 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem56 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem57 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem58 = new System.Windows.Forms.ToolStripMenuItem();
			this.conMenu1Item22 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem59 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem60 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem61 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem62 = new System.Windows.Forms.ToolStripMenuItem();
			this.conMenu1Item23 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem63 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem64 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem65 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem66 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem18 = new System.Windows.Forms.ToolStripSeparator();
			this.conMenu1Item31 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem85 = new System.Windows.Forms.ToolStripSeparator();
			this.conMenu1Expand = new System.Windows.Forms.ToolStripMenuItem();
			this.conMenu1Collapse = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMain = new System.Windows.Forms.ToolStrip();
			this.tsbNew = new System.Windows.Forms.ToolStripButton();
			this.tsbOpen = new System.Windows.Forms.ToolStripButton();
			this.tsbSave = new System.Windows.Forms.ToolStripButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolStripSeparator();
			this.tbbCut = new System.Windows.Forms.ToolStripButton();
			this.tsbCopy = new System.Windows.Forms.ToolStripButton();
			this.tsbPaste = new System.Windows.Forms.ToolStripButton();
			this.tbbDelete = new System.Windows.Forms.ToolStripButton();
			this.toolBarButton8 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbUndo = new System.Windows.Forms.ToolStripSplitButton();
			this.contextMenuUndo = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItemUndo1 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemUndo2 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemUndo3 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemUndo4 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemUndo5 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemUndo6 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemUndo7 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemUndo8 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbRedo = new System.Windows.Forms.ToolStripSplitButton();
			this.contextMenuRedo = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItemRedo1 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemRedo2 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemRedo3 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemRedo4 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemRedo5 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemRedo6 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemRedo7 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemRedo8 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolBarButton11 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbInsertBefore = new System.Windows.Forms.ToolStripButton();
			this.tsbInsertAfter = new System.Windows.Forms.ToolStripButton();
			this.tsbInsertNext = new System.Windows.Forms.ToolStripButton();
			this.toolBarButton23 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbUpdateDeclaration = new System.Windows.Forms.ToolStripButton();
			this.tsbUpdateElement = new System.Windows.Forms.ToolStripButton();
			this.toolBarButton18 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbSyncSourceToTree = new System.Windows.Forms.ToolStripButton();
			this.tsbSyncTreeToSource = new System.Windows.Forms.ToolStripButton();
			this.toolBarButton25 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbSearch = new System.Windows.Forms.ToolStripButton();
			this.toolBarButton28 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbReadMode = new System.Windows.Forms.ToolStripButton();
			this.tsbAutoMode = new System.Windows.Forms.ToolStripButton();
			this.toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
			this.comboBox5 = new System.Windows.Forms.ComboBox();
			this.comboBox4 = new System.Windows.Forms.ComboBox();
			this.dataSet1 = new System.Data.DataSet();
			this.dataTable1 = new System.Data.DataTable();
			this.dataColumn1 = new System.Data.DataColumn();
			this.dataColumn2 = new System.Data.DataColumn();
			this.comboBox3 = new System.Windows.Forms.ComboBox();
			this.comboBox2 = new System.Windows.Forms.ComboBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.contextMenu2 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItem20 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem11 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem46 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem15 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItem21 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem22 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem23 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItem25 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem67 = new System.Windows.Forms.ToolStripMenuItem();
			this.TToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem68 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem69 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem70 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem26 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem71 = new System.Windows.Forms.ToolStripMenuItem();
			this.TToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem72 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem73 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem74 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem8 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem75 = new System.Windows.Forms.ToolStripMenuItem();
			this.TToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem76 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem77 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem78 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem33 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItem17 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem16 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem30 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItem27 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem28 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem87 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem89 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItem29 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem88 = new System.Windows.Forms.ToolStripMenuItem();
			this.label5 = new System.Windows.Forms.Label();
			this.contextMenu3 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItem34 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem37 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem38 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem40 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItem41 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem42 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem43 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItem44 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem13 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItem5 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripMenuItemReset = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenu4 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItem81 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem79 = new System.Windows.Forms.ToolStripMenuItem();
			this.dataSet2 = new System.Data.DataSet();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.treeView1 = new DotNetExtender.Control.XmlTreeView();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.splitContainer3 = new System.Windows.Forms.SplitContainer();
			this.richTextBox2 = new DotNetExtender.Control.RichTextBoxEx();
			this.dgAttributes = new System.Windows.Forms.DataGridView();
			this.nameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.propertyDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.richTextBox1 = new DotNetExtender.Control.RichTextBoxEx();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.panel5 = new System.Windows.Forms.Panel();
			this.dgTableView = new System.Windows.Forms.DataGrid();
			this.panel4 = new System.Windows.Forms.Panel();
			this.btSaveCsv = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
			this.toolStripBase64 = new System.Windows.Forms.ToolStrip();
			this.tsbBase64Encode = new System.Windows.Forms.ToolStripButton();
			this.tsbBase64Decode = new System.Windows.Forms.ToolStripButton();
			this.mainMenu1.SuspendLayout();
			this.contextMenu1.SuspendLayout();
			this.toolStripMain.SuspendLayout();
			this.contextMenuUndo.SuspendLayout();
			this.contextMenuRedo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTable1)).BeginInit();
			this.contextMenu2.SuspendLayout();
			this.contextMenu3.SuspendLayout();
			this.contextMenu4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataSet2)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.splitContainer3.Panel1.SuspendLayout();
			this.splitContainer3.Panel2.SuspendLayout();
			this.splitContainer3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgAttributes)).BeginInit();
			this.tabPage3.SuspendLayout();
			this.panel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgTableView)).BeginInit();
			this.panel4.SuspendLayout();
			this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.toolStripBase64.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.AllowDrop = true;
			this.mainMenu1.Dock = System.Windows.Forms.DockStyle.None;
			this.mainMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem1,
            this.menuItem10,
            this.menuItem9,
            this.menuItem83,
            this.menuItem80,
            this.menuItem4,
            this.menuItem52,
            this.menuItem2});
			this.mainMenu1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.mainMenu1.Location = new System.Drawing.Point(0, 0);
			this.mainMenu1.Name = "mainMenu1";
			this.mainMenu1.Size = new System.Drawing.Size(790, 24);
			this.mainMenu1.TabIndex = 6;
			this.mainMenu1.DragEnter += new System.Windows.Forms.DragEventHandler(this.richTextBox1_DragEnter);
			this.mainMenu1.DragDrop += new System.Windows.Forms.DragEventHandler(this.richTextBox1_DragDrop);
			// 
			// menuItem1
			// 
			this.menuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCreateNew,
            this.miOpen,
            this.toolStripMenuItem2,
            this.miClose,
            this.toolStripMenuItem3,
            this.miNewWindow,
            this.miSave,
            this.miSaveAs,
            this.miSaveSourceView,
            this.menuItem84,
            this.miPageSetup,
            this.miPrintPrev,
            this.miPrint,
            this.menuItem104,
            this.miRecentUsedFile,
            this.menuItem45,
            this.miQuit});
			this.menuItem1.MergeIndex = 0;
			this.menuItem1.Name = "menuItem1";
			this.menuItem1.Size = new System.Drawing.Size(66, 20);
			this.menuItem1.Text = "ファイル(&F)";
			// 
			// miCreateNew
			// 
			this.miCreateNew.Image = ((System.Drawing.Image)(resources.GetObject("miCreateNew.Image")));
			this.miCreateNew.MergeIndex = 0;
			this.miCreateNew.Name = "miCreateNew";
			this.miCreateNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
			this.miCreateNew.Size = new System.Drawing.Size(229, 22);
			this.miCreateNew.Text = "新規作成(&N)";
			this.miCreateNew.Click += new System.EventHandler(this.miCreateNew_Click);
			// 
			// miOpen
			// 
			this.miOpen.Image = ((System.Drawing.Image)(resources.GetObject("miOpen.Image")));
			this.miOpen.MergeIndex = 1;
			this.miOpen.Name = "miOpen";
			this.miOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
			this.miOpen.Size = new System.Drawing.Size(229, 22);
			this.miOpen.Text = "開く(&O)";
			this.miOpen.Click += new System.EventHandler(this.menuItemOpen_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(226, 6);
			// 
			// miClose
			// 
			this.miClose.Name = "miClose";
			this.miClose.Size = new System.Drawing.Size(229, 22);
			this.miClose.Text = "文書を閉じる(&C)";
			this.miClose.Click += new System.EventHandler(this.menuItemClose_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(226, 6);
			// 
			// miNewWindow
			// 
			this.miNewWindow.MergeIndex = 2;
			this.miNewWindow.Name = "miNewWindow";
			this.miNewWindow.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
			this.miNewWindow.Size = new System.Drawing.Size(229, 22);
			this.miNewWindow.Text = "新しいウインドウを開く(&W)";
			this.miNewWindow.Click += new System.EventHandler(this.menuItemNewWindow_Click);
			// 
			// miSave
			// 
			this.miSave.Image = ((System.Drawing.Image)(resources.GetObject("miSave.Image")));
			this.miSave.MergeIndex = 3;
			this.miSave.Name = "miSave";
			this.miSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.miSave.Size = new System.Drawing.Size(229, 22);
			this.miSave.Text = "上書き保存(&S)";
			this.miSave.Click += new System.EventHandler(this.miSave_Click);
			// 
			// miSaveAs
			// 
			this.miSaveAs.MergeIndex = 4;
			this.miSaveAs.Name = "miSaveAs";
			this.miSaveAs.Size = new System.Drawing.Size(229, 22);
			this.miSaveAs.Text = "名前を付けて保存(&A)";
			this.miSaveAs.Click += new System.EventHandler(this.miSaveAs_Click);
			// 
			// miSaveSourceView
			// 
			this.miSaveSourceView.MergeIndex = 5;
			this.miSaveSourceView.Name = "miSaveSourceView";
			this.miSaveSourceView.Size = new System.Drawing.Size(229, 22);
			this.miSaveSourceView.Text = "ソースビューの内容を保存(&T)";
			this.miSaveSourceView.Click += new System.EventHandler(this.menuItemSaveText_Click);
			// 
			// menuItem84
			// 
			this.menuItem84.MergeIndex = 6;
			this.menuItem84.Name = "menuItem84";
			this.menuItem84.Size = new System.Drawing.Size(226, 6);
			// 
			// miPageSetup
			// 
			this.miPageSetup.Image = ((System.Drawing.Image)(resources.GetObject("miPageSetup.Image")));
			this.miPageSetup.MergeIndex = 7;
			this.miPageSetup.Name = "miPageSetup";
			this.miPageSetup.Size = new System.Drawing.Size(229, 22);
			this.miPageSetup.Text = "ページ設定(&U)";
			this.miPageSetup.Click += new System.EventHandler(this.menuItemPageSetup_Click);
			// 
			// miPrintPrev
			// 
			this.miPrintPrev.Image = ((System.Drawing.Image)(resources.GetObject("miPrintPrev.Image")));
			this.miPrintPrev.MergeIndex = 8;
			this.miPrintPrev.Name = "miPrintPrev";
			this.miPrintPrev.Size = new System.Drawing.Size(229, 22);
			this.miPrintPrev.Text = "印刷プレビュー(&V)";
			this.miPrintPrev.Click += new System.EventHandler(this.menuItemPrintPrev_Click);
			// 
			// miPrint
			// 
			this.miPrint.Image = ((System.Drawing.Image)(resources.GetObject("miPrint.Image")));
			this.miPrint.MergeIndex = 9;
			this.miPrint.Name = "miPrint";
			this.miPrint.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
			this.miPrint.Size = new System.Drawing.Size(229, 22);
			this.miPrint.Text = "印刷(&P)";
			this.miPrint.Click += new System.EventHandler(this.menuItemPrint_Click);
			// 
			// menuItem104
			// 
			this.menuItem104.MergeIndex = 10;
			this.menuItem104.Name = "menuItem104";
			this.menuItem104.Size = new System.Drawing.Size(226, 6);
			// 
			// miRecentUsedFile
			// 
			this.miRecentUsedFile.MergeIndex = 11;
			this.miRecentUsedFile.Name = "miRecentUsedFile";
			this.miRecentUsedFile.Size = new System.Drawing.Size(229, 22);
			this.miRecentUsedFile.Text = "最近使ったファイル(&F)";
			// 
			// menuItem45
			// 
			this.menuItem45.MergeIndex = 12;
			this.menuItem45.Name = "menuItem45";
			this.menuItem45.Size = new System.Drawing.Size(226, 6);
			// 
			// miQuit
			// 
			this.miQuit.MergeIndex = 13;
			this.miQuit.Name = "miQuit";
			this.miQuit.Size = new System.Drawing.Size(229, 22);
			this.miQuit.Text = "終了(&X)";
			this.miQuit.Click += new System.EventHandler(this.menuItemQuit_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miUndo,
            this.miRedo,
            this.menuItem14,
            this.miCut,
            this.miCopy,
            this.miPasteNext,
            this.miPastePrev,
            this.miPasteAfter,
            this.miPasteBefore,
            this.miDelete,
            this.menuItem24,
            this.miUpdateElement,
            this.miUpdateDeclaration,
            this.menuItem32,
            this.menuItem35,
            this.miMoveNode,
            this.menuItem36,
            this.menuItem31,
            this.menuItem48,
            this.miCopyXPath,
            this.miNormalize,
            this.menuItem82,
            this.miSearchSourceView,
            this.miSearch});
			this.menuItem10.MergeIndex = 1;
			this.menuItem10.Name = "menuItem10";
			this.menuItem10.Size = new System.Drawing.Size(56, 20);
			this.menuItem10.Text = "編集(&E)";
			// 
			// miUndo
			// 
			this.miUndo.Image = ((System.Drawing.Image)(resources.GetObject("miUndo.Image")));
			this.miUndo.MergeIndex = 0;
			this.miUndo.Name = "miUndo";
			this.miUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
			this.miUndo.Size = new System.Drawing.Size(272, 22);
			this.miUndo.Text = "元に戻す(&U)";
			this.miUndo.Click += new System.EventHandler(this.miUndo_Click);
			// 
			// miRedo
			// 
			this.miRedo.Image = ((System.Drawing.Image)(resources.GetObject("miRedo.Image")));
			this.miRedo.MergeIndex = 1;
			this.miRedo.Name = "miRedo";
			this.miRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
			this.miRedo.Size = new System.Drawing.Size(272, 22);
			this.miRedo.Text = "やり直し(&R)";
			this.miRedo.Click += new System.EventHandler(this.miRedo_Click);
			// 
			// menuItem14
			// 
			this.menuItem14.MergeIndex = 2;
			this.menuItem14.Name = "menuItem14";
			this.menuItem14.Size = new System.Drawing.Size(269, 6);
			// 
			// miCut
			// 
			this.miCut.Image = ((System.Drawing.Image)(resources.GetObject("miCut.Image")));
			this.miCut.MergeIndex = 3;
			this.miCut.Name = "miCut";
			this.miCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
			this.miCut.Size = new System.Drawing.Size(272, 22);
			this.miCut.Text = "切り取り(&T)";
			this.miCut.Click += new System.EventHandler(this.miCut_Click);
			// 
			// miCopy
			// 
			this.miCopy.Image = ((System.Drawing.Image)(resources.GetObject("miCopy.Image")));
			this.miCopy.MergeIndex = 4;
			this.miCopy.Name = "miCopy";
			this.miCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			this.miCopy.Size = new System.Drawing.Size(272, 22);
			this.miCopy.Text = "コピー(&C)";
			this.miCopy.Click += new System.EventHandler(this.miCopy_Click);
			// 
			// miPasteNext
			// 
			this.miPasteNext.Image = ((System.Drawing.Image)(resources.GetObject("miPasteNext.Image")));
			this.miPasteNext.MergeIndex = 5;
			this.miPasteNext.Name = "miPasteNext";
			this.miPasteNext.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
			this.miPasteNext.Size = new System.Drawing.Size(272, 22);
			this.miPasteNext.Text = "貼り付け（次ノード）(&N)";
			this.miPasteNext.Click += new System.EventHandler(this.menuEditPasteNext_Click);
			// 
			// miPastePrev
			// 
			this.miPastePrev.Name = "miPastePrev";
			this.miPastePrev.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.V)));
			this.miPastePrev.Size = new System.Drawing.Size(272, 22);
			this.miPastePrev.Text = "貼り付け（前ノード）(&P)";
			this.miPastePrev.Click += new System.EventHandler(this.menuEditPastePrev_Click);
			// 
			// miPasteAfter
			// 
			this.miPasteAfter.MergeIndex = 7;
			this.miPasteAfter.Name = "miPasteAfter";
			this.miPasteAfter.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B)));
			this.miPasteAfter.Size = new System.Drawing.Size(272, 22);
			this.miPasteAfter.Text = "貼り付け（子ノード末尾）(&L)";
			this.miPasteAfter.Click += new System.EventHandler(this.menuEditPasteAfter_Click);
			// 
			// miPasteBefore
			// 
			this.miPasteBefore.MergeIndex = 6;
			this.miPasteBefore.Name = "miPasteBefore";
			this.miPasteBefore.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.B)));
			this.miPasteBefore.Size = new System.Drawing.Size(272, 22);
			this.miPasteBefore.Text = "貼り付け（子ノード先頭）(&M)";
			this.miPasteBefore.Click += new System.EventHandler(this.menuEditPasteBefore_Click);
			// 
			// miDelete
			// 
			this.miDelete.Image = ((System.Drawing.Image)(resources.GetObject("miDelete.Image")));
			this.miDelete.MergeIndex = 8;
			this.miDelete.Name = "miDelete";
			this.miDelete.Size = new System.Drawing.Size(272, 22);
			this.miDelete.Text = "削除(&D)";
			this.miDelete.Click += new System.EventHandler(this.miDelete_Click);
			// 
			// menuItem24
			// 
			this.menuItem24.MergeIndex = 10;
			this.menuItem24.Name = "menuItem24";
			this.menuItem24.Size = new System.Drawing.Size(269, 6);
			// 
			// miUpdateElement
			// 
			this.miUpdateElement.Image = ((System.Drawing.Image)(resources.GetObject("miUpdateElement.Image")));
			this.miUpdateElement.MergeIndex = 11;
			this.miUpdateElement.Name = "miUpdateElement";
			this.miUpdateElement.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
			this.miUpdateElement.Size = new System.Drawing.Size(272, 22);
			this.miUpdateElement.Text = "要素更新(&E)";
			this.miUpdateElement.Click += new System.EventHandler(this.miUpdateElement_Click);
			// 
			// miUpdateDeclaration
			// 
			this.miUpdateDeclaration.Image = ((System.Drawing.Image)(resources.GetObject("miUpdateDeclaration.Image")));
			this.miUpdateDeclaration.MergeIndex = 12;
			this.miUpdateDeclaration.Name = "miUpdateDeclaration";
			this.miUpdateDeclaration.Size = new System.Drawing.Size(272, 22);
			this.miUpdateDeclaration.Text = "XML宣言更新(&D)";
			this.miUpdateDeclaration.Click += new System.EventHandler(this.miUpdateDeclaration_Click);
			// 
			// menuItem32
			// 
			this.menuItem32.MergeIndex = 13;
			this.menuItem32.Name = "menuItem32";
			this.menuItem32.Size = new System.Drawing.Size(269, 6);
			// 
			// menuItem35
			// 
			this.menuItem35.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEdit31,
            this.menuEdit32,
            this.menuEdit33});
			this.menuItem35.MergeIndex = 14;
			this.menuItem35.Name = "menuItem35";
			this.menuItem35.Size = new System.Drawing.Size(272, 22);
			this.menuItem35.Text = "ノード挿入(&I)";
			// 
			// menuEdit31
			// 
			this.menuEdit31.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miInsertElementBefore,
            this.miInsertTextBefore,
            this.miInsertCommentBefore,
            this.miInsertCDATABefore,
            this.miInsertProcessingInstructionBefore});
			this.menuEdit31.MergeIndex = 0;
			this.menuEdit31.Name = "menuEdit31";
			this.menuEdit31.Size = new System.Drawing.Size(182, 22);
			this.menuEdit31.Text = "子ノード先頭に挿入(&B)";
			// 
			// miInsertElementBefore
			// 
			this.miInsertElementBefore.Image = ((System.Drawing.Image)(resources.GetObject("miInsertElementBefore.Image")));
			this.miInsertElementBefore.MergeIndex = 0;
			this.miInsertElementBefore.Name = "miInsertElementBefore";
			this.miInsertElementBefore.ShortcutKeys = ((System.Windows.Forms.Keys)((((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Back) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Alt)));
			this.miInsertElementBefore.Size = new System.Drawing.Size(180, 22);
			this.miInsertElementBefore.Text = "要素(&E)";
			this.miInsertElementBefore.Click += new System.EventHandler(this.buttonInsertBefore_Click);
			// 
			// miInsertTextBefore
			// 
			this.miInsertTextBefore.Name = "miInsertTextBefore";
			this.miInsertTextBefore.Size = new System.Drawing.Size(180, 22);
			this.miInsertTextBefore.Text = "テキスト(&T)";
			this.miInsertTextBefore.Click += new System.EventHandler(this.menuEditInsBeText_Click);
			// 
			// miInsertCommentBefore
			// 
			this.miInsertCommentBefore.MergeIndex = 1;
			this.miInsertCommentBefore.Name = "miInsertCommentBefore";
			this.miInsertCommentBefore.Size = new System.Drawing.Size(180, 22);
			this.miInsertCommentBefore.Text = "コメント(&C)";
			this.miInsertCommentBefore.Click += new System.EventHandler(this.menuEditInsBeComment_Click);
			// 
			// miInsertCDATABefore
			// 
			this.miInsertCDATABefore.MergeIndex = 2;
			this.miInsertCDATABefore.Name = "miInsertCDATABefore";
			this.miInsertCDATABefore.Size = new System.Drawing.Size(180, 22);
			this.miInsertCDATABefore.Text = "CDATA(&D)";
			this.miInsertCDATABefore.Click += new System.EventHandler(this.menuEditInsBeCDATA_Click);
			// 
			// miInsertProcessingInstructionBefore
			// 
			this.miInsertProcessingInstructionBefore.MergeIndex = 3;
			this.miInsertProcessingInstructionBefore.Name = "miInsertProcessingInstructionBefore";
			this.miInsertProcessingInstructionBefore.Size = new System.Drawing.Size(180, 22);
			this.miInsertProcessingInstructionBefore.Text = "処理命令(&P)";
			this.miInsertProcessingInstructionBefore.Click += new System.EventHandler(this.menuEditInsBeProcessingInstruction_Click);
			// 
			// menuEdit32
			// 
			this.menuEdit32.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miInsertElementAfter,
            this.miInsertTextAfter,
            this.miInsertCommentAfter,
            this.miInsertCDATAAfter,
            this.miInsertProcessingInstructionAfter});
			this.menuEdit32.MergeIndex = 1;
			this.menuEdit32.Name = "menuEdit32";
			this.menuEdit32.Size = new System.Drawing.Size(182, 22);
			this.menuEdit32.Text = "子ノード末尾に挿入(&A)";
			// 
			// miInsertElementAfter
			// 
			this.miInsertElementAfter.Image = ((System.Drawing.Image)(resources.GetObject("miInsertElementAfter.Image")));
			this.miInsertElementAfter.MergeIndex = 0;
			this.miInsertElementAfter.Name = "miInsertElementAfter";
			this.miInsertElementAfter.ShortcutKeys = System.Windows.Forms.Keys.Insert;
			this.miInsertElementAfter.Size = new System.Drawing.Size(133, 22);
			this.miInsertElementAfter.Text = "要素(&E)";
			this.miInsertElementAfter.Click += new System.EventHandler(this.buttonInsertAfter_Click);
			// 
			// miInsertTextAfter
			// 
			this.miInsertTextAfter.Name = "miInsertTextAfter";
			this.miInsertTextAfter.Size = new System.Drawing.Size(133, 22);
			this.miInsertTextAfter.Text = "テキスト(&T)";
			this.miInsertTextAfter.Click += new System.EventHandler(this.menuEditInsAfText_Click);
			// 
			// miInsertCommentAfter
			// 
			this.miInsertCommentAfter.MergeIndex = 1;
			this.miInsertCommentAfter.Name = "miInsertCommentAfter";
			this.miInsertCommentAfter.Size = new System.Drawing.Size(133, 22);
			this.miInsertCommentAfter.Text = "コメント(&C)";
			this.miInsertCommentAfter.Click += new System.EventHandler(this.menuEditInsAfComment_Click);
			// 
			// miInsertCDATAAfter
			// 
			this.miInsertCDATAAfter.MergeIndex = 2;
			this.miInsertCDATAAfter.Name = "miInsertCDATAAfter";
			this.miInsertCDATAAfter.Size = new System.Drawing.Size(133, 22);
			this.miInsertCDATAAfter.Text = "CDATA(&D)";
			this.miInsertCDATAAfter.Click += new System.EventHandler(this.menuEditInsAfCDATA_Click);
			// 
			// miInsertProcessingInstructionAfter
			// 
			this.miInsertProcessingInstructionAfter.MergeIndex = 3;
			this.miInsertProcessingInstructionAfter.Name = "miInsertProcessingInstructionAfter";
			this.miInsertProcessingInstructionAfter.Size = new System.Drawing.Size(133, 22);
			this.miInsertProcessingInstructionAfter.Text = "処理命令(&P)";
			this.miInsertProcessingInstructionAfter.Click += new System.EventHandler(this.menuEditInsAfProcessingInstruction_Click);
			// 
			// menuEdit33
			// 
			this.menuEdit33.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miInsertElementNext,
            this.miInsertTextNext,
            this.miInsertCommentNext,
            this.miInsertCDATANext,
            this.miInsertProcessingInstructionNext});
			this.menuEdit33.MergeIndex = 2;
			this.menuEdit33.Name = "menuEdit33";
			this.menuEdit33.Size = new System.Drawing.Size(182, 22);
			this.menuEdit33.Text = "次ノードに挿入(&N)";
			// 
			// miInsertElementNext
			// 
			this.miInsertElementNext.Image = ((System.Drawing.Image)(resources.GetObject("miInsertElementNext.Image")));
			this.miInsertElementNext.MergeIndex = 0;
			this.miInsertElementNext.Name = "miInsertElementNext";
			this.miInsertElementNext.Size = new System.Drawing.Size(133, 22);
			this.miInsertElementNext.Text = "要素(&E)";
			this.miInsertElementNext.Click += new System.EventHandler(this.menuEditInsNxElement_Click);
			// 
			// miInsertTextNext
			// 
			this.miInsertTextNext.Name = "miInsertTextNext";
			this.miInsertTextNext.Size = new System.Drawing.Size(133, 22);
			this.miInsertTextNext.Text = "テキスト(&T)";
			this.miInsertTextNext.Click += new System.EventHandler(this.menuEditInsNxText_Click);
			// 
			// miInsertCommentNext
			// 
			this.miInsertCommentNext.MergeIndex = 1;
			this.miInsertCommentNext.Name = "miInsertCommentNext";
			this.miInsertCommentNext.Size = new System.Drawing.Size(133, 22);
			this.miInsertCommentNext.Text = "コメント(&C)";
			this.miInsertCommentNext.Click += new System.EventHandler(this.menuEditInsNxComment_Click);
			// 
			// miInsertCDATANext
			// 
			this.miInsertCDATANext.MergeIndex = 2;
			this.miInsertCDATANext.Name = "miInsertCDATANext";
			this.miInsertCDATANext.Size = new System.Drawing.Size(133, 22);
			this.miInsertCDATANext.Text = "CDATA(&D)";
			this.miInsertCDATANext.Click += new System.EventHandler(this.menuEditInsNxCDATA_Click);
			// 
			// miInsertProcessingInstructionNext
			// 
			this.miInsertProcessingInstructionNext.MergeIndex = 3;
			this.miInsertProcessingInstructionNext.Name = "miInsertProcessingInstructionNext";
			this.miInsertProcessingInstructionNext.Size = new System.Drawing.Size(133, 22);
			this.miInsertProcessingInstructionNext.Text = "処理命令(&P)";
			this.miInsertProcessingInstructionNext.Click += new System.EventHandler(this.menuEditInsNxProcessingInstruction_Click);
			// 
			// miMoveNode
			// 
			this.miMoveNode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miMoveUp,
            this.miMoveDown,
            this.miMovePrev,
            this.miMoveNext});
			this.miMoveNode.Name = "miMoveNode";
			this.miMoveNode.Size = new System.Drawing.Size(272, 22);
			this.miMoveNode.Text = "ノード移動(&V)";
			// 
			// miMoveUp
			// 
			this.miMoveUp.Name = "miMoveUp";
			this.miMoveUp.Size = new System.Drawing.Size(161, 22);
			this.miMoveUp.Text = "1階層上に移動(&U)";
			this.miMoveUp.Click += new System.EventHandler(this.miMoveUp_Click);
			// 
			// miMoveDown
			// 
			this.miMoveDown.Name = "miMoveDown";
			this.miMoveDown.Size = new System.Drawing.Size(161, 22);
			this.miMoveDown.Text = "1階層下に移動(&D)";
			this.miMoveDown.Click += new System.EventHandler(this.miMoveDown_Click);
			// 
			// miMovePrev
			// 
			this.miMovePrev.Name = "miMovePrev";
			this.miMovePrev.Size = new System.Drawing.Size(161, 22);
			this.miMovePrev.Text = "1つ前に移動(&P)";
			this.miMovePrev.Click += new System.EventHandler(this.miMovePrev_Click);
			// 
			// miMoveNext
			// 
			this.miMoveNext.Name = "miMoveNext";
			this.miMoveNext.Size = new System.Drawing.Size(161, 22);
			this.miMoveNext.Text = "1つ後に移動(&N)";
			this.miMoveNext.Click += new System.EventHandler(this.miMoveNext_Click);
			// 
			// menuItem36
			// 
			this.menuItem36.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSyncTreeToSource,
            this.miSyncSourceToTree});
			this.menuItem36.MergeIndex = 15;
			this.menuItem36.Name = "menuItem36";
			this.menuItem36.Size = new System.Drawing.Size(272, 22);
			this.menuItem36.Text = "同期(&Y)";
			// 
			// miSyncTreeToSource
			// 
			this.miSyncTreeToSource.Image = ((System.Drawing.Image)(resources.GetObject("miSyncTreeToSource.Image")));
			this.miSyncTreeToSource.MergeIndex = 0;
			this.miSyncTreeToSource.Name = "miSyncTreeToSource";
			this.miSyncTreeToSource.Size = new System.Drawing.Size(201, 22);
			this.miSyncTreeToSource.Text = "ツリー ⇒ ソース同期(&M)";
			this.miSyncTreeToSource.Click += new System.EventHandler(this.miSyncTreeToSource_Click);
			// 
			// miSyncSourceToTree
			// 
			this.miSyncSourceToTree.Image = ((System.Drawing.Image)(resources.GetObject("miSyncSourceToTree.Image")));
			this.miSyncSourceToTree.MergeIndex = 1;
			this.miSyncSourceToTree.Name = "miSyncSourceToTree";
			this.miSyncSourceToTree.ShortcutKeys = System.Windows.Forms.Keys.F5;
			this.miSyncSourceToTree.Size = new System.Drawing.Size(201, 22);
			this.miSyncSourceToTree.Text = "ソース ⇒ ツリー同期(&S)";
			this.miSyncSourceToTree.Click += new System.EventHandler(this.miSyncSourceToTree_Click);
			// 
			// menuItem31
			// 
			this.menuItem31.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miEncodeBase64,
            this.miEncodeBase64FromFile,
            this.menuItem86,
            this.miDecodeBase64,
            this.miDecodeBase64ToFile});
			this.menuItem31.MergeIndex = 16;
			this.menuItem31.Name = "menuItem31";
			this.menuItem31.Size = new System.Drawing.Size(272, 22);
			this.menuItem31.Text = "BASE64(&6)";
			// 
			// miEncodeBase64
			// 
			this.miEncodeBase64.Image = ((System.Drawing.Image)(resources.GetObject("miEncodeBase64.Image")));
			this.miEncodeBase64.MergeIndex = 0;
			this.miEncodeBase64.Name = "miEncodeBase64";
			this.miEncodeBase64.Size = new System.Drawing.Size(199, 22);
			this.miEncodeBase64.Text = "エンコード(&E)";
			this.miEncodeBase64.Click += new System.EventHandler(this.buttonEncode_Click);
			// 
			// miEncodeBase64FromFile
			// 
			this.miEncodeBase64FromFile.MergeIndex = 1;
			this.miEncodeBase64FromFile.Name = "miEncodeBase64FromFile";
			this.miEncodeBase64FromFile.Size = new System.Drawing.Size(199, 22);
			this.miEncodeBase64FromFile.Text = "ファイルをエンコード(&I)";
			this.miEncodeBase64FromFile.Click += new System.EventHandler(this.menuEditB64Import_Click);
			// 
			// menuItem86
			// 
			this.menuItem86.MergeIndex = 2;
			this.menuItem86.Name = "menuItem86";
			this.menuItem86.Size = new System.Drawing.Size(196, 6);
			// 
			// miDecodeBase64
			// 
			this.miDecodeBase64.Image = ((System.Drawing.Image)(resources.GetObject("miDecodeBase64.Image")));
			this.miDecodeBase64.MergeIndex = 3;
			this.miDecodeBase64.Name = "miDecodeBase64";
			this.miDecodeBase64.Size = new System.Drawing.Size(199, 22);
			this.miDecodeBase64.Text = "デコード(&D)";
			this.miDecodeBase64.Click += new System.EventHandler(this.buttonDecode_Click);
			// 
			// miDecodeBase64ToFile
			// 
			this.miDecodeBase64ToFile.MergeIndex = 4;
			this.miDecodeBase64ToFile.Name = "miDecodeBase64ToFile";
			this.miDecodeBase64ToFile.Size = new System.Drawing.Size(199, 22);
			this.miDecodeBase64ToFile.Text = "デコードしてファイル出力(&O)";
			this.miDecodeBase64ToFile.Click += new System.EventHandler(this.menuEditB64Export_Click);
			// 
			// menuItem48
			// 
			this.menuItem48.MergeIndex = 17;
			this.menuItem48.Name = "menuItem48";
			this.menuItem48.Size = new System.Drawing.Size(269, 6);
			// 
			// miCopyXPath
			// 
			this.miCopyXPath.MergeIndex = 9;
			this.miCopyXPath.Name = "miCopyXPath";
			this.miCopyXPath.Size = new System.Drawing.Size(272, 22);
			this.miCopyXPath.Text = "XPathをコピー(&X)";
			this.miCopyXPath.Click += new System.EventHandler(this.menuCopyXPath_Click);
			// 
			// miNormalize
			// 
			this.miNormalize.MergeIndex = 18;
			this.miNormalize.Name = "miNormalize";
			this.miNormalize.Size = new System.Drawing.Size(272, 22);
			this.miNormalize.Text = "ノーマライズ(&N)";
			this.miNormalize.Click += new System.EventHandler(this.menuEditNormalize_Click);
			// 
			// menuItem82
			// 
			this.menuItem82.MergeIndex = 19;
			this.menuItem82.Name = "menuItem82";
			this.menuItem82.Size = new System.Drawing.Size(269, 6);
			// 
			// miSearchSourceView
			// 
			this.miSearchSourceView.MergeIndex = 22;
			this.miSearchSourceView.Name = "miSearchSourceView";
			this.miSearchSourceView.Size = new System.Drawing.Size(272, 22);
			this.miSearchSourceView.Text = "ソースビューを検索(&S)";
			this.miSearchSourceView.Click += new System.EventHandler(this.menuEditSearchSourceView_Click);
			// 
			// miSearch
			// 
			this.miSearch.Image = ((System.Drawing.Image)(resources.GetObject("miSearch.Image")));
			this.miSearch.MergeIndex = 20;
			this.miSearch.Name = "miSearch";
			this.miSearch.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
			this.miSearch.Size = new System.Drawing.Size(272, 22);
			this.miSearch.Text = "検索／置換(&F)";
			this.miSearch.Click += new System.EventHandler(this.miSearch_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miTreeView,
            this.miSourceView,
            this.miNodeEditView,
            this.menuItem47,
            this.miTabNext,
            this.miTabPrev,
            this.toolStripMenuItem10,
            this.miNormalizeFont,
            this.toolStripMenuItem7,
            this.miFontNodeEditView,
            this.miFontSourceView,
            this.miBackGroundColor,
            this.toolStripMenuItem8,
            this.micViewControl});
			this.menuItem9.MergeIndex = 2;
			this.menuItem9.Name = "menuItem9";
			this.menuItem9.Size = new System.Drawing.Size(57, 20);
			this.menuItem9.Text = "表示(&V)";
			// 
			// miTreeView
			// 
			this.miTreeView.Checked = true;
			this.miTreeView.CheckState = System.Windows.Forms.CheckState.Checked;
			this.miTreeView.MergeIndex = 0;
			this.miTreeView.Name = "miTreeView";
			this.miTreeView.Size = new System.Drawing.Size(222, 22);
			this.miTreeView.Text = "ツリービュー(&M)";
			this.miTreeView.Click += new System.EventHandler(this.miTreeView_Click);
			// 
			// miSourceView
			// 
			this.miSourceView.Checked = true;
			this.miSourceView.CheckState = System.Windows.Forms.CheckState.Checked;
			this.miSourceView.MergeIndex = 1;
			this.miSourceView.Name = "miSourceView";
			this.miSourceView.Size = new System.Drawing.Size(222, 22);
			this.miSourceView.Text = "ソースビュー(&S)";
			this.miSourceView.Click += new System.EventHandler(this.miSourceView_Click);
			// 
			// miNodeEditView
			// 
			this.miNodeEditView.Checked = true;
			this.miNodeEditView.CheckState = System.Windows.Forms.CheckState.Checked;
			this.miNodeEditView.MergeIndex = 2;
			this.miNodeEditView.Name = "miNodeEditView";
			this.miNodeEditView.Size = new System.Drawing.Size(222, 22);
			this.miNodeEditView.Text = "ノード編集ビュー(&N)";
			this.miNodeEditView.Click += new System.EventHandler(this.miNodeEditView_Click);
			// 
			// menuItem47
			// 
			this.menuItem47.MergeIndex = 3;
			this.menuItem47.Name = "menuItem47";
			this.menuItem47.Size = new System.Drawing.Size(219, 6);
			// 
			// miTabNext
			// 
			this.miTabNext.Name = "miTabNext";
			this.miTabNext.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton) 
            | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Alt)));
			this.miTabNext.Size = new System.Drawing.Size(222, 22);
			this.miTabNext.Text = "次のタブ(&N)";
			this.miTabNext.Click += new System.EventHandler(this.menuItemTabNext_Click);
			// 
			// miTabPrev
			// 
			this.miTabPrev.Name = "miTabPrev";
			this.miTabPrev.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Alt)));
			this.miTabPrev.Size = new System.Drawing.Size(222, 22);
			this.miTabPrev.Text = "前のタブ(&P)";
			this.miTabPrev.Click += new System.EventHandler(this.menuItemTabPrev_Click);
			// 
			// toolStripMenuItem10
			// 
			this.toolStripMenuItem10.Name = "toolStripMenuItem10";
			this.toolStripMenuItem10.Size = new System.Drawing.Size(219, 6);
			// 
			// miNormalizeFont
			// 
			this.miNormalizeFont.MergeIndex = 4;
			this.miNormalizeFont.Name = "miNormalizeFont";
			this.miNormalizeFont.Size = new System.Drawing.Size(222, 22);
			this.miNormalizeFont.Text = "ソースビューのマーカーをクリア(&F)";
			this.miNormalizeFont.Click += new System.EventHandler(this.menuViewNormalizeFont_Click);
			// 
			// toolStripMenuItem7
			// 
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			this.toolStripMenuItem7.Size = new System.Drawing.Size(219, 6);
			// 
			// miFontNodeEditView
			// 
			this.miFontNodeEditView.MergeIndex = 3;
			this.miFontNodeEditView.Name = "miFontNodeEditView";
			this.miFontNodeEditView.Size = new System.Drawing.Size(222, 22);
			this.miFontNodeEditView.Text = "ノードエディットビューのフォント(&E)";
			this.miFontNodeEditView.Click += new System.EventHandler(this.menuOptionNodeEditViewFont_Click);
			// 
			// miFontSourceView
			// 
			this.miFontSourceView.MergeIndex = 4;
			this.miFontSourceView.Name = "miFontSourceView";
			this.miFontSourceView.Size = new System.Drawing.Size(222, 22);
			this.miFontSourceView.Text = "ソースビューのフォント(&F)";
			this.miFontSourceView.Click += new System.EventHandler(this.miFontSourceView_Click);
			// 
			// miBackGroundColor
			// 
			this.miBackGroundColor.Name = "miBackGroundColor";
			this.miBackGroundColor.Size = new System.Drawing.Size(222, 22);
			this.miBackGroundColor.Text = "背景色の変更(&C)";
			this.miBackGroundColor.Click += new System.EventHandler(this.miBackGroundColor_Click);
			// 
			// toolStripMenuItem8
			// 
			this.toolStripMenuItem8.Name = "toolStripMenuItem8";
			this.toolStripMenuItem8.Size = new System.Drawing.Size(219, 6);
			// 
			// micViewControl
			// 
			this.micViewControl.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miExpandTree,
            this.miCollapseTree,
            this.toolStripMenuItem9,
            this.miSelectTreeView,
            this.miSelectNodeEditViewName,
            this.miSelectNodeEditViewValue,
            this.miSelectNodeEditViewAttribute,
            this.miSelectSourceView});
			this.micViewControl.Name = "micViewControl";
			this.micViewControl.Size = new System.Drawing.Size(222, 22);
			this.micViewControl.Text = "その他(&T)";
			// 
			// miExpandTree
			// 
			this.miExpandTree.Name = "miExpandTree";
			this.miExpandTree.Size = new System.Drawing.Size(273, 22);
			this.miExpandTree.Text = "ツリーを展開(&E)";
			this.miExpandTree.Click += new System.EventHandler(this.miExpandTree_Click);
			// 
			// miCollapseTree
			// 
			this.miCollapseTree.Name = "miCollapseTree";
			this.miCollapseTree.Size = new System.Drawing.Size(273, 22);
			this.miCollapseTree.Text = "ツリーを折りたたみ(&C)";
			this.miCollapseTree.Click += new System.EventHandler(this.miCollapseTree_Click);
			// 
			// toolStripMenuItem9
			// 
			this.toolStripMenuItem9.Name = "toolStripMenuItem9";
			this.toolStripMenuItem9.Size = new System.Drawing.Size(270, 6);
			// 
			// miSelectTreeView
			// 
			this.miSelectTreeView.Name = "miSelectTreeView";
			this.miSelectTreeView.Size = new System.Drawing.Size(273, 22);
			this.miSelectTreeView.Text = "ツリービューを選択(&T)";
			this.miSelectTreeView.Click += new System.EventHandler(this.miSelectTreeView_Click);
			// 
			// miSelectNodeEditViewName
			// 
			this.miSelectNodeEditViewName.Name = "miSelectNodeEditViewName";
			this.miSelectNodeEditViewName.Size = new System.Drawing.Size(273, 22);
			this.miSelectNodeEditViewName.Text = "ノードエディットビュー（名前編集）を選択(&N)";
			this.miSelectNodeEditViewName.Click += new System.EventHandler(this.miSelectNodeEditViewName_Click);
			// 
			// miSelectNodeEditViewValue
			// 
			this.miSelectNodeEditViewValue.Name = "miSelectNodeEditViewValue";
			this.miSelectNodeEditViewValue.Size = new System.Drawing.Size(273, 22);
			this.miSelectNodeEditViewValue.Text = "ノードエディットビュー（値編集）を選択(&V)";
			this.miSelectNodeEditViewValue.Click += new System.EventHandler(this.miSelectNodeEditViewValue_Click);
			// 
			// miSelectNodeEditViewAttribute
			// 
			this.miSelectNodeEditViewAttribute.Name = "miSelectNodeEditViewAttribute";
			this.miSelectNodeEditViewAttribute.Size = new System.Drawing.Size(273, 22);
			this.miSelectNodeEditViewAttribute.Text = "ノードエディットビュー（属性編集）を選択(&A)";
			this.miSelectNodeEditViewAttribute.Click += new System.EventHandler(this.miSelectNodeEditViewAttribute_Click);
			// 
			// miSelectSourceView
			// 
			this.miSelectSourceView.Name = "miSelectSourceView";
			this.miSelectSourceView.Size = new System.Drawing.Size(273, 22);
			this.miSelectSourceView.Text = "ソースビューを選択(&S)";
			this.miSelectSourceView.Click += new System.EventHandler(this.miSelectSourceView_Click);
			// 
			// menuItem83
			// 
			this.menuItem83.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miApplyXslt});
			this.menuItem83.MergeIndex = 3;
			this.menuItem83.Name = "menuItem83";
			this.menuItem83.Size = new System.Drawing.Size(58, 20);
			this.menuItem83.Text = "XSLT(&L)";
			// 
			// miApplyXslt
			// 
			this.miApplyXslt.MergeIndex = 0;
			this.miApplyXslt.Name = "miApplyXslt";
			this.miApplyXslt.Size = new System.Drawing.Size(129, 22);
			this.miApplyXslt.Text = "XSL変換(&T)";
			this.miApplyXslt.Click += new System.EventHandler(this.menuApplyXSLT_Click);
			// 
			// menuItem80
			// 
			this.menuItem80.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCreateXsd,
            this.miGenerateSampleXml});
			this.menuItem80.MergeIndex = 4;
			this.menuItem80.Name = "menuItem80";
			this.menuItem80.Size = new System.Drawing.Size(70, 20);
			this.menuItem80.Text = "スキーマ(&S)";
			// 
			// miCreateXsd
			// 
			this.miCreateXsd.MergeIndex = 0;
			this.miCreateXsd.Name = "miCreateXsd";
			this.miCreateXsd.Size = new System.Drawing.Size(176, 22);
			this.miCreateXsd.Text = "XML Schema生成(&D)";
			this.miCreateXsd.Click += new System.EventHandler(this.menuCreateXSD_Click);
			// 
			// miGenerateSampleXml
			// 
			this.miGenerateSampleXml.MergeIndex = 1;
			this.miGenerateSampleXml.Name = "miGenerateSampleXml";
			this.miGenerateSampleXml.Size = new System.Drawing.Size(176, 22);
			this.miGenerateSampleXml.Text = "サンプルXML生成(&S)";
			this.miGenerateSampleXml.Click += new System.EventHandler(this.menuGenerateSampleXml_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miModeAutoNodeReading,
            this.miModeAutoNodeUpdate,
            this.menuItem39,
            this.miEditShortcutKeys,
            this.toolStripMenuItem11,
            this.miConfiguration});
			this.menuItem4.MergeIndex = 5;
			this.menuItem4.Name = "menuItem4";
			this.menuItem4.Size = new System.Drawing.Size(76, 20);
			this.menuItem4.Text = "オプション(&O)";
			// 
			// miModeAutoNodeReading
			// 
			this.miModeAutoNodeReading.Checked = true;
			this.miModeAutoNodeReading.CheckState = System.Windows.Forms.CheckState.Checked;
			this.miModeAutoNodeReading.MergeIndex = 0;
			this.miModeAutoNodeReading.Name = "miModeAutoNodeReading";
			this.miModeAutoNodeReading.Size = new System.Drawing.Size(186, 22);
			this.miModeAutoNodeReading.Text = "ノード読取モード(&R)";
			this.miModeAutoNodeReading.Click += new System.EventHandler(this.miModeAutoNodeReading_Click);
			// 
			// miModeAutoNodeUpdate
			// 
			this.miModeAutoNodeUpdate.MergeIndex = 1;
			this.miModeAutoNodeUpdate.Name = "miModeAutoNodeUpdate";
			this.miModeAutoNodeUpdate.Size = new System.Drawing.Size(186, 22);
			this.miModeAutoNodeUpdate.Text = "要素自動更新モード(&A)";
			this.miModeAutoNodeUpdate.Click += new System.EventHandler(this.miModeAutoNodeUpdate_Click);
			// 
			// menuItem39
			// 
			this.menuItem39.MergeIndex = 2;
			this.menuItem39.Name = "menuItem39";
			this.menuItem39.Size = new System.Drawing.Size(183, 6);
			// 
			// miEditShortcutKeys
			// 
			this.miEditShortcutKeys.Name = "miEditShortcutKeys";
			this.miEditShortcutKeys.Size = new System.Drawing.Size(186, 22);
			this.miEditShortcutKeys.Text = "キー割り当ての編集(&K)";
			this.miEditShortcutKeys.Click += new System.EventHandler(this.miEditShortcutKeys_Click);
			// 
			// toolStripMenuItem11
			// 
			this.toolStripMenuItem11.Name = "toolStripMenuItem11";
			this.toolStripMenuItem11.Size = new System.Drawing.Size(183, 6);
			// 
			// miConfiguration
			// 
			this.miConfiguration.MergeIndex = 5;
			this.miConfiguration.Name = "miConfiguration";
			this.miConfiguration.Size = new System.Drawing.Size(186, 22);
			this.miConfiguration.Text = "設定(&S)";
			this.miConfiguration.Click += new System.EventHandler(this.menuOptionSetup_Click);
			// 
			// menuItem52
			// 
			this.menuItem52.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miValidation,
            this.miValidationByFile,
            this.menuItem49,
            this.menuScriptCheck,
            this.miTGrep,
            this.miXGrep});
			this.menuItem52.MergeIndex = 6;
			this.menuItem52.Name = "menuItem52";
			this.menuItem52.Size = new System.Drawing.Size(61, 20);
			this.menuItem52.Text = "ツール(&T)";
			// 
			// miValidation
			// 
			this.miValidation.MergeIndex = 0;
			this.miValidation.Name = "miValidation";
			this.miValidation.ShortcutKeys = System.Windows.Forms.Keys.F8;
			this.miValidation.Size = new System.Drawing.Size(216, 22);
			this.miValidation.Text = "妥当性検証(インライン)(&V)";
			this.miValidation.Click += new System.EventHandler(this.menuToolValidation_Click);
			// 
			// miValidationByFile
			// 
			this.miValidationByFile.Name = "miValidationByFile";
			this.miValidationByFile.Size = new System.Drawing.Size(216, 22);
			this.miValidationByFile.Text = "妥当性検証(外部ファイル)(&F)";
			this.miValidationByFile.Click += new System.EventHandler(this.menuToolValidationSchema_Click);
			// 
			// menuItem49
			// 
			this.menuItem49.MergeIndex = 1;
			this.menuItem49.Name = "menuItem49";
			this.menuItem49.Size = new System.Drawing.Size(213, 6);
			// 
			// menuScriptCheck
			// 
			this.menuScriptCheck.Enabled = false;
			this.menuScriptCheck.MergeIndex = 2;
			this.menuScriptCheck.Name = "menuScriptCheck";
			this.menuScriptCheck.Size = new System.Drawing.Size(216, 22);
			this.menuScriptCheck.Text = "XMLチェック(&S)";
			this.menuScriptCheck.Visible = false;
			this.menuScriptCheck.Click += new System.EventHandler(this.menuScriptCheck_Click);
			// 
			// miTGrep
			// 
			this.miTGrep.MergeIndex = 3;
			this.miTGrep.Name = "miTGrep";
			this.miTGrep.Size = new System.Drawing.Size(216, 22);
			this.miTGrep.Text = "TGrep(&G)";
			this.miTGrep.Click += new System.EventHandler(this.menuToolTGrep_Click);
			// 
			// miXGrep
			// 
			this.miXGrep.MergeIndex = 4;
			this.miXGrep.Name = "miXGrep";
			this.miXGrep.Size = new System.Drawing.Size(216, 22);
			this.miXGrep.Text = "XGrep(&X)";
			this.miXGrep.Click += new System.EventHandler(this.miXGrep_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miHelp,
            this.miHomePage,
            this.miVersion});
			this.menuItem2.MergeIndex = 7;
			this.menuItem2.Name = "menuItem2";
			this.menuItem2.Size = new System.Drawing.Size(62, 20);
			this.menuItem2.Text = "ヘルプ(&H)";
			// 
			// miHelp
			// 
			this.miHelp.MergeIndex = 0;
			this.miHelp.Name = "miHelp";
			this.miHelp.Size = new System.Drawing.Size(155, 22);
			this.miHelp.Text = "ヘルプ(&H)";
			this.miHelp.Click += new System.EventHandler(this.miHelp_Click);
			// 
			// miHomePage
			// 
			this.miHomePage.MergeIndex = 1;
			this.miHomePage.Name = "miHomePage";
			this.miHomePage.Size = new System.Drawing.Size(155, 22);
			this.miHomePage.Text = "ホームページ(&P)";
			this.miHomePage.Click += new System.EventHandler(this.menuItemHomePage_Click);
			// 
			// miVersion
			// 
			this.miVersion.MergeIndex = 2;
			this.miVersion.Name = "miVersion";
			this.miVersion.Size = new System.Drawing.Size(155, 22);
			this.miVersion.Text = "バージョン情報(&V)";
			this.miVersion.Click += new System.EventHandler(this.miVersion_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(264, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(136, 16);
			this.label1.TabIndex = 7;
			this.label1.Text = "XMLデータ（ツリー形式）";
			// 
			// contextMenu1
			// 
			this.contextMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem12,
            this.conMenu1Item11,
            this.toolStripMenuItem12,
            this.menuItem50,
            this.menuItem51,
            this.menuItem90,
            this.conMenu1Item13,
            this.menuItem54,
            this.menuItem19,
            this.conMenu1Item21,
            this.conMenu1Item22,
            this.conMenu1Item23,
            this.toolStripMenuItem13,
            this.menuItem18,
            this.conMenu1Item31,
            this.menuItem85,
            this.conMenu1Expand,
            this.conMenu1Collapse});
			this.contextMenu1.Name = "contextMenu1";
			this.contextMenu1.Size = new System.Drawing.Size(205, 352);
			this.contextMenu1.Opened += new System.EventHandler(this.contextMenu1_Popup);
			// 
			// menuItem12
			// 
			this.menuItem12.Image = ((System.Drawing.Image)(resources.GetObject("menuItem12.Image")));
			this.menuItem12.MergeIndex = 0;
			this.menuItem12.Name = "menuItem12";
			this.menuItem12.Size = new System.Drawing.Size(204, 22);
			this.menuItem12.Text = "切り取り(&T)";
			this.menuItem12.Click += new System.EventHandler(this.miCut_Click);
			// 
			// conMenu1Item11
			// 
			this.conMenu1Item11.Image = ((System.Drawing.Image)(resources.GetObject("conMenu1Item11.Image")));
			this.conMenu1Item11.MergeIndex = 1;
			this.conMenu1Item11.Name = "conMenu1Item11";
			this.conMenu1Item11.Size = new System.Drawing.Size(204, 22);
			this.conMenu1Item11.Text = "コピー(&C)";
			this.conMenu1Item11.Click += new System.EventHandler(this.miCopy_Click);
			// 
			// toolStripMenuItem12
			// 
			this.toolStripMenuItem12.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem12.Image")));
			this.toolStripMenuItem12.MergeIndex = 2;
			this.toolStripMenuItem12.Name = "toolStripMenuItem12";
			this.toolStripMenuItem12.Size = new System.Drawing.Size(204, 22);
			this.toolStripMenuItem12.Text = "貼り付け（次ノード）(&N)";
			this.toolStripMenuItem12.Click += new System.EventHandler(this.menuEditPasteNext_Click);
			// 
			// menuItem50
			// 
			this.menuItem50.MergeIndex = 2;
			this.menuItem50.Name = "menuItem50";
			this.menuItem50.Size = new System.Drawing.Size(204, 22);
			this.menuItem50.Text = "貼り付け（前ノード）(&P)";
			this.menuItem50.Click += new System.EventHandler(this.menuEditPastePrev_Click);
			// 
			// menuItem51
			// 
			this.menuItem51.MergeIndex = 4;
			this.menuItem51.Name = "menuItem51";
			this.menuItem51.Size = new System.Drawing.Size(204, 22);
			this.menuItem51.Text = "貼り付け（子ノード末尾）(&L)";
			this.menuItem51.Click += new System.EventHandler(this.menuEditPasteAfter_Click);
			// 
			// menuItem90
			// 
			this.menuItem90.MergeIndex = 3;
			this.menuItem90.Name = "menuItem90";
			this.menuItem90.Size = new System.Drawing.Size(204, 22);
			this.menuItem90.Text = "貼り付け（子ノード先頭）(&M)";
			this.menuItem90.Click += new System.EventHandler(this.menuEditPasteBefore_Click);
			// 
			// conMenu1Item13
			// 
			this.conMenu1Item13.Image = ((System.Drawing.Image)(resources.GetObject("conMenu1Item13.Image")));
			this.conMenu1Item13.MergeIndex = 5;
			this.conMenu1Item13.Name = "conMenu1Item13";
			this.conMenu1Item13.Size = new System.Drawing.Size(204, 22);
			this.conMenu1Item13.Text = "削除(&D)";
			this.conMenu1Item13.Click += new System.EventHandler(this.miDelete_Click);
			// 
			// menuItem54
			// 
			this.menuItem54.MergeIndex = 6;
			this.menuItem54.Name = "menuItem54";
			this.menuItem54.Size = new System.Drawing.Size(204, 22);
			this.menuItem54.Text = "XPathをコピー(&X)";
			this.menuItem54.Click += new System.EventHandler(this.menuCopyXPath_Click);
			// 
			// menuItem19
			// 
			this.menuItem19.MergeIndex = 7;
			this.menuItem19.Name = "menuItem19";
			this.menuItem19.Size = new System.Drawing.Size(201, 6);
			// 
			// conMenu1Item21
			// 
			this.conMenu1Item21.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem55,
            this.toolStripMenuItem4,
            this.menuItem56,
            this.menuItem57,
            this.menuItem58});
			this.conMenu1Item21.MergeIndex = 8;
			this.conMenu1Item21.Name = "conMenu1Item21";
			this.conMenu1Item21.Size = new System.Drawing.Size(204, 22);
			this.conMenu1Item21.Text = "子ノード先頭に挿入(&B)";
			// 
			// menuItem55
			// 
			this.menuItem55.Image = ((System.Drawing.Image)(resources.GetObject("menuItem55.Image")));
			this.menuItem55.MergeIndex = 0;
			this.menuItem55.Name = "menuItem55";
			this.menuItem55.Size = new System.Drawing.Size(133, 22);
			this.menuItem55.Text = "要素(&E)";
			this.menuItem55.Click += new System.EventHandler(this.buttonInsertBefore_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(133, 22);
			this.toolStripMenuItem4.Text = "テキスト(&T)";
			this.toolStripMenuItem4.Click += new System.EventHandler(this.menuEditInsBeText_Click);
			// 
			// menuItem56
			// 
			this.menuItem56.MergeIndex = 1;
			this.menuItem56.Name = "menuItem56";
			this.menuItem56.Size = new System.Drawing.Size(133, 22);
			this.menuItem56.Text = "コメント(&C)";
			this.menuItem56.Click += new System.EventHandler(this.menuEditInsBeComment_Click);
			// 
			// menuItem57
			// 
			this.menuItem57.MergeIndex = 2;
			this.menuItem57.Name = "menuItem57";
			this.menuItem57.Size = new System.Drawing.Size(133, 22);
			this.menuItem57.Text = "CDATA(&D)";
			this.menuItem57.Click += new System.EventHandler(this.menuEditInsBeCDATA_Click);
			// 
			// menuItem58
			// 
			this.menuItem58.MergeIndex = 3;
			this.menuItem58.Name = "menuItem58";
			this.menuItem58.Size = new System.Drawing.Size(133, 22);
			this.menuItem58.Text = "処理命令(&P)";
			this.menuItem58.Click += new System.EventHandler(this.menuEditInsBeProcessingInstruction_Click);
			// 
			// conMenu1Item22
			// 
			this.conMenu1Item22.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem59,
            this.toolStripMenuItem5,
            this.menuItem60,
            this.menuItem61,
            this.menuItem62});
			this.conMenu1Item22.MergeIndex = 9;
			this.conMenu1Item22.Name = "conMenu1Item22";
			this.conMenu1Item22.Size = new System.Drawing.Size(204, 22);
			this.conMenu1Item22.Text = "子ノード末尾に挿入(&A)";
			// 
			// menuItem59
			// 
			this.menuItem59.Image = ((System.Drawing.Image)(resources.GetObject("menuItem59.Image")));
			this.menuItem59.MergeIndex = 0;
			this.menuItem59.Name = "menuItem59";
			this.menuItem59.Size = new System.Drawing.Size(133, 22);
			this.menuItem59.Text = "要素(&E)";
			this.menuItem59.Click += new System.EventHandler(this.buttonInsertAfter_Click);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(133, 22);
			this.toolStripMenuItem5.Text = "テキスト(&T)";
			this.toolStripMenuItem5.Click += new System.EventHandler(this.menuEditInsAfText_Click);
			// 
			// menuItem60
			// 
			this.menuItem60.MergeIndex = 1;
			this.menuItem60.Name = "menuItem60";
			this.menuItem60.Size = new System.Drawing.Size(133, 22);
			this.menuItem60.Text = "コメント(&C)";
			this.menuItem60.Click += new System.EventHandler(this.menuEditInsAfComment_Click);
			// 
			// menuItem61
			// 
			this.menuItem61.MergeIndex = 2;
			this.menuItem61.Name = "menuItem61";
			this.menuItem61.Size = new System.Drawing.Size(133, 22);
			this.menuItem61.Text = "CDATA(&D)";
			this.menuItem61.Click += new System.EventHandler(this.menuEditInsAfCDATA_Click);
			// 
			// menuItem62
			// 
			this.menuItem62.MergeIndex = 3;
			this.menuItem62.Name = "menuItem62";
			this.menuItem62.Size = new System.Drawing.Size(133, 22);
			this.menuItem62.Text = "処理命令(&P)";
			this.menuItem62.Click += new System.EventHandler(this.menuEditInsAfProcessingInstruction_Click);
			// 
			// conMenu1Item23
			// 
			this.conMenu1Item23.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem63,
            this.toolStripMenuItem6,
            this.menuItem64,
            this.menuItem65,
            this.menuItem66});
			this.conMenu1Item23.MergeIndex = 10;
			this.conMenu1Item23.Name = "conMenu1Item23";
			this.conMenu1Item23.Size = new System.Drawing.Size(204, 22);
			this.conMenu1Item23.Text = "次ノードに挿入(&N)";
			// 
			// menuItem63
			// 
			this.menuItem63.Image = ((System.Drawing.Image)(resources.GetObject("menuItem63.Image")));
			this.menuItem63.MergeIndex = 0;
			this.menuItem63.Name = "menuItem63";
			this.menuItem63.Size = new System.Drawing.Size(133, 22);
			this.menuItem63.Text = "要素(&E)";
			this.menuItem63.Click += new System.EventHandler(this.menuEditInsNxElement_Click);
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new System.Drawing.Size(133, 22);
			this.toolStripMenuItem6.Text = "テキスト(&T)";
			this.toolStripMenuItem6.Click += new System.EventHandler(this.menuEditInsNxText_Click);
			// 
			// menuItem64
			// 
			this.menuItem64.MergeIndex = 1;
			this.menuItem64.Name = "menuItem64";
			this.menuItem64.Size = new System.Drawing.Size(133, 22);
			this.menuItem64.Text = "コメント(&C)";
			this.menuItem64.Click += new System.EventHandler(this.menuEditInsNxComment_Click);
			// 
			// menuItem65
			// 
			this.menuItem65.MergeIndex = 2;
			this.menuItem65.Name = "menuItem65";
			this.menuItem65.Size = new System.Drawing.Size(133, 22);
			this.menuItem65.Text = "CDATA(&D)";
			this.menuItem65.Click += new System.EventHandler(this.menuEditInsNxCDATA_Click);
			// 
			// menuItem66
			// 
			this.menuItem66.MergeIndex = 3;
			this.menuItem66.Name = "menuItem66";
			this.menuItem66.Size = new System.Drawing.Size(133, 22);
			this.menuItem66.Text = "処理命令(&P)";
			this.menuItem66.Click += new System.EventHandler(this.menuEditInsNxProcessingInstruction_Click);
			// 
			// toolStripMenuItem13
			// 
			this.toolStripMenuItem13.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem14,
            this.toolStripMenuItem15,
            this.toolStripMenuItem16,
            this.toolStripMenuItem17});
			this.toolStripMenuItem13.Name = "toolStripMenuItem13";
			this.toolStripMenuItem13.Size = new System.Drawing.Size(204, 22);
			this.toolStripMenuItem13.Text = "ノード移動(&V)";
			// 
			// toolStripMenuItem14
			// 
			this.toolStripMenuItem14.Name = "toolStripMenuItem14";
			this.toolStripMenuItem14.Size = new System.Drawing.Size(161, 22);
			this.toolStripMenuItem14.Text = "1階層上に移動(&U)";
			this.toolStripMenuItem14.Click += new System.EventHandler(this.miMoveUp_Click);
			// 
			// toolStripMenuItem15
			// 
			this.toolStripMenuItem15.Name = "toolStripMenuItem15";
			this.toolStripMenuItem15.Size = new System.Drawing.Size(161, 22);
			this.toolStripMenuItem15.Text = "1階層下に移動(&D)";
			this.toolStripMenuItem15.Click += new System.EventHandler(this.miMoveDown_Click);
			// 
			// toolStripMenuItem16
			// 
			this.toolStripMenuItem16.Name = "toolStripMenuItem16";
			this.toolStripMenuItem16.Size = new System.Drawing.Size(161, 22);
			this.toolStripMenuItem16.Text = "1つ前に移動(&P)";
			this.toolStripMenuItem16.Click += new System.EventHandler(this.miMovePrev_Click);
			// 
			// toolStripMenuItem17
			// 
			this.toolStripMenuItem17.Name = "toolStripMenuItem17";
			this.toolStripMenuItem17.Size = new System.Drawing.Size(161, 22);
			this.toolStripMenuItem17.Text = "1つ後に移動(&N)";
			this.toolStripMenuItem17.Click += new System.EventHandler(this.miMoveNext_Click);
			// 
			// menuItem18
			// 
			this.menuItem18.MergeIndex = 11;
			this.menuItem18.Name = "menuItem18";
			this.menuItem18.Size = new System.Drawing.Size(201, 6);
			// 
			// conMenu1Item31
			// 
			this.conMenu1Item31.Image = ((System.Drawing.Image)(resources.GetObject("conMenu1Item31.Image")));
			this.conMenu1Item31.MergeIndex = 12;
			this.conMenu1Item31.Name = "conMenu1Item31";
			this.conMenu1Item31.Size = new System.Drawing.Size(204, 22);
			this.conMenu1Item31.Text = "ソースビューへ同期(&S)";
			this.conMenu1Item31.Click += new System.EventHandler(this.miSyncTreeToSource_Click);
			// 
			// menuItem85
			// 
			this.menuItem85.MergeIndex = 13;
			this.menuItem85.Name = "menuItem85";
			this.menuItem85.Size = new System.Drawing.Size(201, 6);
			// 
			// conMenu1Expand
			// 
			this.conMenu1Expand.MergeIndex = 14;
			this.conMenu1Expand.Name = "conMenu1Expand";
			this.conMenu1Expand.Size = new System.Drawing.Size(204, 22);
			this.conMenu1Expand.Text = "展開(&E)";
			this.conMenu1Expand.Click += new System.EventHandler(this.conMenu1Expand_Click);
			// 
			// conMenu1Collapse
			// 
			this.conMenu1Collapse.MergeIndex = 15;
			this.conMenu1Collapse.Name = "conMenu1Collapse";
			this.conMenu1Collapse.Size = new System.Drawing.Size(204, 22);
			this.conMenu1Collapse.Text = "折りたたみ(&O)";
			this.conMenu1Collapse.Click += new System.EventHandler(this.conMenu1Collapse_Click);
			// 
			// toolStripMain
			// 
			this.toolStripMain.AllowDrop = true;
			this.toolStripMain.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNew,
            this.tsbOpen,
            this.tsbSave,
            this.toolBarButton4,
            this.tbbCut,
            this.tsbCopy,
            this.tsbPaste,
            this.tbbDelete,
            this.toolBarButton8,
            this.tsbUndo,
            this.tsbRedo,
            this.toolBarButton11,
            this.tsbInsertBefore,
            this.tsbInsertAfter,
            this.tsbInsertNext,
            this.toolBarButton23,
            this.tsbUpdateDeclaration,
            this.tsbUpdateElement,
            this.toolBarButton18,
            this.tsbSyncSourceToTree,
            this.tsbSyncTreeToSource,
            this.toolBarButton25,
            this.tsbSearch,
            this.toolBarButton28,
            this.tsbReadMode,
            this.tsbAutoMode});
			this.toolStripMain.Location = new System.Drawing.Point(3, 24);
			this.toolStripMain.Name = "toolStripMain";
			this.toolStripMain.Size = new System.Drawing.Size(509, 25);
			this.toolStripMain.TabIndex = 14;
			this.toolStripMain.DragEnter += new System.Windows.Forms.DragEventHandler(this.richTextBox1_DragEnter);
			this.toolStripMain.DragDrop += new System.Windows.Forms.DragEventHandler(this.richTextBox1_DragDrop);
			// 
			// tsbNew
			// 
			this.tsbNew.Image = ((System.Drawing.Image)(resources.GetObject("tsbNew.Image")));
			this.tsbNew.Name = "tsbNew";
			this.tsbNew.Size = new System.Drawing.Size(23, 22);
			this.tsbNew.ToolTipText = "新規作成";
			this.tsbNew.Click += new System.EventHandler(this.miCreateNew_Click);
			// 
			// tsbOpen
			// 
			this.tsbOpen.Image = ((System.Drawing.Image)(resources.GetObject("tsbOpen.Image")));
			this.tsbOpen.Name = "tsbOpen";
			this.tsbOpen.Size = new System.Drawing.Size(23, 22);
			this.tsbOpen.ToolTipText = "文書を開く";
			this.tsbOpen.Click += new System.EventHandler(this.menuItemOpen_Click);
			// 
			// tsbSave
			// 
			this.tsbSave.Image = ((System.Drawing.Image)(resources.GetObject("tsbSave.Image")));
			this.tsbSave.Name = "tsbSave";
			this.tsbSave.Size = new System.Drawing.Size(23, 22);
			this.tsbSave.ToolTipText = "上書き保存";
			this.tsbSave.Click += new System.EventHandler(this.miSave_Click);
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Name = "toolBarButton4";
			this.toolBarButton4.Size = new System.Drawing.Size(6, 25);
			// 
			// tbbCut
			// 
			this.tbbCut.Image = ((System.Drawing.Image)(resources.GetObject("tbbCut.Image")));
			this.tbbCut.Name = "tbbCut";
			this.tbbCut.Size = new System.Drawing.Size(23, 22);
			this.tbbCut.ToolTipText = "切り取り";
			this.tbbCut.Click += new System.EventHandler(this.miCut_Click);
			// 
			// tsbCopy
			// 
			this.tsbCopy.Image = ((System.Drawing.Image)(resources.GetObject("tsbCopy.Image")));
			this.tsbCopy.Name = "tsbCopy";
			this.tsbCopy.Size = new System.Drawing.Size(23, 22);
			this.tsbCopy.ToolTipText = "コピー";
			this.tsbCopy.Click += new System.EventHandler(this.miCopy_Click);
			// 
			// tsbPaste
			// 
			this.tsbPaste.Image = ((System.Drawing.Image)(resources.GetObject("tsbPaste.Image")));
			this.tsbPaste.Name = "tsbPaste";
			this.tsbPaste.Size = new System.Drawing.Size(23, 22);
			this.tsbPaste.ToolTipText = "貼り付け";
			this.tsbPaste.Click += new System.EventHandler(this.menuEditPasteNext_Click);
			// 
			// tbbDelete
			// 
			this.tbbDelete.Image = ((System.Drawing.Image)(resources.GetObject("tbbDelete.Image")));
			this.tbbDelete.Name = "tbbDelete";
			this.tbbDelete.Size = new System.Drawing.Size(23, 22);
			this.tbbDelete.ToolTipText = "削除";
			this.tbbDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// toolBarButton8
			// 
			this.toolBarButton8.Name = "toolBarButton8";
			this.toolBarButton8.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbUndo
			// 
			this.tsbUndo.DropDown = this.contextMenuUndo;
			this.tsbUndo.Image = ((System.Drawing.Image)(resources.GetObject("tsbUndo.Image")));
			this.tsbUndo.Name = "tsbUndo";
			this.tsbUndo.Size = new System.Drawing.Size(32, 22);
			this.tsbUndo.ToolTipText = "元に戻す";
			this.tsbUndo.ButtonClick += new System.EventHandler(this.miUndo_Click);
			this.tsbUndo.DropDownOpening += new System.EventHandler(this.tsbUndo_DropDownOpening);
			// 
			// contextMenuUndo
			// 
			this.contextMenuUndo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemUndo1,
            this.menuItemUndo2,
            this.menuItemUndo3,
            this.menuItemUndo4,
            this.menuItemUndo5,
            this.menuItemUndo6,
            this.menuItemUndo7,
            this.menuItemUndo8});
			this.contextMenuUndo.Name = "contextMenuUndo";
			this.contextMenuUndo.OwnerItem = this.tsbUndo;
			this.contextMenuUndo.Size = new System.Drawing.Size(102, 180);
			// 
			// menuItemUndo1
			// 
			this.menuItemUndo1.MergeIndex = 0;
			this.menuItemUndo1.Name = "menuItemUndo1";
			this.menuItemUndo1.Size = new System.Drawing.Size(101, 22);
			this.menuItemUndo1.Text = "（なし）";
			this.menuItemUndo1.Click += new System.EventHandler(this.menuItemUndo1_Click);
			// 
			// menuItemUndo2
			// 
			this.menuItemUndo2.MergeIndex = 1;
			this.menuItemUndo2.Name = "menuItemUndo2";
			this.menuItemUndo2.Size = new System.Drawing.Size(101, 22);
			this.menuItemUndo2.Text = "（なし）";
			this.menuItemUndo2.Click += new System.EventHandler(this.menuItemUndo2_Click);
			// 
			// menuItemUndo3
			// 
			this.menuItemUndo3.MergeIndex = 2;
			this.menuItemUndo3.Name = "menuItemUndo3";
			this.menuItemUndo3.Size = new System.Drawing.Size(101, 22);
			this.menuItemUndo3.Text = "（なし）";
			this.menuItemUndo3.Click += new System.EventHandler(this.menuItemUndo3_Click);
			// 
			// menuItemUndo4
			// 
			this.menuItemUndo4.MergeIndex = 3;
			this.menuItemUndo4.Name = "menuItemUndo4";
			this.menuItemUndo4.Size = new System.Drawing.Size(101, 22);
			this.menuItemUndo4.Text = "（なし）";
			this.menuItemUndo4.Click += new System.EventHandler(this.menuItemUndo4_Click);
			// 
			// menuItemUndo5
			// 
			this.menuItemUndo5.MergeIndex = 4;
			this.menuItemUndo5.Name = "menuItemUndo5";
			this.menuItemUndo5.Size = new System.Drawing.Size(101, 22);
			this.menuItemUndo5.Text = "（なし）";
			this.menuItemUndo5.Click += new System.EventHandler(this.menuItemUndo5_Click);
			// 
			// menuItemUndo6
			// 
			this.menuItemUndo6.MergeIndex = 5;
			this.menuItemUndo6.Name = "menuItemUndo6";
			this.menuItemUndo6.Size = new System.Drawing.Size(101, 22);
			this.menuItemUndo6.Text = "（なし）";
			this.menuItemUndo6.Click += new System.EventHandler(this.menuItemUndo6_Click);
			// 
			// menuItemUndo7
			// 
			this.menuItemUndo7.MergeIndex = 6;
			this.menuItemUndo7.Name = "menuItemUndo7";
			this.menuItemUndo7.Size = new System.Drawing.Size(101, 22);
			this.menuItemUndo7.Text = "（なし）";
			this.menuItemUndo7.Click += new System.EventHandler(this.menuItemUndo7_Click);
			// 
			// menuItemUndo8
			// 
			this.menuItemUndo8.MergeIndex = 7;
			this.menuItemUndo8.Name = "menuItemUndo8";
			this.menuItemUndo8.Size = new System.Drawing.Size(101, 22);
			this.menuItemUndo8.Text = "（なし）";
			this.menuItemUndo8.Click += new System.EventHandler(this.menuItemUndo8_Click);
			// 
			// tsbRedo
			// 
			this.tsbRedo.DropDown = this.contextMenuRedo;
			this.tsbRedo.Image = ((System.Drawing.Image)(resources.GetObject("tsbRedo.Image")));
			this.tsbRedo.Name = "tsbRedo";
			this.tsbRedo.Size = new System.Drawing.Size(32, 22);
			this.tsbRedo.ToolTipText = "やり直し";
			this.tsbRedo.ButtonClick += new System.EventHandler(this.miRedo_Click);
			this.tsbRedo.DropDownOpening += new System.EventHandler(this.tsbRedo_DropDownOpening);
			// 
			// contextMenuRedo
			// 
			this.contextMenuRedo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemRedo1,
            this.menuItemRedo2,
            this.menuItemRedo3,
            this.menuItemRedo4,
            this.menuItemRedo5,
            this.menuItemRedo6,
            this.menuItemRedo7,
            this.menuItemRedo8});
			this.contextMenuRedo.Name = "contextMenuRedo";
			this.contextMenuRedo.OwnerItem = this.tsbRedo;
			this.contextMenuRedo.Size = new System.Drawing.Size(102, 180);
			// 
			// menuItemRedo1
			// 
			this.menuItemRedo1.MergeIndex = 0;
			this.menuItemRedo1.Name = "menuItemRedo1";
			this.menuItemRedo1.Size = new System.Drawing.Size(101, 22);
			this.menuItemRedo1.Text = "（なし）";
			this.menuItemRedo1.Click += new System.EventHandler(this.menuItemRedo1_Click);
			// 
			// menuItemRedo2
			// 
			this.menuItemRedo2.MergeIndex = 1;
			this.menuItemRedo2.Name = "menuItemRedo2";
			this.menuItemRedo2.Size = new System.Drawing.Size(101, 22);
			this.menuItemRedo2.Text = "（なし）";
			this.menuItemRedo2.Click += new System.EventHandler(this.menuItemRedo2_Click);
			// 
			// menuItemRedo3
			// 
			this.menuItemRedo3.MergeIndex = 2;
			this.menuItemRedo3.Name = "menuItemRedo3";
			this.menuItemRedo3.Size = new System.Drawing.Size(101, 22);
			this.menuItemRedo3.Text = "（なし）";
			this.menuItemRedo3.Click += new System.EventHandler(this.menuItemRedo3_Click);
			// 
			// menuItemRedo4
			// 
			this.menuItemRedo4.MergeIndex = 3;
			this.menuItemRedo4.Name = "menuItemRedo4";
			this.menuItemRedo4.Size = new System.Drawing.Size(101, 22);
			this.menuItemRedo4.Text = "（なし）";
			this.menuItemRedo4.Click += new System.EventHandler(this.menuItemRedo4_Click);
			// 
			// menuItemRedo5
			// 
			this.menuItemRedo5.MergeIndex = 4;
			this.menuItemRedo5.Name = "menuItemRedo5";
			this.menuItemRedo5.Size = new System.Drawing.Size(101, 22);
			this.menuItemRedo5.Text = "（なし）";
			this.menuItemRedo5.Click += new System.EventHandler(this.menuItemRedo5_Click);
			// 
			// menuItemRedo6
			// 
			this.menuItemRedo6.MergeIndex = 5;
			this.menuItemRedo6.Name = "menuItemRedo6";
			this.menuItemRedo6.Size = new System.Drawing.Size(101, 22);
			this.menuItemRedo6.Text = "（なし）";
			this.menuItemRedo6.Click += new System.EventHandler(this.menuItemRedo6_Click);
			// 
			// menuItemRedo7
			// 
			this.menuItemRedo7.MergeIndex = 6;
			this.menuItemRedo7.Name = "menuItemRedo7";
			this.menuItemRedo7.Size = new System.Drawing.Size(101, 22);
			this.menuItemRedo7.Text = "（なし）";
			this.menuItemRedo7.Click += new System.EventHandler(this.menuItemRedo7_Click);
			// 
			// menuItemRedo8
			// 
			this.menuItemRedo8.MergeIndex = 7;
			this.menuItemRedo8.Name = "menuItemRedo8";
			this.menuItemRedo8.Size = new System.Drawing.Size(101, 22);
			this.menuItemRedo8.Text = "（なし）";
			this.menuItemRedo8.Click += new System.EventHandler(this.menuItemRedo8_Click);
			// 
			// toolBarButton11
			// 
			this.toolBarButton11.Name = "toolBarButton11";
			this.toolBarButton11.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbInsertBefore
			// 
			this.tsbInsertBefore.Image = ((System.Drawing.Image)(resources.GetObject("tsbInsertBefore.Image")));
			this.tsbInsertBefore.Name = "tsbInsertBefore";
			this.tsbInsertBefore.Size = new System.Drawing.Size(23, 22);
			this.tsbInsertBefore.ToolTipText = "新規要素を子ノードの先頭に追加";
			this.tsbInsertBefore.Click += new System.EventHandler(this.buttonInsertBefore_Click);
			// 
			// tsbInsertAfter
			// 
			this.tsbInsertAfter.Image = ((System.Drawing.Image)(resources.GetObject("tsbInsertAfter.Image")));
			this.tsbInsertAfter.Name = "tsbInsertAfter";
			this.tsbInsertAfter.Size = new System.Drawing.Size(23, 22);
			this.tsbInsertAfter.ToolTipText = "新規要素を子ノードの末尾に追加";
			this.tsbInsertAfter.Click += new System.EventHandler(this.buttonInsertAfter_Click);
			// 
			// tsbInsertNext
			// 
			this.tsbInsertNext.Image = ((System.Drawing.Image)(resources.GetObject("tsbInsertNext.Image")));
			this.tsbInsertNext.Name = "tsbInsertNext";
			this.tsbInsertNext.Size = new System.Drawing.Size(23, 22);
			this.tsbInsertNext.ToolTipText = "新規要素を選択ノードの次に追加";
			this.tsbInsertNext.Click += new System.EventHandler(this.menuEditInsNxElement_Click);
			// 
			// toolBarButton23
			// 
			this.toolBarButton23.Name = "toolBarButton23";
			this.toolBarButton23.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbUpdateDeclaration
			// 
			this.tsbUpdateDeclaration.Image = ((System.Drawing.Image)(resources.GetObject("tsbUpdateDeclaration.Image")));
			this.tsbUpdateDeclaration.Name = "tsbUpdateDeclaration";
			this.tsbUpdateDeclaration.Size = new System.Drawing.Size(23, 22);
			this.tsbUpdateDeclaration.ToolTipText = "XML宣言を更新";
			this.tsbUpdateDeclaration.Click += new System.EventHandler(this.UpdateDeclaration);
			// 
			// tsbUpdateElement
			// 
			this.tsbUpdateElement.Image = ((System.Drawing.Image)(resources.GetObject("tsbUpdateElement.Image")));
			this.tsbUpdateElement.Name = "tsbUpdateElement";
			this.tsbUpdateElement.Size = new System.Drawing.Size(23, 22);
			this.tsbUpdateElement.ToolTipText = "XML要素を更新";
			this.tsbUpdateElement.Click += new System.EventHandler(this.miUpdateElement_Click);
			// 
			// toolBarButton18
			// 
			this.toolBarButton18.Name = "toolBarButton18";
			this.toolBarButton18.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbSyncSourceToTree
			// 
			this.tsbSyncSourceToTree.Image = ((System.Drawing.Image)(resources.GetObject("tsbSyncSourceToTree.Image")));
			this.tsbSyncSourceToTree.Name = "tsbSyncSourceToTree";
			this.tsbSyncSourceToTree.Size = new System.Drawing.Size(23, 22);
			this.tsbSyncSourceToTree.ToolTipText = "ソースビューの内容をツリービューへ同期";
			this.tsbSyncSourceToTree.Click += new System.EventHandler(this.miSyncSourceToTree_Click);
			// 
			// tsbSyncTreeToSource
			// 
			this.tsbSyncTreeToSource.Image = ((System.Drawing.Image)(resources.GetObject("tsbSyncTreeToSource.Image")));
			this.tsbSyncTreeToSource.Name = "tsbSyncTreeToSource";
			this.tsbSyncTreeToSource.Size = new System.Drawing.Size(23, 22);
			this.tsbSyncTreeToSource.ToolTipText = "ツリービューの内容をソースビューへ同期";
			this.tsbSyncTreeToSource.Click += new System.EventHandler(this.miSyncTreeToSource_Click);
			// 
			// toolBarButton25
			// 
			this.toolBarButton25.Name = "toolBarButton25";
			this.toolBarButton25.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbSearch
			// 
			this.tsbSearch.Image = ((System.Drawing.Image)(resources.GetObject("tsbSearch.Image")));
			this.tsbSearch.Name = "tsbSearch";
			this.tsbSearch.Size = new System.Drawing.Size(23, 22);
			this.tsbSearch.ToolTipText = "検索";
			this.tsbSearch.Click += new System.EventHandler(this.miSearch_Click);
			// 
			// toolBarButton28
			// 
			this.toolBarButton28.Name = "toolBarButton28";
			this.toolBarButton28.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbReadMode
			// 
			this.tsbReadMode.Checked = true;
			this.tsbReadMode.CheckOnClick = true;
			this.tsbReadMode.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tsbReadMode.Image = ((System.Drawing.Image)(resources.GetObject("tsbReadMode.Image")));
			this.tsbReadMode.Name = "tsbReadMode";
			this.tsbReadMode.Size = new System.Drawing.Size(23, 22);
			this.tsbReadMode.ToolTipText = "ノード読み取りモード";
			this.tsbReadMode.Click += new System.EventHandler(this.tsbReadMode_Click);
			// 
			// tsbAutoMode
			// 
			this.tsbAutoMode.CheckOnClick = true;
			this.tsbAutoMode.Image = ((System.Drawing.Image)(resources.GetObject("tsbAutoMode.Image")));
			this.tsbAutoMode.Name = "tsbAutoMode";
			this.tsbAutoMode.Size = new System.Drawing.Size(23, 22);
			this.tsbAutoMode.ToolTipText = "要素自動更新モード";
			this.tsbAutoMode.Click += new System.EventHandler(this.tsbAutoMode_Click);
			// 
			// toolStripComboBox1
			// 
			this.toolStripComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.toolStripComboBox1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.toolStripComboBox1.Name = "toolStripComboBox1";
			this.toolStripComboBox1.Size = new System.Drawing.Size(121, 25);
			this.toolStripComboBox1.ToolTipText = "BASE64エンコード・デコードで使用する文字コードを指定します";
			// 
			// comboBox5
			// 
			this.comboBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBox5.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.comboBox5.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.comboBox5.Location = new System.Drawing.Point(286, 31);
			this.comboBox5.Name = "comboBox5";
			this.comboBox5.Size = new System.Drawing.Size(80, 20);
			this.comboBox5.TabIndex = 5;
			this.comboBox5.SelectionChangeCommitted += new System.EventHandler(this.comboBox5_SelectionChangeCommitted);
			this.comboBox5.Enter += new System.EventHandler(this.comboBox5_Enter);
			// 
			// comboBox4
			// 
			this.comboBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBox4.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.comboBox4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.comboBox4.Location = new System.Drawing.Point(368, 31);
			this.comboBox4.MaxDropDownItems = 32;
			this.comboBox4.Name = "comboBox4";
			this.comboBox4.Size = new System.Drawing.Size(172, 20);
			this.comboBox4.TabIndex = 6;
			this.comboBox4.Enter += new System.EventHandler(this.comboBox4_Enter);
			// 
			// dataSet1
			// 
			this.dataSet1.DataSetName = "NewDataSet";
			this.dataSet1.Locale = new System.Globalization.CultureInfo("ja-JP");
			this.dataSet1.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTable1});
			// 
			// dataTable1
			// 
			this.dataTable1.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2});
			this.dataTable1.TableName = "XmlAttributeTable";
			((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTable1)).EndInit();
			// 
			// dataColumn1
			// 
			this.dataColumn1.ColumnName = "Name";
			// 
			// dataColumn2
			// 
			this.dataColumn2.ColumnName = "Property";
			// 
			// comboBox3
			// 
			this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.comboBox3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.comboBox3.Items.AddRange(new object[] {
            "",
            "yes",
            "no"});
			this.comboBox3.Location = new System.Drawing.Point(415, 5);
			this.comboBox3.Name = "comboBox3";
			this.comboBox3.Size = new System.Drawing.Size(48, 20);
			this.comboBox3.TabIndex = 3;
			// 
			// comboBox2
			// 
			this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.comboBox2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.comboBox2.Location = new System.Drawing.Point(202, 5);
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.Size = new System.Drawing.Size(128, 20);
			this.comboBox2.TabIndex = 2;
			this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
			this.comboBox2.Leave += new System.EventHandler(this.comboBox2_Leave);
			// 
			// textBox2
			// 
			this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.textBox2.Location = new System.Drawing.Point(97, 5);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(32, 19);
			this.textBox2.TabIndex = 1;
			this.textBox2.Text = "1.0";
			this.textBox2.Enter += new System.EventHandler(this.textBox2_Enter);
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label4.Location = new System.Drawing.Point(469, 9);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(32, 16);
			this.label4.TabIndex = 26;
			this.label4.Text = "?>";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label3.Location = new System.Drawing.Point(135, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 16);
			this.label3.TabIndex = 25;
			this.label3.Text = "encoding = ";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label2.Location = new System.Drawing.Point(3, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 16);
			this.label2.TabIndex = 24;
			this.label2.Text = "<?xml version = ";
			// 
			// textBox1
			// 
			this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.textBox1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
			this.textBox1.BackColor = System.Drawing.SystemColors.Window;
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.textBox1.Location = new System.Drawing.Point(0, 31);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(281, 19);
			this.textBox1.TabIndex = 4;
			this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.textBox1.Leave += new System.EventHandler(this.textBox1_Leave);
			this.textBox1.Enter += new System.EventHandler(this.textBox1_Enter);
			// 
			// contextMenu2
			// 
			this.contextMenu2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem20,
            this.menuItem11,
            this.menuItem46,
            this.menuItem15,
            this.menuItem21,
            this.menuItem22,
            this.menuItem23,
            this.menuItem25,
            this.menuItem26,
            this.menuItem8,
            this.menuItem33,
            this.menuItem17,
            this.menuItem16,
            this.menuItem30,
            this.menuItem27});
			this.contextMenu2.Name = "contextMenu2";
			this.contextMenu2.Size = new System.Drawing.Size(183, 270);
			this.contextMenu2.Opened += new System.EventHandler(this.contextMenu2_Popup);
			// 
			// menuItem20
			// 
			this.menuItem20.Image = ((System.Drawing.Image)(resources.GetObject("menuItem20.Image")));
			this.menuItem20.MergeIndex = 0;
			this.menuItem20.Name = "menuItem20";
			this.menuItem20.Size = new System.Drawing.Size(182, 22);
			this.menuItem20.Text = "切り取り(&P)";
			this.menuItem20.Click += new System.EventHandler(this.miCut_Click);
			// 
			// menuItem11
			// 
			this.menuItem11.Image = ((System.Drawing.Image)(resources.GetObject("menuItem11.Image")));
			this.menuItem11.MergeIndex = 1;
			this.menuItem11.Name = "menuItem11";
			this.menuItem11.Size = new System.Drawing.Size(182, 22);
			this.menuItem11.Text = "コピー(&C)";
			this.menuItem11.Click += new System.EventHandler(this.miCopy_Click);
			// 
			// menuItem46
			// 
			this.menuItem46.Image = ((System.Drawing.Image)(resources.GetObject("menuItem46.Image")));
			this.menuItem46.MergeIndex = 2;
			this.menuItem46.Name = "menuItem46";
			this.menuItem46.Size = new System.Drawing.Size(182, 22);
			this.menuItem46.Text = "貼り付け(&P)";
			this.menuItem46.Click += new System.EventHandler(this.menuEditPasteAfter_Click);
			// 
			// menuItem15
			// 
			this.menuItem15.MergeIndex = 3;
			this.menuItem15.Name = "menuItem15";
			this.menuItem15.Size = new System.Drawing.Size(179, 6);
			// 
			// menuItem21
			// 
			this.menuItem21.Image = ((System.Drawing.Image)(resources.GetObject("menuItem21.Image")));
			this.menuItem21.MergeIndex = 4;
			this.menuItem21.Name = "menuItem21";
			this.menuItem21.Size = new System.Drawing.Size(182, 22);
			this.menuItem21.Text = "元に戻す(&R)";
			this.menuItem21.Click += new System.EventHandler(this.miUndo_Click);
			// 
			// menuItem22
			// 
			this.menuItem22.Image = ((System.Drawing.Image)(resources.GetObject("menuItem22.Image")));
			this.menuItem22.MergeIndex = 5;
			this.menuItem22.Name = "menuItem22";
			this.menuItem22.Size = new System.Drawing.Size(182, 22);
			this.menuItem22.Text = "やり直し(&U)";
			this.menuItem22.Click += new System.EventHandler(this.miRedo_Click);
			// 
			// menuItem23
			// 
			this.menuItem23.MergeIndex = 6;
			this.menuItem23.Name = "menuItem23";
			this.menuItem23.Size = new System.Drawing.Size(179, 6);
			// 
			// menuItem25
			// 
			this.menuItem25.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem67,
            this.TToolStripMenuItem,
            this.menuItem68,
            this.menuItem69,
            this.menuItem70});
			this.menuItem25.MergeIndex = 7;
			this.menuItem25.Name = "menuItem25";
			this.menuItem25.Size = new System.Drawing.Size(182, 22);
			this.menuItem25.Text = "子ノードに挿入（前）(&B)";
			// 
			// menuItem67
			// 
			this.menuItem67.Image = ((System.Drawing.Image)(resources.GetObject("menuItem67.Image")));
			this.menuItem67.MergeIndex = 0;
			this.menuItem67.Name = "menuItem67";
			this.menuItem67.Size = new System.Drawing.Size(133, 22);
			this.menuItem67.Text = "要素(&E)";
			this.menuItem67.Click += new System.EventHandler(this.buttonInsertBefore_Click);
			// 
			// TToolStripMenuItem
			// 
			this.TToolStripMenuItem.Name = "TToolStripMenuItem";
			this.TToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
			this.TToolStripMenuItem.Text = "テキスト(&T)";
			this.TToolStripMenuItem.Click += new System.EventHandler(this.menuEditInsBeText_Click);
			// 
			// menuItem68
			// 
			this.menuItem68.MergeIndex = 1;
			this.menuItem68.Name = "menuItem68";
			this.menuItem68.Size = new System.Drawing.Size(133, 22);
			this.menuItem68.Text = "コメント(&C)";
			this.menuItem68.Click += new System.EventHandler(this.menuEditInsBeComment_Click);
			// 
			// menuItem69
			// 
			this.menuItem69.MergeIndex = 2;
			this.menuItem69.Name = "menuItem69";
			this.menuItem69.Size = new System.Drawing.Size(133, 22);
			this.menuItem69.Text = "CDATA(&D)";
			this.menuItem69.Click += new System.EventHandler(this.menuEditInsBeCDATA_Click);
			// 
			// menuItem70
			// 
			this.menuItem70.MergeIndex = 3;
			this.menuItem70.Name = "menuItem70";
			this.menuItem70.Size = new System.Drawing.Size(133, 22);
			this.menuItem70.Text = "処理命令(&P)";
			this.menuItem70.Click += new System.EventHandler(this.menuEditInsBeProcessingInstruction_Click);
			// 
			// menuItem26
			// 
			this.menuItem26.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem71,
            this.TToolStripMenuItem1,
            this.menuItem72,
            this.menuItem73,
            this.menuItem74});
			this.menuItem26.MergeIndex = 8;
			this.menuItem26.Name = "menuItem26";
			this.menuItem26.Size = new System.Drawing.Size(182, 22);
			this.menuItem26.Text = "子ノードに挿入（後）(&A)";
			// 
			// menuItem71
			// 
			this.menuItem71.Image = ((System.Drawing.Image)(resources.GetObject("menuItem71.Image")));
			this.menuItem71.MergeIndex = 0;
			this.menuItem71.Name = "menuItem71";
			this.menuItem71.Size = new System.Drawing.Size(133, 22);
			this.menuItem71.Text = "要素(&E)";
			this.menuItem71.Click += new System.EventHandler(this.buttonInsertAfter_Click);
			// 
			// TToolStripMenuItem1
			// 
			this.TToolStripMenuItem1.Name = "TToolStripMenuItem1";
			this.TToolStripMenuItem1.Size = new System.Drawing.Size(133, 22);
			this.TToolStripMenuItem1.Text = "テキスト(&T)";
			this.TToolStripMenuItem1.Click += new System.EventHandler(this.menuEditInsAfText_Click);
			// 
			// menuItem72
			// 
			this.menuItem72.MergeIndex = 1;
			this.menuItem72.Name = "menuItem72";
			this.menuItem72.Size = new System.Drawing.Size(133, 22);
			this.menuItem72.Text = "コメント(&C)";
			this.menuItem72.Click += new System.EventHandler(this.menuEditInsAfComment_Click);
			// 
			// menuItem73
			// 
			this.menuItem73.MergeIndex = 2;
			this.menuItem73.Name = "menuItem73";
			this.menuItem73.Size = new System.Drawing.Size(133, 22);
			this.menuItem73.Text = "CDATA(&D)";
			this.menuItem73.Click += new System.EventHandler(this.menuEditInsAfCDATA_Click);
			// 
			// menuItem74
			// 
			this.menuItem74.MergeIndex = 3;
			this.menuItem74.Name = "menuItem74";
			this.menuItem74.Size = new System.Drawing.Size(133, 22);
			this.menuItem74.Text = "処理命令(&P)";
			this.menuItem74.Click += new System.EventHandler(this.menuEditInsAfProcessingInstruction_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem75,
            this.TToolStripMenuItem2,
            this.menuItem76,
            this.menuItem77,
            this.menuItem78});
			this.menuItem8.MergeIndex = 9;
			this.menuItem8.Name = "menuItem8";
			this.menuItem8.Size = new System.Drawing.Size(182, 22);
			this.menuItem8.Text = "次ノードに挿入(&N)";
			// 
			// menuItem75
			// 
			this.menuItem75.Image = ((System.Drawing.Image)(resources.GetObject("menuItem75.Image")));
			this.menuItem75.MergeIndex = 0;
			this.menuItem75.Name = "menuItem75";
			this.menuItem75.Size = new System.Drawing.Size(133, 22);
			this.menuItem75.Text = "要素(&E)";
			this.menuItem75.Click += new System.EventHandler(this.menuEditInsNxElement_Click);
			// 
			// TToolStripMenuItem2
			// 
			this.TToolStripMenuItem2.Name = "TToolStripMenuItem2";
			this.TToolStripMenuItem2.Size = new System.Drawing.Size(133, 22);
			this.TToolStripMenuItem2.Text = "テキスト(&T)";
			this.TToolStripMenuItem2.Click += new System.EventHandler(this.menuEditInsNxText_Click);
			// 
			// menuItem76
			// 
			this.menuItem76.MergeIndex = 1;
			this.menuItem76.Name = "menuItem76";
			this.menuItem76.Size = new System.Drawing.Size(133, 22);
			this.menuItem76.Text = "コメント(&C)";
			this.menuItem76.Click += new System.EventHandler(this.menuEditInsNxComment_Click);
			// 
			// menuItem77
			// 
			this.menuItem77.MergeIndex = 2;
			this.menuItem77.Name = "menuItem77";
			this.menuItem77.Size = new System.Drawing.Size(133, 22);
			this.menuItem77.Text = "CDATA(&D)";
			this.menuItem77.Click += new System.EventHandler(this.menuEditInsNxCDATA_Click);
			// 
			// menuItem78
			// 
			this.menuItem78.MergeIndex = 3;
			this.menuItem78.Name = "menuItem78";
			this.menuItem78.Size = new System.Drawing.Size(133, 22);
			this.menuItem78.Text = "処理命令(&P)";
			this.menuItem78.Click += new System.EventHandler(this.menuEditInsNxProcessingInstruction_Click);
			// 
			// menuItem33
			// 
			this.menuItem33.MergeIndex = 10;
			this.menuItem33.Name = "menuItem33";
			this.menuItem33.Size = new System.Drawing.Size(179, 6);
			// 
			// menuItem17
			// 
			this.menuItem17.Image = ((System.Drawing.Image)(resources.GetObject("menuItem17.Image")));
			this.menuItem17.MergeIndex = 11;
			this.menuItem17.Name = "menuItem17";
			this.menuItem17.Size = new System.Drawing.Size(182, 22);
			this.menuItem17.Text = "XML宣言更新(&L)";
			this.menuItem17.Click += new System.EventHandler(this.miUpdateDeclaration_Click);
			// 
			// menuItem16
			// 
			this.menuItem16.Image = ((System.Drawing.Image)(resources.GetObject("menuItem16.Image")));
			this.menuItem16.MergeIndex = 12;
			this.menuItem16.Name = "menuItem16";
			this.menuItem16.Size = new System.Drawing.Size(182, 22);
			this.menuItem16.Text = "要素更新(&E)";
			this.menuItem16.Click += new System.EventHandler(this.miUpdateElement_Click);
			// 
			// menuItem30
			// 
			this.menuItem30.MergeIndex = 13;
			this.menuItem30.Name = "menuItem30";
			this.menuItem30.Size = new System.Drawing.Size(179, 6);
			// 
			// menuItem27
			// 
			this.menuItem27.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem28,
            this.menuItem87,
            this.menuItem89,
            this.menuItem29,
            this.menuItem88});
			this.menuItem27.MergeIndex = 14;
			this.menuItem27.Name = "menuItem27";
			this.menuItem27.Size = new System.Drawing.Size(182, 22);
			this.menuItem27.Text = "BASE64(&6)";
			// 
			// menuItem28
			// 
			this.menuItem28.Image = ((System.Drawing.Image)(resources.GetObject("menuItem28.Image")));
			this.menuItem28.MergeIndex = 0;
			this.menuItem28.Name = "menuItem28";
			this.menuItem28.Size = new System.Drawing.Size(199, 22);
			this.menuItem28.Text = "エンコード(&E)";
			this.menuItem28.Click += new System.EventHandler(this.buttonEncode_Click);
			// 
			// menuItem87
			// 
			this.menuItem87.MergeIndex = 1;
			this.menuItem87.Name = "menuItem87";
			this.menuItem87.Size = new System.Drawing.Size(199, 22);
			this.menuItem87.Text = "ファイルをエンコード(&I)";
			this.menuItem87.Click += new System.EventHandler(this.menuEditB64Import_Click);
			// 
			// menuItem89
			// 
			this.menuItem89.MergeIndex = 2;
			this.menuItem89.Name = "menuItem89";
			this.menuItem89.Size = new System.Drawing.Size(196, 6);
			// 
			// menuItem29
			// 
			this.menuItem29.Image = ((System.Drawing.Image)(resources.GetObject("menuItem29.Image")));
			this.menuItem29.MergeIndex = 3;
			this.menuItem29.Name = "menuItem29";
			this.menuItem29.Size = new System.Drawing.Size(199, 22);
			this.menuItem29.Text = "デコード(&D)";
			this.menuItem29.Click += new System.EventHandler(this.buttonDecode_Click);
			// 
			// menuItem88
			// 
			this.menuItem88.MergeIndex = 4;
			this.menuItem88.Name = "menuItem88";
			this.menuItem88.Size = new System.Drawing.Size(199, 22);
			this.menuItem88.Text = "デコードしてファイル出力(&O)";
			this.menuItem88.Click += new System.EventHandler(this.menuEditB64Export_Click);
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label5.Location = new System.Drawing.Point(336, 8);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(100, 23);
			this.label5.TabIndex = 29;
			this.label5.Text = "standalone = ";
			// 
			// contextMenu3
			// 
			this.contextMenu3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem34,
            this.menuItem37,
            this.menuItem38,
            this.menuItem40,
            this.menuItem41,
            this.menuItem42,
            this.menuItem43,
            this.menuItem44,
            this.menuItem13,
            this.menuItem5,
            this.toolStripMenuItem1,
            this.ToolStripMenuItemReset});
			this.contextMenu3.Name = "contextMenu3";
			this.contextMenu3.Size = new System.Drawing.Size(172, 204);
			// 
			// menuItem34
			// 
			this.menuItem34.Image = ((System.Drawing.Image)(resources.GetObject("menuItem34.Image")));
			this.menuItem34.MergeIndex = 0;
			this.menuItem34.Name = "menuItem34";
			this.menuItem34.Size = new System.Drawing.Size(171, 22);
			this.menuItem34.Text = "切り取り(&P)";
			this.menuItem34.Click += new System.EventHandler(this.miCut_Click);
			// 
			// menuItem37
			// 
			this.menuItem37.Image = ((System.Drawing.Image)(resources.GetObject("menuItem37.Image")));
			this.menuItem37.MergeIndex = 1;
			this.menuItem37.Name = "menuItem37";
			this.menuItem37.Size = new System.Drawing.Size(171, 22);
			this.menuItem37.Text = "コピー(&C)";
			this.menuItem37.Click += new System.EventHandler(this.miCopy_Click);
			// 
			// menuItem38
			// 
			this.menuItem38.Image = ((System.Drawing.Image)(resources.GetObject("menuItem38.Image")));
			this.menuItem38.MergeIndex = 2;
			this.menuItem38.Name = "menuItem38";
			this.menuItem38.Size = new System.Drawing.Size(171, 22);
			this.menuItem38.Text = "貼り付け(&P)";
			this.menuItem38.Click += new System.EventHandler(this.menuEditPasteAfter_Click);
			// 
			// menuItem40
			// 
			this.menuItem40.MergeIndex = 3;
			this.menuItem40.Name = "menuItem40";
			this.menuItem40.Size = new System.Drawing.Size(168, 6);
			// 
			// menuItem41
			// 
			this.menuItem41.Image = ((System.Drawing.Image)(resources.GetObject("menuItem41.Image")));
			this.menuItem41.MergeIndex = 4;
			this.menuItem41.Name = "menuItem41";
			this.menuItem41.Size = new System.Drawing.Size(171, 22);
			this.menuItem41.Text = "元に戻す(&R)";
			this.menuItem41.Click += new System.EventHandler(this.miUndo_Click);
			// 
			// menuItem42
			// 
			this.menuItem42.Image = ((System.Drawing.Image)(resources.GetObject("menuItem42.Image")));
			this.menuItem42.MergeIndex = 5;
			this.menuItem42.Name = "menuItem42";
			this.menuItem42.Size = new System.Drawing.Size(171, 22);
			this.menuItem42.Text = "やり直し(&U)";
			this.menuItem42.Click += new System.EventHandler(this.miRedo_Click);
			// 
			// menuItem43
			// 
			this.menuItem43.MergeIndex = 6;
			this.menuItem43.Name = "menuItem43";
			this.menuItem43.Size = new System.Drawing.Size(168, 6);
			// 
			// menuItem44
			// 
			this.menuItem44.Image = ((System.Drawing.Image)(resources.GetObject("menuItem44.Image")));
			this.menuItem44.MergeIndex = 9;
			this.menuItem44.Name = "menuItem44";
			this.menuItem44.Size = new System.Drawing.Size(171, 22);
			this.menuItem44.Text = "ツリービューへ同期(&S)";
			this.menuItem44.Click += new System.EventHandler(this.miSyncSourceToTree_Click);
			// 
			// menuItem13
			// 
			this.menuItem13.MergeIndex = 8;
			this.menuItem13.Name = "menuItem13";
			this.menuItem13.Size = new System.Drawing.Size(168, 6);
			// 
			// menuItem5
			// 
			this.menuItem5.Image = ((System.Drawing.Image)(resources.GetObject("menuItem5.Image")));
			this.menuItem5.MergeIndex = 7;
			this.menuItem5.Name = "menuItem5";
			this.menuItem5.Size = new System.Drawing.Size(171, 22);
			this.menuItem5.Text = "検索／置換(&F)";
			this.menuItem5.Click += new System.EventHandler(this.menuEditSearchSourceView_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(168, 6);
			// 
			// ToolStripMenuItemReset
			// 
			this.ToolStripMenuItemReset.Name = "ToolStripMenuItemReset";
			this.ToolStripMenuItemReset.Size = new System.Drawing.Size(171, 22);
			this.ToolStripMenuItemReset.Text = "マーカーをクリア(&F)";
			this.ToolStripMenuItemReset.Click += new System.EventHandler(this.menuViewNormalizeFont_Click);
			// 
			// contextMenu4
			// 
			this.contextMenu4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem81,
            this.menuItem79});
			this.contextMenu4.Name = "contextMenu4";
			this.contextMenu4.Size = new System.Drawing.Size(166, 48);
			// 
			// menuItem81
			// 
			this.menuItem81.MergeIndex = 0;
			this.menuItem81.Name = "menuItem81";
			this.menuItem81.Size = new System.Drawing.Size(165, 22);
			this.menuItem81.Text = "前に戻る(&B)";
			this.menuItem81.Click += new System.EventHandler(this.menuItem81_Click);
			// 
			// menuItem79
			// 
			this.menuItem79.MergeIndex = 1;
			this.menuItem79.Name = "menuItem79";
			this.menuItem79.Size = new System.Drawing.Size(165, 22);
			this.menuItem79.Text = "表の変更を反映(&U)";
			this.menuItem79.Click += new System.EventHandler(this.menuItem79_Click);
			// 
			// dataSet2
			// 
			this.dataSet2.DataSetName = "NewDataSet";
			this.dataSet2.Locale = new System.Globalization.CultureInfo("ja-JP");
			// 
			// imageList2
			// 
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Silver;
			this.imageList2.Images.SetKeyName(0, "root.bmp");
			this.imageList2.Images.SetKeyName(1, "");
			this.imageList2.Images.SetKeyName(2, "");
			this.imageList2.Images.SetKeyName(3, "processing.bmp");
			this.imageList2.Images.SetKeyName(4, "comment.bmp");
			this.imageList2.Images.SetKeyName(5, "");
			this.imageList2.Images.SetKeyName(6, "");
			this.imageList2.Images.SetKeyName(7, "");
			this.imageList2.Images.SetKeyName(8, "");
			this.imageList2.Images.SetKeyName(9, "");
			this.imageList2.Images.SetKeyName(10, "");
			this.imageList2.Images.SetKeyName(11, "");
			this.imageList2.Images.SetKeyName(12, "");
			this.imageList2.Images.SetKeyName(13, "");
			this.imageList2.Images.SetKeyName(14, "");
			// 
			// printDocument1
			// 
			this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
			this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.FormatInfo = null;
			this.dataGridTextBoxColumn2.HeaderText = "属性値";
			this.dataGridTextBoxColumn2.MappingName = "Property";
			this.dataGridTextBoxColumn2.Width = 443;
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.Format = "";
			this.dataGridTextBoxColumn1.FormatInfo = null;
			this.dataGridTextBoxColumn1.HeaderText = "属性名";
			this.dataGridTextBoxColumn1.MappingName = "Name";
			this.dataGridTextBoxColumn1.NullText = "（新規）";
			this.dataGridTextBoxColumn1.Width = 75;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.treeView1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
			this.splitContainer1.Size = new System.Drawing.Size(790, 502);
			this.splitContainer1.SplitterDistance = 239;
			this.splitContainer1.TabIndex = 30;
			// 
			// treeView1
			// 
			this.treeView1.AllowDrop = true;
			this.treeView1.BackColor = System.Drawing.SystemColors.Window;
			this.treeView1.BackColorOfSelectedNode = System.Drawing.Color.LightGray;
			this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			xPathGenerator1.IsCache = true;
			xPathGenerator1.IsCommonExpression = false;
			this.treeView1.CachingXPath = xPathGenerator1;
			this.treeView1.ContextMenuStrip = this.contextMenu1;
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.treeView1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.treeView1.FullRowSelect = true;
			this.treeView1.HideSelection = false;
			this.treeView1.HotTracking = true;
			this.treeView1.ImageIndex = 7;
			this.treeView1.ImageList = this.imageList2;
			this.treeView1.IsResolveEntity = false;
			this.treeView1.ItemHeight = 14;
			this.treeView1.Location = new System.Drawing.Point(0, 0);
			this.treeView1.Name = "treeView1";
			this.treeView1.SelectedImageIndex = 9;
			this.treeView1.ShowAttribute = true;
			this.treeView1.ShowLines = false;
			this.treeView1.ShowText = true;
			this.treeView1.Size = new System.Drawing.Size(239, 502);
			this.treeView1.TabIndex = 2;
			this.treeView1.DragLeave += new System.EventHandler(this.treeView1_DragLeave);
			this.treeView1.DoubleClick += new System.EventHandler(this.treeView1_DoubleClick);
			this.treeView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView1_DragDrop);
			this.treeView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView1_DragEnter);
			this.treeView1.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeSelect);
			this.treeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyDown);
			this.treeView1.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView1_ItemDrag);
			this.treeView1.DragOver += new System.Windows.Forms.DragEventHandler(this.treeView1_DragOver);
			// 
			// tabControl1
			// 
			this.tabControl1.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(547, 502);
			this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.tabControl1.TabIndex = 23;
			this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.splitContainer2);
			this.tabPage1.Location = new System.Drawing.Point(4, 4);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(539, 477);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "編集";
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.splitContainer3);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.richTextBox1);
			this.splitContainer2.Size = new System.Drawing.Size(539, 477);
			this.splitContainer2.SplitterDistance = 227;
			this.splitContainer2.TabIndex = 0;
			// 
			// splitContainer3
			// 
			this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer3.Location = new System.Drawing.Point(0, 0);
			this.splitContainer3.Name = "splitContainer3";
			this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer3.Panel1
			// 
			this.splitContainer3.Panel1.Controls.Add(this.comboBox4);
			this.splitContainer3.Panel1.Controls.Add(this.richTextBox2);
			this.splitContainer3.Panel1.Controls.Add(this.comboBox5);
			this.splitContainer3.Panel1.Controls.Add(this.textBox2);
			this.splitContainer3.Panel1.Controls.Add(this.comboBox3);
			this.splitContainer3.Panel1.Controls.Add(this.comboBox2);
			this.splitContainer3.Panel1.Controls.Add(this.textBox1);
			this.splitContainer3.Panel1.Controls.Add(this.label2);
			this.splitContainer3.Panel1.Controls.Add(this.label3);
			this.splitContainer3.Panel1.Controls.Add(this.label4);
			this.splitContainer3.Panel1.Controls.Add(this.label5);
			// 
			// splitContainer3.Panel2
			// 
			this.splitContainer3.Panel2.Controls.Add(this.dgAttributes);
			this.splitContainer3.Size = new System.Drawing.Size(539, 227);
			this.splitContainer3.SplitterDistance = 138;
			this.splitContainer3.TabIndex = 0;
			// 
			// richTextBox2
			// 
			this.richTextBox2.AllowDrop = true;
			this.richTextBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.richTextBox2.AutoIndent = false;
			this.richTextBox2.BackColor = System.Drawing.SystemColors.Window;
			this.richTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.richTextBox2.ContextMenuStrip = this.contextMenu2;
			this.richTextBox2.ControlDraw = false;
			this.richTextBox2.DetectUrls = false;
			this.richTextBox2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.richTextBox2.Location = new System.Drawing.Point(0, 55);
			this.richTextBox2.Name = "richTextBox2";
			this.richTextBox2.Size = new System.Drawing.Size(540, 81);
			this.richTextBox2.SpaceMarkDraw = false;
			this.richTextBox2.TabIndex = 7;
			this.richTextBox2.Text = "";
			this.richTextBox2.UnderLineDraw = false;
			this.richTextBox2.WordWrap = false;
			this.richTextBox2.DragDrop += new System.Windows.Forms.DragEventHandler(this.richTextBox1_DragDrop);
			this.richTextBox2.Enter += new System.EventHandler(this.richTextBox2_Enter);
			this.richTextBox2.Leave += new System.EventHandler(this.richTextBox2_Leave);
			this.richTextBox2.DragEnter += new System.Windows.Forms.DragEventHandler(this.richTextBox1_DragEnter);
			this.richTextBox2.TextChanged += new System.EventHandler(this.richTextBox2_TextChanged);
			// 
			// dgAttributes
			// 
			this.dgAttributes.AutoGenerateColumns = false;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgAttributes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.dgAttributes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgAttributes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nameDataGridViewTextBoxColumn,
            this.propertyDataGridViewTextBoxColumn});
			this.dgAttributes.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgAttributes.DefaultCellStyle = dataGridViewCellStyle4;
			this.dgAttributes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgAttributes.Location = new System.Drawing.Point(0, 0);
			this.dgAttributes.Name = "dgAttributes";
			this.dgAttributes.RowTemplate.Height = 21;
			this.dgAttributes.Size = new System.Drawing.Size(539, 85);
			this.dgAttributes.TabIndex = 0;
			this.dgAttributes.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgAttributes_CellValueChanged);
			this.dgAttributes.Enter += new System.EventHandler(this.dgAttributes_Enter);
			this.dgAttributes.Leave += new System.EventHandler(this.dgAttributes_Leave);
			this.dgAttributes.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgAttributes_RowsRemoved);
			// 
			// nameDataGridViewTextBoxColumn
			// 
			this.nameDataGridViewTextBoxColumn.DataPropertyName = "Name";
			this.nameDataGridViewTextBoxColumn.HeaderText = "属性名";
			this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
			this.nameDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.nameDataGridViewTextBoxColumn.Width = 47;
			// 
			// propertyDataGridViewTextBoxColumn
			// 
			this.propertyDataGridViewTextBoxColumn.DataPropertyName = "Property";
			this.propertyDataGridViewTextBoxColumn.HeaderText = "属性値";
			this.propertyDataGridViewTextBoxColumn.Name = "propertyDataGridViewTextBoxColumn";
			this.propertyDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.propertyDataGridViewTextBoxColumn.Width = 47;
			// 
			// richTextBox1
			// 
			this.richTextBox1.AcceptsTab = true;
			this.richTextBox1.AllowDrop = true;
			this.richTextBox1.AutoIndent = true;
			this.richTextBox1.BackColor = System.Drawing.SystemColors.Window;
			this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.richTextBox1.ContextMenuStrip = this.contextMenu3;
			this.richTextBox1.ControlDraw = true;
			this.richTextBox1.DetectUrls = false;
			this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richTextBox1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.richTextBox1.HideSelection = false;
			this.richTextBox1.Location = new System.Drawing.Point(0, 0);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.Size = new System.Drawing.Size(539, 246);
			this.richTextBox1.SpaceMarkDraw = true;
			this.richTextBox1.TabIndex = 9;
			this.richTextBox1.Text = "";
			this.richTextBox1.UnderLineDraw = true;
			this.richTextBox1.WordWrap = false;
			this.richTextBox1.DragDrop += new System.Windows.Forms.DragEventHandler(this.richTextBox1_DragDrop);
			this.richTextBox1.SelectionChanged += new System.EventHandler(this.richTextBox1_SelectionChanged);
			this.richTextBox1.Enter += new System.EventHandler(this.richTextBox1_Enter);
			this.richTextBox1.Leave += new System.EventHandler(this.richTextBox1_Leave);
			this.richTextBox1.DragEnter += new System.Windows.Forms.DragEventHandler(this.richTextBox1_DragEnter);
			this.richTextBox1.TextChanged += new System.EventHandler(this.richTextBox1_TextChanged);
			// 
			// tabPage2
			// 
			this.tabPage2.Location = new System.Drawing.Point(4, 4);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(539, 477);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "ブラウザ";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.panel5);
			this.tabPage3.Controls.Add(this.panel4);
			this.tabPage3.Location = new System.Drawing.Point(4, 4);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(539, 477);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "表";
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.dgTableView);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel5.Location = new System.Drawing.Point(0, 40);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(539, 437);
			this.panel5.TabIndex = 2;
			// 
			// dgTableView
			// 
			this.dgTableView.ContextMenuStrip = this.contextMenu4;
			this.dgTableView.DataMember = "";
			this.dgTableView.DataSource = this.dataSet2;
			this.dgTableView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgTableView.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgTableView.Location = new System.Drawing.Point(0, 0);
			this.dgTableView.Name = "dgTableView";
			this.dgTableView.Size = new System.Drawing.Size(539, 437);
			this.dgTableView.TabIndex = 0;
			this.dgTableView.Enter += new System.EventHandler(this.dgTableView_Enter);
			this.dgTableView.Leave += new System.EventHandler(this.dgTableView_Leave);
			this.dgTableView.CurrentCellChanged += new System.EventHandler(this.dgTableView_CurrentCellChanged);
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.btSaveCsv);
			this.panel4.Controls.Add(this.button1);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(539, 40);
			this.panel4.TabIndex = 1;
			// 
			// btSaveCsv
			// 
			this.btSaveCsv.Location = new System.Drawing.Point(99, 8);
			this.btSaveCsv.Name = "btSaveCsv";
			this.btSaveCsv.Size = new System.Drawing.Size(97, 24);
			this.btSaveCsv.TabIndex = 1;
			this.btSaveCsv.Text = "CSV形式で保存";
			this.btSaveCsv.UseVisualStyleBackColor = true;
			this.btSaveCsv.Click += new System.EventHandler(this.btSaveCsv_Click);
			// 
			// button1
			// 
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button1.Location = new System.Drawing.Point(8, 8);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 24);
			this.button1.TabIndex = 0;
			this.button1.Text = "反映(&U)";
			this.button1.Click += new System.EventHandler(this.menuItem79_Click);
			// 
			// toolStripContainer1
			// 
			// 
			// toolStripContainer1.BottomToolStripPanel
			// 
			this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
			// 
			// toolStripContainer1.ContentPanel
			// 
			this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
			this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(790, 502);
			this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
			this.toolStripContainer1.Name = "toolStripContainer1";
			this.toolStripContainer1.Size = new System.Drawing.Size(790, 573);
			this.toolStripContainer1.TabIndex = 31;
			this.toolStripContainer1.Text = "toolStripContainer1";
			// 
			// toolStripContainer1.TopToolStripPanel
			// 
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.mainMenu1);
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStripMain);
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStripBase64);
			// 
			// statusStrip1
			// 
			this.statusStrip1.AutoSize = false;
			this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel3,
            this.toolStripStatusLabel4,
            this.toolStripStatusLabel5,
            this.toolStripProgressBar1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 0);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.ShowItemToolTips = true;
			this.statusStrip1.Size = new System.Drawing.Size(790, 22);
			this.statusStrip1.TabIndex = 0;
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.AutoSize = false;
			this.toolStripStatusLabel1.AutoToolTip = true;
			this.toolStripStatusLabel1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(363, 17);
			this.toolStripStatusLabel1.Spring = true;
			this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// toolStripStatusLabel2
			// 
			this.toolStripStatusLabel2.AutoSize = false;
			this.toolStripStatusLabel2.AutoToolTip = true;
			this.toolStripStatusLabel2.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
			this.toolStripStatusLabel2.Size = new System.Drawing.Size(150, 17);
			this.toolStripStatusLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// toolStripStatusLabel3
			// 
			this.toolStripStatusLabel3.ActiveLinkColor = System.Drawing.Color.Red;
			this.toolStripStatusLabel3.AutoSize = false;
			this.toolStripStatusLabel3.AutoToolTip = true;
			this.toolStripStatusLabel3.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
			this.toolStripStatusLabel3.Size = new System.Drawing.Size(70, 17);
			this.toolStripStatusLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// toolStripStatusLabel4
			// 
			this.toolStripStatusLabel4.AutoSize = false;
			this.toolStripStatusLabel4.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
			this.toolStripStatusLabel4.Size = new System.Drawing.Size(100, 17);
			this.toolStripStatusLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// toolStripStatusLabel5
			// 
			this.toolStripStatusLabel5.AutoSize = false;
			this.toolStripStatusLabel5.AutoToolTip = true;
			this.toolStripStatusLabel5.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
			this.toolStripStatusLabel5.Size = new System.Drawing.Size(50, 17);
			this.toolStripStatusLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// toolStripProgressBar1
			// 
			this.toolStripProgressBar1.Name = "toolStripProgressBar1";
			this.toolStripProgressBar1.Size = new System.Drawing.Size(40, 16);
			// 
			// toolStripBase64
			// 
			this.toolStripBase64.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStripBase64.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbBase64Encode,
            this.tsbBase64Decode,
            this.toolStripComboBox1});
			this.toolStripBase64.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.toolStripBase64.Location = new System.Drawing.Point(513, 24);
			this.toolStripBase64.Name = "toolStripBase64";
			this.toolStripBase64.Size = new System.Drawing.Size(181, 25);
			this.toolStripBase64.TabIndex = 15;
			// 
			// tsbBase64Encode
			// 
			this.tsbBase64Encode.Image = ((System.Drawing.Image)(resources.GetObject("tsbBase64Encode.Image")));
			this.tsbBase64Encode.Name = "tsbBase64Encode";
			this.tsbBase64Encode.Size = new System.Drawing.Size(23, 22);
			this.tsbBase64Encode.ToolTipText = "テキストノードをBASE64エンコード";
			this.tsbBase64Encode.Click += new System.EventHandler(this.buttonEncode_Click);
			// 
			// tsbBase64Decode
			// 
			this.tsbBase64Decode.Image = ((System.Drawing.Image)(resources.GetObject("tsbBase64Decode.Image")));
			this.tsbBase64Decode.Name = "tsbBase64Decode";
			this.tsbBase64Decode.Size = new System.Drawing.Size(23, 22);
			this.tsbBase64Decode.ToolTipText = "テキストノードをBASE64デコード";
			this.tsbBase64Decode.Click += new System.EventHandler(this.buttonDecode_Click);
			// 
			// Form1
			// 
			this.AllowDrop = true;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(790, 573);
			this.Controls.Add(this.toolStripContainer1);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MainMenuStrip = this.mainMenu1;
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "XMLEDITOR .NET";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Closed += new System.EventHandler(this.Form1_Closed);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.richTextBox1_DragDrop);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.richTextBox1_DragEnter);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
			this.mainMenu1.ResumeLayout(false);
			this.mainMenu1.PerformLayout();
			this.contextMenu1.ResumeLayout(false);
			this.toolStripMain.ResumeLayout(false);
			this.toolStripMain.PerformLayout();
			this.contextMenuUndo.ResumeLayout(false);
			this.contextMenuRedo.ResumeLayout(false);
			this.contextMenu2.ResumeLayout(false);
			this.contextMenu3.ResumeLayout(false);
			this.contextMenu4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataSet2)).EndInit();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.ResumeLayout(false);
			this.splitContainer3.Panel1.ResumeLayout(false);
			this.splitContainer3.Panel1.PerformLayout();
			this.splitContainer3.Panel2.ResumeLayout(false);
			this.splitContainer3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgAttributes)).EndInit();
			this.tabPage3.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgTableView)).EndInit();
			this.panel4.ResumeLayout(false);
			this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.ContentPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.PerformLayout();
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.toolStripBase64.ResumeLayout(false);
			this.toolStripBase64.PerformLayout();
			this.ResumeLayout(false);

        }
	#endregion
	}

}
