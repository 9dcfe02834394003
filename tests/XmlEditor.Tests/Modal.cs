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
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate {
				foreach (Form form in Application.OpenForms) {
					if (!form.Modal || !form.Visible || seen.Contains(form)) {
						continue;
					}
					seen.Add(form);
					captions.Add(form.Text);
					if (next < answers.Length) {
						answers[next++](form);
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
			return captions;
		}

		/// <summary>Presses the button that gives this result.</summary>
		public static Action<Form> Press(DialogResult result)
		{
			return delegate(Form form) { form.DialogResult = result; };
		}
	}
}
