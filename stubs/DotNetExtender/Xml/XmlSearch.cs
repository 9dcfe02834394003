// Replaces the DotNetExtender library (no registry serves it): only the members that src/ calls.
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using DotNetExtender.Text;

namespace DotNetExtender.Xml
{
	/// <summary>
	/// 検索結果の1件
	/// </summary>
	public class XmlSearchResult
	{
		private XmlNode m_node;

		public XmlSearchResult(XmlNode node)
		{
			m_node = node;
		}

		public XmlNode Node
		{
			get { return m_node; }
		}
	}

	/// <summary>
	/// 検索結果（文書順）
	/// </summary>
	public class XmlSearchResultList : List<XmlSearchResult>
	{
	}

	/// <summary>
	/// ドキュメント内のノードを XPath または名前・値で検索する
	/// </summary>
	public class XmlSearch
	{
		private XmlDocument m_doc;
		private bool m_ignoreCase;
		private CheckCondition m_cond = CheckCondition.Contains;
		private bool m_single;
		private XmlNode m_anchor;

		public XmlSearch(XmlDocument doc)
		{
			m_doc = doc;
		}

		public bool IgnoreCaseKey
		{
			get { return m_ignoreCase; }
			set { m_ignoreCase = value; }
		}

		public CheckCondition SearchKeyCond
		{
			get { return m_cond; }
			set { m_cond = value; }
		}

		/// <summary>最初の1件で止める</summary>
		public bool SingleSearch
		{
			get { return m_single; }
			set { m_single = value; }
		}

		/// <summary>このノードの次（文書順）から検索する。null なら先頭から</summary>
		public XmlNode AnchorNode
		{
			get { return m_anchor; }
			set { m_anchor = value; }
		}

		public XmlSearchResultList SearchXPath(string xPath)
		{
			XmlSearchResultList results = new XmlSearchResultList();
			XmlNamespaceManager nsmgr = new XmlNamespaceManager(m_doc.NameTable);
			foreach (XmlNode node in Walk(m_doc)) {
				if (node.NodeType != XmlNodeType.Element) {
					continue;
				}
				foreach (XmlAttribute att in node.Attributes) {
					if (att.Prefix == "xmlns" && !nsmgr.HasNamespace(att.LocalName)) {
						nsmgr.AddNamespace(att.LocalName, att.Value);
					}
				}
			}
			try {
				foreach (XmlNode node in m_doc.SelectNodes(xPath, nsmgr)) {
					results.Add(new XmlSearchResult(node.NodeType == XmlNodeType.Attribute ? ((XmlAttribute)node).OwnerElement : node));
				}
			} catch (XPathException) {
			} catch (ArgumentException) {
			}
			return results;
		}

		/// <summary>
		/// name か val の一方で検索する（type が None なら全ての種類）。属性が一致したときはその要素を返す
		/// </summary>
		public XmlSearchResultList SearchNode(XmlNodeType type, string name, string val)
		{
			XmlSearchResultList results = new XmlSearchResultList();
			TextCompare compare = new TextCompare(name ?? val, m_ignoreCase, m_cond);
			bool started = m_anchor == null;
			foreach (XmlNode node in Walk(m_doc)) {
				if (!started) {
					started = node == m_anchor;
					continue;
				}
				if (IsMatch(node, type, name != null, compare)) {
					results.Add(new XmlSearchResult(node));
					if (m_single) {
						break;
					}
				}
			}
			return results;
		}

		private static bool IsMatch(XmlNode node, XmlNodeType type, bool byName, TextCompare compare)
		{
			if (node.NodeType == XmlNodeType.Element && (type == XmlNodeType.None || type == XmlNodeType.Attribute)) {
				foreach (XmlAttribute att in node.Attributes) {
					if (compare.IsMatch(byName ? att.Name : att.Value)) {
						return true;
					}
				}
			}
			if (type != XmlNodeType.None && type != node.NodeType) {
				return false;
			}
			switch (node.NodeType) {
				case XmlNodeType.Element:
					return byName && compare.IsMatch(node.Name);
				case XmlNodeType.ProcessingInstruction:
					return compare.IsMatch(byName ? node.Name : node.Value);
				case XmlNodeType.Text:
				case XmlNodeType.CDATA:
				case XmlNodeType.Comment:
					return !byName && compare.IsMatch(node.Value);
				default:
					return false;
			}
		}

		private static IEnumerable<XmlNode> Walk(XmlNode node)
		{
			foreach (XmlNode child in node.ChildNodes) {
				yield return child;
				foreach (XmlNode inner in Walk(child)) {
					yield return inner;
				}
			}
		}
	}
}
