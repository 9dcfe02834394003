/*
 * Drives Form1's File menu and toolbar through the App and Modal helpers. Each test clicks a
 * command, and the Modal actions passed along answer its dialogs in order. It then checks the
 * tree's XmlDocument, the source view text, the files on disk or config.xml. The returned dialog
 * captions are asserted to fix which prompts appeared. Tests that dispose the form themselves
 * start a new one at the end, so Dispose still has a form to close.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DotNetExtender.Control;
using xml;
using Xunit;

namespace XmlEditor.Tests
{
	/// <summary>
	/// The File menu's jobs, clicked on Form1 as Main creates it.
	/// </summary>
	public class FileTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so every test gets its own freshly started
		/// Form1.
		/// </summary>
		private Form1 form = App.Start();

		public void Dispose()
		{
			App.Close(form);
		}

		private XmlTreeView Tree
		{
			get { return App.Get<XmlTreeView>(form, "treeView1"); }
		}

		private string SourceText
		{
			get { return App.Get<RichTextBoxEx>(form, "richTextBox1").Text; }
		}

		/// <summary>
		/// The document lives in the Tag of the tree's first root node, so this throws while the
		/// tree is empty; tests read it only after a load or a New.
		/// </summary>
		private XmlDocument Document
		{
			get { return (XmlDocument)Tree.Nodes[0].Tag; }
		}

		[Fact]
		public void NewMakesTheDocumentOfTheDeclarationPanelAndAsksBeforeDiscardingChanges()
		{
			// textBox1 gives the root element name; the version box is left as it is, yet the
			// declaration is expected to read 1.0.
			App.Get<TextBox>(form, "textBox1").Text = "doc";
			// An empty caption list means the document was made without any dialog.
			Assert.Empty(App.Click(form, "miCreateNew"));
			Assert.Equal("doc", Document.DocumentElement.Name);
			Assert.Equal("1.0", ((XmlDeclaration)Document.FirstChild).Version);

			App.Get<TextBox>(form, "textBox1").Text = "other";
			// The new document counts as changed, so tsbNew asks first; Cancel must keep the doc
			// document instead of making other.
			List<string> asked = App.Click(form, "tsbNew", Modal.Press(DialogResult.Cancel));
			Assert.Equal(new[] { "確認" }, asked);
			Assert.Equal("doc", Document.DocumentElement.Name);
		}

		[Fact]
		public void ARejectedRootNameLeavesTheOpenDocumentToBeSavedUnchanged()
		{
			string path = App.File("n1.xml", "<n1><a>1</a></n1>");
			App.Load(form, path);
			// A space is not allowed in an XML name, so creation fails with the XML形式エラー message
			// and nothing replaces the loaded document.
			App.Get<TextBox>(form, "textBox1").Text = "bad name";
			App.Get<TextBox>(form, "textBox2").Text = "1.0";
			Assert.Equal(new[] { "XML形式エラー" }, App.Click(form, "miCreateNew"));
			// The later save must write the loaded file with its content intact.
			App.Click(form, "miSave", Modal.Press(DialogResult.OK));
			Assert.Contains("<a>1</a>", File.ReadAllText(path));
		}

		[Fact]
		public void ANeverSavedDocumentSyncsAndValidatesWithoutABaseFolder()
		{
			App.Get<TextBox>(form, "textBox1").Text = "root";
			App.Click(form, "miCreateNew");
			RichTextBoxEx source = App.Get<RichTextBoxEx>(form, "richTextBox1");
			// Appending a comment after the root changes only the source view; the sync must parse
			// it although there is no file path to resolve against.
			source.Text += "<!--x-->";
			Assert.Empty(App.Click(form, "miSyncSourceToTree"));
			Assert.Equal(XmlNodeType.Comment, Document.LastChild.NodeType);
			// Validating the unsaved document ends in a single message captioned XmlEditor.
			Assert.Equal(new[] { "XmlEditor" }, App.Click(form, "miValidation", Modal.Press(DialogResult.OK)));
		}

		[Fact]
		public void OpenLoadsTheChosenFileShowsOtherTextPlainAndListsRecentFilesNewestFirst()
		{
			string a = App.File("a.xml", "<a/>");
			string c = App.File("c.xml", "<c/>");
			string text = App.File("t.txt", "not < xml");
			App.Click(form, "miOpen", Modal.FileName(a));
			Assert.Equal("a", Document.DocumentElement.Name);
			App.Click(form, "tsbOpen", Modal.FileName(c));
			Assert.Equal("c", Document.DocumentElement.Name);

			// Recent entries are numbered from 1, with the most recently opened file at the top.
			ToolStripItemCollection recent = App.Get<ToolStripMenuItem>(form, "miRecentUsedFile").DropDownItems;
			Assert.Equal("1 " + c, recent[0].Text);
			Assert.Equal("2 " + a, recent[1].Text);
			// PerformClick runs under Modal.Answer with no answers, so any dialog it raises is
			// cancelled instead of blocking.
			Modal.Answer(recent[1].PerformClick);
			App.Settle(form);
			Assert.Equal("a", Document.DocumentElement.Name);

			// the parse error, then the notice that the text is shown plain
			List<string> said = App.Click(form, "miOpen", Modal.FileName(text), Modal.Press(DialogResult.OK), Modal.Press(DialogResult.OK));
			// Three captions: the file dialog, then the two messages answered with OK.
			Assert.Equal(3, said.Count);
			Assert.Equal("not < xml", SourceText);
		}

		[Fact]
		public void CloseAsksToSaveWhenChangedThenEmptiesTheViews()
		{
			App.Load(form, App.File("a.xml", "<a><b/></a>"));
			// Deleting b changes the document, so closing asks to save: Cancel keeps everything,
			// and No discards the change and empties both views.
			App.Select(form, "/a/b");
			App.Click(form, "tbbDelete");
			Assert.Equal(new[] { "確認" }, App.Click(form, "miClose", Modal.Press(DialogResult.Cancel)));
			Assert.Equal("a", Document.DocumentElement.Name);
			App.Click(form, "miClose", Modal.Press(DialogResult.No));
			Assert.Empty(Tree.Nodes);
			Assert.Equal("", SourceText);
		}

		[Fact]
		public void SaveAsWritesTheChosenEncodingLineSeparatorAndBom()
		{
			// CRLF breaks and non-ASCII text in the input let the LF, BOM and indent options each
			// leave a visible trace.
			App.Load(form, App.File("a.xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<a>\r\n<b>テキスト</b>\r\n</a>"));
			// App.File is used here only for the folder of the path it returns, so saved.xml lands
			// beside the test files.
			string path = Path.Combine(Path.GetDirectoryName(App.File("x", "")), "saved.xml");
			// The second answer fills in the save options dialog that follows the file dialog.
			List<string> seen = App.Click(form, "miSaveAs", Modal.FileName(path), delegate(Form options) {
				options.Controls.Find("rbLF", true)[0].Select();
				((RadioButton)options.Controls.Find("rbLF", true)[0]).Checked = true;
				((CheckBox)options.Controls.Find("ckBOM", true)[0]).Checked = true;
				((CheckBox)options.Controls.Find("ckIndent", true)[0]).Checked = true;
				((Button)options.Controls.Find("btOK", true)[0]).PerformClick();
			});
			Assert.Equal(new[] { "Save As", "保存オプション" }, seen);
			byte[] bytes = File.ReadAllBytes(path);
			Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF }, new[] { bytes[0], bytes[1], bytes[2] });
			// Decoding starts after the three BOM bytes so that only the document text is checked.
			string saved = Encoding.UTF8.GetString(bytes, 3, bytes.Length - 3);
			Assert.DoesNotContain("\r", saved);
			// Indenting puts one or more spaces before b, and every line ends in LF alone.
			Assert.Matches("\n +<b>テキスト</b>\n", saved);
		}

		[Fact]
		public void SaveAsInAnotherEncodingNamesItInTheDeclarationAndOpensAgain()
		{
			App.Load(form, App.File("a.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><a>テキスト</a>"));
			string path = Path.Combine(Path.GetDirectoryName(App.File("x", "")), "utf16.xml");
			App.Click(form, "miSaveAs", Modal.FileName(path), delegate(Form options) {
				ComboBox encodings = (ComboBox)options.Controls.Find("cbEncoding", true)[0];
				encodings.SelectedIndex = encodings.FindStringExact("UTF-16");
				((CheckBox)options.Controls.Find("ckBOM", true)[0]).Checked = true;
				((Button)options.Controls.Find("btOK", true)[0]).PerformClick();
			});
			// Encoding.Unicode is UTF-16 little endian; the declaration must name utf-16 both in
			// the written file and in the source view.
			Assert.StartsWith("<?xml version=\"1.0\" encoding=\"utf-16\"?>", File.ReadAllText(path, Encoding.Unicode));
			Assert.StartsWith("<?xml version=\"1.0\" encoding=\"utf-16\"?>", SourceText);

			// Reopening must decode the text back and set the XmlEdit object's encoding to the
			// UTF-16 code page.
			Assert.True(App.Load(form, path));
			Assert.Equal("テキスト", Document.DocumentElement.InnerText);
			Assert.Equal(Encoding.Unicode.CodePage, App.Get<XmlEdit>(form, "m_XmlEdit").Encoding.CodePage);
		}

		[Fact]
		public void SaveOverwritesTheFileAndANeverSavedDocumentGoesThroughSaveAs()
		{
			string path = App.File("a.xml", "<a/>");
			App.Load(form, path);
			// a source view edit that does not parse stops the save
			RichTextBoxEx source = App.Get<RichTextBoxEx>(form, "richTextBox1");
			source.Focus();
			source.Text = "<a><new/>";
			// One OK answers the 確認 prompt and one the XML形式エラー message; the save stops and the
			// file still holds <a/>.
			Assert.Equal(new[] { "確認", "XML形式エラー" }, App.Click(form, "tsbSave", Modal.Press(DialogResult.OK), Modal.Press(DialogResult.OK)));
			Assert.Equal("<a/>", File.ReadAllText(path));
			source.Text = "<a><new/></a>";
			// Once the text parses, syncing it into the tree lets tsbSave write it, as XmlDocument
			// serialises it: <new />.
			App.Click(form, "miSyncSourceToTree");
			App.Click(form, "tsbSave");
			Assert.Contains("<new />", File.ReadAllText(path));

			App.Get<TextBox>(form, "textBox1").Text = "fresh";
			App.Get<TextBox>(form, "textBox2").Text = "1.0";
			App.Click(form, "miCreateNew");
			string second = Path.Combine(Path.GetDirectoryName(path), "fresh.xml");
			// A document made by New has no path, so Save goes through the file dialog and then
			// the save options, whose OK takes the defaults.
			List<string> seen = App.Click(form, "miSave", Modal.FileName(second), delegate(Form options) {
				((Button)options.Controls.Find("btOK", true)[0]).PerformClick();
			});
			Assert.Equal(new[] { "Save As", "保存オプション" }, seen);
			Assert.Contains("<fresh />", File.ReadAllText(second));
		}

		[Fact]
		public void SaveSourceViewWritesTheSourceViewsText()
		{
			App.Load(form, App.File("a.xml", "<a/>"));
			App.Get<RichTextBoxEx>(form, "richTextBox1").Text = "free text";
			string path = Path.Combine(Path.GetDirectoryName(App.File("x", "")), "source.txt");
			App.Click(form, "miSaveSourceView", Modal.FileName(path));
			Assert.Equal("free text", File.ReadAllText(path));
		}

		[Fact]
		public void QuitAsksToSaveWhenChangedAndCancelKeepsTheWindow()
		{
			App.Get<TextBox>(form, "textBox1").Text = "doc";
			App.Click(form, "miCreateNew");
			// Close runs under Modal.Answer so that its prompt can be answered; Cancel must leave
			// the form undisposed.
			List<string> asked = Modal.Answer(form.Close, Modal.Press(DialogResult.Cancel));
			Assert.Equal(new[] { "確認" }, asked);
			Assert.False(form.IsDisposed);
		}

		[Fact]
		public void QuitAsksOnceThenWritesTheSettingsAndRemovesTheTemporaryFiles()
		{
			string path = App.File("kept.xml", "<kept><x/></kept>");
			App.Load(form, path);
			// Showing the second tab creates a temporary file whose path is read from
			// tempFileList.
			App.Get<TabControl>(form, "tabControl1").SelectedIndex = 1;
			App.Settle(form);
			string preview = App.Get<List<string>>(form, "tempFileList")[0];
			App.Get<TabControl>(form, "tabControl1").SelectedIndex = 0;
			App.Select(form, "/kept/x");
			App.Click(form, "tbbDelete");
			// No quits without saving, and only one 確認 prompt may appear.
			Assert.Equal(new[] { "確認" }, App.Click(form, "miQuit", Modal.Press(DialogResult.No)));
			Assert.True(form.IsDisposed);
			Assert.False(File.Exists(preview));
			string config = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "config.xml");
			XmlDocument saved = new XmlDocument();
			saved.Load(config);
			// The last string under recentUsedFile must be the path just loaded.
			Assert.Equal(path, saved.SelectSingleNode("/Configuration/recentUsedFile/string[last()]").InnerText);
			Assert.NotNull(saved.SelectSingleNode("/Configuration/vwWindowSize"));
			// The quit disposed the form, so a new one is started for Dispose to close.
			form = App.Start();
		}

		[Fact]
		public void QuitWhileTheSourceViewIsStillFillingEndsCleanly()
		{
			StringBuilder sb = new StringBuilder("<r>");
			// 20000 lines keep the source view filling long enough for its worker thread to still
			// be alive when Close is called.
			for (int i = 0; i < 20000; i++) {
				sb.Append("<line n=\"" + i + "\">text" + i + "</line>");
			}
			string path = App.File("big.xml", sb.Append("</r>").ToString());
			Modal.Answer(delegate { App.Call(form, "LoadXmlFile", path); });
			System.Threading.Thread worker = App.Get<System.Threading.Thread>(form, "sourceViewUpdateThread");
			Assert.True(worker.IsAlive);
			Modal.Answer(form.Close, Modal.Press(DialogResult.No));
			Assert.True(form.IsDisposed);
			// The worker must end within 10 seconds after the form is gone.
			Assert.True(worker.Join(10000));
			form = App.Start();
		}

		[Fact]
		public void ADocumentOpenedByARelativePathSyncsInItsOwnFolder()
		{
			string path = App.File("rel.xml", "<r/>");
			string current = Environment.CurrentDirectory;
			// The bare name rel.xml resolves against the current directory, so it is switched to
			// the test folder; the finally puts it back for other tests.
			Environment.CurrentDirectory = Path.GetDirectoryName(path);
			try {
				App.Load(form, "rel.xml");
				App.Get<RichTextBoxEx>(form, "richTextBox1").Text = "<r><s/></r>";
				Assert.Empty(App.Click(form, "miSyncSourceToTree"));
				Assert.Equal("<r><s /></r>", Document.OuterXml);
				// After the sync, BaseURI must be the absolute file URI rather than the relative
				// name.
				Assert.Equal(new Uri(path).AbsoluteUri, Document.BaseURI);
			} finally {
				Environment.CurrentDirectory = current;
			}
		}
	}
}
