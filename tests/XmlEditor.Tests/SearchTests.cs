/*
 * Drives the node search dialog, the source view search dialog and the Base64 commands against one
 * small document loaded in the constructor. OpenSearch sets the node-type boxes and search
 * options. Search then fills in the key, compare method and case option, presses Search and
 * returns each hit as name=value read from the result list. Replace tests check the changed
 * XmlDocument afterwards. The dialogs are looked up by field name on the form and stay open
 * between searches within a test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DotNetExtender.Control;
using DotNetExtender.VO;
using xml;
using Xunit;

namespace XmlEditor.Tests
{
	/// <summary>
	/// Search and replace of nodes (SearchDialogEx), search of the source view (SearchTextDialog) and Base64.
	/// </summary>
	public class SearchTests : IDisposable
	{
		private Form1 form = App.Start();

		/// <summary>
		/// xUnit runs the constructor before each test, so every test starts from the same document
		/// with /r selected.
		/// </summary>
		public SearchTests()
		{
			// apple appears in a different case, as a whole text, inside a comment and inside
			// pineapple, so each compare method picks a different set of hits.
			App.Load(form, App.File("search.xml", "<r><a id=\"x1\">Apple pie</a><b>apple</b><!--an apple--><c>pineapple tart</c></r>"));
			App.Select(form, "/r");
		}

		public void Dispose()
		{
			App.Close(form);
		}

		private static T Control<T>(Form dialog, string name) where T : System.Windows.Forms.Control
		{
			return (T)dialog.Controls.Find(name, true)[0];
		}

		/// <summary>Opens the node search dialog from the Edit menu, set for text search in the given node types.</summary>
		private Form OpenSearch(params string[] nodeTypes)
		{
			App.Click(form, "miSearch");
			Form dialog = App.Get<Form>(form, "searchDlg");
			// Every box named in nodeTypes is checked and every other one cleared, so options left
			// by an earlier search in the same dialog cannot carry over.
			foreach (string box in new[] { "ckNTAllName", "ckNTAllValue", "ckNTElementName", "ckNTElementValue", "ckNTText", "ckNTComment", "ckNTAttValue", "ckNTAttName", "ckNTCData", "ckNTPIKey", "ckNTPIValue", "ckNTDocType", "ckXPath", "ckSearchSibiling" }) {
				Control<CheckBox>(dialog, box).Checked = Array.IndexOf(nodeTypes, box) >= 0;
			}
			Control<CheckBox>(dialog, "ckSearchConditon").Checked = true;
			// Searching from the root makes the hits independent of which node the tree has
			// selected.
			Control<CheckBox>(dialog, "ckSearchFromRoot").Checked = true;
			return dialog;
		}

		private List<string> Search(Form dialog, string key, int method, bool distinctCase)
		{
			Control<ComboBox>(dialog, "cbKey").Text = key;
			// method is the index into the compare method list; these tests use 0 to 5.
			Control<ComboBox>(dialog, "cbCompareMethod").SelectedIndex = method;
			Control<CheckBox>(dialog, "ckDistinctCase").Checked = distinctCase;
			ListView list = Control<ListView>(dialog, "listView1");
			// Cleared so that hits from an earlier call on the same dialog do not mix in.
			list.Items.Clear();
			Control<TabControl>(dialog, "tabControl1").SelectedIndex = 0;
			// Pressed under Modal.Answer, so any message the search raises is cancelled instead of
			// blocking.
			Modal.Answer(Control<Button>(dialog, "btSearchNext").PerformClick);
			List<string> hits = new List<string>();
			foreach (ListViewItem item in list.Items) {
				// Sub-items 1 and 2 hold the node name and value, joined here as name=value.
				hits.Add(item.SubItems[1].Text + "=" + item.SubItems[2].Text);
			}
			return hits;
		}

		[Fact]
		public void EachCompareMethodFindsItsOwnHits()
		{
			Form dialog = OpenSearch("ckNTText", "ckNTComment");
			// With the key apple and case on, method 0 matches only the text that is exactly apple
			// and method 1 any text containing it; with case off, method 1 also finds Apple pie.
			Assert.Equal(new[] { "#text=apple" }, Search(dialog, "apple", 0, true));
			Assert.Equal(new[] { "#text=apple", "#comment=an apple", "#text=pineapple tart" }, Search(dialog, "apple", 1, true));
			Assert.Equal(new[] { "#text=Apple pie", "#text=apple", "#comment=an apple", "#text=pineapple tart" }, Search(dialog, "apple", 1, false));
			// Method 2 finds app only at the start of apple, method 4 reads pi as a regular
			// expression matching inside pie and pineapple, and methods 3 and 5 both give apple
			// and an apple but not pineapple tart.
			Assert.Equal(new[] { "#text=apple" }, Search(dialog, "app", 2, true));
			Assert.Equal(new[] { "#text=apple", "#comment=an apple" }, Search(dialog, "apple", 3, true));
			Assert.Equal(new[] { "#text=Apple pie", "#text=pineapple tart" }, Search(dialog, "pi", 4, true));
			Assert.Equal(new[] { "#text=apple", "#comment=an apple" }, Search(dialog, "apple", 5, true));
		}

		[Fact]
		public void NamesAndAttributeValuesAreSearchedAndAHitSelectsItsNode()
		{
			Form dialog = OpenSearch("ckNTElementName", "ckNTAttValue");
			// a and c match the pattern by name; a's value column lists its attributes, while c's
			// is empty.
			Assert.Equal(new[] { "a=id=\"x1\" ", "c=" }, Search(dialog, "^[ac]$|x1", 4, true));
			ListView list = Control<ListView>(dialog, "listView1");
			// Selecting a hit moves the tree selection to its node once pending events have run.
			list.Items[1].Selected = true;
			App.Settle(form);
			Assert.Equal("c", App.Get<XmlTreeView>(form, "treeView1").SelectedXmlNode.Name);
		}

		[Fact]
		public void XPathListsANodeSetOrShowsAScalarAndRefusesBadInput()
		{
			Form dialog = OpenSearch("ckXPath");
			Control<CheckBox>(dialog, "ckSearchConditon").Checked = false;
			Control<ComboBox>(dialog, "cbXPath").Text = "/r/*";
			// A node-set result lists each of r's three child elements; a number result shows as a
			// single Double row.
			Assert.Equal(3, Search(dialog, "", 1, true).Count);
			Control<ComboBox>(dialog, "cbXPath").Text = "count(/r/*)";
			Assert.Equal(new[] { "Double=3" }, Search(dialog, "", 1, true));

			Control<ComboBox>(dialog, "cbXPath").Text = "/r/[";
			Control<TabControl>(dialog, "tabControl1").SelectedIndex = 0;
			// The unparsable expression raises two messages, both cancelled by Modal.Answer
			// because no answers are given.
			List<string> said = Modal.Answer(Control<Button>(dialog, "btSearchNext").PerformClick);
			// the XPath error, then "not found"
			Assert.Equal(2, said.Count);
			Control<CheckBox>(dialog, "ckXPath").Checked = false;
			Control<CheckBox>(dialog, "ckSearchConditon").Checked = false;
			said = Modal.Answer(Control<Button>(dialog, "btSearchNext").PerformClick);
			Assert.Single(said);
		}

		[Fact]
		public void NarrowingSearchesTheListedHitsAgainAndReportsAnEmptyXPath()
		{
			Form dialog = OpenSearch("ckNTText", "ckNTComment");
			Assert.Equal(4, Search(dialog, "apple", 1, false).Count);
			ListView list = Control<ListView>(dialog, "listView1");
			Control<ComboBox>(dialog, "cbKey").Text = "pi";
			Control<TabControl>(dialog, "tabControl1").SelectedIndex = 0;
			// Narrowing keeps only those listed hits that also contain pi.
			Modal.Answer(Control<Button>(dialog, "btNarrowSearch").PerformClick);
			Assert.Equal(new[] { "Apple pie", "pineapple tart" }, new[] { list.Items[0].SubItems[2].Text, list.Items[1].SubItems[2].Text });

			Control<CheckBox>(dialog, "ckXPath").Checked = true;
			Control<ComboBox>(dialog, "cbXPath").Text = "";
			Control<TabControl>(dialog, "tabControl1").SelectedIndex = 0;
			// An empty XPath raises one XmlEditor message and leaves the two narrowed hits in the
			// list.
			Assert.Equal(new[] { "XmlEditor" }, Modal.Answer(Control<Button>(dialog, "btNarrowSearch").PerformClick));
			Assert.Equal(2, list.Items.Count);
		}

		[Fact]
		public void ReplaceTheSelectedHitAndReplaceAllChangeTheDocumentAndTheHistoryIsKept()
		{
			Form dialog = OpenSearch("ckNTText");
			Search(dialog, "apple", 1, true);
			Control<ComboBox>(dialog, "cbNewString").Text = "pear";
			ListView list = Control<ListView>(dialog, "listView1");
			list.Items[0].Selected = true;
			// Only the selected hit is replaced, so b's text becomes pear.
			Modal.Answer(Control<Button>(dialog, "btReplaceMoveNext").PerformClick);
			App.Settle(form);
			Assert.Equal("pear", App.Document(form).SelectSingleNode("/r/b").InnerText);

			Search(dialog, "apple", 1, false);
			Modal.Answer(Control<Button>(dialog, "btCheckAll").PerformClick);
			// Check All marks every hit; Replace All then shows two messages, each answered with
			// OK.
			List<string> said = Modal.Answer(Control<Button>(dialog, "btReplaceAll").PerformClick, Modal.Press(DialogResult.OK), Modal.Press(DialogResult.OK));
			App.Settle(form);
			Assert.Equal(2, said.Count);
			// Case off, so Apple in pie is replaced too, and the comment keeps apple because only
			// text nodes were searched.
			Assert.Equal("<r><a id=\"x1\">pear pie</a><b>pear</b><!--an apple--><c>pinepear tart</c></r>", App.Document(form).DocumentElement.OuterXml);

			dialog.Close();
			// Closing the dialog leaves apple at the head of the search history.
			Assert.Equal("apple", Configuration.Instance().searchExKeyString[0]);
		}

		[Fact]
		public void AfterReplaceAllUpdateElementChangesOnlyTheNodeTheTreeShows()
		{
			App.Select(form, "/r/a");
			Form dialog = OpenSearch("ckNTText");
			Search(dialog, "apple", 1, false);
			Control<ComboBox>(dialog, "cbNewString").Text = "pear";
			Modal.Answer(Control<Button>(dialog, "btCheckAll").PerformClick);
			Modal.Answer(Control<Button>(dialog, "btReplaceAll").PerformClick, Modal.Press(DialogResult.OK), Modal.Press(DialogResult.OK));
			dialog.Close();
			App.Settle(form);
			string replaced = App.Document(form).DocumentElement.OuterXml;
			// With /r/a selected, miUpdateElement must write back nothing that undoes the
			// replacement.
			App.Click(form, "miUpdateElement");
			Assert.Equal(replaced, App.Document(form).DocumentElement.OuterXml);
		}

		[Fact]
		public void AttributeValuesAndNamesAreReplacedInTheDocument()
		{
			Form dialog = OpenSearch("ckNTAttValue");
			Search(dialog, "x1", 1, true);
			Control<ComboBox>(dialog, "cbNewString").Text = "y2";
			Control<ListView>(dialog, "listView1").Items[0].Selected = true;
			Modal.Answer(Control<Button>(dialog, "btReplaceMoveNext").PerformClick);
			App.Settle(form);
			Assert.Equal("<a id=\"y2\">Apple pie</a>", App.Document(form).SelectSingleNode("/r/a").OuterXml);

			// Switching to attribute names renames id to key, and its value stays y2.
			Control<CheckBox>(dialog, "ckNTAttValue").Checked = false;
			Control<CheckBox>(dialog, "ckNTAttName").Checked = true;
			Search(dialog, "id", 1, true);
			Control<ComboBox>(dialog, "cbNewString").Text = "key";
			Modal.Answer(Control<Button>(dialog, "btCheckAll").PerformClick);
			Modal.Answer(Control<Button>(dialog, "btReplaceAll").PerformClick, Modal.Press(DialogResult.OK), Modal.Press(DialogResult.OK));
			App.Settle(form);
			Assert.Equal("<a key=\"y2\">Apple pie</a>", App.Document(form).SelectSingleNode("/r/a").OuterXml);
		}

		[Fact]
		public void TheSourceViewIsSearchedForwardAndBackAndReplaced()
		{
			App.Click(form, "miSearchSourceView");
			Form dialog = App.Get<Form>(form, "searchTextDlg");
			RichTextBoxEx source = App.Get<RichTextBoxEx>(form, "richTextBox1");
			// two starts at 4 and 12: forward from 0 finds 4, then 12, and searching backward from
			// 12 returns to 4.
			source.Text = "one two one two";
			source.Select(0, 0);
			Control<ComboBox>(dialog, "cbKey").Text = "two";
			Control<CheckBox>(dialog, "ckSearchFromRoot").Checked = false;
			Control<CheckBox>(dialog, "ckSearchPrevious").Checked = false;
			Control<CheckBox>(dialog, "ckDistinctCase").Checked = true;
			Modal.Answer(Control<Button>(dialog, "btSearchNext").PerformClick);
			Assert.Equal(4, source.SelectionStart);
			Modal.Answer(Control<Button>(dialog, "btSearchNext").PerformClick);
			Assert.Equal(12, source.SelectionStart);
			Control<CheckBox>(dialog, "ckSearchPrevious").Checked = true;
			Modal.Answer(Control<Button>(dialog, "btSearchNext").PerformClick);
			Assert.Equal(4, source.SelectionStart);

			// the first press of Replace shows the replace controls
			Modal.Answer(Control<Button>(dialog, "btReplace").PerformClick);
			Control<ComboBox>(dialog, "cbNewString").Text = "2";
			Control<CheckBox>(dialog, "ckSearchPrevious").Checked = false;
			// This second press replaces the two selected at 4.
			Modal.Answer(Control<Button>(dialog, "btReplace").PerformClick);
			Assert.Equal("one 2 one two", source.Text);

			// Only the first 7 characters, one 2 o, are searched, so the one at 0 becomes 2 and
			// the one at 6, cut off by the selection, stays.
			source.Select(0, 7);
			Control<ComboBox>(dialog, "cbKey").Text = "one";
			Control<CheckBox>(dialog, "ckReplaceSelected").Checked = true;
			Modal.Answer(Control<Button>(dialog, "btReplaceAll").PerformClick, Modal.Press(DialogResult.OK));
			Assert.Equal("2 2 one two", source.Text);

			Control<CheckBox>(dialog, "ckReplaceSelected").Checked = false;
			// With the whole text searched, the remaining one becomes 2, and two messages are
			// answered with OK.
			List<string> said = Modal.Answer(Control<Button>(dialog, "btReplaceAll").PerformClick, Modal.Press(DialogResult.OK), Modal.Press(DialogResult.OK));
			App.Settle(form);
			Assert.Equal(2, said.Count);
			Assert.Equal("2 2 2 two", source.Text.TrimEnd());
		}

		[Fact]
		public void Base64EncodesInTheChosenEncodingDecodesBackAndRefusesOtherText()
		{
			App.Select(form, "/r/b");
			ToolStripComboBox encodings = App.Get<ToolStripComboBox>(form, "toolStripComboBox1");
			foreach (CharSetVO charSet in encodings.Items) {
				// Picks the entry whose code page is 932, so that text is converted through that
				// code page.
				if (charSet.CodePage == 932) {
					encodings.SelectedItem = charSet;
				}
			}
			RichTextBoxEx value = App.Get<RichTextBoxEx>(form, "richTextBox2");
			value.Text = "日本語";
			App.Click(form, "tsbBase64Encode");
			// The expected value is the Base64 of the text's bytes in code page 932, made with the
			// same encoding.
			Assert.Equal(Convert.ToBase64String(Encoding.GetEncoding(932).GetBytes("日本語")), value.Text);
			App.Click(form, "miDecodeBase64");
			Assert.Equal("日本語", value.Text);

			value.Text = "not base64!";
			// Text that is not Base64 raises one Base64 message and is left as it was.
			Assert.Equal(new[] { "Base64" }, App.Click(form, "tsbBase64Decode"));
			Assert.Equal("not base64!", value.Text);

			string file = App.File("data.bin", "");
			File.WriteAllBytes(file, new byte[] { 0, 1, 2, 255 });
			App.Click(form, "miEncodeBase64FromFile", Modal.FileName(file));
			// Bytes 00 01 02 give AAEC, and FF with two padding characters gives /w==.
			Assert.Equal("AAEC/w==", value.Text);
			string output = Path.Combine(Path.GetDirectoryName(file), "out.bin");
			App.Click(form, "miDecodeBase64ToFile", Modal.FileName(output));
			// Decoding to a file must write the same four bytes back.
			Assert.Equal(new byte[] { 0, 1, 2, 255 }, File.ReadAllBytes(output));
		}
	}
}
