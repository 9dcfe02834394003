// Replaces the DotNetExtender library (no registry serves it): only the members that src/ calls.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Xsl;

namespace DotNetExtender.Xml
{
	/// <summary>
	/// 編集状態を記録するイベントレコーダ
	/// </summary>
	/// <remarks>
	/// 編集はその場でおこない、編集の前のドキュメントの複製を履歴に残す。
	/// 元に戻す・やり直しは履歴のドキュメントと入れ替える。失敗した編集は履歴に残さない。
	/// </remarks>
	public class XmlEditRecorder
	{
		private const int MaxHistory = 100;

		private EditXmlDocument m_doc;
		private bool m_validation;
		private XmlNamespaceManager m_nsmgr;
		private List<KeyValuePair<string, string>> m_namespaces = new List<KeyValuePair<string, string>>();
		private List<XmlEditState> m_back = new List<XmlEditState>();
		private List<XmlEditState> m_forward = new List<XmlEditState>();

		public XmlEditRecorder(ref XmlDocument doc, bool validation)
		{
			m_doc = doc as EditXmlDocument;
			if (m_doc == null) {
				m_doc = EditXmlDocument.Copy(doc);
				doc = m_doc;
			}
			m_validation = validation;
			UpdateNamespaces();
		}

		public XmlDocument XmlDoc
		{
			get { return m_doc; }
		}

		public XmlNamespaceManager NamespaceManager
		{
			get { return m_nsmgr; }
		}

		public bool Validation
		{
			get { return m_validation; }
			set { m_validation = value; }
		}

		//***********************************************************
		// 記録しない操作

		public XmlElement CreateElement(string prefix, string localName, string namespaceURI)
		{
			return m_doc.CreateElement(prefix, localName, namespaceURI);
		}

		/// <summary>
		/// XMLの断片（要素、テキスト、コメント、CDATA、処理命令）からノードを作る
		/// </summary>
		public XmlNode CreateXmlNode(string xmlText)
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.ConformanceLevel = ConformanceLevel.Fragment;
			settings.DtdProcessing = DtdProcessing.Ignore;
			XmlParserContext context = new XmlParserContext(m_doc.NameTable, m_nsmgr, null, XmlSpace.None);
			using (XmlReader reader = XmlReader.Create(new StringReader(xmlText.TrimStart()), settings, context)) {
				while (reader.Read()) {
					if (reader.NodeType != XmlNodeType.Whitespace) {
						return m_doc.ReadNode(reader);
					}
				}
			}
			throw new XmlException("ノードを作成できる文字列ではありません。");
		}

		public XmlNode SelectNode(string xPath)
		{
			if (string.IsNullOrEmpty(xPath)) {
				return null;
			}
			if (xPath == "/processing-instruction('xml')") {
				return m_doc.FirstChild as XmlDeclaration;
			}
			if (xPath == "/processing-instruction('!DOCTYPE')") {
				return m_doc.DocumentType;
			}
			return m_doc.SelectSingleNode(xPath, m_nsmgr);
		}

		//***********************************************************
		// 記録する操作

		public XmlNode UpdateNode(XmlNode newNode, string xPath)
		{
			XmlNode target = SelectNode(xPath);
			if (target == null) {
				return null;
			}
			if (newNode == target) {
				return Record("更新", target, xPath, delegate { return target; }, delegate { });
			}
			XmlNode copy = Copy(newNode);
			if (target.NodeType == XmlNodeType.Attribute) {
				XmlElement owner = ((XmlAttribute)target).OwnerElement;
				return Record("更新", target, xPath, delegate {
					owner.Attributes.InsertAfter((XmlAttribute)copy, (XmlAttribute)target);
					owner.Attributes.Remove((XmlAttribute)target);
					return copy;
				}, delegate {
					owner.Attributes.InsertAfter((XmlAttribute)target, (XmlAttribute)copy);
					owner.Attributes.Remove((XmlAttribute)copy);
				});
			}
			XmlNode parent = target.ParentNode;
			XmlNode next = target.NextSibling;
			return Record("更新", target, xPath, delegate {
				try {
					parent.ReplaceChild(copy, target);
				} catch (Exception) {
					// ReplaceChild は古いノードを除いてから挿入するので、挿入できなければ元の位置に戻す
					parent.InsertBefore(target, next);
					throw;
				}
				return copy;
			}, delegate { parent.ReplaceChild(target, copy); });
		}

		public XmlNode UpdateChildText(string text, string xPath)
		{
			XmlNode target = SelectNode(xPath);
			if (target == null) {
				return null;
			}
			if (target.NodeType == XmlNodeType.Element) {
				List<XmlNode> children = new List<XmlNode>();
				foreach (XmlNode child in target.ChildNodes) {
					children.Add(child);
				}
				return Record("テキスト更新", target, xPath, delegate {
					target.InnerText = text;
					return target;
				}, delegate {
					while (target.HasChildNodes) {
						target.RemoveChild(target.FirstChild);
					}
					foreach (XmlNode child in children) {
						target.AppendChild(child);
					}
				});
			}
			return UpdateValue(text, xPath);
		}

		public XmlNode UpdateValue(string value, string xPath)
		{
			XmlNode target = SelectNode(xPath);
			if (target == null) {
				return null;
			}
			string old = target.Value;
			return Record("値更新", target, xPath, delegate {
				target.Value = value;
				return target;
			}, delegate { target.Value = old; });
		}

		public XmlNode UpdateProcessingInstruction(string target, string data, string xPath)
		{
			XmlNode old = SelectNode(xPath);
			if (old == null || old.ParentNode == null) {
				return null;
			}
			XmlNode pi = m_doc.CreateProcessingInstruction(target, data);
			XmlNode parent = old.ParentNode;
			return Record("処理命令更新", old, xPath, delegate {
				parent.ReplaceChild(pi, old);
				return pi;
			}, delegate { parent.ReplaceChild(old, pi); });
		}

		public XmlNode UpdateDocumentType(string name, string internalSubset)
		{
			XmlDocumentType old = m_doc.DocumentType;
			if (internalSubset == "") {
				internalSubset = null;
			}
			XmlDocumentType docType = m_doc.CreateDocumentType(name,
				old == null ? null : old.PublicId, old == null ? null : old.SystemId, internalSubset);
			return Record("DTD更新", docType, "/processing-instruction('!DOCTYPE')", delegate {
				if (old != null) {
					m_doc.ReplaceChild(docType, old);
				} else {
					m_doc.InsertBefore(docType, m_doc.DocumentElement);
				}
				return docType;
			}, delegate {
				if (old != null) {
					m_doc.ReplaceChild(old, docType);
				} else {
					m_doc.RemoveChild(docType);
				}
			});
		}

		public XmlNode UpdateDeclaration(XmlDeclaration declaration)
		{
			XmlNode copy = Copy(declaration);
			XmlDeclaration old = m_doc.FirstChild as XmlDeclaration;
			return Record("XML宣言更新", copy, "/processing-instruction('xml')", delegate {
				if (old != null) {
					m_doc.ReplaceChild(copy, old);
				} else {
					m_doc.PrependChild(copy);
				}
				return copy;
			}, delegate {
				if (old != null) {
					m_doc.ReplaceChild(old, copy);
				} else {
					m_doc.RemoveChild(copy);
				}
			});
		}

		/// <summary>
		/// ノードを削除する。見つからなければ例外
		/// </summary>
		public XmlNode RemoveNode(string xPath)
		{
			XmlNode target = SelectNode(xPath);
			if (target == null) {
				throw new ArgumentException("ノード[" + xPath + "]が見つかりません。");
			}
			if (target.NodeType == XmlNodeType.Attribute) {
				XmlAttribute att = (XmlAttribute)target;
				XmlElement owner = att.OwnerElement;
				XmlAttribute next = null;
				int index = IndexOf(owner.Attributes, att);
				if (index + 1 < owner.Attributes.Count) {
					next = owner.Attributes[index + 1];
				}
				return Record("削除", target, xPath, delegate {
					owner.Attributes.Remove(att);
					return att;
				}, delegate {
					if (next != null) {
						owner.Attributes.InsertBefore(att, next);
					} else {
						owner.Attributes.Append(att);
					}
				});
			}
			XmlNode parent = target.ParentNode;
			XmlNode nextSibling = target.NextSibling;
			return Record("削除", target, xPath, delegate {
				parent.RemoveChild(target);
				return target;
			}, delegate { parent.InsertBefore(target, nextSibling); });
		}

		/// <summary>
		/// 子ノードの末尾に挿入する
		/// </summary>
		public XmlNode InsertNodeAfter(XmlNode node, string xPath)
		{
			XmlNode target = SelectNode(xPath);
			if (target == null) {
				return null;
			}
			XmlNode copy = Copy(node);
			return Insert(copy, xPath, delegate { return target.AppendChild(copy); });
		}

		/// <summary>
		/// 子ノードの先頭に挿入する
		/// </summary>
		public XmlNode InsertNodeBefore(XmlNode node, string xPath)
		{
			XmlNode target = SelectNode(xPath);
			if (target == null) {
				return null;
			}
			XmlNode copy = Copy(node);
			return Insert(copy, xPath, delegate { return target.PrependChild(copy); });
		}

		/// <summary>
		/// 次の兄弟として挿入する。親がなければ null
		/// </summary>
		public XmlNode InsertNodeNext(XmlNode node, string xPath)
		{
			XmlNode target = SelectNode(xPath);
			if (target == null || target.ParentNode == null) {
				return null;
			}
			XmlNode copy = Copy(node);
			return Insert(copy, xPath, delegate { return target.ParentNode.InsertAfter(copy, target); });
		}

		/// <summary>
		/// 前の兄弟として挿入する。親がなければ null
		/// </summary>
		public XmlNode InsertNodePrevious(XmlNode node, string xPath)
		{
			XmlNode target = SelectNode(xPath);
			if (target == null || target.ParentNode == null) {
				return null;
			}
			XmlNode copy = Copy(node);
			return Insert(copy, xPath, delegate { return target.ParentNode.InsertBefore(copy, target); });
		}

		/// <summary>
		/// ドキュメント全体を文字列から置き換える。検証エラーは置き換えて記録したあとで例外にする
		/// </summary>
		public void UpdateDocument(string xmlText, Encoding enc, bool validation, bool resolveExtSource, string baseUri)
		{
			if (string.IsNullOrEmpty(xmlText)) {
				throw new XmlException("ドキュメントが空です。");
			}
			XmlResolver resolver = resolveExtSource ? m_doc.Resolver : null;
			string uri = ToUri(baseUri);
			// そのフォルダのファイルから読んだ文書は、ファイルの URI を保つ（ツリーの最上位の項目はそのファイル名を表示する）
			if (m_doc.BaseURI.StartsWith(uri) && m_doc.BaseURI.IndexOf('/', uri.Length) < 0) {
				uri = m_doc.BaseURI;
			}
			EditXmlDocument newDoc = new EditXmlDocument(uri);
			newDoc.XmlResolver = resolver;
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.DtdProcessing = DtdProcessing.Parse;
			settings.XmlResolver = resolver;
			using (XmlReader reader = XmlReader.Create(new StringReader(xmlText), settings, newDoc.BaseURI)) {
				newDoc.Load(reader);
			}
			Push(m_back, new XmlEditState("ドキュメント更新", m_doc, "/"));
			m_forward.Clear();
			m_doc = newDoc;
			UpdateNamespaces();
			if (validation) {
				Validate();
			}
		}

		//***********************************************************
		// 履歴

		public bool RollBack()
		{
			return RollBack(1);
		}

		public bool RollBack(int num)
		{
			return Roll(m_back, m_forward, num);
		}

		public bool RollForward()
		{
			return RollForward(1);
		}

		public bool RollForward(int num)
		{
			return Roll(m_forward, m_back, num);
		}

		/// <summary>
		/// 元に戻す操作の名前（新しいものから num 件まで）
		/// </summary>
		public StringCollection GetNameListBack(int num)
		{
			return GetNameList(m_back, num);
		}

		/// <summary>
		/// やり直す操作の名前（次のものから num 件まで）
		/// </summary>
		public StringCollection GetNameListForward(int num)
		{
			return GetNameList(m_forward, num);
		}

		/// <summary>
		/// 現在の編集地点から、何番目前か（0 は現在）の状態
		/// </summary>
		public XmlEditState GetXmlEditState(int relativePos)
		{
			if (relativePos == 0) {
				return new XmlEditState("", m_doc, "/");
			}
			if (relativePos < 0 || relativePos > m_back.Count) {
				return null;
			}
			return m_back[m_back.Count - relativePos];
		}

		//***********************************************************
		// その他

		public StringCollection GetNamespaceURIList()
		{
			StringCollection list = new StringCollection();
			list.Add("");
			foreach (KeyValuePair<string, string> pair in m_namespaces) {
				if (!list.Contains(pair.Value)) {
					list.Add(pair.Value);
				}
			}
			return list;
		}

		public StringCollection GetNamespacePrefixList()
		{
			StringCollection list = new StringCollection();
			list.Add("");
			foreach (KeyValuePair<string, string> pair in m_namespaces) {
				if (pair.Key != "" && !list.Contains(pair.Key)) {
					list.Add(pair.Key);
				}
			}
			return list;
		}

		/// <summary>
		/// XSLTで変換した文字列（xsl:output のエンコード、既定はUTF-8）
		/// </summary>
		public string TransformXslt(string xsltPath)
		{
			XslCompiledTransform xslt = new XslCompiledTransform();
			xslt.Load(xsltPath, XsltSettings.Default, new XmlUrlResolver());
			XmlWriterSettings settings = xslt.OutputSettings != null ? xslt.OutputSettings.Clone() : new XmlWriterSettings();
			MemoryStream stream = new MemoryStream();
			using (XmlWriter writer = XmlWriter.Create(stream, settings)) {
				xslt.Transform(m_doc, writer);
			}
			stream.Position = 0;
			using (StreamReader reader = new StreamReader(stream, settings.Encoding ?? Encoding.UTF8, true)) {
				return reader.ReadToEnd();
			}
		}

		//***********************************************************

		private delegate XmlNode EditAction();
		private delegate void RevertAction();

		private XmlNode Insert(XmlNode copy, string xPath, EditAction apply)
		{
			return Record("挿入", copy, xPath, apply, delegate {
				if (copy.ParentNode != null) {
					copy.ParentNode.RemoveChild(copy);
				}
			});
		}

		/// <summary>
		/// 編集の前の複製を取ってから編集し、成功したときだけ履歴に残す。検証で起きた例外（DTD の構文エラーも）は元に戻して投げ直す
		/// </summary>
		private XmlNode Record(string action, XmlNode node, string xPath, EditAction apply, RevertAction revert)
		{
			EditXmlDocument before = EditXmlDocument.Copy(m_doc);
			XmlNode result = apply();
			if (result == null) {
				return null;
			}
			UpdateNamespaces();
			if (m_validation) {
				try {
					Validate();
				} catch (Exception) {
					revert();
					UpdateNamespaces();
					throw;
				}
			}
			Push(m_back, new XmlEditState(action + ": " + Describe(node), before, xPath));
			m_forward.Clear();
			return result;
		}

		private static string Describe(XmlNode node)
		{
			string type = XmlUtility.GetXmlNodeTypeJapaneseName(node.NodeType);
			switch (node.NodeType) {
				case XmlNodeType.Element:
					return type + " <" + node.Name;
				case XmlNodeType.Attribute:
				case XmlNodeType.ProcessingInstruction:
				case XmlNodeType.DocumentType:
					return type + " " + node.Name;
				default:
					string value = node.Value ?? "";
					return type + " " + (value.Length > 20 ? value.Substring(0, 20) + "…" : value);
			}
		}

		private void Push(List<XmlEditState> list, XmlEditState state)
		{
			list.Add(state);
			if (list.Count > MaxHistory) {
				list.RemoveAt(0);
			}
		}

		private bool Roll(List<XmlEditState> from, List<XmlEditState> to, int num)
		{
			if (num <= 0 || num > from.Count) {
				return false;
			}
			for (int i = 0; i < num; i++) {
				XmlEditState state = from[from.Count - 1];
				from.RemoveAt(from.Count - 1);
				to.Add(new XmlEditState(state.Name, m_doc, state.XPath));
				m_doc = (EditXmlDocument)state.Document;
			}
			UpdateNamespaces();
			return true;
		}

		private static StringCollection GetNameList(List<XmlEditState> list, int num)
		{
			StringCollection names = new StringCollection();
			for (int i = list.Count - 1; i >= 0 && names.Count < num; i--) {
				names.Add(list[i].Name);
			}
			return names;
		}

		private XmlNode Copy(XmlNode node)
		{
			if (node.OwnerDocument != m_doc) {
				return m_doc.ImportNode(node, true);
			}
			return node.CloneNode(true);
		}

		private static int IndexOf(XmlAttributeCollection atts, XmlAttribute att)
		{
			for (int i = 0; i < atts.Count; i++) {
				if (atts[i] == att) {
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// ドキュメント全体の接頭辞と名前空間の対応を作り直す
		/// </summary>
		private void UpdateNamespaces()
		{
			m_nsmgr = new XmlNamespaceManager(m_doc.NameTable);
			m_namespaces.Clear();
			CollectNamespaces(m_doc);
		}

		private void CollectNamespaces(XmlNode node)
		{
			foreach (XmlNode child in node.ChildNodes) {
				if (child.NodeType != XmlNodeType.Element) {
					continue;
				}
				foreach (XmlAttribute att in child.Attributes) {
					if (att.Prefix == "xmlns") {
						AddNamespace(att.LocalName, att.Value);
					} else if (att.Name == "xmlns") {
						AddNamespace("", att.Value);
					} else if (att.Prefix != "" && att.Prefix != "xml") {
						AddNamespace(att.Prefix, att.NamespaceURI);
					}
				}
				AddNamespace(child.Prefix, child.NamespaceURI);
				CollectNamespaces(child);
			}
		}

		private void AddNamespace(string prefix, string uri)
		{
			if (uri == "" || prefix == "xml" || prefix == "xmlns") {
				return;
			}
			foreach (KeyValuePair<string, string> pair in m_namespaces) {
				if (pair.Key == prefix && (prefix != "" || pair.Value == uri)) {
					return;
				}
			}
			m_namespaces.Add(new KeyValuePair<string, string>(prefix, uri));
			if (prefix != "") {
				m_nsmgr.AddNamespace(prefix, uri);
			}
		}

		/// <summary>
		/// XML Schema（あれば優先）またはDTDで検証する。エラーは ApplicationException
		/// </summary>
		private void Validate()
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.DtdProcessing = DtdProcessing.Parse;
			settings.XmlResolver = m_doc.Resolver;
			if (HasSchema(m_doc)) {
				settings.ValidationType = ValidationType.Schema;
				settings.ValidationFlags = XmlSchemaValidationFlags.ProcessInlineSchema | XmlSchemaValidationFlags.ProcessSchemaLocation;
			} else if (m_doc.DocumentType != null) {
				settings.ValidationType = ValidationType.DTD;
			} else {
				return;
			}
			settings.ValidationEventHandler += delegate(object sender, ValidationEventArgs e) {
				if (e.Severity == XmlSeverityType.Error) {
					throw new ApplicationException(e.Message, e.Exception);
				}
			};
			using (XmlReader reader = XmlReader.Create(new StringReader(m_doc.OuterXml), settings, m_doc.BaseURI)) {
				while (reader.Read()) {
				}
			}
		}

		private static bool HasSchema(XmlNode node)
		{
			foreach (XmlNode child in node.ChildNodes) {
				if (child.NodeType != XmlNodeType.Element) {
					continue;
				}
				if (child.LocalName == "schema" && child.NamespaceURI == XmlSchema.Namespace) {
					return true;
				}
				foreach (XmlAttribute att in child.Attributes) {
					if (att.NamespaceURI == XmlSchema.InstanceNamespace
						&& (att.LocalName == "schemaLocation" || att.LocalName == "noNamespaceSchemaLocation")) {
						return true;
					}
				}
				if (HasSchema(child)) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 「フォルダ\」の形の baseUri をURIにする
		/// </summary>
		private static string ToUri(string baseUri)
		{
			if (string.IsNullOrEmpty(baseUri)) {
				return "";
			}
			string path = baseUri.Replace('\\', Path.DirectorySeparatorChar);
			if (!path.EndsWith(Path.DirectorySeparatorChar.ToString())) {
				path += Path.DirectorySeparatorChar;
			}
			return new Uri(Path.GetFullPath(path)).AbsoluteUri;
		}
	}

	/// <summary>
	/// 設定された XmlResolver を覚えておく XmlDocument
	/// </summary>
	internal class EditXmlDocument : XmlDocument
	{
		private XmlResolver m_resolver = new XmlUrlResolver();
		private string m_baseUri;

		public EditXmlDocument(string baseUri)
		{
			m_baseUri = baseUri;
		}

		public XmlResolver Resolver
		{
			get { return m_resolver; }
		}

		public override XmlResolver XmlResolver
		{
			set
			{
				m_resolver = value;
				base.XmlResolver = value;
			}
		}

		public override string BaseURI
		{
			get { return m_baseUri ?? base.BaseURI; }
		}

		public override void Load(XmlReader reader)
		{
			base.Load(reader);
			m_baseUri = null;
		}

		/// <summary>
		/// ドキュメントの深い複製
		/// </summary>
		public static EditXmlDocument Copy(XmlDocument doc)
		{
			EditXmlDocument copy = new EditXmlDocument(doc.BaseURI);
			copy.PreserveWhitespace = doc.PreserveWhitespace;
			// 複製のときは外部DTDを読みに行かない
			copy.XmlResolver = null;
			foreach (XmlNode child in doc.ChildNodes) {
				copy.AppendChild(copy.ImportNode(child, true));
			}
			copy.XmlResolver = doc is EditXmlDocument ? ((EditXmlDocument)doc).Resolver : new XmlUrlResolver();
			return copy;
		}
	}
}
