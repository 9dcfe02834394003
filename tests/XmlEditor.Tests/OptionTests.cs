/*
 * Tests the configuration dialog, the shortcut-key file, the version dialog and ShortcutKeys used
 * on its own. Settings are checked in the live tree and source view, and then in config.xml after
 * the form is closed. The values are put back afterwards, because Configuration.Instance() and
 * config.xml outlive a single test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DotNetExtender.Control;
using DotNetExtender.Form;
using xml;
using Xunit;

namespace XmlEditor.Tests
{
	/// <summary>
	/// The Options and Help menus.
	/// </summary>
	public class OptionTests : IDisposable
	{
		private Form1 form = App.Start();

		public void Dispose()
		{
			App.Close(form);
		}

		/// <summary>
		/// Finds the named control anywhere inside the dialog; indexing [0] throws if no control
		/// has that name.
		/// </summary>
		private static T Control<T>(Form dialog, string name) where T : System.Windows.Forms.Control
		{
			return (T)dialog.Controls.Find(name, true)[0];
		}

		[Fact]
		public void SettingsAreAppliedAndKeptInConfigXml()
		{
			App.Load(form, App.File("o.xml", "<r><a id=\"1\"/></r>"));
			// The current values are kept so the test can flip them and put them back at the end.
			bool showAttribute = Configuration.Instance().vwShowAttribute;
			int indent = Configuration.Instance().numIndent;
			App.Click(form, "miConfiguration", delegate(Form dialog) {
				Control<CheckBox>(dialog, "CBVTShowAttribute").Checked = !showAttribute;
				Control<NumericUpDown>(dialog, "numericIndent").Value = 3;
				Control<Button>(dialog, "button1").PerformClick();
			});
			XmlTreeView tree = App.Get<XmlTreeView>(form, "treeView1");
			Assert.Equal(!showAttribute, tree.ShowAttribute);
			App.Select(form, "/r/a");
			Assert.Equal(!showAttribute, tree.SelectedNode.Text.Contains("id=\"1\""));
			// An indent of 3 shows in the source view as a newline followed by three spaces before
			// <a.
			Assert.Contains("\n   <a", App.Get<RichTextBoxEx>(form, "richTextBox1").Text);

			// Closing the form writes config.xml, which is then read back and checked.
			App.Close(form);
			XmlDocument saved = new XmlDocument();
			saved.Load(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "config.xml"));
			Assert.Equal(3, int.Parse(saved.SelectSingleNode("/Configuration/numIndent").InnerText));
			Assert.Equal((!showAttribute).ToString().ToLower(), saved.SelectSingleNode("/Configuration/vwShowAttribute").InnerText);
			// A new form is started and the old values are restored so that later tests see the
			// original settings.
			form = App.Start();
			App.Click(form, "miConfiguration", delegate(Form dialog) {
				Control<CheckBox>(dialog, "CBVTShowAttribute").Checked = showAttribute;
				Control<NumericUpDown>(dialog, "numericIndent").Value = indent;
				Control<Button>(dialog, "button1").PerformClick();
			});
		}

		[Fact]
		public void OkWithNoExtensionListKeepsTheListedExtensions()
		{
			// With the list null, OK must refill it with the four default extensions in this
			// order.
			Configuration.Instance().extNameList = null;
			App.Click(form, "miConfiguration", delegate(Form dialog) { Control<Button>(dialog, "button1").PerformClick(); });
			Assert.Equal(new object[] { ".xml", ".xsl", ".xhtml", ".xsd" }, Configuration.Instance().extNameList.ToArray());
		}

		[Fact]
		public void EditShortcutKeysWritesShortcutXmlAndExplainsItWithKeysTxt()
		{
			string dir = Path.GetDirectoryName(Application.ExecutablePath);
			string built = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "keys.txt");
			// keys.txt is copied from the test output folder to the executable's folder, where the
			// command reads it.
			File.Copy(built, Path.Combine(dir, "keys.txt"), true);
			App.Click(form, "miEditShortcutKeys");
			Assert.True(File.Exists(Path.Combine(dir, "shortcut.xml")));
			ResultTextDialog notice = App.OpenForms<ResultTextDialog>()[0];
			Assert.Equal("説明", notice.Title);
			Assert.Equal(File.ReadAllText(built), notice.TextBoxText);
		}

		[Fact]
		public void AnUnknownKeyNameInShortcutXmlIsReportedAsAnInvalidDefinition()
		{
			ShortcutKeys keys = new ShortcutKeys();
			// Contrl+S has no known key name, so UpdateShortcuts must reject it with
			// ArgumentException.
			keys.mainMenu.Add("miSave", "Contrl+S");
			MenuStrip menu = new MenuStrip();
			ToolStripMenuItem file = new ToolStripMenuItem("File");
			file.DropDownItems.Add(new ToolStripMenuItem("Save") { Name = "miSave" });
			menu.Items.Add(file);
			Assert.Throws<ArgumentException>(delegate { keys.UpdateShortcuts(menu); });
		}

		[Fact]
		public void VersionInformationShowsTheLogoWithVersionAndCopyright()
		{
			App.Click(form, "miVersion");
			LogoDialog logo = App.Get<LogoDialog>(form, "slogoDlg");
			Assert.True(logo.Visible);
			string texts = "";
			foreach (System.Windows.Forms.Control c in logo.Controls) {
				texts += c.Text + "\n";
			}
			Assert.Contains("Version " + typeof(Form1).Assembly.GetName().Version, texts);
			Assert.Contains("Copyright", texts);
			// OnClick is protected, so reflection raises the click on the first control; that
			// click must close and dispose the logo.
			logo.Controls[0].GetType().GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(logo.Controls[0], new object[] { EventArgs.Empty });
			Assert.True(logo.IsDisposed);
		}
	}
}
