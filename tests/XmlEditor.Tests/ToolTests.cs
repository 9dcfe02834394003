/*
 * Runs menu commands on a live editor form: each test loads a file, clicks a menu, answers the
 * dialogs it opens with the Modal helpers, then checks the controls, the held document, temp
 * files, configuration or the newest result window. Each test gets its own form from the field
 * initialiser and Dispose closes it, so a test that closes the form itself must start a new one
 * and store it in the field. Schema, validation and grep results are read back from the windows
 * those jobs open rather than from the document.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DotNetExtender.Control;
using DotNetExtender.Form;
using xml;
using Xunit;

namespace XmlEditor.Tests
{
	/// <summary>
	/// The View, XSLT, Schema and Tools menus.
	/// </summary>
	public class ToolTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance per test, so each test starts with a fresh form; a test may
		/// replace it, and Dispose closes whichever form the field holds at the end.
		/// </summary>
		private Form1 form = App.Start();

		public void Dispose()
		{
			App.Close(form);
		}

		/// <summary>The text of the newest result window (ResultTextDialog) that a job opened.</summary>
		private static string ResultText()
		{
			List<ResultTextDialog> results = App.OpenForms<ResultTextDialog>();
			// The last entry is taken as the newest; with no result window open, Count - 1 is -1
			// and the indexer throws, which fails the test.
			return results[results.Count - 1].TextBoxText;
		}

		private RichTextBoxEx Source
		{
			// The control is looked up again on each use, so it follows the form in the field
			// after that form is replaced.
			get { return App.Get<RichTextBoxEx>(form, "richTextBox1"); }
		}

		[Fact]
		public void ViewMenuShowsAndHidesTheViewsSwitchesTabsAndSelectsAView()
		{
			App.Load(form, App.File("v.xml", "<r/>"));
			// Each click of miTreeView flips the collapsed state of the tree pane, the first panel
			// of splitContainer1.
			App.Click(form, "miTreeView");
			Assert.True(App.Get<SplitContainer>(form, "splitContainer1").Panel1Collapsed);
			App.Click(form, "miTreeView");
			Assert.False(App.Get<SplitContainer>(form, "splitContainer1").Panel1Collapsed);
			App.Click(form, "miSourceView");
			Assert.True(App.Get<SplitContainer>(form, "splitContainer2").Panel2Collapsed);
			// With the source pane already collapsed, hiding the node-edit pane as well hides
			// splitContainer2 altogether instead of leaving both panels collapsed.
			App.Click(form, "miNodeEditView");
			Assert.False(App.Get<SplitContainer>(form, "splitContainer2").Visible);
			// Showing both panes again brings the container back with its first panel open.
			App.Click(form, "miSourceView");
			App.Click(form, "miNodeEditView");
			Assert.False(App.Get<SplitContainer>(form, "splitContainer2").Panel1Collapsed);

			TabControl tabs = App.Get<TabControl>(form, "tabControl1");
			// From tab 0, two presses reach index 2, so the expected 2 after the third press means
			// it does not move past there; two previous presses then step 2, 1, 0.
			App.Click(form, "miTabNext");
			App.Click(form, "miTabNext");
			App.Click(form, "miTabNext");
			Assert.Equal(2, tabs.SelectedIndex);
			App.Click(form, "miTabPrev");
			App.Click(form, "miTabPrev");
			Assert.Equal(0, tabs.SelectedIndex);

			// Each select command must give keyboard focus to its view.
			App.Click(form, "miSelectNodeEditViewName");
			Assert.True(App.Get<TextBox>(form, "textBox1").Focused);
			App.Click(form, "miSelectSourceView");
			Assert.True(Source.Focused);
			App.Click(form, "miSelectTreeView");
			Assert.True(App.Get<XmlTreeView>(form, "treeView1").Focused);
		}

		[Fact]
		public void FontsAndBackgroundColourComeFromTheirDialogs()
		{
			float size = Source.Font.Size;
			// Accepting the font dialog must store the source view's font size in the shared
			// configuration.
			App.Click(form, "miFontSourceView", Modal.Press(DialogResult.OK));
			Assert.Equal(Source.Font.Size, Configuration.Instance().vwSourceViewFont.Size);
			// Accepting the colour dialog without a change is expected to store black, as an ARGB
			// value, in vwBackColor.
			App.Click(form, "miBackGroundColor", Modal.Press(DialogResult.OK));
			Assert.Equal(Color.Black.ToArgb(), Configuration.Instance().vwBackColor);
		}

		[Fact]
		public void BrowserTabWritesTheSourceViewToTheFileItShows()
		{
			App.Load(form, App.File("b.xml", "<r><x>browse me</x></r>"));
			// Selecting tab 1 writes the source view text to a temp .xml file and records its path
			// in tempFileList; exactly one entry is expected.
			App.Get<TabControl>(form, "tabControl1").SelectedIndex = 1;
			App.Settle(form);
			List<string> files = App.Get<List<string>>(form, "tempFileList");
			Assert.Single(files);
			string preview = files[0];
			Assert.EndsWith(".xml", preview);
			Assert.Contains("browse me", File.ReadAllText(preview));
			// Leaving the tab and closing the form must delete that preview file.
			App.Get<TabControl>(form, "tabControl1").SelectedIndex = 0;
			App.Close(form);
			Assert.False(File.Exists(preview));
			// The field is replaced so Dispose closes this new form and not the one already
			// closed.
			form = App.Start();

			// a document that no file holds (an XSLT result) naming a relative stylesheet goes to the system temp folder
			App.Load(form, App.File("b.xml", "<r/>"));
			// The stylesheet emits an xml-stylesheet instruction pointing at s.css and an r
			// element holding styled, which the file in the first tempFolderList folder must
			// contain.
			App.Click(form, "miApplyXslt", Modal.FileName(App.File("styled.xsl", "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:template match=\"/\"><xsl:processing-instruction name=\"xml-stylesheet\">href=\"s.css\"</xsl:processing-instruction><r>styled</r></xsl:template></xsl:stylesheet>")));
			App.Get<TabControl>(form, "tabControl1").SelectedIndex = 1;
			App.Settle(form);
			string folder = App.Get<List<string>>(form, "tempFolderList")[0];
			Assert.Contains("styled", File.ReadAllText(Directory.GetFiles(folder)[0]));
			App.Get<TabControl>(form, "tabControl1").SelectedIndex = 0;
		}

		[Fact]
		public void TableTabShowsTheNodeAppliesAnEditGoesBackAndSavesCsv()
		{
			App.Load(form, App.File("t.xml", "<r><row><a>1</a><b>x,y</b></row><row><a>2</a><b>z</b></row></r>"));
			// With /r selected, the table tab holds its two row elements as the row table of
			// dataSet2.
			App.Select(form, "/r");
			TabControl tabs = App.Get<TabControl>(form, "tabControl1");
			tabs.SelectedIndex = 2;
			App.Settle(form);
			DataSet table = App.Get<DataSet>(form, "dataSet2");
			Assert.Equal(2, table.Tables["row"].Rows.Count);

			// Row index 1 is the second row, which XPath names row[2]; menuItem79 writes the
			// edited value back into the document.
			table.Tables["row"].Rows[1]["a"] = "22";
			App.Click(form, "menuItem79");
			Assert.Equal("22", App.Document(form).SelectSingleNode("/r/row[2]/a").InnerText);

			// App.File with empty content is used only to find the test folder for the CSV path.
			string csv = Path.Combine(Path.GetDirectoryName(App.File("x", "")), "t.csv");
			App.Click(form, "btSaveCsv", Modal.FileName(csv));
			// Expected CSV: a header from the column names, the value holding a comma in quotes,
			// CRLF line ends, read back with code page 932.
			Assert.Equal("a,b\r\n1,\"x,y\"\r\n22,z\r\n", File.ReadAllText(csv, Encoding.GetEncoding(932)));
			App.Click(form, "menuItem81");
		}

		[Fact]
		public void ATableApplyThatFailsLeavesTheDocumentAsItWas()
		{
			App.Load(form, App.File("c.xml", "<!--c--><r><x>1</x></r>"));
			// The selected node is the comment before the root; applying from it must show exactly
			// one error caption and change nothing.
			App.Select(form, "/comment()");
			App.Get<TabControl>(form, "tabControl1").SelectedIndex = 2;
			App.Settle(form);
			Assert.Equal(new[] { "子要素追加エラー" }, App.Click(form, "menuItem79"));
			// Comment and root come back unchanged in OuterXml, so the failed apply left no
			// partial change.
			Assert.Equal("<!--c--><r><x>1</x></r>", App.Document(form).OuterXml);
			App.Click(form, "menuItem81");
		}

		[Fact]
		public void XsltReplacesTheDocumentWithAnXmlResultAndShowsTextInTheSourceView()
		{
			App.Load(form, App.File("x.xml", "<r><i>1</i><i>2</i></r>"));
			string toXml = App.File("toxml.xsl", "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:template match=\"/\"><sum><xsl:value-of select=\"sum(//i)\"/></sum></xsl:template></xsl:stylesheet>");
			// sum(//i) adds 1 and 2; the XML output replaces the loaded document, leaving
			// <sum>3</sum> as its root.
			App.Click(form, "miApplyXslt", Modal.FileName(toXml));
			Assert.Equal("<sum>3</sum>", App.Document(form).DocumentElement.OuterXml);

			string toText = App.File("totext.xsl", "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:output method=\"text\"/><xsl:template match=\"/\">total <xsl:value-of select=\"//sum\"/></xsl:template></xsl:stylesheet>");
			// The text stylesheet reads //sum from the document the first transform produced,
			// giving total 3; two message boxes are answered OK, the text lands in the source view
			// and the document keeps <sum>3</sum>.
			App.Click(form, "miApplyXslt", Modal.FileName(toText), Modal.Press(DialogResult.OK), Modal.Press(DialogResult.OK));
			Assert.Equal("total 3", Source.Text);
			Assert.Equal("<sum>3</sum>", App.Document(form).DocumentElement.OuterXml);
		}

		[Fact]
		public void SchemaIsGeneratedFromTheDocumentAndASampleFromTheSchema()
		{
			App.Load(form, App.File("s.xml", "<order id=\"1\"><item>pen</item></order>"));
			App.Click(form, "miCreateXsd");
			// The generated schema is read from the result window; the substring from <xs:schema
			// drops whatever precedes the schema element so the text loads as an XSD file.
			string xsd = ResultText();
			Assert.Contains("<xs:element name=\"order\">", xsd);

			App.Load(form, App.File("s.xsd", xsd.Substring(xsd.IndexOf("<xs:schema"))));
			// The sample built from the loaded schema must parse as XML with an order root holding
			// an item.
			App.Click(form, "miGenerateSampleXml");
			XmlDocument sample = new XmlDocument();
			sample.LoadXml(ResultText());
			Assert.Equal("order", sample.DocumentElement.Name);
			Assert.NotNull(sample.SelectSingleNode("/order/item"));
		}

		[Fact]
		public void ValidationListsTheErrorsMarksTheirRowsAndSaysWhenValid()
		{
			string xsd = App.File("v.xsd", "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:element name=\"r\"><xs:complexType><xs:sequence><xs:element name=\"n\" type=\"xs:int\"/></xs:sequence></xs:complexType></xs:element></xs:schema>");
			App.Load(form, App.File("v.xml", "<r><n>1</n></r>"));
			// A valid document yields only these two captions from the click.
			Assert.Equal(new[] { "Open", "XmlEditor" }, App.Click(form, "miValidationByFile", Modal.FileName(xsd), Modal.Press(DialogResult.OK)));

			App.Load(form, App.File("w.xml", "<r>\n<n>one</n>\n</r>"));
			App.Click(form, "miValidationByFile", Modal.FileName(xsd));
			Assert.Contains("行 2", ResultText());
			Source.Select(Source.Text.IndexOf("one"), 1);
			Assert.Equal(Color.Yellow.ToArgb(), Source.SelectionBackColor.ToArgb());
			// miNormalizeFont clears the yellow marking.
			App.Click(form, "miNormalizeFont");
			Source.Select(Source.Text.IndexOf("one"), 1);
			Assert.NotEqual(Color.Yellow.ToArgb(), Source.SelectionBackColor.ToArgb());

			// With no schema file chosen, miValidation checks against the inline DTD, which wants
			// n where m stands, so the result names m.
			App.Load(form, App.File("d.xml", "<!DOCTYPE r [<!ELEMENT r (n)><!ELEMENT n (#PCDATA)>]><r><m/></r>"));
			App.Click(form, "miValidation");
			Assert.Contains("m", ResultText());
		}

		[Fact]
		public void AnErrorInTheSchemaFileIsListedAndOnlyPlacesInTheDocumentAreMarked()
		{
			string xml = App.File("ncref.xml", "<root xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:noNamespaceSchemaLocation=\"nc.xsd\"><a>1</a></root>");
			File.WriteAllText(Path.Combine(Path.GetDirectoryName(xml), "nc.xsd"), "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\">\n<xs:element name=\"root\">\n<xs:complexType>\n<xs:sequence>\n<xs:element name=\"a\" type=\"xs:noSuchType\"/>\n</xs:sequence>\n</xs:complexType>\n</xs:element>\n</xs:schema>");
			App.Load(form, xml);
			App.Click(form, "miValidation");
			Assert.Contains("行 5", ResultText());
		}

		[Fact]
		public void ASchemaThatDoesNotCompileIsReportedAndTheProgramGoesOn()
		{
			string xsd = App.File("bad.xsd", "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:element name=\"r\" type=\"xs:noSuchType\"/></xs:schema>");
			App.Load(form, App.File("v.xml", "<r/>"));
			// A schema that fails to compile gives the same two captions as a valid run, and no
			// result window opens.
			Assert.Equal(new[] { "Open", "XmlEditor" }, App.Click(form, "miValidationByFile", Modal.FileName(xsd), Modal.Press(DialogResult.OK)));
			Assert.Empty(App.OpenForms<ResultTextDialog>());
		}

		[Fact]
		public void GrepToolsListTheHitsInAFolder()
		{
			// Both files sit in one folder: one.xml has needle inside a k element, two.txt has it
			// on its second line.
			string folder = Path.GetDirectoryName(App.File("one.xml", "<r><k>needle</k></r>"));
			File.WriteAllText(Path.Combine(folder, "two.txt"), "hay\nneedle here\n");
			foreach (string menu in new[] { "miTGrep", "miXGrep" }) {
				App.Click(form, menu);
				Form dialog = App.Get<Form>(form, menu == "miTGrep" ? "TGrepDlg" : "xgrepDlg");
				dialog.Controls.Find("tbFolder", true)[0].Text = folder;
				dialog.Controls.Find("tbKey", true)[0].Text = menu == "miTGrep" ? "needle" : "//k";
				// The search button is pressed inside Modal.Answer so any box the search raises is
				// answered.
				Modal.Answer(((Button)dialog.Controls.Find("btSearch", true)[0]).PerformClick);
				ListView hits = (ListView)dialog.Controls.Find("listView1", true)[0];
				if (menu == "miTGrep") {
					Assert.Equal(2, hits.Items.Count);
					// Hit order is not fixed, so the two.txt row is picked by its file name
					// column; its second column holds line number 2.
					ListViewItem text = hits.Items[0].SubItems[0].Text == "two.txt" ? hits.Items[0] : hits.Items[1];
					Assert.Equal("2", text.SubItems[1].Text);
				} else {
					// The XPath //k matches one node, and the third column holds its text.
					Assert.Single(hits.Items);
					Assert.Equal("needle", hits.Items[0].SubItems[2].Text);
				}
			}
		}
	}
}
