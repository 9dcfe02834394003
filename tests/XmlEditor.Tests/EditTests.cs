/*
 * xUnit tests that edit a document through Form1's own menu items, toolbar buttons and private
 * handlers, reached by field name through App. xUnit builds a new instance for each test, so each
 * test has its own window: the field initializer starts Form1, the constructor loads a small file,
 * and Dispose closes every open window, answering No to saving. A test first selects a node with
 * App.Select, because the edit jobs act on the tree's selection. It then fills the name box, the
 * value box or the attribute grid and clicks. Results are read back from the XmlDocument that the
 * tree holds, from the source view's text and from the captions that App.Click returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using DotNetExtender.Control;
using xml;
using Xunit;

namespace XmlEditor.Tests
{
	/// <summary>
	/// The node editing jobs of the Edit menu, the context menus and the toolbar.
	/// </summary>
	public class EditTests : IDisposable
	{
		/// <summary>
		/// This runs before the constructor body, so the window already exists when the file is
		/// loaded into it.
		/// </summary>
		private Form1 form = App.Start();

		public EditTests()
		{
			// a has id, k and the text "text", b is empty, and c sits in urn:p under the prefix p
			// declared on r; the tests count on this order of children.
			App.Load(form, App.File("edit.xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?><r xmlns:p=\"urn:p\"><a id=\"1\" k=\"v\">text</a><b/><p:c/></r>"));
		}

		public void Dispose()
		{
			App.Close(form);
		}

		private string Xml
		{
			get { return App.Document(form).DocumentElement.OuterXml; }
		}

		private string Source
		{
			get { return App.Get<RichTextBoxEx>(form, "richTextBox1").Text; }
		}

		/// <summary>
		/// textBox1 shows the selected node's name, and the update and insert jobs take names from
		/// it; richTextBox2 plays the same part for values.
		/// </summary>
		private TextBox NameBox
		{
			get { return App.Get<TextBox>(form, "textBox1"); }
		}

		private RichTextBoxEx ValueBox
		{
			get { return App.Get<RichTextBoxEx>(form, "richTextBox2"); }
		}

		[Fact]
		public void SelectingANodeShowsItInTheNodeEditViewAndItsXPathInTheStatusBar()
		{
			App.Select(form, "/r/a");
			Assert.Equal("a", NameBox.Text);
			Assert.Equal("text", ValueBox.Text);
			Assert.Equal(new[] { "id=1", "k=v" }, Attributes(App.Get<DataGridView>(form, "dgAttributes")));
			// the common node expression (the default) always writes the position
			Assert.Equal("/r[1]/a[1]", App.Get<ToolStripStatusLabel>(form, "toolStripStatusLabel1").Text);

			// local-name() is used because App.Select evaluates the path without a namespace
			// manager, where the prefix p would raise an XPathException.
			App.Select(form, "/r/*[local-name()='c']");
			Assert.Equal("p", App.Get<ComboBox>(form, "comboBox5").Text);
			Assert.Equal("urn:p", App.Get<ComboBox>(form, "comboBox4").Text);
		}

		[Fact]
		public void UpdateElementWritesTheNodeEditViewAndRefusesAnInvalidName()
		{
			App.Select(form, "/r/a");
			NameBox.Text = "renamed";
			ValueBox.Text = "new text";
			App.Click(form, "tsbUpdateElement");
			Assert.Equal("<renamed id=\"1\" k=\"v\">new text</renamed>", App.Document(form).DocumentElement.FirstChild.OuterXml);
			Assert.Contains("<renamed id=\"1\" k=\"v\">new text</renamed>", Source);

			string before = Xml;
			// A name that starts with a digit and holds a space is not a valid XML name, so one
			// box comes up and the document stays equal to before.
			NameBox.Text = "1 bad";
			List<string> said = App.Click(form, "miUpdateElement");
			Assert.Single(said);
			Assert.Equal(before, Xml);
		}

		[Fact]
		public void AttributesFilledInTheGridAreWhatUpdateElementWrites()
		{
			App.Select(form, "/r/a");
			DataGridView grid = App.Get<DataGridView>(form, "dgAttributes");
			grid.Focus();
			// a name and a value typed into the new-row line, the value of k changed, the id row deleted
			Type(grid, grid.NewRowIndex, 0, "n");
			Type(grid, 2, 1, "new");
			Type(grid, 1, 1, "changed");
			grid.CurrentCell = grid.Rows[0].Cells[0];
			grid.Rows.RemoveAt(0);
			App.Click(form, "miUpdateElement");
			Assert.Equal("<a k=\"changed\" n=\"new\">text</a>", App.Document(form).SelectSingleNode("/r/a").OuterXml);

			// Leaving a and coming back refills the grid from the document, which shows that the
			// update wrote what the grid held.
			App.Select(form, "/r/b");
			App.Select(form, "/r/a");
			Assert.Equal(new[] { "k=changed", "n=new" }, Attributes(grid));
		}

		[Fact]
		public void AnEmptyRowLeftInTheAttributeGridIsNoAttributeButANamelessValueIsRefused()
		{
			App.Select(form, "/r/a");
			DataGridView grid = App.Get<DataGridView>(form, "dgAttributes");
			grid.Focus();
			Type(grid, 1, 1, "w");
			// an edit started on the new-row line and left empty
			grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells[0];
			grid.BeginEdit(true);
			// An untouched new-row line adds no attribute: no box comes up and the element keeps
			// only id and k="w".
			Assert.Empty(App.Click(form, "miUpdateElement"));
			Assert.Equal("<a id=\"1\" k=\"w\">text</a>", App.Document(form).SelectSingleNode("/r/a").OuterXml);

			// Type writes column 1 and then leaves to column 0, so this row gets a value but no
			// name; one box follows and nothing is written.
			Type(grid, grid.NewRowIndex, 1, "value");
			Assert.Single(App.Click(form, "miUpdateElement"));
			Assert.Equal("<a id=\"1\" k=\"w\">text</a>", App.Document(form).SelectSingleNode("/r/a").OuterXml);
		}

		/// <summary>Types the text into a cell of the grid, as a user does, and leaves the cell.</summary>
		private static void Type(DataGridView grid, int row, int column, string text)
		{
			grid.CurrentCell = grid.Rows[row].Cells[column];
			grid.BeginEdit(true);
			grid.EditingControl.Text = text;
			grid.CurrentCell = grid.Rows[row].Cells[1 - column];
		}

		/// <summary>
		/// Gives one name=value entry per row in grid order, skipping the new-row line; a null cell
		/// value joins as an empty string.
		/// </summary>
		private static List<string> Attributes(DataGridView grid)
		{
			List<string> attributes = new List<string>();
			foreach (DataGridViewRow row in grid.Rows) {
				if (!row.IsNewRow) {
					attributes.Add(row.Cells[0].Value + "=" + row.Cells[1].Value);
				}
			}
			return attributes;
		}

		[Fact]
		public void UpdateDeclarationWritesVersionEncodingAndStandalone()
		{
			App.Get<ComboBox>(form, "comboBox3").Text = "yes";
			App.Click(form, "tsbUpdateDeclaration");
			XmlDeclaration declaration = (XmlDeclaration)App.Document(form).FirstChild;
			Assert.Equal("yes", declaration.Standalone);
			// The file said utf-8, but the rewritten source view spells the encoding UTF-8.
			Assert.StartsWith("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>", Source);
		}

		[Fact]
		public void ElementsAreInsertedAsFirstChildLastChildAndNextSibling()
		{
			App.Select(form, "/r/b");
			NameBox.Text = "first";
			ValueBox.Text = "";
			// b has to stay selected after each insert: InsertBefore gives b's first child,
			// InsertAfter its last child and InsertNext the sibling after b.
			App.Click(form, "tsbInsertBefore");
			NameBox.Text = "last";
			App.Click(form, "tsbInsertAfter");
			NameBox.Text = "next";
			App.Click(form, "tsbInsertNext");
			Assert.Equal("<b><first /><last /></b><next />", App.Document(form).SelectSingleNode("/r/b").OuterXml + App.Document(form).SelectSingleNode("/r/b").NextSibling.OuterXml);
		}

		[Fact]
		public void TextCommentCdataAndProcessingInstructionAreInserted()
		{
			App.Select(form, "/r/b");
			ValueBox.Text = "t";
			// Each kind is appended as b's last child in click order; only the processing
			// instruction takes its target from the name box.
			App.Click(form, "miInsertTextAfter");
			ValueBox.Text = "c";
			App.Click(form, "miInsertCommentAfter");
			ValueBox.Text = "d";
			App.Click(form, "miInsertCDATAAfter");
			NameBox.Text = "pi";
			ValueBox.Text = "v";
			App.Click(form, "miInsertProcessingInstructionAfter");
			Assert.Equal("<b>t<!--c--><![CDATA[d]]><?pi v?></b>", App.Document(form).SelectSingleNode("/r/b").OuterXml);
		}

		[Fact]
		public void CutCopyPasteAndDeleteWorkOnTheTree()
		{
			App.Select(form, "/r/b");
			App.Click(form, "tsbCopy");
			// The copy lands after b as its next sibling while b[1] stays selected, and the same
			// copy pastes twice more inside b[1].
			App.Click(form, "tsbPaste");
			Assert.Equal("<b /><b />", App.Document(form).SelectSingleNode("/r/b[1]").OuterXml + App.Document(form).SelectSingleNode("/r/b[2]").OuterXml);
			App.Click(form, "miPasteBefore");
			App.Click(form, "miPasteAfter");
			Assert.Equal("<b><b /><b /></b>", App.Document(form).SelectSingleNode("/r/b[1]").OuterXml);
			App.Select(form, "/r/*[local-name()='c']");
			// Cut removes c from r; miPastePrev then puts it before a, as r's first child.
			App.Click(form, "tbbCut");
			Assert.Null(App.Document(form).SelectSingleNode("/r/*[local-name()='c']"));
			App.Select(form, "/r/a");
			App.Click(form, "miPastePrev");
			Assert.Equal("c", App.Document(form).DocumentElement.FirstChild.LocalName);

			App.Select(form, "/r/a");
			XmlTreeView tree = App.Get<XmlTreeView>(form, "treeView1");
			// The Delete key goes straight to the tree's KeyDown handler and removes the selected
			// a.
			App.Call(form, "treeView1_KeyDown", tree, new KeyEventArgs(Keys.Delete));
			Assert.Null(App.Document(form).SelectSingleNode("/r/a"));

			// the tree's context menu pastes as the next node too
			App.Select(form, "/r/b[2]");
			// After a is deleted, r holds c, b[1] and b[2], so the cut c, pasted a second time
			// after b[2], becomes the last child.
			App.Click(form, "toolStripMenuItem12");
			Assert.Equal("c", App.Document(form).DocumentElement.LastChild.LocalName);
		}

		[Fact]
		public void ANodeWithJapaneseTextPastesAsCopiedAndTheTreeKeepsItsSelection()
		{
			App.Load(form, App.File("j.xml", "<r><著者>夏目漱石</著者></r>"));
			XmlNode copied = App.Select(form, "/r/著者");
			App.Click(form, "tsbCopy");
			// No box comes up, the pasted copy equals the original, and the tree still selects the
			// original node rather than the copy.
			Assert.Empty(App.Click(form, "miPasteNext"));
			Assert.Equal("<r><著者>夏目漱石</著者><著者>夏目漱石</著者></r>", App.Document(form).OuterXml);
			Assert.Same(copied, App.Get<XmlTreeView>(form, "treeView1").SelectedXmlNode);
		}

		[Fact]
		public void ARejectedDoctypeEditLeavesTheDocumentAsItWas()
		{
			App.Load(form, App.File("d.xml", "<?xml version=\"1.0\"?><!DOCTYPE r [<!ELEMENT r ANY>]><r/>"));
			XmlTreeView tree = App.Get<XmlTreeView>(form, "treeView1");
			// The doctype is selected directly because XPath has no node for it, so App.Select
			// cannot reach it.
			Modal.Answer(delegate { tree.SelectNode(App.Document(form).DocumentType); });
			App.Settle(form);
			// The stray ]> makes the subset invalid: one box titled DTD更新エラー comes up, the old
			// subset stays, and a declaration update afterwards still raises no box.
			ValueBox.Text = "<!ELEMENT r ANY>]>";
			Assert.Equal(new[] { "DTD更新エラー" }, App.Click(form, "miUpdateElement"));
			Assert.Equal("<!ELEMENT r ANY>", App.Document(form).DocumentType.InternalSubset);
			List<string> said = App.Click(form, "miUpdateDeclaration"); Assert.Empty(said);
		}

		[Fact]
		public void NodesMoveUpDownBeforeAndAfterTheirSiblings()
		{
			App.Select(form, "/r/b");
			// MovePrev and MoveNext swap b with its neighbour a; MoveDown puts c into b, the
			// sibling before it, and MoveUp takes it back out after b.
			App.Click(form, "miMovePrev");
			Assert.Equal("b", App.Document(form).DocumentElement.FirstChild.Name);
			App.Click(form, "miMoveNext");
			Assert.Equal("a", App.Document(form).DocumentElement.FirstChild.Name);
			App.Select(form, "/r/*[local-name()='c']");
			App.Click(form, "miMoveDown");
			// c now brings its own xmlns:p, since the declaration on r lies outside b's subtree.
			Assert.Equal("<b><p:c xmlns:p=\"urn:p\" /></b>", App.Document(form).SelectSingleNode("/r/b").OuterXml);
			App.Click(form, "miMoveUp");
			// Once b has held a child, it is written with a full end tag, <b></b>, not <b />.
			Assert.Equal("<b></b>", App.Document(form).SelectSingleNode("/r/b").OuterXml);
			Assert.Equal("c", App.Document(form).DocumentElement.LastChild.LocalName);
		}

		[Fact]
		public void DraggingANodeOntoAnotherMovesItThereAsLastChild()
		{
			App.Select(form, "/r/a");
			XmlTreeView tree = App.Get<XmlTreeView>(form, "treeView1");
			TreeNode target = tree.SelectedNode;
			TreeNode source = target.NextNode;
			// The drop point is two pixels into target's row and half way down, turned into screen
			// coordinates, which is what DragEventArgs carries.
			System.Drawing.Point at = tree.PointToScreen(new System.Drawing.Point(target.Bounds.X + 2, target.Bounds.Y + target.Bounds.Height / 2));
			DragEventArgs drop = new DragEventArgs(new DataObject(source), 0, at.X, at.Y, DragDropEffects.Move, DragDropEffects.Move);
			Modal.Answer(delegate { App.Call(form, "treeView1_DragDrop", tree, drop); });
			App.Settle(form);
			Assert.Equal("<a id=\"1\" k=\"v\">text<b /></a>", App.Document(form).DocumentElement.FirstChild.OuterXml);
			Assert.Equal("c", App.Document(form).DocumentElement.LastChild.LocalName);
		}

		[Fact]
		public void UndoAndRedoListNamedStepsAndEachEntryGoesThatFar()
		{
			string start = Xml;
			App.Select(form, "/r/b");
			App.Click(form, "tbbDelete");
			App.Select(form, "/r/a");
			App.Click(form, "tbbDelete");
			string end = Xml;

			ToolStripSplitButton undo = App.Get<ToolStripSplitButton>(form, "tsbUndo");
			App.Call(form, "tsbUndo_DropDownOpening", undo, EventArgs.Empty);
			ContextMenuStrip undoList = App.Get<ContextMenuStrip>(form, "contextMenuUndo");
			Assert.StartsWith("削除", undoList.Items[0].Text);
			Assert.StartsWith("削除", undoList.Items[1].Text);
			// Clicking the second entry undoes both deletions at once and returns to start.
			undoList.Items[1].PerformClick();
			App.Settle(form);
			Assert.Equal(start, Xml);

			ToolStripSplitButton redo = App.Get<ToolStripSplitButton>(form, "tsbRedo");
			App.Call(form, "tsbRedo_DropDownOpening", redo, EventArgs.Empty);
			ContextMenuStrip redoList = App.Get<ContextMenuStrip>(form, "contextMenuRedo");
			// With two steps to redo, clicking entry 1 redoes both of them, and entry 2 reads
			// （なし）.
			Assert.Equal("（なし）", redoList.Items[2].Text);
			redoList.Items[1].PerformClick();
			App.Settle(form);
			Assert.Equal(end, Xml);
			App.Click(form, "miUndo");
			Assert.NotEqual(end, Xml);

			// in the tag name box, undo takes back the typing there and not the document's last step
			string undone = Xml;
			string name = NameBox.Text;
			NameBox.Focus();
			// SelectedText is set rather than Text so that the box records an edit of its own to
			// undo.
			NameBox.SelectedText = "zz";
			App.Click(form, "miUndo");
			Assert.Equal(name, NameBox.Text);
			Assert.Equal(undone, Xml);
		}

		[Fact]
		public void SyncMovesTheSourceViewIntoTheTreeAndBack()
		{
			RichTextBoxEx source = App.Get<RichTextBoxEx>(form, "richTextBox1");
			source.Text = "<r><z/></r>";
			App.Click(form, "tsbSyncSourceToTree");
			Assert.Equal("<r><z /></r>", Xml);
			Assert.Equal("edit.xml", App.Get<XmlTreeView>(form, "treeView1").Nodes[0].Text);

			source.Text = "<r><broken></r>";
			// Unparseable source raises one box, XML形式エラー, and the document keeps its last good
			// state; syncing the tree back then replaces the broken text.
			List<string> said = App.Click(form, "miSyncSourceToTree");
			Assert.Equal(new[] { "XML形式エラー" }, said);
			Assert.Equal("<r><z /></r>", Xml);
			App.Click(form, "miSyncTreeToSource");
			Assert.Contains("<z />", Source);
		}

		[Fact]
		public void ReadModeOffLeavesTheNodeEditViewAndAutoUpdateAppliesAnEditOnLeaving()
		{
			// With reading off, selecting b does not bring its name into the box; the second click
			// turns reading back on for the selection that follows.
			App.Click(form, "miModeAutoNodeReading");
			App.Select(form, "/r/b");
			Assert.NotEqual("b", NameBox.Text);
			App.Click(form, "miModeAutoNodeReading");

			App.Select(form, "/r/b");
			// Auto update is switched on only if it was off, and switched back at the end, so the
			// setting ends as it was found.
			bool auto = App.Get<ToolStripMenuItem>(form, "miModeAutoNodeUpdate").Checked;
			if (!auto) {
				App.Click(form, "miModeAutoNodeUpdate");
			}
			NameBox.Focus();
			NameBox.Text = "bb";
			App.Select(form, "/r/a");
			Assert.NotNull(App.Document(form).SelectSingleNode("/r/bb"));
			if (!auto) {
				App.Click(form, "miModeAutoNodeUpdate");
			}
		}

		[Fact]
		public void NormalizeJoinsTextAndCopyXPathPutsThePathOnTheClipboard()
		{
			App.Select(form, "/r/b");
			ValueBox.Text = "x";
			App.Click(form, "miInsertTextAfter");
			// Two text inserts leave b with two adjacent text nodes, which normalize joins into
			// one.
			App.Click(form, "miInsertTextAfter");
			Assert.Equal(2, App.Document(form).SelectSingleNode("/r/b").ChildNodes.Count);
			App.Click(form, "miNormalize");
			Assert.Single(App.Document(form).SelectSingleNode("/r/b").ChildNodes);

			App.Select(form, "/r/a");
			App.Click(form, "miCopyXPath");
			Assert.Equal("/r[1]/a[1]", Clipboard.GetText());
		}

		[Fact]
		public void TreeExpandsCollapsesAndDoubleClickFindsTheNodeInTheSourceView()
		{
			App.Select(form, "/r");
			XmlTreeView tree = App.Get<XmlTreeView>(form, "treeView1");
			App.Click(form, "conMenu1Collapse");
			Assert.False(tree.SelectedNode.IsExpanded);
			App.Click(form, "conMenu1Expand");
			Assert.True(tree.SelectedNode.IsExpanded);
			App.Click(form, "miCollapseTree");
			Assert.False(tree.Nodes[0].IsExpanded);
			App.Click(form, "miExpandTree");
			// miCollapseTree folds the top node, and miExpandTree opens it together with its first
			// child.
			Assert.True(tree.Nodes[0].IsExpanded && tree.Nodes[0].Nodes[0].IsExpanded);

			App.Select(form, "/r/b");
			App.Call(form, "treeView1_DoubleClick", tree, EventArgs.Empty);
			RichTextBoxEx source = App.Get<RichTextBoxEx>(form, "richTextBox1");
			// Double-clicking b moves the source view's selection to where b's markup starts.
			Assert.StartsWith("<b", source.Text.Substring(source.SelectionStart));
		}
	}
}
