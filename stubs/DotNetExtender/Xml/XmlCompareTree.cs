// Replaces the DotNetExtender library (no registry serves it): only the members that src/ calls.
using System;
using System.Collections.Generic;
using System.Xml;
using DotNetExtender.Text;

namespace DotNetExtender.Xml
{
	/// <summary>
	/// 比較する値の種類
	/// </summary>
	public enum XmlValueType
	{
		/// <summary>ノード名</summary>
		Name,
		/// <summary>ノード値（要素なら属性値、要素値はテキストだけの要素のテキスト）</summary>
		Value,
		/// <summary>文書型宣言の内部サブセット</summary>
		V4
	}

	/// <summary>
	/// 比較条件のツリー
	/// </summary>
	public class XmlCompareTree
	{
		private XmlCompareTreeNode m_root;

		public XmlCompareTree(XmlCompareTreeNode root)
		{
			m_root = root;
		}

		protected XmlCompareTreeNode Root
		{
			get { return m_root; }
		}

		public bool IsMatch(XmlNode node)
		{
			return m_root != null && m_root.IsMatch(node);
		}
	}

	/// <summary>
	/// 比較条件（葉は比較方法・ノードの種類・値の種類、枝は2つの条件の OR）
	/// </summary>
	public class XmlCompareTreeNode
	{
		protected TextCompare m_compare;
		protected XmlNodeType m_nodeType;
		protected XmlValueType m_valueType;
		protected XmlCompareTreeNode m_left;
		protected XmlCompareTreeNode m_right;

		public XmlCompareTreeNode(TextCompare compare, XmlNodeType nodeType, XmlValueType valueType)
		{
			m_compare = compare;
			m_nodeType = nodeType;
			m_valueType = valueType;
		}

		public XmlCompareTreeNode(XmlCompareTreeNode left, XmlCompareTreeNode right)
		{
			m_left = left;
			m_right = right;
		}

		public bool IsMatch(XmlNode node)
		{
			if (m_left != null) {
				return m_left.IsMatch(node) || m_right.IsMatch(node);
			}
			switch (m_nodeType) {
				case XmlNodeType.None:
					if (m_valueType == XmlValueType.Name) {
						return (HasName(node) && m_compare.IsMatch(node.Name)) || MatchAttributes(node);
					}
					return (!IsContainer(node) && m_compare.IsMatch(node.Value)) || MatchAttributes(node);
				case XmlNodeType.Attribute:
					return MatchAttributes(node);
				case XmlNodeType.Element:
					if (node.NodeType != XmlNodeType.Element) {
						return false;
					}
					return m_valueType == XmlValueType.Name ? m_compare.IsMatch(node.Name) : m_compare.IsMatch(ElementText(node));
				case XmlNodeType.DocumentType:
					return node.NodeType == XmlNodeType.DocumentType && m_compare.IsMatch(((XmlDocumentType)node).InternalSubset);
				default:
					if (node.NodeType != m_nodeType) {
						return false;
					}
					return m_compare.IsMatch(m_valueType == XmlValueType.Name ? node.Name : node.Value);
			}
		}

		private bool MatchAttributes(XmlNode node)
		{
			if (node.NodeType != XmlNodeType.Element) {
				return false;
			}
			foreach (XmlAttribute att in node.Attributes) {
				if (m_compare.IsMatch(m_valueType == XmlValueType.Name ? att.Name : att.Value)) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 名前を比較するノード（要素と処理命令。#text などは除く）
		/// </summary>
		protected static bool HasName(XmlNode node)
		{
			return node.NodeType == XmlNodeType.Element || node.NodeType == XmlNodeType.ProcessingInstruction;
		}

		/// <summary>
		/// 値を持たないノード（値の比較から除く）
		/// </summary>
		protected static bool IsContainer(XmlNode node)
		{
			return node.NodeType == XmlNodeType.Element || node.NodeType == XmlNodeType.Document
				|| node.NodeType == XmlNodeType.DocumentType || node.NodeType == XmlNodeType.XmlDeclaration
				|| node.NodeType == XmlNodeType.EntityReference;
		}

		private static string ElementText(XmlNode node)
		{
			XmlNode text = XmlUtility.LoneText(node);
			return text == null ? null : text.Value;
		}
	}

	/// <summary>
	/// 置換条件のツリー
	/// </summary>
	public class XmlReplaceTree : XmlCompareTree
	{
		public XmlReplaceTree(XmlReplaceTreeNode root) : base(root)
		{
		}

		/// <summary>
		/// 一致した名前・値を置き換えたノード（名前が変わるときは新しいノード）。一致しなければ null
		/// </summary>
		public XmlNode Replace(XmlNode node, string newStr)
		{
			if (Root == null) {
				throw new ApplicationException("検索条件が指定されていません。");
			}
			try {
				return ((XmlReplaceTreeNode)Root).Replace(node, newStr);
			} catch (ArgumentException e) {
				throw new ApplicationException(e.Message, e);
			}
		}
	}

	/// <summary>
	/// 置換条件
	/// </summary>
	public class XmlReplaceTreeNode : XmlCompareTreeNode
	{
		public XmlReplaceTreeNode(TextCompare compare, XmlNodeType nodeType, XmlValueType valueType)
			: base(compare, nodeType, valueType)
		{
		}

		public XmlReplaceTreeNode(XmlReplaceTreeNode left, XmlReplaceTreeNode right)
			: base(left, right)
		{
		}

		public XmlNode Replace(XmlNode node, string newStr)
		{
			if (m_left != null) {
				XmlNode first = ((XmlReplaceTreeNode)m_left).Replace(node, newStr);
				XmlNode second = ((XmlReplaceTreeNode)m_right).Replace(first ?? node, newStr);
				return second ?? first;
			}
			if (!IsMatch(node)) {
				return null;
			}
			bool anyType = m_nodeType == XmlNodeType.None;
			if (m_valueType == XmlValueType.V4) {
				XmlDocumentType dt = (XmlDocumentType)node;
				return dt.OwnerDocument.CreateDocumentType(dt.Name, dt.PublicId, dt.SystemId, m_compare.Replace(dt.InternalSubset, newStr));
			}
			if (node.NodeType == XmlNodeType.Element) {
				if (m_nodeType == XmlNodeType.Attribute || anyType) {
					ReplaceAttributes((XmlElement)node, newStr);
				}
				if (m_valueType == XmlValueType.Name && (m_nodeType == XmlNodeType.Element || anyType) && m_compare.IsMatch(node.Name)) {
					return RenameElement((XmlElement)node, m_compare.Replace(node.Name, newStr));
				}
				if (m_valueType == XmlValueType.Value && m_nodeType == XmlNodeType.Element) {
					XmlNode text = XmlUtility.LoneText(node);
					text.Value = m_compare.Replace(text.Value, newStr);
				}
				return node;
			}
			if (m_valueType == XmlValueType.Name) {
				XmlProcessingInstruction pi = (XmlProcessingInstruction)node;
				return pi.OwnerDocument.CreateProcessingInstruction(m_compare.Replace(pi.Target, newStr), pi.Data);
			}
			node.Value = m_compare.Replace(node.Value, newStr);
			return node;
		}

		private void ReplaceAttributes(XmlElement element, string newStr)
		{
			// 属性そのものを控える（XmlAttributeCollection.CopyTo は複製を写すので、それを変えても文書は変わらない）
			List<XmlAttribute> atts = new List<XmlAttribute>();
			foreach (XmlAttribute att in element.Attributes) {
				atts.Add(att);
			}
			foreach (XmlAttribute att in atts) {
				if (m_valueType == XmlValueType.Value) {
					if (m_compare.IsMatch(att.Value)) {
						att.Value = m_compare.Replace(att.Value, newStr);
					}
				} else if (m_compare.IsMatch(att.Name)) {
					XmlAttribute renamed = element.OwnerDocument.CreateAttribute(m_compare.Replace(att.Name, newStr));
					renamed.Value = att.Value;
					element.Attributes.InsertAfter(renamed, att);
					element.Attributes.Remove(att);
				}
			}
		}

		private static XmlElement RenameElement(XmlElement element, string name)
		{
			int colon = name.IndexOf(':');
			string prefix = colon < 0 ? "" : name.Substring(0, colon);
			string uri = prefix == element.Prefix ? element.NamespaceURI : element.GetNamespaceOfPrefix(prefix);
			if (uri == "" && element.OwnerDocument.DocumentElement != null) {
				uri = element.OwnerDocument.DocumentElement.GetNamespaceOfPrefix(prefix);
			}
			XmlElement renamed = element.OwnerDocument.CreateElement(name, uri);
			while (element.Attributes.Count > 0) {
				renamed.Attributes.Append(element.Attributes[0]);
			}
			while (element.HasChildNodes) {
				renamed.AppendChild(element.FirstChild);
			}
			return renamed;
		}
	}
}
