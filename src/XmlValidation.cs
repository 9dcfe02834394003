/*
 * Checks XML text in up to two passes, a DTD pass when the text contains "<!DOCTYPE" and then a
 * schema pass, each reading the whole text through a validating XmlReader. Every error becomes a
 * line-and-column message, and errors located in the checked text itself are also kept as
 * exceptions so their position can be used. Each ValidateAll call clears both lists first, so the
 * results describe only the latest call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace xml
{
	/// <summary>
	/// ソースビューの文字列をDTDとXML Schemaで検証し、メッセージとエラーの位置を返す
	/// </summary>
	public class XmlValidation
	{
		private List<string> m_messages = new List<string>();
		private List<XmlSchemaException> m_exceptions = new List<XmlSchemaException>();

		public XmlValidation()
		{
		}

		/// <summary>メッセージ（0件なら妥当）</summary>
		public string[] Messages
		{
			get { return m_messages.ToArray(); }
		}

		/// <summary>位置のわかるエラー</summary>
		public XmlSchemaException[] Exceptions
		{
			get { return m_exceptions.ToArray(); }
		}

		public void ValidateAll(string xmlText, XmlNamespaceManager nsmgr, string baseUri)
		{
			ValidateAll(xmlText, nsmgr, baseUri, null);
		}

		/// <summary>
		/// DOCTYPEがあればDTDで、それからXML Schema（インライン、schemaLocation、指定のファイル）で検証する
		/// </summary>
		public void ValidateAll(string xmlText, XmlNamespaceManager nsmgr, string baseUri, string schemaPath)
		{
			m_messages.Clear();
			m_exceptions.Clear();
			// A false result means the text is not well-formed, and the schema pass is then
			// skipped; DTD validity errors alone still let the schema pass run.
			if (xmlText.IndexOf("<!DOCTYPE") >= 0 && !Validate(xmlText, nsmgr, baseUri, ValidationType.DTD, null)) {
				return;
			}
			Validate(xmlText, nsmgr, baseUri, ValidationType.Schema, schemaPath);
		}

		/// <returns>整形式だったかどうか</returns>
		private bool Validate(string xmlText, XmlNamespaceManager nsmgr, string baseUri, ValidationType type, string schemaPath)
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			// XmlReaderSettings prohibits DTDs by default and would throw on the DOCTYPE, so
			// parsing is turned on in both passes.
			settings.DtdProcessing = DtdProcessing.Parse;
			settings.XmlResolver = new XmlUrlResolver();
			settings.ValidationType = type;
			if (type == ValidationType.Schema) {
				settings.ValidationFlags |= XmlSchemaValidationFlags.ProcessInlineSchema | XmlSchemaValidationFlags.ProcessSchemaLocation;
				if (schemaPath != null) {
					try {
						settings.Schemas.Add(null, schemaPath);
						// Compiled here, so a schema that reads but does not compile is reported as unreadable too.
						settings.Schemas.Compile();
					} catch (Exception e) {
						throw new ApplicationException("スキーマを読み込めません。" + Environment.NewLine + e.Message, e);
					}
				}
			}
			XmlParserContext context = new XmlParserContext(nsmgr.NameTable, nsmgr, null, XmlSpace.None);
			context.BaseURI = baseUri == null ? "" : new Uri(Path.GetFullPath(baseUri.Replace('\\', Path.DirectorySeparatorChar))).AbsoluteUri;
			settings.ValidationEventHandler += delegate(object sender, ValidationEventArgs e) {
				if (e.Severity == XmlSeverityType.Error) {
					Add(e.Message, e.Exception.LineNumber, e.Exception.LinePosition, e.Exception, e.Exception.SourceUri == context.BaseURI);
				}
			};
			try {
				using (XmlReader reader = XmlReader.Create(new StringReader(xmlText), settings, context)) {
					while (reader.Read()) {
					}
				}
			} catch (XmlException e) {
				Add(e.Message, e.LineNumber, e.LinePosition, new XmlSchemaException(e.Message, e, e.LineNumber, e.LinePosition), e.SourceUri == context.BaseURI);
				return false;
			}
			return true;
		}

		/// <param name="inDocument">エラーが検証する文書のものか（スキーマやDTDのファイルのエラーは、位置を返さない）</param>
		private void Add(string message, int line, int position, XmlSchemaException e, bool inDocument)
		{
			// A line or column below 1 keeps the error out of Exceptions, but its message is still
			// listed.
			m_messages.Add("行 " + line + ", 列 " + position + ": " + message);
			if (inDocument && line >= 1 && position >= 1) {
				m_exceptions.Add(e);
			}
		}
	}
}
