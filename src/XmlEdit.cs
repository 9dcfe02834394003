namespace xml
{
	using System;

	/// <summary>
	/// XMLドキュメントの編集機能を提供します。
	/// </summary>
	public class XmlEdit
	{
		//変数定義
		#region "変数定義部"

		/// <summary>
		/// 現在編集中のファイル名を取得または設定します。
		/// </summary>
		private string m_sFileName = "";

		/// <summary>
		/// XMLファイルにデフォルトで記述するバージョンの値を取得または設定します。
		/// </summary>
		private string m_sXmlVersion = "1.0";

		/// <summary>
		/// XMLファイルの保存、読み込み時に使用する<see cref="System.Text.Encoding"/>を設定または取得します。
		/// </summary>
		private System.Text.Encoding m_enc = System.Text.Encoding.UTF8;

		/// <summary>
		/// XMLファイルのスキーマチェックをするかどうか指定します。
		/// </summary>
		private bool m_bCheckSchema = true;

		/// <summary>
		///XPath を取得します。
		/// </summary>
		private string xPath = "";

		/// <summary>
		/// BOMを書き出すかどうかを設定または取得します。
		/// </summary>
		private bool m_appendBom = false;

		/// <summary>
		/// 編集状態を記録するイベントレコーダ
		/// </summary>
		private DotNetExtender.Xml.XmlEditRecorder recorder;

		/// <summary>
		/// XMLファイルの書き込み時のインデントスペースの長さを指定します。0の場合、インデントしません。
		/// </summary>
		private int m_indent = 4;

		/// <summary>
		///選択されているノードを取得します。
		/// </summary>
		private System.Xml.XmlNode selectedNode = null;

		/// <summary>
		/// コピー済みのノードを取得します。
		/// </summary>
		private System.Xml.XmlNode m_ndCopy = null;

		/// <summary>
		/// XMLファイル内の改行コードを設定または取得します。
		/// </summary>
		private DotNetExtender.Text.LineFeed m_lineSeparator = new DotNetExtender.Text.LineFeed("\r\n", "CRLF");

		/// <summary>
		/// タグを文字列としてXML表示するかどうかを加工して表示します。
		/// </summary>
		private bool m_handleTagAsText = true;

		/// <summary>
		/// 取得した要素の情報を記録します。
		/// </summary>
		private DotNetExtender.Etc.ObjectRecorder m_objRecorder1 = new DotNetExtender.Etc.ObjectRecorder(10);

		/// <summary>
		/// XPathの生成機能を提供します。
		/// </summary>
		private DotNetExtender.Xml.XPathGenerator m_xpath = new DotNetExtender.Xml.XPathGenerator();

		/// <summary>
		/// 文字列としてXML表示するときに、エントリ参照を外部参照ファイルから解決された実体で置き換えるかどうかを指定をします。
		/// </summary>
		private bool m_resolveEntity = false;

		/// <summary>
		/// シングルクォーテーションを使用するかどうかを指定します。
		/// </summary>
		private bool m_singleQuatation = false;

		/// <summary>
		/// windows-31Jエンコードを読み込んだときに一時的にcsWindows31Jに置き換えて
		/// エラーを回避しているかどうかを保持します。
		/// </summary>
		private bool escapedWindows31J = false;

		#endregion

		#region "メソッド定義部"

		/// <summary>
		/// XmlEditクラスのコンストラクタです。
		/// </summary>
		public XmlEdit()
		{
			// An empty document is created at once so that recorder is never null; the validation
			// flag comes from CheckSchema, which reads m_bCheckSchema (true unless changed),
			// because the property setter itself would touch the recorder that does not exist yet.
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			this.recorder = new DotNetExtender.Xml.XmlEditRecorder(ref doc, this.CheckSchema);
		}

		/// <summary>オブジェクトのパラメータを１つ指定したコンストラクタ</summary>
		///<param name="xpath">
		/// NodeからXPath文字列を生成するためのオブジェクト
		/// </param>
		public XmlEdit(DotNetExtender.Xml.XPathGenerator xpath)
		{
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			this.recorder = new DotNetExtender.Xml.XmlEditRecorder(ref doc, this.CheckSchema);
			// Replaces the default XPathGenerator, so every XPath that GetXPath produces for later
			// edits comes from the supplied generator, and CachingXPath returns this same
			// instance.
			this.m_xpath = xpath;
		}

		/// <summary>
		/// 新しいドキュメントを生成します。
		/// </summary>
		/// <param name="rootTagName">ルートノードの名称</param>
		/// <param name="sVersion">XMLのバージョン</param>
		/// <param name="objCharSet">エンコード文字セットのVOオブジェクト</param>
		/// <param name="sStandAlone">スタンドアロンドキュメント指定値</param>
		/// <param name="prefix">ルートノードのプリフィックス</param>
		/// <param name="uri">ルートノードのネームスペース</param>
		/// <returns>true:OK false:NG</returns>
		public bool CreateNew(string rootTagName, string sVersion, DotNetExtender.VO.CharSetVO objCharSet, string sStandAlone, string prefix, string uri)
		{
			// Builds the new document and recorder in local variables first; the edited document,
			// encoding, file name and selection are only replaced after the declaration and root
			// element were created without an exception, so a rejected name leaves the open
			// document in place.
			try
			{
				// An empty root name is refused with a warning before anything is built, and the
				// current document stays open.
				if (rootTagName.Equals(string.Empty))
				{					
					System.Windows.Forms.MessageBox.Show("ルートノードの名称を入力してください。", "新規作成", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					return false;
				}
				//ドキュメントの作成
				System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();

				//XML宣言の作成
				System.Xml.XmlDeclaration xmlDec = xmlDoc.CreateXmlDeclaration(sVersion, objCharSet.Name, sStandAlone);
				//ドキュメントへのXML宣言の挿入
				xmlDoc.AppendChild(xmlDec);
				// The recorder is created before the root element because the root is built
				// through the recorder's CreateElement, which receives the prefix and namespace
				// URI; the new recorder takes its validation setting from CheckSchema.
				DotNetExtender.Xml.XmlEditRecorder newRecorder = new DotNetExtender.Xml.XmlEditRecorder(ref xmlDoc, this.CheckSchema);
				//doc, nsmgr を登録

				//ルートノードの作成
				System.Xml.XmlElement root = newRecorder.CreateElement(prefix, rootTagName, uri);
				//ドキュメントへの挿入
				xmlDoc.AppendChild(root);
				//ルート名が受け付けられてから、編集中のドキュメントを置き換える
				this.recorder = newRecorder;

				// A negative CodePage means no encoding is named, so m_enc keeps whatever encoding
				// was in use before; for example a CharSetVO with CodePage -1 leaves UTF-8 in
				// place after a fresh instance.
				if (objCharSet.CodePage >= 0)
				{
					this.m_enc = System.Text.Encoding.GetEncoding(objCharSet.CodePage);
				}
				// A new document always starts with CRLF, whatever separator the previously loaded
				// file used.
				this.m_lineSeparator = new DotNetExtender.Text.LineFeed("\r\n", "CRLF");

				// This placeholder is not a path: System.IO.Path.GetDirectoryName returns an empty
				// string for it, so BaseUri returns null until the document is saved under a real
				// file name.
				this.m_sFileName = "新規作成";

				// The root element becomes the selection; the xPath field is not updated, so a
				// later error reselect still uses whatever string SelectNode(string) last
				// accepted.
				this.selectedNode = xmlDoc.DocumentElement;

				// A document built here never carries the substituted encoding name, so
				// serialization must not undo that substitution.
				this.escapedWindows31J = false;
				return true;
			}
			catch (System.Xml.XmlException xe)
			{
                // XmlDocument.CreateXmlDeclaration and CreateElement report bad names or values
                // with XmlException or ArgumentException; both paths show the message and leave
                // the old document untouched.
                System.Windows.Forms.MessageBox.Show(xe.Message, "XML形式エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (ArgumentException ae)
			{
                System.Windows.Forms.MessageBox.Show(ae.Message, "要素作成エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
		}

		/// <summary>
		/// 編集中のファイル名をクリアします。
		/// </summary>
		public void ClearFileName()
		{
			// After clearing, BaseUri returns null, so LoadXmlText passes no base directory to the
			// recorder for resolving relative references.
			this.m_sFileName = "";
		}


		/// <summary>
		/// 編集したデータをファイルに保存します。
		/// </summary>
		/// <param name="sFileName">保存先のファイル名</param>
		/// <param name="storeName">デフォルトのファイル名に設定するかどうか</param>
		/// <param name="lineFeed">改行を挿入するかどうか</param>
		/// <param name="indent">インデントするかどうか</param>
		public void Save(string sFileName, bool storeName, bool lineFeed, bool indent)
		{
			// Reuses the current Encoding, LineSeparator and BOM flag, so saving through this
			// overload writes them back unchanged.
			this.Save(sFileName, storeName, lineFeed, indent, this.Encoding, this.LineSeparator, this.m_appendBom);
		}


		/// <summary>
		/// 編集したデータをファイルに保存します。
		/// </summary>
		/// <param name="sFileName">保存先のファイル名</param>
		/// <param name="storeName">デフォルトのファイル名に設定するかどうか</param>
		/// <param name="lineFeed">改行を挿入するかどうか</param>
		/// <param name="indent">インデントするかどうか</param>
		/// <param name="enc">保存時に使うEncoding</param>
		/// <param name="lineSeparator">保存時に使う改行コード</param>
		/// <param name="appendBOM">BOMを追加するかどうか</param>
		public void Save(string sFileName, bool storeName, bool lineFeed, bool indent, System.Text.Encoding enc, DotNetExtender.Text.LineFeed lineSeparator, bool appendBOM)
        {
            // Indent width is zero unless indenting is asked for, in which case the IndentSpace
            // value is used (4 by default).
            int indentNum = 0;
			if (indent)
			{
				indentNum = this.m_indent;
			}

            // A missing or childless document writes nothing: no file is created and the stored
            // name, encoding, separator and BOM flag stay as they were.
            if (this.recorder.XmlDoc != null && this.recorder.XmlDoc.HasChildNodes)
            {
				//XML宣言のエンコード指定を保存する文字コードに合わせる
				System.Xml.XmlDeclaration dec = this.recorder.XmlDoc.FirstChild as System.Xml.XmlDeclaration;
				// The declaration is rewritten only when the target encoding differs by code page
				// from the current one, and it is changed in the live document, not in a copy; for
				// example current UTF-8 saved as Shift_JIS sets the declaration's encoding to the
				// WebName "shift_jis" before serializing.
				if (dec != null && enc != null && enc.CodePage != this.Encoding.CodePage)
				{
					dec.Encoding = enc.WebName;
				}
                // The text is produced before the null-encoding fallback below; the options are
                // line feeds, indent width, separator, tag-as-text handling, entity resolution,
                // quote style and whether the encoding name was substituted while loading.
                string s = DotNetExtender.Xml.XmlUtility.ConvertXmlNodeToString(this.recorder.XmlDoc, lineFeed, indentNum, lineSeparator.LineSeparator, m_handleTagAsText, m_resolveEntity, true, this.m_singleQuatation, this.escapedWindows31J);
			
				// A null encoding means saving with the current Encoding.
				if (enc == null)
				{
					enc = this.Encoding;
				}

				// Encoding, line separator and BOM are applied by XmlUtility.SaveText while
				// writing the text produced above.
				DotNetExtender.Xml.XmlUtility.SaveText(sFileName, s, enc, lineSeparator, appendBOM);

				// When storeName is false the file is written but FileName keeps pointing at the
				// previous file.
				if (storeName)
				{
					this.m_sFileName = sFileName;
				}

				//BOM、文字コード、改行コードを変数に記録する。
				this.LineSeparator = lineSeparator;
				// The separator, BOM flag and encoding just used become the current ones, so the
				// four-argument Save and GetXmlText use them from now on.
				this.AppendBOM = appendBOM;
				this.Encoding = enc;
			}
			else
			{
				//ドキュメントが空の場合は何もしない
			}
		}

		/// <summary>
		/// 指定したXMLファイルをロードし、文書オブジェクトモデル（DOM）を作成します。
		/// </summary>
		/// <param name="sFileName">ロードするファイルのパス</param>
		/// <param name="resolveExtSource">外部ファイルを参照をするかどうか</param>
		/// <returns>ロードできたかどうか</returns>
		public bool Load(string sFileName, bool resolveExtSource)
		{
			// Parses into a fresh XmlDocument and only at the end wraps it in a new recorder; any
			// exception reaching the outer catch leaves the previously open document and recorder
			// unchanged and returns false.
			try
			{
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();

                // A missing file is reported before any reader is opened.
                if (!System.IO.File.Exists(sFileName))
                {
                    System.Windows.Forms.MessageBox.Show("ファイル[" + sFileName + "]が見つかりません。", "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return false;
                }
                // The substitution flag is cleared before parsing; EscapeWindows31J sets it again
                // only if the retry path below replaces the encoding name.
                this.escapedWindows31J = false;


				//リーダーの設定
				System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
				// Schema validation is on by default and switched off only when CheckSchema is
				// false; the DTD pass further down is also skipped when validation is None.
				settings.ValidationType = System.Xml.ValidationType.Schema;		//スキーマ検証をする
				if (!this.m_bCheckSchema)
				{
					settings.ValidationType = System.Xml.ValidationType.None;	//スキーマ検証しない
				}

				// ValidationHandler turns each validation event into an ApplicationException, so a
				// schema error stops doc.Load and ends up in the ApplicationException catch below.
				settings.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler(this.ValidationHandler);
				// DTDs must be allowed, otherwise a document with a DOCTYPE would fail to parse at
				// all.
				settings.ProhibitDtd = false;		// DTDの読み込み

				//外部参照を解決する/解決しない
				if (!resolveExtSource)
				{
					// With a null resolver the reader does not fetch external DTDs, entities or
					// schemas.
					settings.XmlResolver = null;
				}
				// Validation reads inline schemas and schemas named by xsi:schemaLocation,
				// enforces identity constraints (key, keyref, unique) and accepts xml: attributes
				// without a declaration.
				System.Xml.Schema.XmlSchemaValidationFlags flag = System.Xml.Schema.XmlSchemaValidationFlags.ProcessInlineSchema | 
					System.Xml.Schema.XmlSchemaValidationFlags.ProcessSchemaLocation | 
					System.Xml.Schema.XmlSchemaValidationFlags.ProcessIdentityConstraints | 
					System.Xml.Schema.XmlSchemaValidationFlags.AllowXmlAttributes;
				settings.ValidationFlags = flag;

				// TextEncoding inspects the file; its Encoding is handed to the reader and reused
				// for the retry, and its Encoding, LineSeparator and BOM become this editor's
				// settings once parsing succeeds.
				DotNetExtender.Text.TextEncoding textEncoding = new DotNetExtender.Text.TextEncoding();
				textEncoding.SetFile(sFileName);

				// The parser context passes the detected encoding to XmlReader.Create.
				System.Xml.XmlParserContext context = new System.Xml.XmlParserContext(null, null, null, System.Xml.XmlSpace.None, textEncoding.Encoding);

				//リーダーにパスと、XmlReaderSettingsを指定する
				System.Xml.XmlReader reader = System.Xml.XmlReader.Create(sFileName, settings, context);

				//リーダーでのLoad
				bool escape = false;
				// Kept outside the inner try so the Windows-31J retry and the DTD pass can read
				// the substituted text from memory instead of the file.
				System.IO.StringReader strReader;
				string escapedText = null;
				try
				{
					strReader = null;

					try
					{
						// First attempt: parse straight from the file with the settings above.
						doc.Load(reader);
					}
					catch (System.Xml.XmlException xe)
					{
						// Only a parse failure whose message contains the name Windows-31J
						// triggers the retry; any other XmlException is rethrown and reaches the
						// outer catch.
						if (xe.Message.IndexOf("Windows-31J") >= 0)
						{
							//Windows-31Jで読み込みに失敗した場合は、エンコード名を置き換えて読み込み直す
							string strText;
							// The whole file is read with the detected encoding, the declaration's
							// encoding name is substituted and the text is parsed again from a
							// StringReader with the same settings and context.
							using (System.IO.StreamReader sr = new System.IO.StreamReader(sFileName, textEncoding.Encoding))
							{
								strText = sr.ReadToEnd();
							}
							strText = this.EscapeWindows31J(strText);
							// Remembers that the retry path ran, so the flag set by
							// EscapeWindows31J is kept when the method finishes.
							escape = true;
							escapedText = strText;

							// The file reader is closed before being replaced, since the finally
							// block only closes the last reader assigned.
							reader.Close();
							strReader = new System.IO.StringReader(strText);
							reader = System.Xml.XmlReader.Create(strReader, settings, context);
							doc.Load(reader);
						}
						else
						{
							throw;
						}
					}


					//DTDをパースして文書型宣言とその内容を収集するようにして文書を読み込みます。
					if (doc.DocumentType != null && settings.ValidationType != System.Xml.ValidationType.None)
					{
						//DTD検証
						settings.ValidationType = System.Xml.ValidationType.DTD;
						// A document with a DOCTYPE is parsed a second time with DTD validation
						// instead of schema validation; the earlier reader is closed first and the
						// second Load replaces the content of the same XmlDocument.
						reader.Close();
						// When the encoding name was substituted, the DTD pass must read the
						// substituted text as well, otherwise the file would fail the same way as
						// the first attempt.
						if (escapedWindows31J)
						{
							strReader = new System.IO.StringReader(escapedText);
							reader = System.Xml.XmlReader.Create(strReader, settings, context);
						}
						else
						{
							reader = System.Xml.XmlReader.Create(sFileName, settings, context);
						}
						// Any DTD validation error raises an ApplicationException through
						// ValidationHandler, like a schema error.
						doc.Load(reader);
					}

				}
				catch (System.ApplicationException ae)
				{
					// Validation failures caused by an unreachable web resource or a missing file
					// are tolerated and loading continues with the parsed document; any other
					// validation failure is shown and aborts the load.
					if (ae.InnerException.GetType() != typeof(System.Net.WebException) &&
						ae.InnerException.GetType() != typeof(System.IO.FileNotFoundException))
					{
                        System.Windows.Forms.MessageBox.Show(ae.Message, "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
						return false;
					}
				}
				catch (System.Net.WebException we)
				{
					// An unreachable web resource makes the document reload from the file without
					// a resolver; this reload uses XmlDocument.Load directly, so it runs without
					// the validating settings and without the Windows-31J retry.
					string sMessage = "WEBアクセスに失敗しました。外部参照の解決をスキップして再ロードします。" + System.Environment.NewLine
						+ System.Environment.NewLine + "詳細情報:" + System.Environment.NewLine
						+ we.Message;
					System.Windows.Forms.MessageBox.Show(sMessage, "XmlEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					doc.XmlResolver = null;
					doc.Load(sFileName);
				}
				catch (System.IO.FileNotFoundException fe)
				{
					// A missing referenced file is handled like a web failure: warn, drop the
					// resolver and reload the file without validation settings.
					string message = "外部参照の解決に失敗しました。外部参照の解決をスキップして再ロードします。" + System.Environment.NewLine 
						+ System.Environment.NewLine + "詳細情報:" + System.Environment.NewLine
						+ fe.Message;
					System.Windows.Forms.MessageBox.Show(message, "XmlEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					doc.XmlResolver = null;
					doc.Load(sFileName);
				}
				finally
				{
					// Closes whichever reader was assigned last; the fallback reloads above read
					// the file through XmlDocument.Load and do not use it.
					reader.Close();
				}

				// Encoding, line separator and BOM are taken from the file inspection so that a
				// later Save writes the file back in the same form.
				this.Encoding = textEncoding.Encoding;
				this.LineSeparator = textEncoding.LineSeparator;
				this.AppendBOM = textEncoding.BOM;

				//XML宣言にエンコードの指定があればそれを使う
				if (doc.FirstChild.NodeType == System.Xml.XmlNodeType.XmlDeclaration)
				{
					// An encoding named in the declaration overrides the detected one; for example
					// a file detected as UTF-8 whose declaration says Shift_JIS gets the Shift_JIS
					// encoding.
					System.Xml.XmlDeclaration dec = (System.Xml.XmlDeclaration)doc.FirstChild;
					if (dec.Encoding != "")
					{
						this.Encoding = System.Text.Encoding.GetEncoding(dec.Encoding);
					}
				}

				// The file name and the new recorder are only set after parsing succeeded, so
				// BaseUri and XmlDoc change together.
				this.m_sFileName = sFileName;

				// The new recorder takes its validation setting from CheckSchema, as in the
				// constructors.
				this.recorder = new DotNetExtender.Xml.XmlEditRecorder(ref doc, this.CheckSchema);
				//doc, nsmgr を登録

				//ドキュメント要素を選択状態にしておく
				this.selectedNode = doc.DocumentElement;

				// Without the retry path the flag is cleared, so the declaration is written back
				// as it was read.
				if (!escape)
				{
					this.escapedWindows31J = false;
				}
				return true;
			}
			catch (System.Exception oe)
			{
                System.Windows.Forms.MessageBox.Show(oe.Message, "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
		}

		/// <summary>
		/// スキーマの検証エラーの処理をします。
		/// </summary>
		/// <param name="sender">オブジェクト</param>
		/// <param name="args">スキーマ検証の例外情報</param>
		public void ValidationHandler(object sender, System.Xml.Schema.ValidationEventArgs args)
		{
			try
			{
				// Rethrowing inside a try lets the catch clauses sort the exception by type; both
				// schema types are wrapped in ApplicationException with the original as
				// InnerException, which the edit methods test to choose the message title.
				// Severity is not checked, so warnings stop the load just as errors do.
				throw args.Exception;
			}
			catch (System.Xml.Schema.XmlSchemaValidationException sve)
			{
				// XmlSchemaValidationException derives from XmlSchemaException, so it must be
				// caught first; both cases produce the same wrapper.
				throw new System.ApplicationException(sve.Message, sve);
			}
			catch (System.Xml.Schema.XmlSchemaException se)
			{
				throw new System.ApplicationException(se.Message, se);
			}
		}

		/// <summary>
		/// windows-31Jをcsに置き換える
		/// </summary>
		private string EscapeWindows31J(string s)
		{
			// The flag is reset on every call, so it describes only the text most recently passed
			// in.
			escapedWindows31J = false;

			// The first "?>" marks the end of the XML declaration; the name must appear after the
			// first character and before that mark to count as the declared encoding.
			int escapeIndex = s.IndexOf("?>");
			if (escapeIndex > 0)
			{
				int windows31Jindex = s.IndexOf("Windows-31J");
				// For example "<?xml version=\"1.0\" encoding=\"Windows-31J\"?><a/>" has the name
				// inside the declaration, so it becomes encoding="csWindows31J" and the flag is
				// set; the match is case-sensitive, and once it matches String.Replace substitutes
				// every occurrence in the text, not only the one in the declaration.
				if (windows31Jindex > 0 && windows31Jindex < escapeIndex)
				{
					s = s.Replace("Windows-31J", "csWindows31J");
					this.escapedWindows31J = true;
				}
			}

			return s;
		}

		/// <summary>
		/// XML文字列を読み込みます。
		/// </summary>
		/// <param name="xmlText">読み込むXML文字列</param>
		/// <param name="resolveExtSource">外部ファイルを参照をするかどうか</param>
		/// <returns>読み込めたかどうか</returns>
		public bool LoadXmlText(string xmlText, bool resolveExtSource)
		{
			try
			{
				try
				{
					// The text is checked for the Windows-31J name before parsing, so the flag
					// sent to later serialization describes this text.
					xmlText = this.EscapeWindows31J(xmlText);
					
					// A URL resolver is set on the current document before the recorder re-parses
					// the text, so external references are resolved unless the fallback below
					// removes it.
					System.Xml.XmlUrlResolver xmlResolver = new System.Xml.XmlUrlResolver();
					this.recorder.XmlDoc.XmlResolver = xmlResolver;
					// The recorder replaces the document content using the current Encoding, the
					// CheckSchema setting, the resolve flag and the file's directory as base;
					// unlike Load, the recorder itself is not replaced, so its edit history
					// continues.
					this.recorder.UpdateDocument(xmlText, this.Encoding, this.m_bCheckSchema, resolveExtSource, this.BaseUri);
				}
				catch (System.Net.WebException we)
				{
					string sMessage = "WEBアクセスに失敗しました。外部参照の解決をスキップして再ロードします。" + System.Environment.NewLine
						+ System.Environment.NewLine + "詳細情報:" + System.Environment.NewLine
						+ we.Message;
						
					System.Windows.Forms.MessageBox.Show(sMessage, "XmlEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					// A web failure while resolving leads to one retry with no resolver; an
					// exception from the retry reaches the outer catches.
					this.recorder.XmlDoc.XmlResolver = null;
					this.recorder.UpdateDocument(xmlText, this.Encoding, this.m_bCheckSchema, resolveExtSource, this.BaseUri);
				}
				catch (System.IO.FileNotFoundException fe)
				{
					string message = "外部参照の解決に失敗しました。外部参照の解決をスキップして再ロードします。" + System.Environment.NewLine 
						+ System.Environment.NewLine + "詳細情報:" + System.Environment.NewLine
						+ fe.Message;
					System.Windows.Forms.MessageBox.Show(message, "XmlEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					// A missing referenced file gets the same single retry without a resolver.
					this.recorder.XmlDoc.XmlResolver = null;
					this.recorder.UpdateDocument(xmlText, this.Encoding, this.m_bCheckSchema, resolveExtSource, this.BaseUri);
				}
				catch (System.ApplicationException ae)
				{
	                // A validation failure is only shown; execution continues and the method still
	                // returns true with whatever document the recorder now holds.
	                System.Windows.Forms.MessageBox.Show(ae.Message, "XmlEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}


				System.Xml.XmlDocument doc = this.recorder.XmlDoc;
	            // Encoding can be null after UpdateDeclaration with a negative code page; UTF-8 is
	            // used then.
	            if (Encoding == null)
	            {
	                Encoding = System.Text.Encoding.UTF8;
	            }
				// As in Load, an encoding named in the declaration overrides the current one.
				if(doc.FirstChild.NodeType == System.Xml.XmlNodeType.XmlDeclaration)
				{
					System.Xml.XmlDeclaration dec = (System.Xml.XmlDeclaration)doc.FirstChild;
					if(dec.Encoding != "")
					{
						this.Encoding = System.Text.Encoding.GetEncoding(dec.Encoding);
					}
				}
				// A null separator falls back to CRLF so GetXmlText and Save have one to use.
				if(this.LineSeparator == null)
				{
					this.LineSeparator = new DotNetExtender.Text.LineFeed("\r\n", "CRLF");
				}

				return true;
			}
			catch (System.Xml.XmlException xe)
			{
                System.Windows.Forms.MessageBox.Show(xe.Message, "XML形式エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.IO.FileNotFoundException fnfe)
			{
                System.Windows.Forms.MessageBox.Show(fnfe.Message, "読み込みエラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.Xml.Schema.XmlSchemaException se)
			{
                System.Windows.Forms.MessageBox.Show(se.Message, "XML Validationエラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.Net.WebException wex)
			{
				// Reselects the node from the last XPath given to SelectNode(string) before
				// reporting the error.
				this.SelectNode(this.xPath);
                System.Windows.Forms.MessageBox.Show(wex.Message, "XML Validationエラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.ArgumentException arge)
			{
                System.Windows.Forms.MessageBox.Show(arge.Message, "編集エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.InvalidCastException ice)
			{
                System.Windows.Forms.MessageBox.Show(ice.Message, "XML形式エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
		}

		/// <summary>
		/// 読み込んでいるドキュメントを破棄します。
		/// </summary>
		public void Unload()
		{
			// The old document is emptied and a new empty document with a new recorder takes its
			// place; selectedNode and the copied node are left as they are, and FileName is
			// cleared so BaseUri becomes null.
			this.recorder.XmlDoc.RemoveAll();
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			this.recorder = new DotNetExtender.Xml.XmlEditRecorder(ref doc, this.CheckSchema);
			//doc, nsmgr を登録
			this.FileName = "";
		}

		/// <summary>
		/// 選択されているノードの要素を更新する
		/// ノードの名称はそのまま変更しない
		/// </summary>
		/// <param name="localName">設定する要素名</param>
		/// <param name="text">設定する値</param>
		/// <param name="attribute">設定する属性値</param>
		/// <param name="prefix">プレフィックス</param>
		/// <param name="uri">ネームスペース</param>
		/// <returns>true:OK false:NG</returns>
		public bool UpdateElement(string localName, string text, System.Data.DataTable attribute, string prefix, string uri)
		{
			// XmlNode names cannot be changed in the DOM, so the element is rebuilt: a new element
			// with the given name, text and attributes is created and the recorder puts it in
			// place of the selected node.
			try
			{
				//更新対象ノードがそもそも選ばれていない
				if (this.selectedNode == null)
				{
					System.Windows.Forms.MessageBox.Show("編集対象のノードが選択されていません。", "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					return false;
				}

				// A prefix needs a non-empty namespace URI; the combination prefix with empty URI
				// is refused before anything is built.
				if (prefix != string.Empty)
				{
					if (uri == string.Empty)
					{
						System.Windows.Forms.MessageBox.Show("空の名前空間でプリフィックスを使用できません。", "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
						return false;
					}
				}

				System.Xml.XmlDocument xmlDoc = this.recorder.XmlDoc;

				// The local xPath hides the field of the same name; the field is only read again
				// in the error path below.
				string xPath = this.GetXPath();

				// The node is looked up again in the recorder's document through its namespace
				// manager; if nothing matches, foundNode is null and the NullReferenceException
				// catch returns false without a message.
				System.Xml.XmlNode foundNode = xmlDoc.SelectSingleNode(xPath, this.recorder.NamespaceManager);

				System.Xml.XmlNode newElement;

				System.Xml.XmlNodeList ndlist;

				// Only elements can be updated here; any other node type returns false.
				switch (foundNode.NodeType)
				{
					case System.Xml.XmlNodeType.Element:
						// The new element is built through the recorder so that the prefix and
						// namespace URI are applied there.
						newElement = this.recorder.CreateElement(prefix, localName, uri);

						ndlist = foundNode.ChildNodes;
						// The text goes in first, as plain text or parsed markup depending on
						// HandleTagAsText.
						this.InsertIntoElement((System.Xml.XmlElement)newElement, text);

						if (this.HandleTagAsText)
						{
							if (ndlist.Count > 0)
							{
								// Old children are copied unless the only child is a single text
								// node, which the new text replaces; for example <a>hi</a> updated
								// with "yo" becomes <a>yo</a>, while <a>x<b/></a> updated with "y"
								// gets a text node y followed by clones of x and <b/>. When
								// HandleTagAsText is false no old children are copied.
								if (ndlist.Count != 1 || ndlist[0].NodeType != System.Xml.XmlNodeType.Text)
								{
									for (int i = 0; i < ndlist.Count; i++)
									{
										newElement.AppendChild(ndlist[i].Clone());
									}
								}
							}
						}
						//属性の追加
						this.AddAttribute(newElement, attribute);

						// The recorder swaps the rebuilt element in at the old XPath, and the node
						// it returns becomes the selection.
						newElement = this.recorder.UpdateNode(newElement, xPath);

						this.selectedNode = newElement;

						break;

					default:
						return false;
				}

				return true;
			}
			catch (System.Xml.XmlException xe)
			{
                System.Windows.Forms.MessageBox.Show(xe.Message, "XML形式エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.Xml.Xsl.XsltException xslte)
			{
                System.Windows.Forms.MessageBox.Show(xslte.Message, "XSLT例外", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.ApplicationException oe)
			{
				// this.xPath is the field, the last XPath accepted by SelectNode(string), not the
				// local XPath of the node being edited.
				this.SelectNode(this.xPath);
				if (oe.InnerException is System.Xml.Schema.XmlSchemaException)
				{
                    System.Windows.Forms.MessageBox.Show(oe.Message, "XML検証エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				else
				{
                    System.Windows.Forms.MessageBox.Show(oe.Message, "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				return false;
			}
			catch (System.NullReferenceException)
			{
				return false;
			}
			catch (System.ArgumentException ae)
			{
                System.Windows.Forms.MessageBox.Show(ae.Message, "要素更新エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.Xml.XPath.XPathException xpathe)
			{
                System.Windows.Forms.MessageBox.Show(xpathe.Message, "XPathエラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.InvalidOperationException ioe)
			{
                System.Windows.Forms.MessageBox.Show(ioe.Message, "無効な操作", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
		}

		/// <summary>
		/// 選択されているノードの要素を更新する
		/// </summary>
		/// <param name="localName">設定する名称</param>
		/// <param name="text">設定する値</param>
		/// <param name="xmlAtts">設定する属性値</param>
		/// <param name="prefix">プレフィックス</param>
		/// <param name="uri">ネームスペース</param>
		/// <returns>true:OK false:NG</returns>
		public bool UpdateElement(string localName, string text, System.Xml.XmlAttributeCollection xmlAtts, string prefix, string uri)
		{
			// Same rebuild as the DataTable overload, but attributes are copied from an
			// XmlAttributeCollection, and a non-element selection returns true without changing
			// anything.
			try
			{
				//更新対象ノードがそもそも選ばれていない
				if (this.selectedNode == null)
				{
					System.Windows.Forms.MessageBox.Show("編集対象のノードが選択されていません。", "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					return false;
				}

				if (prefix != string.Empty)
				{
					if (uri == string.Empty)
					{
						System.Windows.Forms.MessageBox.Show("空の名前空間でプリフィックスを使用できません。", "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
						return false;
					}
				}

				System.Xml.XmlDocument xmlDoc = this.recorder.XmlDoc;

				string xPath = this.GetXPath();

				// If the XPath matches no node, the NullReferenceException catch returns false
				// without a message.
				System.Xml.XmlNode foundNode = xmlDoc.SelectSingleNode(xPath, this.recorder.NamespaceManager);

				System.Xml.XmlNode newElement;

				System.Xml.XmlNodeList ndlist;
				switch (foundNode.NodeType)
				{
					case System.Xml.XmlNodeType.Element:
						newElement = this.recorder.CreateElement(prefix, localName, uri);

						ndlist = foundNode.ChildNodes;
						this.InsertIntoElement((System.Xml.XmlElement)newElement, text);

						if (this.HandleTagAsText)
						{
							if (ndlist.Count > 0)
							{
								// Same rule as the other overload: a lone text child is replaced
								// by the new text, any other children are cloned after it when
								// HandleTagAsText is true.
								if (ndlist.Count != 1 || ndlist[0].NodeType != System.Xml.XmlNodeType.Text)
								{
									for (int i = 0; i < ndlist.Count; i++)
									{
										newElement.AppendChild(ndlist[i].Clone());
									}
								}
							}
						}
						//属性の追加
						this.UpdateAttribute(newElement, xmlAtts);

						newElement = this.recorder.UpdateNode(newElement, xPath);

						this.selectedNode = newElement;

						break;

					default:
						break;
				}
				return true;
			}
			catch (System.Xml.XmlException xe)
			{
                System.Windows.Forms.MessageBox.Show(xe.Message, "XML形式エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.Xml.Xsl.XsltException xslte)
			{
                System.Windows.Forms.MessageBox.Show(xslte.Message, "XSLT例外", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.ApplicationException oe)
			{
				this.SelectNode(this.xPath);
				if (oe.InnerException is System.Xml.Schema.XmlSchemaException)
				{
                    System.Windows.Forms.MessageBox.Show(oe.Message, "XML検証エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				else
				{
                    System.Windows.Forms.MessageBox.Show(oe.Message, "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				return false;
			}
			catch (System.NullReferenceException)
			{
				return false;
			}
			catch (System.ArgumentException ae)
			{
                System.Windows.Forms.MessageBox.Show(ae.Message, "要素更新エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.Xml.XPath.XPathException xpathe)
			{
                System.Windows.Forms.MessageBox.Show(xpathe.Message, "XPathエラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.InvalidOperationException ioe)
			{
                System.Windows.Forms.MessageBox.Show(ioe.Message, "無効な操作", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
		}

		/// <summary>
		/// 選択されているノードのタグ名称名称を更新する
		/// </summary>
		/// <param name="localName">名称</param>
		/// <param name="prefix">プレフィックス</param>
		/// <param name="uri">ネームスペース</param>
		/// <returns>true:OK false:NG</returns>
		public bool UpdateTagName(string localName, string prefix, string uri)
		{
			// Renames the selected element: a new element with the new name receives clones of
			// every child, whatever HandleTagAsText says, and copies of all attributes, then
			// replaces the old one through the recorder.
			try
			{
				//更新対象ノードがそもそも選ばれていない
				if (this.selectedNode == null)
				{
					System.Windows.Forms.MessageBox.Show("編集対象のノードが選択されていません。", "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					return false;
				}

				System.Xml.XmlDocument xmlDoc = this.recorder.XmlDoc;

				string xPath = this.GetXPath();

				// A missing match leaves foundNode null and ends in the silent
				// NullReferenceException catch.
				System.Xml.XmlNode foundNode = xmlDoc.SelectSingleNode(xPath, this.recorder.NamespaceManager);

				System.Xml.XmlNode newElement;

				switch (foundNode.NodeType)
				{
					case System.Xml.XmlNodeType.Element:
						newElement = this.recorder.CreateElement(prefix, localName, uri);

						System.Xml.XmlNodeList ndlist = foundNode.ChildNodes;
						if (ndlist.Count > 0)
						{
							for (int i = 0; i < ndlist.Count; i++)
							{
								newElement.AppendChild(ndlist[i].Clone());
							}
						}

						//属性の追加
						this.UpdateAttribute(newElement, foundNode.Attributes);

						newElement = this.recorder.UpdateNode(newElement, xPath);

						// The renamed element returned by the recorder becomes the selection,
						// since the old node is no longer the one in the document.
						this.selectedNode = newElement;

						break;

					default:
						break;
				}

				return true;
			}
			catch (System.Xml.XmlException xe)
			{
                System.Windows.Forms.MessageBox.Show(xe.Message, "XML形式エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.Xml.Xsl.XsltException xslte)
			{
                System.Windows.Forms.MessageBox.Show(xslte.Message, "XSLT例外", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.ApplicationException oe)
			{
				this.SelectNode(this.xPath);
				if (oe.InnerException is System.Xml.Schema.XmlSchemaException)
				{
                    System.Windows.Forms.MessageBox.Show(oe.Message, "XML検証エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				else
				{
                    System.Windows.Forms.MessageBox.Show(oe.Message, "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				return false;
			}
			catch (System.NullReferenceException)
			{
				return false;
			}
			catch (System.ArgumentException ae)
			{
                System.Windows.Forms.MessageBox.Show(ae.Message, "要素更新エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.Xml.XPath.XPathException xpathe)
			{
                System.Windows.Forms.MessageBox.Show(xpathe.Message, "XPathエラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.InvalidOperationException ioe)
			{
                System.Windows.Forms.MessageBox.Show(ioe.Message, "無効な操作", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
		}

		/// <summary>
		/// 選択されているテキストノードの値を更新する（タグ内ではない）
		/// </summary>
		/// <param name="text">設定する値</param>
		/// <returns>OK:true NG:false</returns>
		public bool UpdateText(string text)
		{
			// Nothing here catches exceptions, so errors from GetXPath or the recorder reach the
			// caller; the result is true only when UpdateChildText returns a node.
			if (this.selectedNode == null)
			{
				System.Windows.Forms.MessageBox.Show("編集対象のノードが選択されていません。", "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}

			System.Xml.XmlDocument xmlDoc = this.recorder.XmlDoc;

			string xPath = this.GetXPath();

			if (this.recorder.UpdateChildText(text, xPath) != null)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 選択されているテキストノードの値を更新する（タグ内ではない）
		/// </summary>
		/// <param name="text">設定する値</param>
		/// <returns>OK:true except:false</returns>
		public bool UpdateTextEx(string text)
		{
			// Unlike UpdateText, the recorder's return value is ignored: any run without an XPath
			// or argument exception returns true.
			try
			{
				if (this.selectedNode == null)
				{
					System.Windows.Forms.MessageBox.Show("編集対象のノードが選択されていません。", "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					return false;
				}

				System.Xml.XmlDocument xmlDoc = this.recorder.XmlDoc;

				string xPath = this.GetXPath();

				this.recorder.UpdateChildText(text, xPath);

				return true;
			}
			catch (System.Xml.XPath.XPathException xpathe)
			{
                System.Windows.Forms.MessageBox.Show(xpathe.Message, "XPathエラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.ArgumentException ae)
			{
                System.Windows.Forms.MessageBox.Show(ae.Message, "要素更新エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
		}

		/// <summary>
		/// 属性が等しいかどうか比較する
		/// </summary>
		/// <param name="ndSelected">比較対象のノード</param>
		/// <param name="tbData">比較したい属性のデータテーブル</param>
		/// <returns>成功:true 失敗:false</returns>
		private bool IsAttributeEquals(System.Xml.XmlNode ndSelected, System.Data.DataTable tbData)
		{
			// Compares by position: counts must match and each row's name (column 0) and value
			// (column 1) must equal the attribute at the same index, so rows (a,1),(b,2) against
			// b="2" a="1" give false; a null table also gives false.
			if (tbData != null)
			{
				System.Xml.XmlDocument doc = ndSelected.OwnerDocument;

				System.Xml.XmlAttributeCollection xmlAtts = ndSelected.Attributes;

				if (tbData.Rows.Count != xmlAtts.Count)
				{
					return false;
				}
				for (int i = 0; i < tbData.Rows.Count; i++)
				{
					if (xmlAtts[i].Name != tbData.Rows[i][0].ToString())
					{
						return false;
					}
					if (xmlAtts[i].Value != tbData.Rows[i][1].ToString())
					{
						return false;
					}
				}
				return true;
			}
			return false;
		}


		/// <summary>
		/// 属性を更新する
		/// </summary>
		/// <param name="ndSelected">属性を更新するノード</param>
		/// <param name="tbData">属性のデータテーブル</param>
		/// <returns>成功：true 失敗：false</returns>
		private bool UpdateAttribute(System.Xml.XmlNode ndSelected, System.Data.DataTable tbData)
		{
			// A null table leaves the node's attributes untouched and returns false; otherwise all
			// existing attributes are dropped before the rows are added.
			if (tbData != null)
			{
				ndSelected.Attributes.RemoveAll();

				return this.AddAttribute(ndSelected, tbData);
			}
			return false;
		}


		/// <summary>
		/// 属性を追加する
		/// </summary>
		/// <param name="ndSelected">属性を更新するノード</param>
		/// <param name="tbData">属性のデータテーブル</param>
		/// <returns>成功：true 失敗：false</returns>
		private bool AddAttribute(System.Xml.XmlNode ndSelected, System.Data.DataTable tbData)
		{
			if (tbData != null)
			{
				// Attributes are created by the node's own document, because
				// XmlAttributeCollection rejects attributes owned by another document.
				System.Xml.XmlDocument doc = ndSelected.OwnerDocument;

				for (int i = 0; i < tbData.Rows.Count; i++)
				{
					// Column 0 is taken as the qualified attribute name and column 1 as its value,
					// converted with ToString.
					System.Xml.XmlAttribute xmlAtt = doc.CreateAttribute(tbData.Rows[i][0].ToString());
					xmlAtt.Value = tbData.Rows[i][1].ToString();

					// Only prefixed namespace declarations are checked: a row ("xmlns:p", "")
					// throws ArgumentException, while ("xmlns", "") is accepted; rows appended
					// before the throw stay on the node.
					if (xmlAtt.Name.StartsWith("xmlns:"))
					{
						if (xmlAtt.Value == string.Empty)
						{
							throw new ArgumentException("空の名前空間でプリフィックスを使用できません");
						}
					}
					// Append replaces an attribute of the same name already on the node, so when
					// two rows share a name the later row wins.
					ndSelected.Attributes.Append(xmlAtt);
				}
				return true;
			}
			return false;
		}


		/// <summary>
		/// 属性を更新する
		/// </summary>
		/// <param name="ndSelected">属性を更新するノード</param>
		/// <param name="xmlAtts">属性を設定する属性コレクション</param>
		/// <returns>成功：true 失敗：false</returns>
		private bool UpdateAttribute(System.Xml.XmlNode ndSelected, System.Xml.XmlAttributeCollection xmlAtts)
		{
			try
			{
				// A null collection leaves the node unchanged and returns true, unlike the
				// DataTable overload, which returns false.
				if (xmlAtts != null)
				{
					System.Xml.XmlDocument doc = ndSelected.OwnerDocument;

					//** 既存の属性が存在すれば、それを削除する
					ndSelected.Attributes.RemoveAll();

					// The collection is copied into a two-column table of name and value so the
					// DataTable overload can do the removal and re-adding.
					System.Data.DataTable tb = new System.Data.DataTable();
					tb.Columns.Add("属性名", typeof(string));
					tb.Columns.Add("属性値", typeof(string));

					for (int i = 0; i < xmlAtts.Count; i++)
					{
						tb.Rows.Add(tb.NewRow());
						tb.Rows[i][0] = xmlAtts.Item(i).Name;
						tb.Rows[i][1] = xmlAtts.Item(i).Value;
					}

					// The DataTable overload removes attributes again and then appends each row.
					return this.UpdateAttribute(ndSelected, tb);
				}
				return true;
			}
			catch (InvalidOperationException)
			{
				// An InvalidOperationException while copying ends in false without a message.
				return false;
			}
		}

		/// <summary>
		/// 選択されているプロセッシングノードの値を更新する
		/// </summary>
		/// <param name="text">設定する値</param>
		/// <returns>true:OK false:NG</returns>
		public bool UpdateValue(string text)
		{
			if (this.selectedNode == null)
			{
				System.Windows.Forms.MessageBox.Show("編集対象のノードが選択されていません。", "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}

			// Only non-element nodes such as text, comments or attributes have a value updated
			// here; an element selection returns false without a message.
			if (this.selectedNode.NodeType != System.Xml.XmlNodeType.Element)
			{
				string xPath = this.GetXPath();

				try
				{
					// The recorder finds the node by XPath and sets its value; the selection keeps
					// pointing at the same node object.
					this.recorder.UpdateValue(text, xPath);
				}
				catch (System.ArgumentException ae)
				{
                    System.Windows.Forms.MessageBox.Show(ae.Message, "要素更新エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					return false;
				}
				catch (System.NullReferenceException nr)
				{
                    System.Windows.Forms.MessageBox.Show(nr.Message, "要素更新エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					return false;
				}

				return true;
			}
			return false;
		}

		/// <summary>
		/// 選択されているプロセッシングノードの値を更新する
		/// </summary>
		/// <param name="target">設定するターゲット</param>
		/// <param name="data">設定する値</param>
		/// <returns>true:OK false:NG</returns>
		public bool UpdateProcessingInstruction(string target, string data)
		{
			try
			{
				//更新対象ノードがそもそも選ばれていない
				if (this.selectedNode == null)
				{
					System.Windows.Forms.MessageBox.Show("編集対象のノードが選択されていません。", "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					return false;
				}	
				// Only a selected processing instruction is updated; the recorder returns the
				// replacement node, which becomes the selection so later XPaths refer to the node
				// now in the document.
				if (this.selectedNode.NodeType == System.Xml.XmlNodeType.ProcessingInstruction)
				{
					System.Xml.XmlNode newNode = this.recorder.UpdateProcessingInstruction(target, data, this.GetXPath());
					if (newNode != null)
					{
						this.selectedNode = newNode;
						return true;
					}
				}
				return false;
			}
			catch (ArgumentException ae)
			{
                System.Windows.Forms.MessageBox.Show(ae.Message, "処理命令更新エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.ApplicationException oe)
			{
				this.SelectNode(this.xPath);
				if (oe.InnerException is System.Xml.Schema.XmlSchemaException)
				{
                    System.Windows.Forms.MessageBox.Show(oe.Message, "XML検証エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				else
				{
                    System.Windows.Forms.MessageBox.Show(oe.Message, "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				return false;
			}
			catch (System.NullReferenceException nr)
			{
                System.Windows.Forms.MessageBox.Show(nr.Message, "処理命令更新エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
		}

		/// <summary>
		/// 選択されているタイプノードの値を更新する
		/// </summary>
		/// <param name="name">設定する名称</param>
		/// <param name="internalSubsets">内部属性</param>
		/// <returns>true:OK false:NG</returns>
		public bool UpdateDocumentType(string name, string internalSubsets)
		{
			try
			{
				//更新対象ノードがそもそも選ばれていない
				if (this.selectedNode == null)
				{
					System.Windows.Forms.MessageBox.Show("編集対象のノードが選択されていません。", "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					return false;
				}

				// Only a selected DocumentType is updated; the recorder locates the document type
				// itself, so no XPath is passed, and the node it returns becomes the selection.
				if (this.selectedNode.NodeType == System.Xml.XmlNodeType.DocumentType)
				{
					System.Xml.XmlNode newNode = this.recorder.UpdateDocumentType(name, internalSubsets);

					if (newNode != null)
					{
						this.selectedNode = newNode;
						return true;
					}
				}
				return false;
			}
			catch (System.ApplicationException oe)
			{
				this.SelectNode(this.xPath);
				if (oe.InnerException is System.Xml.Schema.XmlSchemaException)
				{
                    System.Windows.Forms.MessageBox.Show(oe.Message, "XML検証エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				else
				{
                    System.Windows.Forms.MessageBox.Show(oe.Message, "DTD更新エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				return false;
			}
			catch (System.ArgumentException ae)
			{
                System.Windows.Forms.MessageBox.Show(ae.Message, "DTD更新エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.Xml.XmlException xe)
			{
                System.Windows.Forms.MessageBox.Show(xe.Message, "DTD更新エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.NullReferenceException nre)
			{
                System.Windows.Forms.MessageBox.Show(nre.Message, "DTD更新エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
		}

		/// <summary>
		/// XML宣言ノードの値を更新する
		/// </summary>
		/// <param name="sVersion">XMLのバージョン番号</param>
		/// <param name="objCharSet">文字コードセットのVOオブジェクト</param>
		/// <param name="sStandAlone">スタンドアロンドキュメント指定</param>
		/// <returns>true:OK false:NG</returns>
		public bool UpdateDeclaration(string sVersion, DotNetExtender.VO.CharSetVO objCharSet, string sStandAlone)
		{
			try
			{
				System.Xml.XmlDocument doc = this.recorder.XmlDoc;
				// When version, encoding name and standalone are all empty there is nothing to
				// declare and the call returns false without changes.
				if (sVersion == string.Empty && objCharSet.Name == string.Empty && sStandAlone == string.Empty)
				{
					return false;
				}

				// The declaration is created by the current document and handed to the recorder,
				// which puts it in place of the existing one.
				System.Xml.XmlDeclaration dec = doc.CreateXmlDeclaration(sVersion, objCharSet.Name, sStandAlone);
				this.recorder.UpdateDeclaration(dec);

				// Encoding is cleared first, so a negative CodePage leaves it null, unlike
				// CreateNew, which keeps the previous encoding; LoadXmlText later falls back to
				// UTF-8 in that case.
				this.m_enc = null;
				if(objCharSet.CodePage >= 0)
				{
					this.m_enc = System.Text.Encoding.GetEncoding(objCharSet.CodePage);
				}
				return true;
			}
			catch (System.ArgumentException ae)
			{
                System.Windows.Forms.MessageBox.Show(ae.Message, "XML宣言更新エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.NullReferenceException)
			{
				// A null document or a null CharSetVO both surface as NullReferenceException and
				// get this message.
				System.Windows.Forms.MessageBox.Show("更新対象のXmlDocumentが生成されていません。", "XML宣言更新エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
		}

		/// <summary>
		/// 選択されているノードの名称を取得する
		/// </summary>
		/// <returns>TagNameプロパティ</returns>
		public string GetTagName()
		{
			try
			{
				// With no selection the NullReferenceException is turned into a null result.
				return this.selectedNode.Name;
			}
			catch (System.NullReferenceException)
			{
				return null;
			}
		}

		/// <summary>
		/// 選択されているノードのローカル名称を返します
		/// </summary>
		/// <returns>ローカル名称</returns>
		public string GetLocalName()
		{
			try
			{
				// Same null handling as GetTagName, returning the name without its prefix.
				return this.selectedNode.LocalName;
			}
			catch (System.NullReferenceException)
			{
				return null;
			}
		}

		/// <summary>
		/// 選択されているノードのValue値を取得する
		/// </summary>
		/// <returns>Value属性</returns>
		public string GetValue()
		{
			// Unlike GetTagName, no selection yields an empty string, and element nodes return
			// null because XmlNode.Value is null for elements.
			System.Xml.XmlNode node = this.selectedNode;
			if (node != null)
			{
				return node.Value;
			}
			return "";
		}

		/// <summary>
		/// 自身及びすべての子孫ノードを、マークアップを含むノードセットとして取得する
		/// </summary>
		/// <returns>自身のノードのXML文字列情報</returns>
		public string GetOuterXml()
		{
			// Renders the selection with indenting; an empty string is returned when nothing is
			// selected.
			return this.GetOuterXml(this.selectedNode);
		}

		/// <summary>
		/// ノードのすべての子ノードを含んだマークアップを取得する。
		/// </summary>
		/// <returns>ノードのすべての子ノードを含んだマークアップ</returns>
		public string GetInnerXml()
		{
			if (this.selectedNode == null)
			{
				return "";
			}

			// A non-element without children, such as a text node "abc", returns its own markup;
			// an element or document returns the concatenated indented markup of each child, so
			// <a><b/><c/></a> gives "<b />" followed by "<c />", and an empty element gives "".
			if (this.selectedNode.ChildNodes.Count == 0 && this.selectedNode.NodeType != System.Xml.XmlNodeType.Element)
			{
				return this.GetOuterXml();
			}
			else
			{
                System.Text.StringBuilder buff = new System.Text.StringBuilder();
				foreach (System.Xml.XmlNode nd in this.selectedNode.ChildNodes)
				{
					buff.Append(this.GetOuterXml(nd));
				}
				return buff.ToString();
			}
		}

		/// <summary>
		///自身及びすべての子孫ノードを、マークアップを含むノードセットとして取得する
		/// </summary>
		/// <param name="node">XML文字列を取得するノード</param>
		/// <returns>ノードのXML文字列情報</returns>
		protected string GetOuterXml(System.Xml.XmlNode node)
		{
			if (node != null)
			{
				// Always uses indented formatting with IndentSpace spaces, even when that is 0;
				// unlike GetXmlText, the line separator and quote settings are not applied.
				System.IO.StringWriter sw = new System.IO.StringWriter();
				System.Xml.XmlTextWriter xtw = new System.Xml.XmlTextWriter(sw);
				xtw.Formatting = System.Xml.Formatting.Indented;
				xtw.Indentation = this.IndentSpace;
				node.WriteTo(xtw);
				// Closing flushes the writer so the StringWriter holds the complete markup before
				// it is read.
				xtw.Close();
				return sw.ToString();
			}
			else
			{
				return "";
			}
		}

		/// <summary>
		/// 選択されているノードの値を取得する
		/// </summary>
		/// <returns>Value属性</returns>
		public string GetText()
		{
			System.Xml.XmlNode node;
			try
			{
				node = this.selectedNode;
				int childCount = node.ChildNodes.Count;
				// Only an element with exactly one child that is a Text node returns text:
				// <a>x</a> gives "x", <a>x<b/></a> or a CDATA child gives "", and no selection
				// gives null.
				if (childCount == 1 && node.FirstChild.NodeType == System.Xml.XmlNodeType.Text)
				{
					return node.FirstChild.Value;
				}
				else
				{
					return "";
				}
			}
			catch (System.NullReferenceException)
			{
				return null;
			}
		}

		/// <summary>
		/// 選択しているノードのプレフィックスを取得します
		/// </summary>
		/// <returns>プレフィックス</returns>
		public string GetNamespacePrefix()
		{
			// Returns null when nothing is selected and the node's own prefix otherwise, which is
			// empty for an unprefixed node.
			System.Xml.XmlNode node = this.selectedNode;
			if (node == null)
			{
				return null;
			}
			else
			{
				return node.Prefix;
			}
		}

		/// <summary>
		/// 選択しているノードのネームスペースURIを取得します
		/// </summary>
		/// <returns>ネームスペースURI</returns>
		public string GetNamespaceURI()
		{
			// Returns null with no selection and the node's namespace URI otherwise, empty for a
			// node in no namespace.
			System.Xml.XmlNode node = this.selectedNode;
			if (node == null)
			{
				return null;
			}
			else
			{
				return node.NamespaceURI;
			}
		}

		/// <summary>
		/// 選択されているノードの属性値を取得する
		/// </summary>
		/// <param name="attribute">属性値を格納するデータテーブル</param>
		public void GetAttribute(System.Data.DataTable attribute)
		{
			try
			{
				System.Xml.XmlNode foundNode = this.selectedNode;

				// The table is cleared before anything else, so with no selection or a node
				// without attributes it ends up empty; it must already have a name column at index
				// 0 and a value column at index 1.
				attribute.Clear();

				if (foundNode.Attributes == null)
				{
					return;
				}
				else
				{
					// Rows follow the attribute order of the node, the same order
					// IsAttributeEquals compares positionally.
					for (int i = 0; i < foundNode.Attributes.Count; i++)
					{
						System.Data.DataRow dr = attribute.NewRow();
						dr[0] = foundNode.Attributes[i].Name;
						dr[1] = foundNode.Attributes[i].Value;
						attribute.Rows.Add(dr);
					}
					return;
				}
			}
			catch (System.NullReferenceException)
			{
				return;
			}
		}

		/// <summary>
		/// ドキュメントのXML文字列情報を取得する
		/// </summary>
		/// <returns>ドキュメントのXML文字列情報</returns>
		public string GetXmlText()
		{
			try
			{
                // Always inserts line feeds and uses IndentSpace, with the same separator, tag,
                // entity, quote and Windows-31J options that Save uses.
                return DotNetExtender.Xml.XmlUtility.ConvertXmlNodeToString(this.recorder.XmlDoc, true, this.m_indent, this.LineSeparator.LineSeparator, this.m_handleTagAsText, this.m_resolveEntity, true, this.m_singleQuatation, this.escapedWindows31J);
			}
			catch (System.ArgumentException ae)
			{
				// An ArgumentException reselects the last XPath node and returns null instead of
				// text.
				this.SelectNode(this.xPath);
                System.Windows.Forms.MessageBox.Show(ae.Message, "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return null;
			}
		}

		/// <summary>
		/// 指定したノードを削除する
		/// </summary>
		/// <param name="node">削除するノード</param>
		/// <returns>OK:true NG:false</returns>
		public bool RemoveNode(System.Xml.XmlNode node)
		{
			try
			{
				// The XPath is computed for the given node, not the selection, and the recorder
				// removes whatever that XPath matches; selectedNode is not changed here.
				string xPath = this.GetXPath(node);
				this.recorder.RemoveNode(xPath);
				return true;
			}
			catch (System.NullReferenceException)
			{
				// A node for which no XPath can be made ends in false without a message.
				return false;
			}
			catch (ArgumentException ae)
			{
				this.SelectNode(this.xPath);
                System.Windows.Forms.MessageBox.Show(ae.Message, "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.ApplicationException oe)
			{
				this.SelectNode(this.xPath);
				if (oe.InnerException is System.Xml.Schema.XmlSchemaException)
				{
                    System.Windows.Forms.MessageBox.Show(oe.Message, "XML検証エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				else
				{
                    System.Windows.Forms.MessageBox.Show(oe.Message, "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				return false;
			}
		}

		/// <summary>
		/// 選択されているノードを削除する
		/// </summary>
		/// <returns>成功:true 失敗:false</returns>
		public bool RemoveNode()
		{
			if (this.selectedNode == null)
			{
				System.Windows.Forms.MessageBox.Show("編集対象のノードが選択されていません。", "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}

			// Delegates with the current selection; the selection still references the removed
			// node afterwards.
			return this.RemoveNode(this.selectedNode);
		}

		/// <summary>
		/// 選択されているノードの下へ挿入する
		/// 属性挿入以外の値は""を指定する
		/// 属性挿入の値はnullを指定してください
		/// すべて""ならば何もしない
		/// </summary>
		/// <param name="localName">設定する名称</param>
		/// <param name="text">設定する値</param>
		/// <param name="attribute">設定する属性値</param>
		/// <param name="prefix">プレフィックス</param>
		/// <param name="uri">ネームスペース</param>
		/// <returns>true:OK false:NG</returns>
		public bool InsertChildElementAfter(string localName, string text, System.Data.DataTable attribute, string prefix, string uri)
		{
			if (this.selectedNode == null)
			{
				System.Windows.Forms.MessageBox.Show("編集対象のノードが選択されていません。", "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}

			// Children can only be added under an element or the document; any other selection
			// returns false without a message.
			if (this.selectedNode.NodeType == System.Xml.XmlNodeType.Element || this.selectedNode.NodeType == System.Xml.XmlNodeType.Document)
			{
				string xPath = this.GetXPath();

				try
				{
					System.Xml.XmlDocument xmlDoc = this.recorder.XmlDoc;

					// The element is fully built, with name, text and attributes, before the
					// recorder receives it, so the recorder handles a single insertion.
					System.Xml.XmlElement newElement = this.recorder.CreateElement(prefix, localName, uri);
					this.InsertIntoElement(newElement, text);

					// A null attribute table adds no attributes; the false this returns is
					// ignored.
					this.UpdateAttribute(newElement, attribute);

					// The new element and the selected node's XPath are given to the recorder's
					// InsertNodeAfter; the selection is not moved to the new element.
					this.recorder.InsertNodeAfter(newElement, xPath);
					return true;
				}
				catch (System.Xml.XmlException xe)
				{
                    System.Windows.Forms.MessageBox.Show(xe.Message, "XML形式エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					return false;
				}
				catch (System.ApplicationException oe)
				{
					this.SelectNode(this.xPath);
					if (oe.InnerException is System.Xml.Schema.XmlSchemaException)
					{
                        System.Windows.Forms.MessageBox.Show(oe.Message, "XML検証エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					}
					else
					{
                        System.Windows.Forms.MessageBox.Show(oe.Message, "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					}
					return false;
				}
				catch (System.NullReferenceException)
				{
					// A NullReferenceException, for example from a missing XPath match, ends in
					// false without a message.
					return false;
				}
				catch (System.InvalidOperationException ioe)
				{
                    System.Windows.Forms.MessageBox.Show(ioe.Message, "子要素追加エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					return false;
				}
				catch (System.ArgumentException ae)
				{
                    System.Windows.Forms.MessageBox.Show(ae.Message, "要素エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 選択されているノードを挿入する
		/// </summary>
		/// <param name="newNode">挿入する子ノード</param>
		/// <returns>成功：true　失敗：false</returns>
		public bool InsertChildNodeAfter(System.Xml.XmlNode newNode)
		{
			if (this.selectedNode == null)
			{
                System.Windows.Forms.MessageBox.Show("編集対象のノードが選択されていません。", "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}

			if (this.selectedNode.NodeType == System.Xml.XmlNodeType.Element || this.selectedNode.NodeType == System.Xml.XmlNodeType.Document)
			{
				string xPath = this.GetXPath();

				try
				{
					System.Xml.XmlDocument xmlDoc = this.recorder.XmlDoc;

					// The node is passed on as given; the caller is responsible for creating it
					// with the current document.
					this.recorder.InsertNodeAfter(newNode, xPath);
					return true;
				}
				catch (System.NullReferenceException nr)
				{
					System.Windows.Forms.MessageBox.Show(nr.ToString());
					return false;
				}
				catch (System.InvalidOperationException ioe)
				{
                    System.Windows.Forms.MessageBox.Show(ioe.Message, "子要素追加エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					return false;
				}
				catch (ArgumentException ae)
				{
                    System.Windows.Forms.MessageBox.Show(ae.Message, "要素エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					return false;
				}
				catch (System.ApplicationException oe)
				{
					this.SelectNode(this.xPath);
					if (oe.InnerException is System.Xml.Schema.XmlSchemaException)
					{
                        System.Windows.Forms.MessageBox.Show(oe.Message, "XML検証エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					}
					else
					{
                        System.Windows.Forms.MessageBox.Show(oe.Message, "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					}
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 選択されているノードにテキストを挿入する
		/// </summary>
		/// <param name="name">挿入するノードの名称</param>
		/// <param name="text">挿入する値</param>
		/// <param name="type">挿入するノードタイプ</param>
		/// <returns>成功：true　失敗：false</returns>
		public bool InsertChildTextAfter(string name, string text, System.Xml.XmlNodeType type)
		{
			if (this.selectedNode == null)
			{
                System.Windows.Forms.MessageBox.Show("編集対象のノードが選択されていません。", "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}

			if (this.selectedNode.NodeType == System.Xml.XmlNodeType.Element || this.selectedNode.NodeType == System.Xml.XmlNodeType.Document)
			{
				try
				{
					string xPath = this.GetXPath();

					System.Xml.XmlDocument xmlDoc = this.recorder.XmlDoc;

					// CreateXmlNode returns null for node types it does not build and for an
					// unnamed processing instruction, which ends the call with false.
					System.Xml.XmlNode newNode = this.CreateXmlNode(name, text, type);

					if (newNode == null)
					{
						return false;
					}
					else
					{
						this.recorder.InsertNodeAfter(newNode, xPath);
						return true;
					}
				}
				catch (System.InvalidOperationException ioe)
				{
                    System.Windows.Forms.MessageBox.Show(ioe.Message, "子要素追加エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					return false;
				}
				catch (ArgumentException ae)
				{
                    System.Windows.Forms.MessageBox.Show(ae.Message, "子要素追加エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					return false;
				}
				catch (System.ApplicationException oe)
				{
					this.SelectNode(this.xPath);
					if (oe.InnerException is System.Xml.Schema.XmlSchemaException)
					{
                        System.Windows.Forms.MessageBox.Show(oe.Message, "XML検証エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					}
					else
					{
                        System.Windows.Forms.MessageBox.Show(oe.Message, "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					}
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 選択されている要素の前に要素を挿入する
		/// 属性挿入以外の値は""を指定する
		/// 属性挿入の値はnullを指定してください
		/// すべて""ならば何もしない
		/// </summary>
		/// <param name="localName">挿入する名称</param>
		/// <param name="text">挿入する値</param>
		/// <param name="attribute">挿入する属性値</param>
		/// <param name="prefix">プレフィックス</param>
		/// <param name="uri">ネームスペース</param>
		/// <returns>true:OK false:NG</returns>
		public bool InsertChildElementBefore(string localName, string text, System.Data.DataTable attribute, string prefix, string uri)
		{
			try
			{
				if (this.selectedNode == null)
				{
                    System.Windows.Forms.MessageBox.Show("編集対象のノードが選択されていません。", "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					return false;
				}

				if (this.selectedNode.NodeType == System.Xml.XmlNodeType.Element || this.selectedNode.NodeType == System.Xml.XmlNodeType.Document)
				{

					string xPath = this.GetXPath();

					System.Xml.XmlDocument xmlDoc = this.recorder.XmlDoc;


					// Built the same way as InsertChildElementAfter; only the recorder call
					// differs.
					System.Xml.XmlElement newElement = this.recorder.CreateElement(prefix, localName, uri);

					this.InsertIntoElement(newElement, text);

					this.UpdateAttribute(newElement, attribute);

					// Passed to the recorder's InsertNodeBefore with the selected node's XPath;
					// the selection is unchanged.
					this.recorder.InsertNodeBefore(newElement, xPath);
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (System.Xml.XmlException xe)
			{
                System.Windows.Forms.MessageBox.Show(xe.Message, "XML形式エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.ApplicationException oe)
			{
				this.SelectNode(this.xPath);
				if (oe.InnerException is System.Xml.Schema.XmlSchemaException)
				{
                    System.Windows.Forms.MessageBox.Show(oe.Message, "XML検証エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				else
				{
                    System.Windows.Forms.MessageBox.Show(oe.Message, "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				return false;
			}
			catch (System.NullReferenceException)
			{
				return false;
			}
			catch (System.InvalidOperationException ioe)
			{
                System.Windows.Forms.MessageBox.Show(ioe.Message, "子要素追加エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.ArgumentException ae)
			{
                System.Windows.Forms.MessageBox.Show(ae.Message, "要素エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
		}

		/// <summary>
		/// XML内の要素以外の種類のノード作成
		/// </summary>
		/// <param name="name">ノード名</param>
		/// <param name="text">ノード値</param>
		/// <param name="type">ノードタイプ</param>
		/// <returns>成功：ノードオブジェクト 失敗：null,</returns>
		private System.Xml.XmlNode CreateXmlNode(string name, string text, System.Xml.XmlNodeType type)
		{
			// Builds text, comment, CDATA and processing-instruction nodes with the current
			// document; any other type, including Element, yields null, and a processing
			// instruction without a target shows a warning and yields null.
			System.Xml.XmlNode newNode = null;

			if (type == System.Xml.XmlNodeType.Text)
			{
				// Nodes are created by XmlDoc, the recorder's current document, so they can be
				// inserted into it.
				newNode = this.XmlDoc.CreateTextNode(text);
			}
			else if (type == System.Xml.XmlNodeType.Comment)
			{
				newNode = this.XmlDoc.CreateComment(text);
			}
			else if (type == System.Xml.XmlNodeType.CDATA)
			{
				newNode = this.XmlDoc.CreateCDataSection(text);
			}
			else if (type == System.Xml.XmlNodeType.ProcessingInstruction)
			{
				if (name == "")
				{
                    System.Windows.Forms.MessageBox.Show("処理命令を指定してください。", "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				else
				{
					newNode = this.XmlDoc.CreateProcessingInstruction(name, text);
				}
			}
			return newNode;
		}

		/// <summary>
		/// 選択している要素の前にテキストを挿入する
		/// </summary>
		/// <param name="name">挿入するノードの名称</param>
		/// <param name="text">挿入するテキストの値</param>
		/// <param name="insertType">挿入するノードの種類</param>
		/// <returns>OK:true NG:false</returns>
		public bool InsertChildTextBefore(string name, string text, System.Xml.XmlNodeType insertType)
		{
			try
			{
				if (this.selectedNode == null)
				{
                    System.Windows.Forms.MessageBox.Show("編集対象のノードが選択されていません。", "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					return false;
				}

				if (this.selectedNode.NodeType == System.Xml.XmlNodeType.Element || this.selectedNode.NodeType == System.Xml.XmlNodeType.Document)
				{
					string xPath = this.GetXPath();

					System.Xml.XmlDocument xmlDoc = this.recorder.XmlDoc;

					System.Xml.XmlNode newNode = this.CreateXmlNode(name, text, insertType);

					if (newNode == null)
					{
						return false;
					}
					// The XML declaration must stay the first node of a document, so when the
					// document is selected and starts with one, the new node is placed relative to
					// the node after the declaration instead.
					if (this.selectedNode.NodeType == System.Xml.XmlNodeType.Document &&
						this.selectedNode.FirstChild.NodeType == System.Xml.XmlNodeType.XmlDeclaration)
					{
						//XML宣言があるときは、XML宣言の次のノードの前に挿入する
						if (this.selectedNode.ChildNodes.Count > 1)
						{
							// For example with children [declaration, root] the root's XPath is
							// handed to InsertNodePrevious; with only the declaration present,
							// InsertNodeAfter is used with the document's XPath.
							xPath = this.GetXPath(this.selectedNode.FirstChild.NextSibling);
							this.recorder.InsertNodePrevious(newNode, xPath);
						}
						else
						{
							//1つしかなかったらXML宣言の下に入れるだけ
							this.recorder.InsertNodeAfter(newNode, xPath);
						}
						return true;
					}
					else
					{
						// Every other case, an element or a document without a leading
						// declaration, goes to InsertNodeBefore with the selected node's XPath.
						this.recorder.InsertNodeBefore(newNode, xPath);
						return true;
					}
				}
				else
				{
					return false;
				}
			}
			catch (ArgumentException ae)
			{
                System.Windows.Forms.MessageBox.Show(ae.Message, "要素エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.InvalidOperationException ioe)
			{
                System.Windows.Forms.MessageBox.Show(ioe.Message, "子要素追加エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.ApplicationException oe)
			{
				this.SelectNode(this.xPath);
				if (oe.InnerException is System.Xml.Schema.XmlSchemaException)
				{
                    System.Windows.Forms.MessageBox.Show(oe.Message, "XML検証エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				else
				{
                    System.Windows.Forms.MessageBox.Show(oe.Message, "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				return false;
			}
		}

		/// <summary>
		/// 選択されている要素の後の要素を挿入する
		/// 属性挿入以外の値は""を指定する
		/// 属性挿入の値はnullを指定してください
		/// すべて""ならば何もしない
		/// </summary>
		/// <param name="localName">挿入するノード名称</param>
		/// <param name="text">挿入するノードの値</param>
		/// <param name="attribute">挿入するノードの属性の値</param>
		/// <param name="prefix">プレフィックス</param>
		/// <param name="uri">ネームスペース</param>
		/// <returns>true:OK false:NG</returns>
		public bool InsertNextElement(string localName, string text, System.Data.DataTable attribute, string prefix, string uri)
		{
			// Unlike the child insertions, any selected node type is accepted; the recorder
			// decides whether a sibling can be placed there and returns null when it cannot.
			if (this.selectedNode == null)
			{
                System.Windows.Forms.MessageBox.Show("編集対象のノードが選択されていません。", "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			try
			{
				string xPath = this.GetXPath();

				System.Xml.XmlDocument xmlDoc = this.recorder.XmlDoc;

				System.Xml.XmlElement newElement = this.recorder.CreateElement(prefix, localName, uri);

				this.InsertIntoElement(newElement, text);

				// A null attribute table adds no attributes; the false it returns is ignored.
				this.UpdateAttribute(newElement, attribute);

				// A null result from the recorder means nothing was inserted and becomes false
				// without a message.
				if (this.recorder.InsertNodeNext(newElement, xPath) == null)
				{
					return false;
				}

				return true;
			}
			catch (System.Xml.XmlException xe)
			{
                System.Windows.Forms.MessageBox.Show(xe.Message, "XML形式エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.ApplicationException oe)
			{
				this.SelectNode(this.xPath);
				if (oe.InnerException is System.Xml.Schema.XmlSchemaException)
				{
                    System.Windows.Forms.MessageBox.Show(oe.Message, "XML検証エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				else
				{
                    System.Windows.Forms.MessageBox.Show(oe.Message, "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				return false;
			}
			catch (System.NullReferenceException)
			{
				return false;
			}
			catch (System.InvalidOperationException ioe)
			{
                System.Windows.Forms.MessageBox.Show(ioe.Message, "子要素追加エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.ArgumentException ae)
			{
                System.Windows.Forms.MessageBox.Show(ae.Message, "要素エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
		}
		/// <summary>
		/// 選択しているノードの次のノードにテキストを挿入する
		/// </summary>
		/// <param name="name">挿入するノードの名称</param>
		/// <param name="text">挿入するテキストの値</param>
		/// <param name="type">挿入するノードの種類</param>
		/// <returns>OK:true NG false</returns>
		public bool InsertNextText(string name, string text, System.Xml.XmlNodeType type)
		{
			if (this.selectedNode == null)
			{
                System.Windows.Forms.MessageBox.Show("編集対象のノードが選択されていません。", "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			try
			{
				string xPath = this.GetXPath();

				System.Xml.XmlDocument xmlDoc = this.recorder.XmlDoc;

				// A null node from CreateXmlNode ends the call before the recorder is involved.
				System.Xml.XmlNode newNode = this.CreateXmlNode(name, text, type);

				if (newNode == null)
				{
					return false;
				}

				// A null result from the recorder means nothing was inserted.
				if (this.recorder.InsertNodeNext(newNode, xPath) == null)
				{
					return false;
				}

				return true;
			}
			catch (System.InvalidOperationException ioe)
			{
                System.Windows.Forms.MessageBox.Show(ioe.Message, "子要素追加エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (ArgumentException ae)
			{
                System.Windows.Forms.MessageBox.Show(ae.Message, "子要素追加エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.ApplicationException oe)
			{
				this.SelectNode(this.xPath);
				if (oe.InnerException is System.Xml.Schema.XmlSchemaException)
				{
                    System.Windows.Forms.MessageBox.Show(oe.Message, "XML検証エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				else
				{
                    System.Windows.Forms.MessageBox.Show(oe.Message, "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				return false;
			}
		}

		/// <summary>
		/// 選択しているノードの次のノードにノードを挿入する
		/// </summary>
		/// <param name="newNode">挿入するノード</param>
		/// <returns>成功：true　失敗：false</returns>
		public bool InsertNextNode(System.Xml.XmlNode newNode)
		{
			if (this.selectedNode == null)
			{
                System.Windows.Forms.MessageBox.Show("編集対象のノードが選択されていません。", "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}

			try
			{
				string xPath = this.GetXPath();

				System.Xml.XmlDocument xmlDoc = this.recorder.XmlDoc;

				// The given node is inserted as a sibling through the recorder; a null result
				// means no insertion.
				if (this.recorder.InsertNodeNext(newNode, xPath) == null)
				{
					return false;
				}
				return true;
			}
			catch (System.NullReferenceException nr)
			{
				System.Windows.Forms.MessageBox.Show(nr.ToString());
				return false;
			}
			catch (System.InvalidOperationException ioe)
			{
                System.Windows.Forms.MessageBox.Show(ioe.Message, "子要素追加エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (ArgumentException ae)
			{
                System.Windows.Forms.MessageBox.Show(ae.Message, "要素エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.ApplicationException oe)
			{
				this.SelectNode(this.xPath);
				if (oe.InnerException is System.Xml.Schema.XmlSchemaException)
				{
                    System.Windows.Forms.MessageBox.Show(oe.Message, "XML検証エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				else
				{
                    System.Windows.Forms.MessageBox.Show(oe.Message, "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				return false;
			}
		}

		/// <summary>
		/// コピーする
		/// </summary>
		/// <param name="copyClipBoard">クリップボードにもコピーするかどうか</param>
		/// <returns>コピーできたかどうか</returns>
		public bool CopySelectedNode(bool copyClipBoard)
		{
			if (this.selectedNode == null)
			{
                System.Windows.Forms.MessageBox.Show("編集対象のノードが選択されていません。", "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			try
			{
				// The clipboard path stores only the node's OuterXml text and leaves the in-memory
				// copy untouched; the other path keeps a deep clone in m_ndCopy.
				if (copyClipBoard)
				{
					this.SetCopiedXmlNodeToCripBoard(this.selectedNode);
				}
				else
				{
					this.SetCopiedXmlNode(this.selectedNode);
				}
				return true;
			}
			catch (System.Exception oe)
			{
                System.Windows.Forms.MessageBox.Show(oe.Message, "ノードコピーエラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
		}

		/// <summary>
		/// 挿入する
		/// </summary>
		/// <param name="type">挿入属性の指定</param>
		/// <param name="fromClipBoard">クリップボードからノードを作成するかどうか</param>
		/// <returns>挿入できたかどうか</returns>
		public bool PasteSelectedNode(InsertType type, bool fromClipBoard)
		{
			if (this.selectedNode == null)
			{
                System.Windows.Forms.MessageBox.Show("編集対象のノードが選択されていません。", "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			try
			{
				// The XPath is taken before the node is fetched, so it always refers to the
				// selected node at the time of the call.
				string xPath = this.GetXPath();

				System.Xml.XmlDocument xmlDoc = this.recorder.XmlDoc;

				System.Xml.XmlNode newNode;
				// A clipboard paste parses the clipboard text through the recorder; an in-memory
				// paste reuses m_ndCopy, and with neither available the call returns false.
				if (fromClipBoard)
				{
					newNode = this.GetCopiedXmlNodeFromCripboard();
				}
				else
				{
					newNode = this.GetCopiedXmlNode();
				}

				if (newNode == null)
				{
					return false;
				}

				// Each InsertType maps to one recorder insertion; a null result from it returns
				// false, and a value outside these four inserts nothing but still reaches the
				// success path.
				switch (type)
				{
					case InsertType.INSERT_AFTER:
						if (this.recorder.InsertNodeAfter(newNode, xPath) == null)
						{
							return false;
						}
						break;

					case InsertType.INSERT_BEFORE:
						if (this.recorder.InsertNodeBefore(newNode, xPath) == null)
						{
							return false;
						}
						break;

					case InsertType.INSERT_NEXT:
						if (this.recorder.InsertNodeNext(newNode, xPath) == null)
						{
							return false;
						}
						break;
					case InsertType.INSERT_PREV:
						if (this.recorder.InsertNodePrevious(newNode, xPath) == null)
						{
							return false;
						}
						break;
				}

				// After a successful paste m_ndCopy refers to the node just handed to the
				// recorder, so a clipboard paste also replaces any earlier in-memory copy.
				this.m_ndCopy = newNode;
				return true;
			}
			catch (System.NullReferenceException nr)
			{
				System.Windows.Forms.MessageBox.Show(nr.ToString());
				return false;
			}
			catch (System.InvalidOperationException ioe)
			{
                System.Windows.Forms.MessageBox.Show(ioe.Message, "子要素追加エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (ArgumentException ae)
			{
                System.Windows.Forms.MessageBox.Show(ae.Message, "要素エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.ApplicationException oe)
			{
				this.SelectNode(this.xPath);
				if (oe.InnerException is System.Xml.Schema.XmlSchemaException)
				{
                    System.Windows.Forms.MessageBox.Show(oe.Message, "XML検証エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				else
				{
                    System.Windows.Forms.MessageBox.Show(oe.Message, "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				return false;
			}
		}

		/// <summary>
		/// ノードを置き換える
		/// </summary>
		/// <param name="node">置き換えるノード</param>
		/// <returns>成功：true　失敗：false</returns>
		public bool ReplaceSelectedNode(System.Xml.XmlNode node)
		{
			try
			{
				if (this.selectedNode == null)
				{
                    System.Windows.Forms.MessageBox.Show("編集対象のノードが選択されていません。", "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					return false;
				}

				string xPath = this.GetXPath();

				// The given node takes the place of the selected node at its XPath; only a
				// non-null result from the recorder becomes the new selection.
				System.Xml.XmlNode newElement = this.recorder.UpdateNode(node, xPath);


				if (newElement != null)
				{
					this.selectedNode = newElement;
					return true;
				}

				return false;
			}
			catch (System.NullReferenceException nr)
			{
				System.Windows.Forms.MessageBox.Show(nr.ToString());
				return false;
			}
			catch (System.InvalidOperationException ioe)
			{
                System.Windows.Forms.MessageBox.Show(ioe.Message, "子要素追加エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (ArgumentException ae)
			{
                System.Windows.Forms.MessageBox.Show(ae.Message, "要素エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.Xml.XmlException xe)
			{
                System.Windows.Forms.MessageBox.Show(xe.Message, "XML形式エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.ApplicationException oe)
			{
				this.SelectNode(this.xPath);
				if (oe.InnerException is System.Xml.Schema.XmlSchemaException)
				{
                    System.Windows.Forms.MessageBox.Show(oe.Message, "XML検証エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				else
				{
                    System.Windows.Forms.MessageBox.Show(oe.Message, "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				return false;
			}
		}

		/// <summary>
		/// ノードを置き換える
		/// </summary>
		/// <param name="xmlText">置き換えるテキストの文字列情報</param>
		/// <returns>成功：true　失敗：false</returns>
		public bool ReplaceSelectedNodeByXmlText(string xmlText)
		{
			try
			{
				if (this.selectedNode == null)
				{
                    System.Windows.Forms.MessageBox.Show("編集対象のノードが選択されていません。", "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					return false;
				}

				string xPath = this.GetXPath();

				// The text is parsed by the recorder into a node; markup that does not parse
				// raises XmlException, reported below.
				System.Xml.XmlNode node = this.recorder.CreateXmlNode(xmlText);

				// The recorder's result becomes the selection without a null check, so a null
				// result leaves nothing selected while the call still returns true.
				this.selectedNode = this.recorder.UpdateNode(node, xPath);
				return true;
			}
			catch (System.NullReferenceException nr)
			{
				System.Windows.Forms.MessageBox.Show(nr.ToString());
				return false;
			}
			catch (System.InvalidOperationException ioe)
			{
                System.Windows.Forms.MessageBox.Show(ioe.Message, "子要素追加エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (ArgumentException ae)
			{
                System.Windows.Forms.MessageBox.Show(ae.Message, "要素エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.Xml.XmlException xe)
			{
                System.Windows.Forms.MessageBox.Show(xe.Message, "XML形式エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.ApplicationException oe)
			{
				this.SelectNode(this.xPath);
				if (oe.InnerException is System.Xml.Schema.XmlSchemaException)
				{
                    System.Windows.Forms.MessageBox.Show(oe.Message, "XML検証エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				else
				{
                    System.Windows.Forms.MessageBox.Show(oe.Message, "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				return false;
			}
		}

		/// <summary>
		/// コピーしたノードを取得する
		/// </summary>
		/// <returns>ノード</returns>
		private System.Xml.XmlNode GetCopiedXmlNode()
		{
			// Returns the stored clone itself, not a new copy.
			return this.m_ndCopy;
		}

		/// <summary>
		/// クリップボードの文字列からノードを取得する
		/// </summary>
		/// <returns>ノード</returns>
		private System.Xml.XmlNode GetCopiedXmlNodeFromCripboard()
		{
			// The clipboard is only read when it offers Text, and the value is then requested as
			// UnicodeText.
			System.Windows.Forms.IDataObject iData = System.Windows.Forms.Clipboard.GetDataObject();

			if (iData.GetDataPresent(System.Windows.Forms.DataFormats.Text))
			{
				try
				{
					string sCopy = iData.GetData(System.Windows.Forms.DataFormats.UnicodeText).ToString();

					// Text that cannot be parsed into a node gives a warning and null, which makes
					// PasteSelectedNode return false.
					return this.recorder.CreateXmlNode(sCopy);
				}
				catch (System.Xml.XmlException)
				{
                    System.Windows.Forms.MessageBox.Show("コピーした文字列からXmlNodeを生成できません。", "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					return null;
				}
				catch (System.Exception oe)
				{
                    System.Windows.Forms.MessageBox.Show(oe.Message, "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					return null;
				}
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// 文字列からXmlNodeTypeプロパティを取得する
		/// </summary>
		/// <param name="text">判定する文字列</param>
		/// <returns>XmlNodeType</returns>
		private System.Xml.XmlNodeType GetNodeTypeOfString(string text)
		{
			// A null string is classified as None.
			if (text == null)
			{
				return System.Xml.XmlNodeType.None;
			}
			else
			{
				string chkType;
				// The string must have at least three characters, otherwise Substring throws; Trim
				// may shorten those three to fewer characters.
				chkType = text.Substring(0, 3);
				chkType = chkType.Trim();

				// The order of the checks matters: "<![" is CDATA, "<!-" a comment, "<?x" in any
				// case a declaration, any other "<?" a processing instruction, any other "<" an
				// element and everything else text; for example "<root/>" gives Element and "abc"
				// gives Text.
				if (chkType == "<![")
				{
					return System.Xml.XmlNodeType.CDATA;
				}
				else if (chkType == "<!-")
				{
					return System.Xml.XmlNodeType.Comment;
				}
				else if (chkType.ToLower() == "<?x")
				{
					return System.Xml.XmlNodeType.XmlDeclaration;
				}
				else if (chkType.Substring(0, 2) == "<?")
				{
					return System.Xml.XmlNodeType.ProcessingInstruction;
				}
				else if (chkType.Substring(0, 1) == "<")
				{
					return System.Xml.XmlNodeType.Element;
				}
				return System.Xml.XmlNodeType.Text;
			}
		}

		/// <summary>
		/// ノードをCopiedNodeプロパティにセットする
		/// </summary>
		/// <param name="node">プロパティにセットする値</param>
		private void SetCopiedXmlNode(System.Xml.XmlNode node)
		{
			// A deep clone is stored so later edits to the original node do not change what will
			// be pasted; the clone keeps the original document as its owner.
			this.m_ndCopy = node.CloneNode(true);
		}

		/// <summary>
		/// ノードをコピーする
		/// </summary>
		/// <param name="node">コピーするノード</param>
		private void SetCopiedXmlNodeToCripBoard(System.Xml.XmlNode node)
		{
            // The node's OuterXml goes to the clipboard as text, which
            // GetCopiedXmlNodeFromCripboard parses back into a node.
            System.Windows.Forms.Clipboard.SetDataObject(node.OuterXml);
		}

		/// <summary>
		/// 指定したノードの子のテキストノードを削除する
		/// </summary>
		/// <param name="ndParent">対象のノード</param>
		private void RemoveInnerText(System.Xml.XmlNode ndParent)
		{
			// Only children of type Text are candidates for removal; CDATA, whitespace, comment
			// and element children are kept.
			System.Xml.XmlNodeList ndlist = ndParent.ChildNodes;
			if (ndParent.HasChildNodes)
			{
				for (int i = 0; i < ndlist.Count; i++)
				{
					if (ndlist[i].NodeType == System.Xml.XmlNodeType.Text)
					{
						ndParent.RemoveChild(ndlist[i]);
					}
				}
			}
			return;
		}

		/// <summary>
		/// newElementに値を挿入する
		/// </summary>
		/// <param name="newElement">挿入するXmlElement</param>
		/// <param name="insertingText">挿入する値</param>
		private void InsertIntoElement(System.Xml.XmlElement newElement, string insertingText)
		{
			// A null element is ignored, and a null or empty text leaves the element without
			// content.
			if (newElement == null)
				return;

			if (insertingText != null)
			{
				if (insertingText.Length > 0)
				{

					// With HandleTagAsText the value is stored as text, so "<b>x</b>" is kept as
					// characters and escaped when written; otherwise it is parsed as child markup,
					// and markup that does not parse throws XmlException for the caller to report.
					if (this.HandleTagAsText)
					{
						newElement.InnerText = insertingText;
					}
					else
					{
						newElement.InnerXml = insertingText;
					}
				}
			}
		}

		/// <summary>
		/// 指定されたXPathでノードを検索する
		/// </summary>
		/// <param name="xPath">検索するXPath</param>
		/// <returns>OK:true NG:false</returns>
		public bool SelectNode(string xPath)
		{
			try
			{
				// The recorder resolves the XPath in its current document; when nothing matches,
				// both the selection and the stored XPath stay as they were.
				System.Xml.XmlNode node = this.recorder.SelectNode(xPath);
				if (node == null)
				{
					return false;
				}
				this.selectedNode = node;
				// This is the only place the field is set; the edit methods reselect with it after
				// a failed change.
				this.xPath = xPath;

				return true;
			}
			catch (System.NullReferenceException nr)
			{
                System.Windows.Forms.MessageBox.Show(nr.Message, "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.Xml.Xsl.XsltException xslte)
			{
                System.Windows.Forms.MessageBox.Show(xslte.Message, "XSLT例外", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			catch (System.Xml.XPath.XPathException xpathe)
			{
                System.Windows.Forms.MessageBox.Show(xpathe.Message, "XPathエラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
		}


		/// <summary>
		/// 指定したノードを選択します
		/// </summary>
		/// <param name="node">XmlNode</param>
		/// <returns>選択できたならtrueを返す</returns>
		public bool SelectNode(System.Xml.XmlNode node)
		{
			if (node == null)
			{
				return false;
			}
			else
			{
				// A node must belong to the current document or be the document itself; nodes from
				// an earlier document, for example one replaced by Load, are refused with a
				// message.
				if (node.OwnerDocument != this.recorder.XmlDoc
					&& node != this.recorder.XmlDoc)
				{
                    System.Windows.Forms.MessageBox.Show("設定するノードは異なるドキュメントコンテキストにあります。");
					return false;
				}

				// The stored xPath field is not updated here, so error recovery still returns to
				// the last node chosen by XPath.
				this.selectedNode = node;
				return true;
			}
		}

		/// <summary>
		/// 指定したノードの親ノードを選択します
		/// </summary>
		/// <returns>成功したかどうか</returns>
		public bool SelectParentNode()
		{
			// Moves up only to an element parent, so from the root element, whose parent is the
			// document, the call returns false and the selection stays.
			if (this.selectedNode == null
				|| this.selectedNode.ParentNode == null
				|| this.selectedNode.ParentNode.NodeType != System.Xml.XmlNodeType.Element)
			{
				return false;
			}
			else
			{
				this.selectedNode = this.selectedNode.ParentNode;
				return true;
			}
		}

		/// <summary>
		/// 指定したノードの前のノードを選択します
		/// </summary>
		/// <returns>成功したかどうか</returns>
		public bool SelectPrevNode()
		{
			// Moves only to an immediately preceding element: in <a/><!--c--><b/> the sibling
			// before b is a comment, so the call returns false.
			if (this.selectedNode == null
				|| this.selectedNode.PreviousSibling == null
				|| this.selectedNode.PreviousSibling.NodeType != System.Xml.XmlNodeType.Element)
			{
				return false;
			}
			else
			{
				this.selectedNode = this.selectedNode.PreviousSibling;
				return true;
			}
		}

		/// <summary>
		/// 指定したノードの次のノードを選択します
		/// </summary>
		/// <returns>成功したかどうか</returns>
		public bool SelectNextNode()
		{
			// Same rule forward: a whitespace, text or comment node right after the selection
			// stops the move.
			if (this.selectedNode == null
				|| this.selectedNode.NextSibling == null
				|| this.selectedNode.NextSibling.NodeType != System.Xml.XmlNodeType.Element)
			{
				return false;
			}
			else
			{
				this.selectedNode = this.selectedNode.NextSibling;
				return true;
			}
		}

		/// <summary>
		/// 選択ノードを破棄します
		/// </summary>
		public void ResetSelectedNode()
		{
			// Leaves the document and stored XPath alone; every edit method then reports that no
			// node is selected.
			this.selectedNode = null;
		}

		/// <summary>
		/// 戻る
		/// </summary>
		/// <returns>成功したかどうか</returns>
		public bool Undo()
		{
			// The selection is not adjusted after rolling back, so it may refer to a node no
			// longer in the document.
			if (this.recorder == null)
			{
				return false;
			}
			try
			{
				// An XmlException raised while restoring an earlier state is shown and returns
				// false.
				return this.recorder.RollBack();
			}
			catch (System.Xml.XmlException xe)
			{
                System.Windows.Forms.MessageBox.Show(xe.Message, "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
		}

		/// <summary>
		/// 指定された回数分アンドゥする
		/// </summary>
		/// <param name="num">回数</param>
		/// <returns>成功したかどうか</returns>
		public bool Undo(int num)
		{
			if (this.recorder == null)
			{
				return false;
			}
			try
			{
				// The rollback depth is passed straight to the recorder, which decides how many
				// recorded steps exist.
				return this.recorder.RollBack(num);
			}
			catch (System.Xml.XmlException xe)
			{
                System.Windows.Forms.MessageBox.Show(xe.Message, "XMLEditor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
		}

		/// <summary>
		/// 進む
		/// </summary>
		/// <returns>成功したかどうか</returns>
		public bool Redo()
		{
			if (this.recorder == null)
			{
				return false;
			}

			// No exception is caught here, unlike Undo.
			return this.recorder.RollForward();
		}

		/// <summary>
		/// 指定された回数分させる進む
		/// </summary>
		/// <param name="num">回数</param>
		/// <returns>成功したかどうか</returns>
		public bool Redo(int num)
		{
			if (this.recorder == null)
			{
				return false;
			}
			// The step count is passed straight to the recorder without a catch.
			return this.recorder.RollForward(num);
		}

		/// <summary>
		/// 指定したXSLTでドキュメントを変換する
		/// </summary>
		/// <param name="xsltPath">XSLTのパス</param>
		/// <returns>XSLTによって変換された文字列</returns>
		public string TransformXslt(string xsltPath)
		{
			try
			{
				// The recorder transforms its current document; every listed failure, from a bad
				// stylesheet to a missing file or an unreachable URI, is shown and turned into
				// null.
				return this.recorder.TransformXslt(xsltPath);
			}
			catch (System.Xml.Xsl.XsltException xslte)
			{
                System.Windows.Forms.MessageBox.Show(xslte.Message, "XSLT変換エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return null;
			}
			catch (System.Xml.XPath.XPathException xpathe)
			{
                System.Windows.Forms.MessageBox.Show(xpathe.Message, "XSLT変換エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return null;
			}
			catch (System.ArgumentException ae)
			{
                System.Windows.Forms.MessageBox.Show(ae.Message, "XSLT変換エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return null;
			}
			catch (System.Xml.XmlException xe)
			{
                System.Windows.Forms.MessageBox.Show(xe.Message, "XSLT変換エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return null;
			}
			catch (System.IO.FileNotFoundException fe)
			{
                System.Windows.Forms.MessageBox.Show(fe.Message, "XSLT変換エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return null;
			}
			catch (System.IO.DirectoryNotFoundException dnfe)
			{
                System.Windows.Forms.MessageBox.Show(dnfe.Message, "XSLT変換エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return null;
			}
			catch (System.UriFormatException uoe)
			{
                System.Windows.Forms.MessageBox.Show(uoe.Message, "XSLT変換エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return null;
			}
			catch (System.Net.WebException we)
			{
                System.Windows.Forms.MessageBox.Show(we.Message, "XSLT変換エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return null;
			}
		}

		/// <summary>
		/// 選択されているノードのXPathを取得する
		/// </summary>
		/// <returns>XPath情報</returns>
		/// <exception cref="NullReferenceException">カーソルの位置のノードがとれない</exception>
		public string GetXPath()
		{
			// The generator computes the XPath from the selected node each time; it is not the
			// stored xPath field.
			return this.m_xpath.GetXPath(this.selectedNode);
		}


		/// <summary>
		/// 指定したノードのXPathを取得する
		/// </summary>
		/// <param name="node">XPathを取得するノード</param>
		/// <returns>XPath情報</returns>
		/// <exception cref="NullReferenceException">カーソルの位置のノードがとれない</exception>
		private string GetXPath(System.Xml.XmlNode node)
		{
			// Used by RemoveNode and the insert-before-root case to address a node other than the
			// selection.
			return this.m_xpath.GetXPath(node);
		}

		/// <summary>
		/// 戻った回数分の名称リストを取得する
		/// </summary>
		/// <exception cref="ArgumentException">無効なノードタイプが指定された</exception>
		/// <param name="num">回数分</param>
		/// <returns>過去リスト</returns>
		public System.Collections.Specialized.StringCollection GetRecordItemNameListBack(int num)
		{
			// Passed through to the recorder; the list content is defined there.
			return this.recorder.GetNameListBack(num);
		}

		/// <summary>
		/// 戻った回数分の名称リストを取得する
		/// </summary>
		/// <exception cref="ArgumentException">無効なノードタイプが指定された</exception>
		/// <param name="num">回数分</param>
		/// <returns>過去リスト</returns>
		public System.Collections.Specialized.StringCollection GetRecordItemNameListForward(int num)
		{
			return this.recorder.GetNameListForward(num);
		}

		/// <summary>
		/// エディットの状態を取得する
		/// </summary>
		/// <param name="relativePos">現在の編集地点から、何番目前かを表す数</param>
		/// <returns>状態</returns>
		public DotNetExtender.Xml.XmlEditState GetXmlEditState(int relativePos)
		{
			// relativePos counts back from the current editing point, as the recorder defines it.
			return this.recorder.GetXmlEditState(relativePos);
		}

		/// <summary>
		/// ネームスペースマネージャを取得します
		/// </summary>
		/// <returns>ネームスペースマネージャ</returns>
		public System.Xml.XmlNamespaceManager GetNamespaceManager()
		{
			// The same namespace manager is used by the edit methods to resolve prefixed XPaths.
			return this.recorder.NamespaceManager;
		}

		/// <summary>
		/// ネームスペースのURIリストを取得します
		/// </summary>
		/// <returns>ネームスペースのURIリスト</returns>
		public System.Collections.Specialized.StringCollection GetNamespaceURIList()
		{
			return this.recorder.GetNamespaceURIList();
		}

		/// <summary>
		/// ネームスペースのプリフィックスリストを取得します
		/// </summary>
		/// <returns>ネームスペースのプリフィックスリスト</returns>
		public System.Collections.Specialized.StringCollection GetNamespacePrefixList()
		{
			return this.recorder.GetNamespacePrefixList();
		}

		/// <summary>
		/// ノードを取得します
		/// </summary>
		/// <param name="xPath">取得するノード位置指定文字列</param>
		/// <returns>ノード</returns>
		public System.Xml.XmlNode GetXmlNode(string xPath)
		{
			// Looks up a node without changing the selection or the stored XPath.
			return this.recorder.SelectNode(xPath);
		}

		#endregion

		#region " Properties "

		/// <summary> 編集するオブジェクトにスキーマの指定が含まれているとき、スキーマの有効性を検査するか </summary>
		/// <remarks>
		/// trueならば検査する
		/// </remarks>
		public bool CheckSchema
		{
			get
			{
				return this.m_bCheckSchema;
			}
			set
			{
				// The new value is also pushed to the current recorder so later edits follow it;
				// new recorders created by CreateNew, Load and Unload read it again, and Load
				// reads the field directly for its reader settings.
				this.m_bCheckSchema = value;
				this.recorder.Validation = value;
			}
		}

		/// <summary>XMLのバージョン</summary>
		public string XmlVersion
		{
			get
			{
				return this.m_sXmlVersion;
			}
			set
			{
				this.m_sXmlVersion = value;
			}
		}

		/// <summary>使用する文字エンコーディング</summary>
		public System.Text.Encoding Encoding
		{
			get
			{
				return this.m_enc;
			}
			// Can become null through UpdateDeclaration; Save and LoadXmlText fall back to another
			// encoding in some paths.
			set
			{
				this.m_enc = value;
			}
		}

		/// <summary>現在選択されているノードの位置をXPathで指定した文字列</summary>
		public string XPath
		{
			// Recomputed from the selected node on each read.
			get
			{
				return this.GetXPath();
			}
		}

		/// <summary>現在選択しているノード</summary>
		public System.Xml.XmlNode SelectedNode
		{
			// Read-only; the selection changes only through the Select methods, the edit methods
			// that replace nodes, CreateNew and Load.
			get
			{
				return this.selectedNode;
			}
		}
		/// <summary>編集しているファイル名</summary>
		public string FileName
		{
			get
			{
				return this.m_sFileName;
			}
			set
			{
				this.m_sFileName = value;
			}
		}

		/// <summary>Copyしたオブジェクト</summary>
		public System.Xml.XmlNode CopiedNode
		{
			// The node that a paste without the clipboard inserts; it is replaced after every
			// successful paste.
			get
			{
				return this.m_ndCopy;
			}
		}

		/// <summary>XML文字列情報に対するインデントの大きさ（Space数)</summary>
		public int IndentSpace
		{
			get
			{
				return this.m_indent;
			}
			// Used as indent width by Save when indenting, by GetXmlText and by GetOuterXml; 0
			// means no indent spaces.
			set
			{
				this.m_indent = value;
			}
		}

		/// <summary>BOMを付加するかどうか</summary>
		public bool AppendBOM
		{
			get
			{
				return this.m_appendBom;
			}
			// Load overwrites this with the BOM state found in the file, and Save overwrites it
			// with the value it used.
			set
			{
				this.m_appendBom = value;
			}
		}

		/// <summary>XML文字列情報に対する改行コードのタイプ</summary>
		public DotNetExtender.Text.LineFeed LineSeparator
		{
			get
			{
				return this.m_lineSeparator;
			}
			// Load replaces this with the file's separator; CreateNew resets it to CRLF.
			set
			{
				this.m_lineSeparator = value;
			}
		}

		/// <summary>マークアップの表示方法</summary>
		/// <remarks>
		/// <para>マークアップの表示方法として２つの方式がある</para>
		/// <para>１つ目はテキストノードとして表示する方法。例えば、name属性値を選択しているとき、
		/// “&lt;text&gt;テキスト&lt;/text&gt;”というXML文字列がテキストノードの内容となる。</para>
		/// <para>２つ目は子ノードを解釈して表示する方法。例えば、name属性値を選択しているとき、
		/// テキストノードの子ノードを表示する方法。</para>
		/// </remarks>
		public bool HandleTagAsText
		{
			get
			{
				return this.m_handleTagAsText;
			}
			// Read by InsertIntoElement and UpdateElement when building new elements, and passed
			// to the serializer in Save and GetXmlText.
			set
			{
				this.m_handleTagAsText = value;
			}
		}

		/// <summary>キャッシングされたXPathを取得します</summary>
		public DotNetExtender.Xml.XPathGenerator CachingXPath
		{
			get
			{
				return this.m_xpath;
			}
		}

		/// <summary>外部参照エンティティを解決するかどうかを指定する</summary>
		public bool IsResolveEntity
		{
			get
			{
				return this.m_resolveEntity;
			}
			// Passed to the serializer in Save and GetXmlText only; loading does not read it.
			set
			{
				this.m_resolveEntity = value;
			}
		}

		/// <summary>XMLファイルのバージョン</summary>
		/// <remarks>一般的に<c>1.0</c></remarks>
		public string Version
		{
			get
			{
				// Returns "1.0" for a document without children, an empty string when the first
				// node is not an XML declaration, and otherwise the declared version.
				System.Xml.XmlDocument doc = this.recorder.XmlDoc;
				if (doc.FirstChild == null)
				{
					return "1.0";
				}
				if (doc == null)
				{
					return "1.0";
				}
				if (doc.FirstChild.NodeType != System.Xml.XmlNodeType.XmlDeclaration)
				{
					return string.Empty;
				}
				System.Xml.XmlDeclaration dec = (System.Xml.XmlDeclaration)doc.FirstChild;
				if (dec == null)
				{
					return string.Empty;
				}
				return dec.Version;
			}
		}

		/// <summary>XMLファイルのエンコーディング</summary>
		/// <remarks>一般的に<c>Shift_JIS</c></remarks>
		public string EncodingText
		{
			get
			{
				// Returns null for no document or no children, an empty string when there is no
				// declaration, and otherwise the declared encoding name, which may itself be
				// empty.
				System.Xml.XmlDocument doc = this.recorder.XmlDoc;
				if (doc == null)
				{
					return null;
				}
				if (doc.FirstChild == null)
				{
					return null;
				}
				if (doc.FirstChild.NodeType != System.Xml.XmlNodeType.XmlDeclaration)
				{
					return string.Empty;
				}
				System.Xml.XmlDeclaration dec = (System.Xml.XmlDeclaration)doc.FirstChild;
				if (dec == null)
				{
					return string.Empty;
				}
				return dec.Encoding;
			}
		}

		/// <summary>XML宣言のスタンドアロン指定</summary>
		/// <remarks>一般的に<c>Yes</c>もしくは<c>No</c></remarks>
		public string StandAlone
		{
			get
			{
				// Same rules as EncodingText; a declaration without a standalone setting returns
				// an empty string.
				System.Xml.XmlDocument doc = this.recorder.XmlDoc;
				if (doc == null)
				{
					return null;
				}
				if (doc.FirstChild == null)
				{
					return null;
				}
				if (doc.FirstChild.NodeType != System.Xml.XmlNodeType.XmlDeclaration)
				{
					return string.Empty;
				}
				System.Xml.XmlDeclaration dec = (System.Xml.XmlDeclaration)doc.FirstChild;
				if (dec == null)
				{
					return string.Empty;
				}
				return dec.Standalone;
			}
		}

		/// <summary>編集しているXMLのドキュメントオブジェクト</summary>
		public System.Xml.XmlDocument XmlDoc
		{
			get
			{
				// The recorder's current document; its identity changes after CreateNew, Load and
				// Unload, so callers should not keep it across those calls.
				return this.recorder.XmlDoc;
			}
		}

		/// <summary>XMLに外部ファイルのXSLを適用しているとき、その名称。適用していないならnull。</summary>
		public string ExternalStyleSheetName
		{
			get
			{
				//スタイルシートの行指定など
				//<?xml-stylesheet href="xmlinfo.xsl" type="text/xml"?>
				string processingInstructionText = "/processing-instruction()";

				// The XPath selects only processing instructions that are direct children of the
				// document node, so a stylesheet instruction inside an element is not found.
				System.Xml.XmlNode[] searchedNodes = DotNetExtender.XmlLookup.XmlTreeSearch.Search(this.XmlDoc, processingInstructionText, this.GetNamespaceManager());
				string strHref = null;
				foreach (System.Xml.XmlNode node in searchedNodes)
				{
					System.Xml.XmlProcessingInstruction pi = (System.Xml.XmlProcessingInstruction)node;
					// The first xml-stylesheet whose data contains href=" wins; for data
					// href="info.xsl" type="text/xsl" the text between the quotes, info.xsl, is
					// returned, while an instruction using single quotes is skipped and null is
					// returned if none matches.
					if (pi.Name == "xml-stylesheet")
					{
						string strStyle = pi.Value;
						int i = strStyle.IndexOf("href=\"");
						if (i > -1)
						{
							i = i + "href=\"".Length;
							int j = strStyle.IndexOf("\"", i);
							strHref = strStyle.Substring(i, j - i);
							break;
						}
					}
				}

				return strHref;
			}
		}

		/// <summary>現在編集しているXMLファイルの置き場のUri</summary>
		public string BaseUri
		{
			get
			{
				// For a FileName of "data\\a.xml" the result is "data\\"; a bare name such as
				// "a.xml" or the placeholder set by CreateNew has no directory and gives null.
				if (this.FileName == string.Empty || System.IO.Path.GetDirectoryName(this.FileName) == string.Empty)
				{
					return null;
				}
				else
				{
					return System.IO.Path.GetDirectoryName(this.FileName) + "\\";
				}
			}
		}

		/// <summary>XML内で文字列をシングルクォーテーションで囲む</summary>
		/// <value>囲む場合はtrue、囲まない場合はfalse。</value>
		public bool UseSingleQuotation
		{
			get
			{
				return this.m_singleQuatation;
			}
			// Passed to the serializer in Save and GetXmlText to choose the quote character for
			// attribute values.
			set
			{
				this.m_singleQuatation = value;
			}
		}

		/// <summary>XMLがロードされているかどうか</summary>
		/// <value>読み込まれていなければtrue、読み込まれていればfalse</value>
		public bool Empty
		{
			get
			{
				// True when there is no document or it has no child nodes, as after Unload or
				// construction; a document with just a declaration counts as loaded.
				if (this.XmlDoc == null || !this.XmlDoc.HasChildNodes)
				{
					return true;
				}
				return false;
			}
		}

		#endregion
	}
}
