/*
 * Checks XmlEdit directly: pasting a copied node at each insert position, undo and redo over the
 * edit history, saving with encoding, line ends, BOM and indent, and that a rejected edit changes
 * nothing. Each test builds an XmlEdit with an XPathGenerator and loads text, and that load is the
 * first history entry.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using DotNetExtender.Text;
using DotNetExtender.Xml;
using xml;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace XmlEditor.Tests
{
	/// <summary>
	/// The rules the edit jobs rest on, through XmlEdit as Form1 creates it.
	/// </summary>
	public class XmlEditTests
	{
		private static XmlEdit Load(string xmlText)
		{
			XmlEdit edit = new XmlEdit(new XPathGenerator());
			// Schema checks are off so edits are not validated.
			edit.CheckSchema = false;
			Assert.True(edit.LoadXmlText(xmlText, false));
			return edit;
		}

		[Fact]
		public void InsertLandsAtEachOfTheFourPositions()
		{
			XmlEdit edit = Load("<r><a/><b/></r>");
			Assert.True(edit.SelectNode("/r/a"));
			Assert.True(edit.CopySelectedNode(false));
			Assert.True(edit.SelectNode("/r/b"));

			Assert.True(edit.PasteSelectedNode(InsertType.INSERT_AFTER, false));
			Assert.True(edit.PasteSelectedNode(InsertType.INSERT_BEFORE, false));
			Assert.True(edit.PasteSelectedNode(InsertType.INSERT_NEXT, false));
			Assert.True(edit.PasteSelectedNode(InsertType.INSERT_PREV, false));
			// After and before add siblings of b, next and prev add children of b, and the
			// selection stays on b for all four.
			Assert.Equal("<r><a /><a /><b><a /><a /></b><a /></r>", edit.XmlDoc.OuterXml);
		}

		[Fact]
		public void UndoAndRedoRestoreTheDocumentAndNameTheirEntries()
		{
			XmlEdit edit = Load("<r><a/></r>");
			string before = edit.XmlDoc.OuterXml;
			Assert.True(edit.SelectNode("/r/a"));
			// The new c goes under a, so removing a takes both and leaves <r></r>, which keeps its
			// end tag because r was loaded non-empty.
			Assert.True(edit.InsertChildElementAfter("c", "", null, "", ""));
			Assert.True(edit.SelectNode("/r/a"));
			Assert.True(edit.RemoveNode());
			string after = edit.XmlDoc.OuterXml;
			Assert.Equal("<r></r>", after);

			// the load from text is the first entry
			Assert.Equal(3, edit.GetRecordItemNameListBack(8).Count);
			// Entries come newest first, so the remove is entry 0.
			Assert.StartsWith("削除", edit.GetRecordItemNameListBack(8)[0]);
			Assert.True(edit.Undo(2));
			Assert.Equal(before, edit.XmlDoc.OuterXml);
			// Only the load entry is left, and it cannot be undone.
			Assert.False(edit.Undo(2));
			Assert.Equal(2, edit.GetRecordItemNameListForward(8).Count);
			Assert.True(edit.Redo(2));
			Assert.Equal(after, edit.XmlDoc.OuterXml);
			Assert.Empty(edit.GetRecordItemNameListForward(8));
		}

		[Fact]
		public void SaveWritesEncodingLineSeparatorBomAndIndentAndLoadsBack()
		{
			XmlEdit edit = Load("<?xml version=\"1.0\" encoding=\"utf-16\"?><r><a>テキスト</a></r>");
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
			try {
				edit.Save(path, true, true, true, Encoding.Unicode, new LineFeed("\n", "LF"), true);
				byte[] bytes = File.ReadAllBytes(path);
				// FF FE is the UTF-16 little-endian BOM, skipped before decoding; lines end in LF
				// and indent by four spaces.
				Assert.Equal(0xFF, bytes[0]);
				Assert.Equal(0xFE, bytes[1]);
				string text = Encoding.Unicode.GetString(bytes, 2, bytes.Length - 2);
				Assert.Equal("<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<r>\n    <a>テキスト</a>\n</r>", text);

				XmlEdit loaded = new XmlEdit(new XPathGenerator());
				Assert.True(loaded.Load(path, false));
				// Loading back must detect the LF separator and the BOM.
				Assert.Equal(edit.XmlDoc.OuterXml, loaded.XmlDoc.OuterXml);
				Assert.Equal("LF", loaded.LineSeparator.LineSeparatorName);
				Assert.True(loaded.AppendBOM);
			} finally {
				File.Delete(path);
			}
		}
	
		[Fact]
		public void AFailedEditLeavesNoHistoryEntry()
		{
			XmlEdit edit = new XmlEdit(new XPathGenerator());
			edit.CheckSchema = true;
			// The DTD lets r hold only a, so with CheckSchema on, inserting b fails validation and
			// its message box is answered OK.
			Assert.True(edit.LoadXmlText("<!DOCTYPE r [<!ELEMENT r (a)><!ELEMENT a EMPTY>]><r><a/></r>", false));
			Assert.True(edit.SelectNode("/r"));
			bool inserted = true;
			System.Collections.Generic.List<string> captions = Modal.Answer(delegate {
				inserted = edit.InsertChildElementAfter("b", "", null, "", "");
			}, Modal.Press(System.Windows.Forms.DialogResult.OK));

			Assert.False(inserted);
			Assert.Equal(new[] { "XML検証エラー" }, captions);
			Assert.Equal("<r><a /></r>", edit.XmlDoc.DocumentElement.OuterXml);
			// Only the load entry remains in the history.
			Assert.Single(edit.GetRecordItemNameListBack(8));
		}
	}
}
