using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Drawing;
using DotNetExtender;
using DotNetExtender.File;

namespace xml {
	[Serializable()] public class Configuration
	{
		/// <summary>
		/// Load accepts only a stored version equal to this constant, which is also the initial
		/// value of version.
		/// </summary>
		private const int ThisVersion = 4; //  新しくプロパティを追加した際にひとつ足してください

		// 読込済みのConfiguration
		protected static   Configuration config = null;

		// 設定ファイルのファイル名
		public  static string     configFileName = "config.xml";	// 設定情報のXMLファイル名

		/// <summary>
		/// A file written by this class carries ThisVersion and passes the check in Load.
		/// </summary>
		public int version = ThisVersion;

		public FormWindowState vwWindowState;					// 前回終了時のフォームの表示状態（通常、最小化、最大化）
		public int             vwAttributeDataGridHeight;		// 属性欄の高さ
		public int             vwTreeViewWidth;					// ツリービューの幅
		public int             vwSourceViewHeight;				// ソースビューの高さ
		public Point           vwMainMenuLocation;				// メニューバーの表示位置（ new Point() と書いたら警告される）
		public Point           vwToolBarMainPosition;			// メインツールバーの表示位置
		public Point           vwToolBarBase64Position;			// Base64ツールバーの表示位置
		public bool            vwShowSelectedNodeOnly;			// 属性欄にノードを単独表示するかどうか
		public bool            vwSourceViewBold;				// ソースビューの全角スペースを太字にするかどうか
		public bool            vwSourceViewSpace;				// ソースビューの半角スペースを表示するかどうか
		public bool            vwSourceViewControl;				// ソースビューのコントロール文字を表示するかどうか
		public bool            vwSourceViewWordWrap;			// ソースビューの行を折り返すかどうか
		public bool            vwEditViewSpace;					// エディットビュー内で、半角スペースを表示するかどうか
		public bool            vwEditViewControl;				// エディットビュー内で、コントロール文字を表示するかどうか
		public FontConfig      vwSourceViewFont;				// ソースビューのフォント
		public FontConfig      vwEditViewFont;					// エディットビューのフォント

		/// <summary>
		/// Filter entries alternate display text and pattern, separated by '|', so the bar count
		/// must stay odd; FilterIndex is 1-based against these pairs.
		/// </summary>
		public string openFileExtFilter 
			= "XML関連（*.xml;*.xsl;*.xhtml;*.html;*.xsd）|*.xml;*.xsl;*.xhtml;*.html;*.xsd"
			+ "|XML files (*.xml)|*.xml"
			+ "|XSLT files (*.xsl)|*.xsl"
			+ "|HTML files (*.html;*.htm)|*.html;*.htm"
			+ "|XHTML files (*.xhtml)|*.xhtml"
			+ "|XSD files (*.xsd)|*.xsd"
			+ "|Text files (*.txt)|*.txt"
			+ "|All files (*.*)|*.*";	// ファイル→開く ダイアログのファイルの種類フィルタ

		public string saveFileExtFilter 
			= "XML files (*.xml)|*.xml"
			+ "|XSLT files (*.xsl)|*.xsl"
			+ "|HTML files (*.html)|*.html"
			+ "|XHTML files (*.xhtml)|*.xhtml"
			+ "|XSD files (*.xsd)|*.xsd"
			+ "|Text files (*.txt)|*.txt"
			+ "|All files (*.*)|*.*";	// ファイル→保存 ダイアログのファイルの種類フィルタ

		/// <summary>
		/// Each entry pairs the name written into the XML declaration with the Windows code page
		/// used to get the Encoding.
		/// </summary>
		public CharSet[]	charSets = new CharSet[] {
			  new CharSet("UTF-8",      65001)
			, new CharSet("UTF-7",      65000)
			, new CharSet("UTF-16",      1200)
			, new CharSet("UTF-16BE",    1201)
			, new CharSet("Shift_JIS",    932)
			, new CharSet("ISO-2022-JP", 50220)
			, new CharSet("EUC-JP",      51932) 
			, new CharSet("ISO-8859-1",  28591)
			, new CharSet("windows-1252",1252)
			, new CharSet("ISO-8859-15", 28605)	
			};  // 文字コードリスト

		/// <summary>
		/// Index into charSets; 4 selects the fifth entry, Shift_JIS. Reordering or shortening the
		/// list changes or invalidates this default.
		/// </summary>
		public int  base64EncodingListIndex = 4;		// encoding listのインデックス

		public bool vwMemoryWindowSize = true;			// ウィンドウのサイズを記憶するか否か
		/// <summary>
		/// Size.Empty means no size has been recorded yet, so the form keeps its designer size.
		/// </summary>
		public Size  vwWindowSize = Size.Empty;			// メインウィンドウのサイズ
		public Point vwWindowLocation = Point.Empty;	// メインウィンドウの左上位置

		// ファイルから開くサブメニューに列挙する最大数
		public StringCollection recentUsedFile  = new StringCollection();
		/// <summary>
		/// Upper bound on recentUsedFile entries listed in the submenu.
		/// </summary>
		public int recentUsedFileCount = 10;

		// 画面設定
		public bool vwTreeView             = true;					// ツリービュー
		public bool vwSourceView           = true;					// ソースビュー
		public bool vwEditView             = true;					// エディットビュー
		public bool vwShowNodeValue        = true;					// ツリービューにおいてノード値も表示するかどうか
		public bool vwShowAttribute        = true;					// 属性欄を表示するかどうか
		public bool vwSourceViewColor      = true;					// ソースビューにシンタックスハイライトを適用するかどうか
		public bool vwSourceViewLine       = true;					// ソースビューの左側にラインを表示するかどうか
		public bool vwSourceViewAutoIndent = true;					// ソースビューのオートインデント機能（強制）
		public bool vwSourceViewStatus     = true;					// ソースビューの右下にカーソル位置(CP)と配置位置(RP)を表示するかどうか
		public bool vwEditViewWordWrap     = true;					// エディットビューのワードラップ
		public bool vwExpandTreeAtLoad     = true;					// ファイルオープン時にツリービューを全て展開する
		/// <summary>
		/// 200 * 1000 = 200000 characters; sources at or above this length get no highlighting.
		/// </summary>
		public int  vwSourceViewColorThresholdLength = 200 * 1000;	// この文字数以上のソースビューにはシンタックスハイライトを行わない
		/// <summary>
		/// Stored as an ARGB int rather than a Color, so it serializes as a plain number; rebuild
		/// with Color.FromArgb.
		/// </summary>
		public int  vwBackColor            = Color.White.ToArgb();	// 背景色
		
		// オプション設定
		public bool opXmlValidation        = true;		// 入力時のXMLバリデーションを行うかどうか
		public bool opFileOutIndent        = true;		// XMLファイル出力時にインデントを行うかどうか
		public bool opReadNode             = true;		// XMLファイルを開くときにノードツリーも生成するかどうか
		public bool opBase64LProtocol      = false;		// BASE64デコード保存をエディタータブ上で開く場合に
		public bool opXmlSchemaValidation  = true;		// バリデーションをXMLスキーマで行うかどうか
		public bool opAutoUpdate           = true;		// 起動時にアップデートチェックを行うかどうか
		public bool opEnableDragDrop       = false;		// DragDropを有効にするかどうか
        public bool opForceSystemTempOnPreview = false; // プレビュー時にシステム標準のテンポラリフォルダを使用するか
		public bool opHandleTagAsText      = true;		// ツリービューにノード ValueにおいてColonで文字列を分割するときにTagとして扱うかどうか
		public int  numIndent              = 2;			// インデントサイズ
		public bool opResolveExtSource     = false;		// 外部参照を解決するかどうか
        public bool opUseSingleQuotation = false;       // プレビュー出力で、属性値を一重引用符で出力するかどうか。
        public bool sendTo = false; // SendToに登録されているか？


		// 外部アプリケーション設定（Decimal,Hex,YMDH,... を格納します）
		public  ArrayList	extNameList = new ArrayList();


		// 以下、検索メニュー用

		// 前回・次回の検索ウィンドウの状態を保持する
		public int     searchMaxSaveCount  = 10;  // 前回・次回の対象を保存しておける最大件数
		/// <summary>
		/// Capped at searchMaxSaveCount entries of history.
		/// </summary>
		public StringCollection    searchKeyString  = new StringCollection();
		public StringCollection    searchReplaceString = new StringCollection();

		public bool    searchRbText = true;  // 検索対象の種類 text
		/// <summary>
		/// Index 0 is exact match, 1 contains, 2 prefix, 3 suffix; it must stay within the combo
		/// box item count.
		/// </summary>
		public int     searchCbCompareMethod = 1; // 比較方法 0…"完全に一致所" 1…"含む" 2…"前方一致" 3…"後方一致"
		public bool    searchRbXPath = false; // 検索対象の種類 XPath

		/// <summary>
		/// Values 0 to 6 map to cbNodeType.SelectedIndex; -1 means search from a single node and is
		/// not a valid index.
		/// </summary>
		public int     searchCbNodeType    = 0;   // 種類：XPath
		// 0…上位ノードから検索；Element、1…Element、2…Text、3…PI、4…Comment、5…Attribute、6…CData、-1…単一ノードから検索
		// cbNodeType.SelectedIndex = 0-6
		public bool    searchCkRoot        = false; //  ドキュメントルート
		public bool    searchCkDistinctCase=true; // 大文字・小文字を区別する（英字の大文字・小文字を区別して検索します）


		/// <summary>
		/// Search history lists follow the same cap as searchKeyString.
		/// </summary>
		public StringCollection  searchExXPath   = new StringCollection(); // XPath
		public StringCollection  searchExKeyString = new StringCollection();
		public StringCollection  searchExReplaceString = new StringCollection();
		public bool    searchExckSearchFromRoot = true; // ルートから
		public bool    searchExCkNTAllName = true;  // （種類：text）「ノード名」に対して
		public bool    searchExCkNTAllValue= true;  // （種類：text）「ノード値」に対して
		public bool    searchExCkNTElementName  = false; // Element - 「ノード名」に対して
		public bool    searchExCkNTElementValue = false; // Element - 「ノード値」に対して
		public bool    searchExCkNTText         = false; // Text	  - 「ノード名」に対して
		public bool    searchExCkNTComment      = false; // Comment - 「ノード名」に対して
		public bool    searchExCkNTAttValue     = false; // Attr	  - 「ノード値」に対して
		public bool    searchExCkNTAttName      = false; // Attr	  - 「ノード名」に対して
		public bool    searchExCkNTCData        = false; // CData   - 「ノード値」に対して
		public bool    searchExCkNTPIKey        = false; // PI	  - 「ノード名」に対して
		public bool    searchExCkNTPIValue      = false; // PI	  - 「ノード値」に対して
		public bool    searchExCkNTDocType      = false; // DocType - 「ノード値」に対して
		public bool    searchExCkXPath          = false; // （種類：XPath）「XPath」に対して
		public bool    searchExCkChildOnly      = false; // （種類：XPath）「下位ノードのみ対象にする」
		public bool    searchExCkSearchConditon = true;  // （種類：XPath）「進行状況などの表示も見つけたノードのみ」
		public bool    searchExCkDistinctCase   = true;  // 大文字・小文字を区別する（英字の大文字・小文字を区別して検索します）
		public int     searchExCbCompareMethod  = 1;     // "完全に一致所" 1…"含む" 2…"前方一致" 3…"後方一致"
		public bool    searchExCkDirectMode     = false; // ダイレクトモード



		// 文字列から検索・置換メニュー
		public StringCollection    searchTextKeyString  = new StringCollection();
		public StringCollection    searchTextReplaceString = new StringCollection();
		public bool   searchTextCkSearchFromRoot = false;  // ルートから
		public bool   searchTextCkDistinctCase   = true;  // 大文字・小文字を区別する（英字の大文字・小文字を区別して検索します）
		public bool   searchTextCkSearchPrevious = false;  // 前方に検索します
		public bool   searchTextCkReplaceSelected= false;  // 選択されているノード値のみ置換する

		// XPath生成メニュー
		public bool xPathCommonNodeExpression = true;	// 共通のノード式を使用する

		// ホームページのURL
		public string homePageURL = "http://www.homepage.example/";


		/// <summary>
		/// Also used as the fallback in Load, so every field initializer below is the effective
		/// default after a version mismatch.
		/// </summary>
		public Configuration()
		{
			// 文字列を持つフィールドが出力エラーを起こさないようにすべてnullにしておく
			vwSourceViewFont.Name	= null;
			// FontConfig is a struct, so these fields exist without allocation; the null Name is
			// the state written when no font has been chosen.
			vwEditViewFont.Name		= null;
		}

		//***********************************************************
		public static Configuration Instance()
		{
			if ( config == null )
			{
				// Load runs once per process; later calls return the same object, so edits made
				// through it are what Save writes out.
				config = Load();
			}
			return config;
		}

		//***********************************************************
		public void Save()
		{
			// 設定情報をファイル保存する

			ConfigurationManager cm = new ConfigurationManager( config, typeof( Configuration ), Configuration.configFileName );

			// Writes the shared static instance, not this object, so calling Save on a separately
			// constructed Configuration still saves the loaded one.
			cm.SaveXml();
		}

		//***********************************************************
		protected static Configuration Load()
		{
			// 設定情報をファイル読み込みし、さらに必要に応じてデフォルト値を与える

			ConfigurationManager cm = new ConfigurationManager( config, typeof( Configuration ), Configuration.configFileName );
			// The cast assumes LoadXml returns a Configuration; c is dereferenced straight after,
			// so a null result would throw.
			Configuration c = (Configuration)cm.LoadXml();

			// Only a stored version equal to ThisVersion is accepted; any other value, including one
			// higher than this build knows, discards every saved setting and starts from field
			// defaults.
			if (c.version == ThisVersion ) {
				// バージョンが期待値だったので、読み込んだ設定を使う

				return c;
			}
			else
			{
				// 仕様変更の際にアップデート後、Configurationファイルを全部デフォルトに戻す

				return new Configuration();
			}
		}

		//***********************************************************
		public struct CharSet
		{
			/// <summary>
			/// Constructor needed because struct field initializers are not allowed; both fields
			/// must be set before use.
			/// </summary>
			public CharSet( string xmlName, int codePage )
			{
				XmlEncodeName = xmlName;
				CodePage      = codePage;
			}

			public string XmlEncodeName;
			public int    CodePage;
		}

		//***********************************************************
		public struct FontConfig
		{
			/// <summary>
			/// Null when unset, as set in the Configuration constructor.
			/// </summary>
			public string    Name;
			public float     Size;
			public FontStyle Style;
		}
	}
}
