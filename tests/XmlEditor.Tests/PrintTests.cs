/*
 * Tests Form1's page setup, print preview and printing of the source view text. LoadLines fills
 * the source view with numbered line elements. Preview opens the preview window and waits until
 * PrintPage has run. Print and Pdf send the job to a PDF printer queue and poll ~/PDF for the new
 * file, which pdftotext turns back into text or word boxes. Handlers added to printDocument1's
 * PrintPage only count or measure pages, while the form draws them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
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
			// Returns the XML text that was written; callers may ignore it.
			return sb.ToString();
		}

		/// <summary>Opens the print preview and closes it once it has laid out its pages.</summary>
		private void Preview(Func<bool> laidOut)
		{
			App.Click(form, "miPrintPrev", delegate(Form preview) {
				// Up to 20 rounds of 50 ms, pumping messages so that the preview can render, after
				// which the window is closed even if laidOut never became true.
				for (int i = 0; i < 20 && !laidOut(); i++) {
					Application.DoEvents();
					Thread.Sleep(50);
				}
				preview.Close();
			});
		}

		/// <summary>Prints with the print dialog's OK button and returns the PDF that CUPS writes to ~/PDF, or null.</summary>
		private string Print()
		{
			DateTime start = DateTime.Now;
			App.Click(form, "miPrint", delegate(Form dialog) { ((Button)dialog.AcceptButton).PerformClick(); });
			return Pdf(start);
		}

		/// <summary>The PDF that CUPS writes to ~/PDF for a job started at the time, or null.</summary>
		private static string Pdf(DateTime start)
		{
			string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF");
			// Polls for up to 200 rounds of 100 ms, about 20 seconds, and returns the first PDF
			// written no earlier than one second before start, after a further half-second pause.
			for (int i = 0; i < 200; i++) {
				Thread.Sleep(100);
				if (Directory.Exists(folder)) {
					foreach (string f in Directory.GetFiles(folder, "*.pdf")) {
						if (File.GetLastWriteTime(f) >= start.AddSeconds(-1)) {
							Thread.Sleep(500);
							return f;
						}
					}
				}
			}
			return null;
		}

		[Fact]
		public void PageSetupOkWithNothingChangedKeepsTheMargins()
		{
			PrintDocument document = App.Get<PrintDocument>(form, "printDocument1");
			// Comparing the strings checks all four sides at once.
			string margins = document.DefaultPageSettings.Margins.ToString();
			App.Click(form, "miPageSetup", Modal.Press(DialogResult.OK));
			Assert.Equal(margins, document.DefaultPageSettings.Margins.ToString());
		}

		[Fact]
		public void PreviewLaysOutEveryLineOfTheSourceViewOnItsPages()
		{
			LoadLines(150);
			int pages = 0;
			PrintDocument document = App.Get<PrintDocument>(form, "printDocument1");
			document.PrintPage += delegate(object sender, PrintPageEventArgs e) { pages++; };
			Preview(() => pages > 0);
			Assert.True(pages >= 2, "pages: " + pages);
			// The textToPrint reader must be drained, showing that the pages consumed every line.
			Assert.Null(App.Get<StringReader>(form, "textToPrint").ReadLine());
		}

		[Fact]
		public void ALongLineWhoseRestFillsAPageIsFollowedByTheNextLinesOnAnotherPage()
		{
			LoadLines(1);
			PrintDocument document = App.Get<PrintDocument>(form, "printDocument1");
			// a small printed area, so that the line stays short
			document.DefaultPageSettings.Margins = new Margins(300, 300, 400, 500);
			int rows = 0;
			int perRow = 0;
			PrintPageEventHandler measure = delegate(object sender, PrintPageEventArgs e) {
				Font font = App.Get<Font>(form, "printFont");
				// rows is the page height in font lines, rounded up; perRow counts how many x
				// characters fit across the printed width.
				rows = (int)Math.Ceiling(e.MarginBounds.Height / font.GetHeight(e.Graphics));
				while (e.Graphics.MeasureString(new string('x', perRow + 1), font).Width <= e.MarginBounds.Width) {
					perRow++;
				}
			};
			document.PrintPage += measure;
			Preview(() => rows > 0);
			document.PrintPage -= measure;

			// "<r>" and the line fill page one, the rest of the line all of page two
			App.Load(form, App.File("long.xml", "<r>\n" + new string('x', 2 * (rows - 1) * perRow + perRow / 2) + "\nend</r>"));
			int pages = 0;
			document.PrintPage += delegate { pages++; };
			Preview(() => pages > 0);
			Assert.Equal(3, pages);
			Assert.Null(App.Get<StringReader>(form, "textToPrint").ReadLine());
		}

		[Fact]
		public void ThePreviewWindowsPrintButtonPrintsTheWholeText()
		{
			LoadLines(3);
			int pages = 0;
			App.Get<PrintDocument>(form, "printDocument1").PrintPage += delegate { pages++; };
			DateTime start = DateTime.Now;
			App.Click(form, "miPrintPrev", delegate(Form preview) {
				for (int i = 0; i < 20 && pages == 0; i++) {
					Application.DoEvents();
					Thread.Sleep(50);
				}
				foreach (Control c in preview.Controls) {
					if (c is ToolBar) {
						// ToolBar offers no public way to press a button, so OnButtonClick is
						// invoked by reflection with its first button, the print button.
						ToolBarButtonClickEventArgs print = new ToolBarButtonClickEventArgs(((ToolBar)c).Buttons[0]);
						typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { print });
					}
				}
				preview.Close();
			});
			// Pdf polls from the time taken before the preview opened, so the printed job's file
			// counts.
			string pdf = Pdf(start);
			Assert.NotNull(pdf);
			string text = PdfToText("\"" + pdf + "\"");
			for (int i = 0; i < 3; i++) {
				Assert.Contains("<line n=\"" + i + "\">text" + i + "</line>", text);
			}
		}

		private static string PdfToText(string options)
		{
			// With - as the output file, pdftotext writes to standard output, which is read to the
			// end.
			Process p = Process.Start(new ProcessStartInfo("pdftotext", options + " -") { UseShellExecute = false, RedirectStandardOutput = true });
			string text = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return text;
		}

		[Fact]
		public void PrintWritesEveryLineOfTheSourceViewWithinThePagesEachPageAlike()
		{
			LoadLines(150);
			string pdf = Print();
			Assert.NotNull(pdf);
			string text = PdfToText("\"" + pdf + "\"");
			for (int i = 0; i < 150; i++) {
				Assert.Contains("<line n=\"" + i + "\">text" + i + "</line>", text);
			}
			// the first line of every page at the same top margin
			MatchCollection tops = Regex.Matches(PdfToText("-bbox \"" + pdf + "\""), "<page[^>]*>\\s*<word xMin=\"[0-9.]+\" (yMin=\"[0-9.]+\") xMax=\"[0-9.]+\" yMax=\"[0-9.]+\"");
			// 150 lines are expected to fill exactly three pages, each starting at the same top
			// margin.
			Assert.Equal(3, tops.Count);
			foreach (Match top in tops) {
				Assert.Equal(tops[0].Groups[1].Value, top.Groups[1].Value);
			}
		}

		[Fact]
		public void PreviewThenPrintThenPreviewEachDoItsOwnJob()
		{
			LoadLines(3);
			List<bool> previewed = new List<bool>();
			PrintDocument document = App.Get<PrintDocument>(form, "printDocument1");
			// Records for each page whether the active controller is a preview one, so a print
			// after a preview must not reuse the preview controller, nor the next preview the
			// print one.
			document.PrintPage += delegate(object sender, PrintPageEventArgs e) { previewed.Add(document.PrintController.IsPreview); };
			Preview(() => previewed.Count > 0);
			Assert.Equal(new[] { true }, previewed);
			previewed.Clear();
			Assert.NotNull(Print());
			Assert.Equal(new[] { false }, previewed);
			previewed.Clear();
			Preview(() => previewed.Count > 0);
			Assert.Equal(new[] { true }, previewed);
		}
	}
}
