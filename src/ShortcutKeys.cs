/*
 * Keeps a singleton table of keyboard shortcuts for the main menu items and applies it to a
 * ToolStrip. Instance loads the stored table and falls back to a fresh one when the stored version
 * differs. It then adds a default shortcut for each listed item name not yet present, so stored
 * entries take precedence over defaults. Shortcuts are stored as Keys member names joined with
 * '+', such as "Control+Shift+V". UpdateShortcuts walks the menu tree, looks up each item by its
 * Name and turns the string back into a Keys value through a name-to-key dictionary built in the
 * constructor.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using DotNetExtender.File;
using DotNetExtender.Text;

namespace xml {
	/// <summary>
	/// ショートカットキーの設定を行うクラス
	/// UIクラスは汎用性を意識していませんが、こちらは多少意識しています。
	/// </summary>
	[Serializable()]
	public class ShortcutKeys {
		/// <summary>設定ファイルのバージョン</summary>
		private const int ThisVersion = 1;
		/// <summary>キーボードのキー選択に使用するコンボボックスに設定する文字列の組み立てで使用します。</summary>
		private Dictionary<string, Keys> keys = new Dictionary<string, Keys>();
		/// <summary>設定ファイル名</summary>
		private const string configFileName = "shortcut.xml";
		/// <summary>シングルトンオブジェクト</summary>
		static private ShortcutKeys config = null;
	
		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ShortcutKeys() {
			// Enum.GetValues returns aliases that share a value, and ToString gives the same name
			// for each of them. The check therefore keeps one entry per name instead of throwing
			// on a duplicate key. Only names that ToString produces can be parsed later.
			foreach (Keys k in Enum.GetValues(typeof(Keys))) {
				if (!keys.ContainsKey(k.ToString())) {
					keys.Add(k.ToString(), k);
				}
			}
			// The root's own name is never compared by Find, which looks only at children.
			mainMenu.name = "mainMenu";
		}
		
		#endregion

		#region プロパティ
		/// <summary>
		/// ファイル名を返します
		/// </summary>
		public string FileName {
			get {
				return ShortcutKeys.configFileName;
			}
		}
		#endregion

		#region メソッド
		#region 初期化
		/// <summary>
		/// デフォルトのショートカットキーを設定します。
		/// </summary>
		private void SetDefault() {
			// Add ignores a name already present at the top level, so these calls only fill in
			// items missing from a loaded table and never change a stored shortcut. Example:
			// AddWithCtrlShift("miPastePrev", Keys.V) stores "Control+Shift+V". AddNone stores
			// "None".
			mainMenu.AddWithCtrl("miCreateNew" , Keys.N);
			mainMenu.AddWithCtrl("miOpen" , Keys.O);
			mainMenu.AddNone("miClose");
			mainMenu.AddWithCtrl("miNewWindow" , Keys.W);
			mainMenu.AddWithCtrl("miSave" , Keys.S);
			mainMenu.AddNone("miSaveAs");
			mainMenu.AddNone("miSaveSourceView");
			mainMenu.AddNone("miPageSetup");
			mainMenu.AddNone("miPrintPrev");
			mainMenu.AddWithCtrl("miPrint" , Keys.P);
			mainMenu.AddNone("miRecentUsedFile");
			mainMenu.AddWithCtrl("miUndo" , Keys.Z);
			mainMenu.AddWithCtrl("miRedo" , Keys.R);
			mainMenu.AddWithCtrl("miCut" , Keys.X);
			mainMenu.AddWithCtrl("miCopy" , Keys.C);
			mainMenu.AddWithCtrl("miPasteNext" , Keys.V);
			mainMenu.AddWithCtrlShift("miPastePrev" , Keys.V);
			mainMenu.AddWithCtrlShift("miPasteBefore" , Keys.B);
			mainMenu.AddWithCtrl("miPasteAfter" , Keys.B);
			mainMenu.AddNone("miDelete");
			mainMenu.AddNone("miCopyXPath");
			mainMenu.AddWithCtrl("miUpdateElement" , Keys.E);
			mainMenu.AddNone("miUpdateDeclaration");
			mainMenu.AddWithAltShift("miInsertElementBefore" , Keys.Insert);
			mainMenu.AddNone("miInsertTextBefore");
			mainMenu.AddNone("miInsertCommentBefore");
			mainMenu.AddNone("miInsertCDATABefore");
			mainMenu.AddNone("miInsertProcessingInstructionBefore");
			// No modifier here: the stored string is just "Insert", as "F8" is for miValidation.
			mainMenu.Add("miInsertElementAfter" , Keys.Insert);
			mainMenu.AddNone("miInsertTextAfter");
			mainMenu.AddNone("miInsertCommentAfter");
			mainMenu.AddNone("miInsertCDATAAfter");
			mainMenu.AddNone("miInsertProcessingInstructionAfter");
			mainMenu.AddWithAlt("miInsertElementNext" , Keys.Insert);
			mainMenu.AddNone("miInsertTextNext");
			mainMenu.AddNone("miInsertCommentNext");
			mainMenu.AddNone("miInsertCDATANext");
			mainMenu.AddNone("miInsertProcessingInstructionNext");
			mainMenu.AddNone("miSyncTreeToSource");
			mainMenu.AddWithCtrl("miSyncSourceToTree" , Keys.F5);
			mainMenu.AddNone("miEncodeBase64");
			mainMenu.AddNone("miEncodeBase64FromFile");
			mainMenu.AddNone("miDecodeBase64");
			mainMenu.AddNone("miDecodeBase64ToFile");
			mainMenu.AddNone("miNormalize");
			mainMenu.AddWithCtrl("miSearch" , Keys.F);
			mainMenu.AddNone("miSearchSourceView");
			mainMenu.AddNone("miTreeView");
			mainMenu.AddNone("miSourceView");
			mainMenu.AddNone("miNodeEditView");
			mainMenu.AddWithCtrlShift("miTabNext" , Keys.N);
			mainMenu.AddWithCtrlShift("miTabPrev" , Keys.P);
			mainMenu.AddNone("miNormalizeFont");
			mainMenu.AddNone("miApplyXslt");
			mainMenu.AddNone("miCreateXsd");
			mainMenu.AddNone("miGenerateSampleXml");
			mainMenu.AddNone("miModeAutoNodeReading");
			mainMenu.AddNone("miModeAutoNodeUpdate");
			mainMenu.AddNone("miFontNodeEditView");
			mainMenu.AddNone("miFontSourceView");
			mainMenu.AddNone("miEditShortcutKeys");
			mainMenu.AddNone("miConfiguration");
			mainMenu.Add("miValidation" , Keys.F8);
			mainMenu.AddNone("miValidationByFile");
			mainMenu.AddNone("miTGrep");
			mainMenu.AddNone("miXGrep");
			mainMenu.AddNone("miHelp");
			mainMenu.AddNone("miHomePage");
			mainMenu.AddNone("miVersion");
			mainMenu.AddNone("miExpandTree");
			mainMenu.AddNone("miCollapseTree");
			mainMenu.AddWithAlt("miSelectTreeView" , Keys.D1);
			mainMenu.AddWithAlt("miSelectNodeEditViewName" , Keys.D2);
			mainMenu.AddWithAlt("miSelectNodeEditViewValue" , Keys.D3);
			mainMenu.AddWithAlt("miSelectNodeEditViewAttribute" , Keys.D4);
			mainMenu.AddWithAlt("miSelectSourceView" , Keys.D5);
			mainMenu.AddWithCtrlShift("miMoveUp" , Keys.Left);
			mainMenu.AddWithCtrlShift("miMoveDown" , Keys.Right);
			mainMenu.AddWithCtrlShift("miMovePrev" , Keys.Up);
			mainMenu.AddWithCtrlShift("miMoveNext" , Keys.Down);
		}
		#endregion

		#region メニューのショートカットのセットと設定ファイルの読み込み
		/// <summary>
		/// ToolStripのショートカットを更新します
		/// </summary>
		/// <param name="root">ToolStrip</param>
		public void UpdateShortcuts(ToolStrip root) {
			// Follows only top-level items whose exact type is ToolStripMenuItem; subclasses and
			// other item kinds are skipped. The top-level items themselves get no shortcut, only
			// their descendants do.
			foreach (ToolStripItem i in root.Items) {
				if ( i.GetType() == typeof(ToolStripMenuItem)) {
					ToolStripMenuItem menu = (ToolStripMenuItem)i;
					UpdateShortcuts(menu);
				}
			}
		}
	
		/// <summary>
		/// ToolStripMenuItemの子のショートカットを更新します
		/// </summary>
		/// <param name="root">ToolStripMenuItem</param>
		private void UpdateShortcuts(ToolStripMenuItem root) {
			// Sets each drop-down item before recursing into its own drop-down, so every depth
			// below the top level is covered.
			foreach (ToolStripItem i in root.DropDownItems) {
				if ( i.GetType() == typeof(ToolStripMenuItem)) {
					ToolStripMenuItem menu = (ToolStripMenuItem)i;
					UpdateShortcut(menu);
					UpdateShortcuts(menu);
				}
			}
		}
	
		/// <summary>
		/// ToolStripMenuItemのショートカットを更新します
		/// </summary>
		/// <param name="menu">ToolStripMenuItem</param>
		private void UpdateShortcut(ToolStripMenuItem menu) {
			// Looks up the item anywhere in the table by its control Name. An item with no entry,
			// or with an empty shortcut string, keeps the Keys.None set on the next line.
			Menu mc = mainMenu.Find(menu.Name);
			menu.ShortcutKeys = Keys.None;
			if (mc != null && mc.shortcut != string.Empty) {
				// The parts are OR-ed together: "Control+Shift+V" gives Keys.Control | Keys.Shift
				// | Keys.V. "None" gives Keys.None, yet the item is still marked to show its
				// shortcut.
				string[] sps = mc.shortcut.Split('+');
				Keys k = Keys.None;
				foreach(string s in sps) {
					// Each part must match a Keys member name. An unknown name such as a
					// misspelled modifier throws ArgumentException, which the caller reports as
					// an invalid shortcut definition.
					Keys part;
					if (!keys.TryGetValue(s, out part)) {
						throw new ArgumentException("不明なキー名です: " + s);
					}
					k = k | part;
				}
				menu.ShortcutKeys = k;
				menu.ShowShortcutKeys = true;
				// Keeps the entry's description in step with the menu's visible text each time
				// shortcuts are applied.
				mc.description = menu.Text;
			}
		}

		/// <summary>
		/// 設定ファイルからショートカットキーを読み込みます。
		/// 既にショートカットファイルにウインドウの要素が追加されている場合は上書きされません。
		/// </summary>
		/// <returns>このクラスのインスタンス</returns>
		protected static ShortcutKeys Load() {
			// A loaded object whose version differs from ThisVersion is dropped in favour of an
			// empty instance, which Instance then fills with defaults.
			ConfigurationManager cm = new ConfigurationManager(config, typeof(ShortcutKeys), configFileName);
			ShortcutKeys loaded = (ShortcutKeys)cm.LoadXml();
			if (loaded.version.Equals(ThisVersion)) {
				return loaded;
			} else {
				return new ShortcutKeys();
			}
		}
		#endregion

		#region 外側のメソッド
		/// <summary>
		/// 設定ファイルを保存します。
		/// </summary>
		public void Save() {
			// Writes under the same file name that Load reads.
			ConfigurationManager cm = new ConfigurationManager(config, typeof(ShortcutKeys), configFileName);
			cm.SaveXml();
		}
		#endregion
		#endregion
		/// <summary>
		/// 設定クラスのインスタンスを作成し返します。
		/// シングルトンですので、何度呼んでも同じインスタンスを返します。
		/// </summary>
		/// <returns>設定クラスのインスタンス</returns>
		public static ShortcutKeys Instance() {
			// The table is built only on the first call; later calls return the same object
			// without reloading.
			if (config == null) {
				config = Load();
				// 全てのメニューアイテムを暫定的にセットする
				config.SetDefault();
			}
			return config;
		}

		#region フィールド
		/// <summary>
		/// Compared with ThisVersion by Load; a table stored with any other version is replaced by
		/// a fresh one.
		/// </summary>
		public int version = ThisVersion;
		/// <summary>
		/// メインメニューの各メニューアイテムに設定されるショートカットキー情報を保持します。
		/// </summary>
		public Menu mainMenu = new Menu();
		#endregion

		/// <summary>
		/// メニューアイテムを保持するクラス
		/// </summary>
		public class Menu {
			/// <summary>メニューアイテムに設定したオブジェクト名です。</summary>
			public string name = "";
			/// <summary>メニューアイテムの表示名です。将来、入力時の補助に使います。</summary>
			public string description = "";
			/// <summary>キーボードショートカットのキーの名前です。</summary>
			public string shortcut = "";
			/// <summary>
			/// 下位のメニュー項目
			/// </summary>
			public List<Menu> child = new List<Menu>();

			/// <summary>
			/// コンストラクタ
			/// </summary>
			public Menu() {
			}

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="name">メニューアイテムの名前</param>
			public Menu(string name) {
				this.name = name;
			}
	
			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="name">メニューアイテムの名前</param>
			/// <param name="shortcut">キーボードショートカットのキーの名前</param>
			public Menu(string name, string shortcut) {
				this.name = name;
				this.shortcut = shortcut;
			}

			/// <summary>
			/// スペシャルキーを組み合わせてmenuにセットします。
			/// </summary>
			/// <param name="name">メニューアイテムの名前</param>
			/// <param name="shortcut">キーボードショートカットのキーの名前</param>
			public void Add(string name, string shortcut) {
				// Duplicates are checked only among direct children, and the first Add for a name
				// wins.
				if (FindFlat(name) == null) {
					child.Add(new Menu(name, shortcut));
				}
			}

			/// <summary>
			/// 単体のKeysオブジェクトをメニューにセットします。
			/// </summary>
			/// <param name="name">メニューアイテムの名前</param>
			/// <param name="key">キーボードショートカットのキー</param>
			public void Add(string name, Keys key) {
				// Stores the key's member name, for example Keys.F8 as "F8".
				Add(name, key.ToString());
			}

			/// <summary>
			/// ショートカットキーは振りません。
			/// </summary>
			/// <param name="name">メニューアイテムの名前</param>
			public void AddNone(string name) {
				Add(name, Keys.None.ToString());
			}

			/// <summary>
			/// Ctrlキーと指定されたキーのショートカットを振ります。
			/// </summary>
			/// <param name="name">メニューアイテムの名前</param>
			/// <param name="key">キーボードショートカットのキー</param>
			public void AddWithCtrl(string name, Keys key) {
				// Modifier names come first and the key last, joined by '+', which is the format
				// UpdateShortcut splits.
				Add(name, Keys.Control.ToString() + "+" + key.ToString());
			}
	
			/// <summary>
			/// Altキーと指定されたキーのショートカットを振ります。
			/// </summary>
			/// <param name="name">メニューアイテムの名前</param>
			/// <param name="key">キーボードショートカットのキー</param>
			public void AddWithAlt(string name, Keys key) {
				Add(name, Keys.Alt.ToString() + "+" + key.ToString());
			}
	
			/// <summary>
			/// Ctrlキー&Shiftキーと指定されたキーのショートカットを振ります。
			/// </summary>
			/// <param name="name">メニューアイテムの名前</param>
			/// <param name="key">キーボードショートカットのキー</param>
			public void AddWithCtrlShift(string name, Keys key) {
				Add(name, Keys.Control.ToString() + "+" + Keys.Shift.ToString() + "+" + key.ToString());
			}
	
			/// <summary>
			/// Ctrlキー&Altキーと指定されたキーのショートカットを振ります。
			/// </summary>
			/// <param name="name">メニューアイテムの名前</param>
			/// <param name="key">キーボードショートカットのキー</param>
			public void AddWithCtrlAlt(string name, Keys key) {
				// Example: Keys.D1 gives "Control+Alt+D1".
				Add(name, Keys.Control.ToString() + "+" + Keys.Alt.ToString() + "+" + key.ToString());
			}
	
			/// <summary>
			/// Altキー&Shiftキーと指定されたキーのショートカットを振ります。
			/// </summary>
			/// <param name="name">メニューアイテムの名前</param>
			/// <param name="key">キーボードショートカットのキー</param>
			public void AddWithAltShift(string name, Keys key) {
				Add(name, Keys.Alt.ToString() + "+" + Keys.Shift.ToString() + "+" + key.ToString());
			}

			/// <summary>
			/// ルートの一つ下のレイヤーで入力された名前のノードを見つけます。
			/// </summary>
			/// <param name="name">検索する名前</param>
			/// <returns>見つからなければnull</returns>
			private Menu FindFlat(string name) {
				// Checks direct children only; Add uses it to skip duplicates.
				foreach (Menu mc in child) {
					if (mc.name == name) {
						return mc;
					}
				}
				return null;
			}

			/// <summary>
			/// このノードまたは子のノードのいずれかで入力された名前のノードを見つけます。
			/// </summary>
			/// <param name="name">検索する名前</param>
			/// <returns>見つからなければnull</returns>
			public Menu Find(string name) {
				// Searches depth-first: each child is compared before its subtree is searched, and
				// the first match in that order is returned. This node's own name is never
				// compared. Example: with children A (whose child is B) and C, Find("C") checks A,
				// then B, then C.
				foreach (Menu mc in child) {
					if (mc.name == name) {
						return mc;
					}
					Menu m = mc.Find(name);
					if (m != null) {
						return m;
					}
				}
				return null;
			}
		}
	}
}
