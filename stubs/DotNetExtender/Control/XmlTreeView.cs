// Replaces the DotNetExtender library (no registry serves it): only the members that src/ calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DotNetExtender.Xml;

namespace DotNetExtender.Control
{
	/// <summary>
	/// XmlDocument を表示するツリービュー。項目は TreeNode で、Tag に XmlNode を持つ
	/// </summary>
	/// <remarks>
	/// 属性は項目にしない。テキストだけを子に持つ要素のテキストも項目にしない。
	/// 画像：0 ドキュメント、3 処理命令、4 コメント、1 テキスト・CDATA、2 DTD、5 実体参照、要素は既定（7/9）。
	/// 選択イベントは SelectNode のときだけ起こし、そのほかの更新では起こさない。
	/// </remarks>
	public class XmlTreeView : TreeView
	{
		private bool m_showText = true;
		private bool m_showAttribute = true;
		private bool m_isResolveEntity = false;
		private Color m_backColorOfSelectedNode = Color.LightGray;
		private XPathGenerator m_xpath = new XPathGenerator();
		private int m_silent = 0;

		public XmlTreeView()
		{
			this.DrawMode = TreeViewDrawMode.OwnerDrawText;
		}

		/// <summary>要素値を表示</summary>
		public bool ShowText
		{
			get { return m_showText; }
			set { m_showText = value; }
		}

		/// <summary>属性を表示</summary>
		public bool ShowAttribute
		{
			get { return m_showAttribute; }
			set { m_showAttribute = value; }
		}

		/// <summary>実体参照を展開して表示</summary>
		public bool IsResolveEntity
		{
			get { return m_isResolveEntity; }
			set { m_isResolveEntity = value; }
		}

		/// <summary>フォーカスがないときの選択項目の背景色</summary>
		public Color BackColorOfSelectedNode
		{
			get { return m_backColorOfSelectedNode; }
			set { m_backColorOfSelectedNode = value; }
		}

		public XPathGenerator CachingXPath
		{
			get { return m_xpath; }
			set { m_xpath = value; }
		}

		public XmlNode SelectedXmlNode
		{
			get { return this.SelectedNode == null ? null : this.SelectedNode.Tag as XmlNode; }
		}

		public string GetXPath()
		{
			return GetXPath(this.SelectedNode);
		}

		public string GetXPath(TreeNode node)
		{
			if (node == null || !(node.Tag is XmlNode)) {
				return null;
			}
			return m_xpath.GetXPath((XmlNode)node.Tag);
		}

		//***********************************************************

		/// <summary>
		/// 全体を作り直し、ドキュメントの項目を選択する（イベントなし）
		/// </summary>
		public void UpdateAll(XmlDocument doc, bool expandAll)
		{
			Silent(delegate {
				this.BeginUpdate();
				this.Nodes.Clear();
				m_xpath.ClearCache();
				if (doc != null && doc.HasChildNodes) {
					TreeNode top = CreateItem(doc);
					this.Nodes.Add(top);
					if (expandAll) {
						top.ExpandAll();
					} else {
						top.Expand();
						foreach (TreeNode child in top.Nodes) {
							if (child.Tag == doc.DocumentElement) {
								child.Expand();
							}
						}
					}
					this.SelectedNode = top;
				}
				this.EndUpdate();
			});
		}

		/// <summary>
		/// 構造・展開・選択を保ったまま、各項目の Tag をドキュメントの今のノードに付け替える
		/// </summary>
		public void UpdateAllOnlyTag(XmlDocument doc)
		{
			if (this.Nodes.Count == 0 || doc == null) {
				UpdateAll(doc, false);
				return;
			}
			Silent(delegate { Retag(this.Nodes[0], doc); });
		}

		/// <summary>
		/// 選択項目を node に付け替え、子項目を合わせる
		/// </summary>
		public void UpdateSelectedNode(XmlNode node, bool expandAll)
		{
			TreeNode item = this.SelectedNode;
			if (item == null || node == null) {
				return;
			}
			node = ItemNode(node);
			Silent(delegate {
				Sync(item, node);
				if (expandAll) {
					item.ExpandAll();
				} else {
					item.Expand();
				}
			});
		}

		/// <summary>
		/// 失敗したあと、選択項目の親の項目の Tag と表示を parent に付け替える
		/// </summary>
		public void UpdateSelectedNodeParentOnlyTag(XmlNode parent)
		{
			if (parent == null || this.SelectedNode == null) {
				return;
			}
			TreeNode item = FindItem(parent);
			if (item == null) {
				TreeNode candidate = this.SelectedNode.Parent;
				XmlNode old = candidate == null ? null : candidate.Tag as XmlNode;
				if (old != null && old.NodeType == parent.NodeType && old.Name == parent.Name) {
					item = candidate;
				}
			}
			if (item == null) {
				UpdateAllOnlyTag(parent as XmlDocument ?? parent.OwnerDocument);
				return;
			}
			Silent(delegate { Retag(item, parent); });
		}

		/// <summary>
		/// 挿入されたノードの項目を加える（親の項目の子をドキュメントに合わせる）
		/// </summary>
		public void AddXmlNodeNext(XmlNode node, bool expandAll)
		{
			AddXmlNode(node, expandAll);
		}

		public void AddXmlNodePrev(XmlNode node, bool expandAll)
		{
			AddXmlNode(node, expandAll);
		}

		private void AddXmlNode(XmlNode node, bool expandAll)
		{
			if (node == null || node.ParentNode == null) {
				return;
			}
			TreeNode parentItem = FindItem(node.ParentNode);
			if (parentItem == null) {
				return;
			}
			Silent(delegate {
				Sync(parentItem, node.ParentNode);
				TreeNode selected = this.SelectedNode;
				if (selected != null && selected.TreeView == this && selected.Tag is XmlNode) {
					Sync(selected, (XmlNode)selected.Tag);
				}
				TreeNode added = FindItem(node);
				if (added != null && expandAll) {
					added.ExpandAll();
				}
			});
		}

		/// <summary>
		/// 選択項目を除き、次、前、親の順に選択する（イベントなし）
		/// </summary>
		public void RemoveSelectedNode()
		{
			TreeNode item = this.SelectedNode;
			if (item == null) {
				return;
			}
			Silent(delegate {
				TreeNode parent = item.Parent;
				if (parent == null) {
					this.Nodes.Clear();
					return;
				}
				TreeNode next = item.NextNode ?? item.PrevNode ?? parent;
				item.Remove();
				Sync(parent, (XmlNode)parent.Tag);
				this.SelectedNode = next.TreeView == this ? next : parent;
			});
		}

		public void RemoveNode(TreeNode node)
		{
			if (node == null || node.TreeView != this) {
				return;
			}
			Silent(delegate {
				if (node == this.SelectedNode || IsAncestor(node, this.SelectedNode)) {
					this.SelectedNode = node.NextNode ?? node.PrevNode ?? node.Parent;
				}
				node.Remove();
			});
		}

		/// <summary>
		/// そのノードの項目を選択し、選択イベントを起こす
		/// </summary>
		public bool SelectNode(XmlNode node)
		{
			if (node == null) {
				return false;
			}
			node = ItemNode(node);
			TreeNode item = FindItem(node);
			if (item == null) {
				// 近い祖先の項目を合わせてから探し直す
				for (XmlNode ancestor = node.ParentNode; ancestor != null && item == null; ancestor = ancestor.ParentNode) {
					TreeNode ancestorItem = FindItem(ancestor);
					if (ancestorItem != null) {
						Silent(delegate { Sync(ancestorItem, ancestor); });
						item = FindItem(node);
						break;
					}
				}
				if (item == null) {
					return false;
				}
			}
			item.EnsureVisible();
			if (item == this.SelectedNode) {
				TreeViewCancelEventArgs before = new TreeViewCancelEventArgs(item, false, TreeViewAction.Unknown);
				OnBeforeSelect(before);
				if (!before.Cancel) {
					OnAfterSelect(new TreeViewEventArgs(item, TreeViewAction.Unknown));
				}
			} else {
				this.SelectedNode = item;
			}
			return true;
		}

		//***********************************************************

		protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
		{
			if (m_silent == 0) {
				base.OnBeforeSelect(e);
			}
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			if (m_silent == 0) {
				base.OnAfterSelect(e);
			}
		}

		/// <summary>
		/// 選択項目は自分で描く（Mono の既定の描画では選択項目の文字が背景と同じ白になる）
		/// </summary>
		protected override void OnDrawNode(DrawTreeNodeEventArgs e)
		{
			if (e.Node == this.SelectedNode) {
				bool focused = this.Focused;
				using (SolidBrush brush = new SolidBrush(focused ? SystemColors.Highlight : m_backColorOfSelectedNode)) {
					e.Graphics.FillRectangle(brush, e.Bounds);
				}
				TextRenderer.DrawText(e.Graphics, e.Node.Text, e.Node.NodeFont ?? this.Font, e.Bounds, focused ? SystemColors.HighlightText : this.ForeColor, TextFormatFlags.VerticalCenter);
			} else {
				e.DrawDefault = true;
			}
			base.OnDrawNode(e);
		}

		private delegate void Action();

		private void Silent(Action action)
		{
			m_silent++;
			try {
				action();
			} finally {
				m_silent--;
			}
		}

		private static bool IsAncestor(TreeNode ancestor, TreeNode node)
		{
			for (TreeNode n = node; n != null; n = n.Parent) {
				if (n == ancestor) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 項目になるノード（テキストだけの要素のテキストと属性は、その要素）
		/// </summary>
		private static XmlNode ItemNode(XmlNode node)
		{
			if (node.NodeType == XmlNodeType.Attribute) {
				return ((XmlAttribute)node).OwnerElement ?? node;
			}
			if (node.ParentNode != null && node.ParentNode.NodeType == XmlNodeType.Element && XmlUtility.LoneText(node.ParentNode) == node) {
				return node.ParentNode;
			}
			return node;
		}

		private List<XmlNode> ItemChildren(XmlNode node)
		{
			List<XmlNode> list = new List<XmlNode>();
			if ((node.NodeType == XmlNodeType.EntityReference && !m_isResolveEntity)
				|| (node.NodeType == XmlNodeType.Element && XmlUtility.LoneText(node) != null)) {
				return list;
			}
			foreach (XmlNode child in node.ChildNodes) {
				switch (child.NodeType) {
					case XmlNodeType.Whitespace:
					case XmlNodeType.SignificantWhitespace:
					case XmlNodeType.XmlDeclaration:
						break;
					case XmlNodeType.Text:
						if (child.Value.Trim().Length > 0) {
							list.Add(child);
						}
						break;
					default:
						list.Add(child);
						break;
				}
			}
			return list;
		}

		private TreeNode FindItem(XmlNode node)
		{
			return FindItem(this.Nodes, node);
		}

		private static TreeNode FindItem(TreeNodeCollection items, XmlNode node)
		{
			foreach (TreeNode item in items) {
				if (item.Tag == node) {
					return item;
				}
				TreeNode found = FindItem(item.Nodes, node);
				if (found != null) {
					return found;
				}
			}
			return null;
		}

		private TreeNode CreateItem(XmlNode node)
		{
			TreeNode item = new TreeNode();
			SetItem(item, node);
			foreach (XmlNode child in ItemChildren(node)) {
				item.Nodes.Add(CreateItem(child));
			}
			return item;
		}

		private void SetItem(TreeNode item, XmlNode node)
		{
			item.Tag = node;
			string label = Label(node);
			if (item.Text != label) {
				item.Text = label;
			}
			int image = -1;
			switch (node.NodeType) {
				case XmlNodeType.Document: image = 0; break;
				case XmlNodeType.ProcessingInstruction: image = 3; break;
				case XmlNodeType.Comment: image = 4; break;
				case XmlNodeType.Text:
				case XmlNodeType.CDATA: image = 1; break;
				case XmlNodeType.DocumentType: image = 2; break;
				case XmlNodeType.EntityReference: image = 5; break;
			}
			if (image >= 0) {
				item.ImageIndex = image;
				item.SelectedImageIndex = image;
			}
		}

		/// <summary>
		/// 子項目をノードの子に合わせる（同じノードの項目は残し、なくなったものを除き、新しいものを加える）
		/// </summary>
		private void Sync(TreeNode item, XmlNode node)
		{
			SetItem(item, node);
			List<XmlNode> children = ItemChildren(node);
			Dictionary<XmlNode, TreeNode> existing = new Dictionary<XmlNode, TreeNode>();
			foreach (TreeNode child in item.Nodes) {
				XmlNode tag = child.Tag as XmlNode;
				if (tag != null && !existing.ContainsKey(tag)) {
					existing[tag] = child;
				}
			}
			bool same = item.Nodes.Count == children.Count;
			for (int i = 0; same && i < children.Count; i++) {
				same = item.Nodes[i].Tag == children[i];
			}
			if (!same) {
				TreeNode[] items = new TreeNode[children.Count];
				for (int i = 0; i < children.Count; i++) {
					TreeNode childItem;
					items[i] = existing.TryGetValue(children[i], out childItem) ? childItem : CreateItem(children[i]);
				}
				if (this.SelectedNode != null && this.SelectedNode != item && IsAncestor(item, this.SelectedNode)
					&& Array.IndexOf(items, TopUnder(item, this.SelectedNode)) < 0) {
					this.SelectedNode = item;
				}
				// Mono の TreeView は子を消すと選択項目をなくすので、残る選択項目を選び直す
				TreeNode selected = this.SelectedNode;
				item.Nodes.Clear();
				item.Nodes.AddRange(items);
				if (selected != null && selected.TreeView == this && this.SelectedNode != selected) {
					this.SelectedNode = selected;
				}
			}
			foreach (TreeNode childItem in item.Nodes) {
				Sync(childItem, (XmlNode)childItem.Tag);
			}
		}

		private static TreeNode TopUnder(TreeNode ancestor, TreeNode node)
		{
			while (node != null && node.Parent != ancestor) {
				node = node.Parent;
			}
			return node;
		}

		/// <summary>
		/// 構造が同じなら Tag と表示だけを付け替え、違う枝は作り直す
		/// </summary>
		private void Retag(TreeNode item, XmlNode node)
		{
			SetItem(item, node);
			List<XmlNode> children = ItemChildren(node);
			bool same = item.Nodes.Count == children.Count;
			for (int i = 0; same && i < children.Count; i++) {
				XmlNode old = item.Nodes[i].Tag as XmlNode;
				same = old != null && old.NodeType == children[i].NodeType && old.Name == children[i].Name;
			}
			if (!same) {
				Sync(item, node);
				return;
			}
			for (int i = 0; i < children.Count; i++) {
				Retag(item.Nodes[i], children[i]);
			}
		}

		private string Label(XmlNode node)
		{
			switch (node.NodeType) {
				case XmlNodeType.Document:
					Uri uri;
					return Uri.TryCreate(node.BaseURI, UriKind.Absolute, out uri) ? Path.GetFileName(uri.LocalPath) : "/";
				case XmlNodeType.Element:
					string label = node.Name;
					if (m_showAttribute) {
						foreach (XmlAttribute att in node.Attributes) {
							label += " " + att.Name + "=\"" + att.Value + "\"";
						}
					}
					XmlNode text = XmlUtility.LoneText(node);
					if (m_showText && text != null) {
						label += " : " + OneLine(text.Value);
					}
					return label;
				case XmlNodeType.DocumentType:
					return "!DOCTYPE " + node.Name;
				case XmlNodeType.EntityReference:
					return "&" + node.Name + ";";
				case XmlNodeType.ProcessingInstruction:
					return "?" + node.Name + " " + OneLine(node.Value);
				default:
					return OneLine(node.Value);
			}
		}

		private static string OneLine(string value)
		{
			if (value == null) {
				return "";
			}
			value = value.Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ').Trim();
			return value.Length > 100 ? value.Substring(0, 100) + "…" : value;
		}
	}
}
