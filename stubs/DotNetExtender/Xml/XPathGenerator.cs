// Replaces the DotNetExtender library (no registry serves it): only the members that src/ calls.
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace DotNetExtender.Xml
{
	/// <summary>
	/// ノードからそのノードだけを指すXPathを生成する
	/// </summary>
	/// <remarks>
	/// XML宣言は /processing-instruction('xml')、文書型宣言は /processing-instruction('!DOCTYPE') と表し、
	/// XmlEditRecorder.SelectNode がそれを解決する。
	/// </remarks>
	public class XPathGenerator
	{
		private bool m_isCache = false;
		private bool m_isCommonExpression = false;
		private Dictionary<XmlNode, string> m_cache = new Dictionary<XmlNode, string>();

		public XPathGenerator()
		{
		}

		/// <summary>
		/// 生成したXPathを記録するかどうか（検索が終了したらオフにすること）
		/// </summary>
		public bool IsCache
		{
			get { return m_isCache; }
			set
			{
				m_isCache = value;
				if (!value) {
					m_cache.Clear();
				}
			}
		}

		/// <summary>
		/// 共通のノード式を使用する（名前空間付きの要素も *[local-name()=…] で表し、位置を常に書く）
		/// </summary>
		public bool IsCommonExpression
		{
			get { return m_isCommonExpression; }
			set { m_isCommonExpression = value; }
		}

		public void ClearCache()
		{
			m_cache.Clear();
		}

		public string GetXPath(XmlNode node, bool flag)
		{
			return GetXPath(node);
		}

		/// <exception cref="NullReferenceException">node が null</exception>
		public string GetXPath(XmlNode node)
		{
			if (node.NodeType == XmlNodeType.Document) {
				return "/";
			}
			string path;
			if (m_isCache && m_cache.TryGetValue(node, out path)) {
				return path;
			}
			path = CreateXPath(node);
			if (m_isCache) {
				m_cache[node] = path;
			}
			return path;
		}

		private string CreateXPath(XmlNode node)
		{
			switch (node.NodeType) {
				case XmlNodeType.XmlDeclaration:
					return "/processing-instruction('xml')";
				case XmlNodeType.DocumentType:
					return "/processing-instruction('!DOCTYPE')";
				case XmlNodeType.Attribute:
					XmlAttribute att = (XmlAttribute)node;
					string step = AttributeStep(att);
					if (att.OwnerElement == null) {
						return step;
					}
					return GetXPath(att.OwnerElement) + "/" + step;
			}
			XmlNode parent = node.ParentNode;
			while (parent != null && parent.NodeType == XmlNodeType.EntityReference) {
				parent = parent.ParentNode;
			}
			string own = Step(node);
			if (parent == null) {
				return own;
			}
			if (parent.NodeType == XmlNodeType.Document) {
				return "/" + own;
			}
			return GetXPath(parent) + "/" + own;
		}

		private static string AttributeStep(XmlAttribute att)
		{
			if (att.NamespaceURI == "http://www.w3.org/2000/xmlns/") {
				if (att.Prefix == "xmlns") {
					return "namespace::" + att.LocalName;
				}
				return "namespace::*[name()='']";
			}
			if (att.NamespaceURI == "") {
				return "@" + att.Name;
			}
			return "@*[local-name()=" + Literal(att.LocalName) + " and namespace-uri()=" + Literal(att.NamespaceURI) + "]";
		}

		private string Step(XmlNode node)
		{
			string test;
			switch (node.NodeType) {
				case XmlNodeType.Element:
					if (node.NamespaceURI == "") {
						test = node.Name;
					} else if (node.Prefix != "" && !m_isCommonExpression) {
						test = node.Name;
					} else {
						test = "*[local-name()=" + Literal(node.LocalName) + " and namespace-uri()=" + Literal(node.NamespaceURI) + "]";
					}
					break;
				case XmlNodeType.Text:
				case XmlNodeType.CDATA:
				case XmlNodeType.Whitespace:
				case XmlNodeType.SignificantWhitespace:
					test = "text()";
					break;
				case XmlNodeType.Comment:
					test = "comment()";
					break;
				case XmlNodeType.ProcessingInstruction:
					test = "processing-instruction(" + Literal(node.Name) + ")";
					break;
				default:
					test = "node()";
					break;
			}
			int position = 1;
			int count = 1;
			XmlNode parent = node.ParentNode;
			if (parent != null) {
				position = 0;
				count = 0;
				bool previousText = false;
				foreach (XmlNode sibling in Siblings(parent)) {
					bool isText = IsTextLike(sibling);
					// 隣り合うテキスト類はXPathでは1つのテキストノードになる
					if (IsTextLike(node) && isText && previousText) {
						if (sibling == node) {
							position = count;
						}
						continue;
					}
					previousText = isText;
					if (IsSame(sibling, node)) {
						count++;
						if (sibling == node) {
							position = count;
						}
					}
				}
			}
			if (count == 1 && position == 1 && !m_isCommonExpression) {
				return test;
			}
			return test + "[" + position + "]";
		}

		/// <summary>
		/// 子ノード（実体参照の中身は展開して）
		/// </summary>
		private static IEnumerable<XmlNode> Siblings(XmlNode parent)
		{
			foreach (XmlNode child in parent.ChildNodes) {
				if (child.NodeType == XmlNodeType.EntityReference) {
					foreach (XmlNode inner in Siblings(child)) {
						yield return inner;
					}
				} else {
					yield return child;
				}
			}
		}

		private static bool IsTextLike(XmlNode node)
		{
			return node.NodeType == XmlNodeType.Text || node.NodeType == XmlNodeType.CDATA
				|| node.NodeType == XmlNodeType.Whitespace || node.NodeType == XmlNodeType.SignificantWhitespace;
		}

		private static bool IsSame(XmlNode a, XmlNode b)
		{
			if (IsTextLike(a) && IsTextLike(b)) {
				return true;
			}
			if (a.NodeType != b.NodeType) {
				return false;
			}
			switch (a.NodeType) {
				case XmlNodeType.Element:
					return a.LocalName == b.LocalName && a.NamespaceURI == b.NamespaceURI;
				case XmlNodeType.ProcessingInstruction:
					return a.Name == b.Name;
				case XmlNodeType.Comment:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// XPathの文字列リテラル
		/// </summary>
		private static string Literal(string s)
		{
			if (s.IndexOf('\'') < 0) {
				return "'" + s + "'";
			}
			if (s.IndexOf('"') < 0) {
				return "\"" + s + "\"";
			}
			return "concat('" + s.Replace("'", "',\"'\",'") + "')";
		}
	}
}
