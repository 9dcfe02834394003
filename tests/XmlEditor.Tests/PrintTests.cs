using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using xml;
using Xunit;

namespace XmlEditor.Tests
{
	/// <summary>
	/// Page setup, print preview and print of the source view's text (the printer is CUPS's PDF queue).
	/// </summary>
	public class PrintTests : IDisposable
	{
		private Form1 form = App.Start();

		public void Dispose()
		{
			App.Close(form);
		}

		private string LoadLines(int count)
		{
			StringBuilder sb = new StringBuilder("<r>");
			for (int i = 0; i < count; i++) {
				sb.Append("<line n=\"" + i + "\">text" + i + "</line>");
			}
			App.Load(form, App.File("lines.xml", sb.Append("</r>").ToString()));
			return sb.ToString();
		}

		[Fact]
		public void PageSetupConvertsTheMarginsTheDialogReturns()
		{
			PrintDocument document = App.Get<PrintDocument>(form, "printDocument1");
			int left = document.DefaultPageSettings.Margins.Left;
			App.Click(form, "miPageSetup", Modal.Press(DialogResult.OK));
			Assert.Equal((int)(left * 2.54), document.DefaultPageSettings.Margins.Left);
		}

		[Fact]
		public void PreviewLaysOutEveryLineOfTheSourceViewOnItsPages()
		{
			LoadLines(150);
			int pages = 0;
			PrintDocument document = App.Get<PrintDocument>(form, "printDocument1");
			document.PrintPage += delegate(object sender, PrintPageEventArgs e) { pages++; };
			App.Click(form, "miPrintPrev", delegate(Form preview) {
				for (int i = 0; i < 20 && pages == 0; i++) {
					Application.DoEvents();
					Thread.Sleep(50);
				}
				preview.Close();
			});
			Assert.True(pages >= 2, "pages: " + pages);
			Assert.Null(App.Get<StringReader>(form, "textToPrint").ReadLine());
		}

		[Fact]
		public void PrintWritesTheSourceViewsText()
		{
			LoadLines(3);
			string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF");
			DateTime start = DateTime.Now;
			App.Click(form, "miPrint", Modal.Press(DialogResult.OK));
			string pdf = null;
			for (int i = 0; i < 200 && pdf == null; i++) {
				Thread.Sleep(100);
				if (Directory.Exists(folder)) {
					foreach (string f in Directory.GetFiles(folder, "*.pdf")) {
						if (File.GetLastWriteTime(f) >= start.AddSeconds(-1)) {
							pdf = f;
						}
					}
				}
			}
			Assert.NotNull(pdf);
			Thread.Sleep(500);
			Process p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
			string text = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			Assert.Contains("<line n=\"1\">text1</line>", text);
		}
	}
}
