/*
 * Starts the editor form, loads a small XML file through its LoadXmlFile method and checks that
 * the tree view and the source view show it, closing the form in finally even when an assertion
 * fails.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using DotNetExtender.Control;
using xml;
using Xunit;

namespace XmlEditor.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartShowsTheLoadedFileInTreeAndSourceView()
		{
			List<string> captions;
			Form1 form = App.Start(out captions);
			try {
				string path = App.File("start.xml", "<?xml version=\"1.0\"?><root><item id=\"1\">最初</item></root>");
				Assert.True((bool)App.Call(form, "LoadXmlFile", path));
				App.Settle(form);

				XmlTreeView tree = App.Get<XmlTreeView>(form, "treeView1");
				// The top tree node carries the whole document and its first child the root
				// element.
				Assert.IsAssignableFrom<XmlDocument>(tree.Nodes[0].Tag);
				Assert.Equal("root", ((XmlNode)tree.Nodes[0].Nodes[0].Tag).Name);
				// the coloured source view keeps text beyond ASCII
				Assert.Contains("<item id=\"1\">最初</item>", App.Get<RichTextBoxEx>(form, "richTextBox1").Text);
			} finally {
				App.Close(form);
			}
		}
	}
}
