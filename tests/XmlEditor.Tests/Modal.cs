using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace XmlEditor.Tests
{
	/// <summary>
	/// Answers the modal dialogs that a job opens, as a user would: a timer finds each new
	/// modal form in turn and hands it to the next answer.
	/// </summary>
	public static class Modal
	{
		/// <summary>
		/// Runs the job; each modal form it opens goes to the next answer. Returns the captions seen.
		/// </summary>
		public static List<string> Answer(Action job, params Action<Form>[] answers)
		{
			List<string> captions = new List<string>();
			HashSet<Form> seen = new HashSet<Form>();
			int next = 0;
			Exception failure = null;
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate {
				foreach (Form form in App.OpenForms<Form>()) {
					if (!form.Modal || !form.Visible || seen.Contains(form)) {
						continue;
					}
					seen.Add(form);
					captions.Add(form.Text);
					if (next < answers.Length) {
						try {
							answers[next++](form);
						} catch (Exception e) {
							failure = failure ?? new InvalidOperationException("answer to \"" + form.Text + "\" failed", e);
							form.DialogResult = DialogResult.Cancel;
						}
					} else {
						form.DialogResult = DialogResult.Cancel;
					}
					break;
				}
			};
			timer.Start();
			try {
				job();
			} finally {
				timer.Stop();
				timer.Dispose();
			}
			if (failure != null) {
				throw failure;
			}
			return captions;
		}

		/// <summary>Types the file name into a file dialog (the box beside "File name:") and presses its Open or Save button.</summary>
		public static Action<Form> FileName(string path)
		{
			return delegate(Form form) {
				int y = 0;
				foreach (Control c in form.Controls) {
					if (c is Label && c.Text.StartsWith("File name")) {
						y = c.Top;
					}
				}
				ComboBox nameBox = null;
				foreach (Control c in form.Controls) {
					if (c is ComboBox && (nameBox == null || Math.Abs(c.Top - y) < Math.Abs(nameBox.Top - y))) {
						nameBox = (ComboBox)c;
					}
				}
				nameBox.Text = path;
				((Button)form.AcceptButton).PerformClick();
			};
		}

		/// <summary>Presses the button that gives this result.</summary>
		public static Action<Form> Press(DialogResult result)
		{
			return delegate(Form form) { form.DialogResult = result; };
		}
	}
}
