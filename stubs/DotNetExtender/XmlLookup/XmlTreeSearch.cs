// Replaces the DotNetExtender library (no registry serves it): only the members that src/ calls.
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using DotNetExtender.Xml;

namespace DotNetExtender.XmlLookup
{
	/// <summary>
	/// XPath または比較ツリーによるノードの検索
	/// </summary>
	public class XmlTreeSearch
	{
		private XmlCompareTree m_tree;
		private bool m_searchSibling;
		private bool m_multiResult = true;

		/// <param name="tree">比較ツリー</param>
		/// <param name="reverse">（false のみ使われる）</param>
		/// <param name="recursive">（true のみ使われる）</param>
		/// <param name="searchSibling">兄弟ノードも検索（ツリーの下方向）</param>
		public XmlTreeSearch(XmlCompareTree tree, bool reverse, bool recursive, bool searchSibling)
		{
			m_tree = tree;
			m_searchSibling = searchSibling;
		}

		/// <summary>
		/// false なら最初に一致したノードで止める
		/// </summary>
		public bool MultiResult
		{
			get { return m_multiResult; }
			set { m_multiResult = value; }
		}

		/// <summary>
		/// XPath に一致するノード群。ノード集合にならない式は XPathException
		/// </summary>
		public static XmlNode[] Search(XmlNode context, string xpath, XmlNamespaceManager nsmgr)
		{
			XmlNodeList list = context.SelectNodes(xpath, nsmgr);
			XmlNode[] nodes = new XmlNode[list.Count];
			for (int i = 0; i < list.Count; i++) {
				nodes[i] = list[i];
			}
			return nodes;
		}

		/// <summary>
		/// contextXPath の位置で XPath 式を評価した値（文字列、数値、真偽値、ノード集合）。位置がなければ null
		/// </summary>
		public static object Search(XPathDocument doc, string contextXPath, string xpath, XmlNamespaceManager nsmgr)
		{
			try {
				XPathNavigator nav = doc.CreateNavigator();
				XPathNavigator context = null;
				try {
					context = nav.SelectSingleNode(contextXPath, nsmgr);
				} catch (XPathException) {
				}
				if (context == null) {
					// 複製には対象の絶対パスがないので、複製のルート要素を文脈にする
					context = nav.Clone();
					context.MoveToRoot();
					if (!context.MoveToFirstChild()) {
						return null;
					}
					while (context.NodeType != XPathNodeType.Element && context.MoveToNext()) {
					}
				}
				return context.Evaluate(xpath, nsmgr);
			} catch (XPathException e) {
				throw new ApplicationException(e.Message, e);
			}
		}

		/// <summary>
		/// 開始ノードとその配下（兄弟も検索するなら後の兄弟とその配下）で一致するノード群
		/// </summary>
		public XmlNode[] Search(XmlNode startNode)
		{
			List<XmlNode> hits = new List<XmlNode>();
			if (Walk(startNode, hits) && m_searchSibling) {
				for (XmlNode sibling = startNode.NextSibling; sibling != null; sibling = sibling.NextSibling) {
					if (!Walk(sibling, hits)) {
						break;
					}
				}
			}
			return hits.ToArray();
		}

		/// <summary>
		/// 指定されたノード群のうち一致するもの（順序はそのまま）
		/// </summary>
		public XmlNode[] Search(XmlNode[] targets)
		{
			List<XmlNode> hits = new List<XmlNode>();
			foreach (XmlNode node in targets) {
				if (m_tree.IsMatch(node)) {
					hits.Add(node);
					if (!m_multiResult) {
						break;
					}
				}
			}
			return hits.ToArray();
		}

		/// <returns>検索を続けるかどうか</returns>
		private bool Walk(XmlNode node, List<XmlNode> hits)
		{
			if (node.NodeType == XmlNodeType.Whitespace || node.NodeType == XmlNodeType.SignificantWhitespace) {
				return true;
			}
			if (m_tree.IsMatch(node)) {
				hits.Add(node);
				if (!m_multiResult) {
					return false;
				}
			}
			foreach (XmlNode child in node.ChildNodes) {
				if (!Walk(child, hits)) {
					return false;
				}
			}
			return true;
		}
	}
}
