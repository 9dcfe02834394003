using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DotNetExtender.Control;
using xml;

namespace XmlEditor.Tests
{
	/// <summary>
	/// Drives Form1 as a user does: created the way Main creates it, shown, and reached through
	/// its own menu items, buttons and private handlers.
	/// </summary>
	public static class App
	{
		/// <summary>
		/// Each run starts from the default settings: the settings files that Form1 keeps next to
		/// the executable (here the test host's) are removed once.
		/// </summary>
		static App()
		{
			string dir = Path.GetDirectoryName(Application.ExecutablePath);
			System.IO.File.Delete(Path.Combine(dir, "config.xml"));
			System.IO.File.Delete(Path.Combine(dir, "shortcut.xml"));
		}

		/// <summary>
		/// Creates and shows Form1 as Main does; the modal boxes of the start-up go to the answers
		/// (the test host's own command line reaches Form1_Load too). Returns the captions seen.
		/// </summary>
		public static Form1 Start(out List<string> captions, params Action<Form>[] answers)
		{
			Form1 form = null;
			captions = Modal.Answer(delegate {
				form = new Form1();
				form.Show();
				Application.DoEvents();
			}, answers);
			return form;
		}

		public static Form1 Start()
		{
			List<string> captions;
			return Start(out captions);
		}

		/// <summary>
		/// Lets the window work off its messages until the source view's worker has filled the view.
		/// </summary>
		public static void Settle(Form1 form)
		{
			DateTime end = DateTime.Now.AddSeconds(10);
			do {
				Application.DoEvents();
				System.Threading.Thread worker = Get<System.Threading.Thread>(form, "sourceViewUpdateThread");
				if (worker == null || !worker.IsAlive) {
					break;
				}
				System.Threading.Thread.Sleep(10);
			} while (DateTime.Now < end);
			for (int i = 0; i < 5; i++) {
				Application.DoEvents();
			}
		}

		/// <summary>Loads a file the way the command line and Open do.</summary>
		public static bool Load(Form1 form, string path)
		{
			bool loaded = false;
			Modal.Answer(delegate { loaded = (bool)Call(form, "LoadXmlFile", path); });
			Settle(form);
			return loaded;
		}

		/// <summary>Selects the node at the path in the tree, as a click on it does.</summary>
		public static XmlNode Select(Form1 form, string xpath)
		{
			XmlTreeView tree = Get<XmlTreeView>(form, "treeView1");
			XmlNode node = ((XmlDocument)tree.Nodes[0].Tag).SelectSingleNode(xpath);
			tree.Focus();
			Modal.Answer(delegate { tree.SelectNode(node); });
			Settle(form);
			return node;
		}

		/// <summary>The document the tree shows.</summary>
		public static XmlDocument Document(Form1 form)
		{
			return (XmlDocument)Get<XmlTreeView>(form, "treeView1").Nodes[0].Tag;
		}

		/// <summary>Closes the windows that the jobs left open, then the main window, answering "No" to saving.</summary>
		public static void Close(Form1 form)
		{
			foreach (Form open in OpenForms<Form>()) {
				if (open != form) {
					open.Close();
				}
			}
			Modal.Answer(form.Close, Modal.Press(DialogResult.No));
		}

		/// <summary>The open windows of a kind, oldest first.</summary>
		public static List<T> OpenForms<T>() where T : Form
		{
			List<T> forms = new List<T>();
			foreach (Form open in Application.OpenForms) {
				if (open is T) {
					forms.Add((T)open);
				}
			}
			return forms;
		}

		/// <summary>Clicks a menu item or button of Form1 by its field name, answering its dialogs.</summary>
		public static List<string> Click(Form1 form, string name, params Action<Form>[] answers)
		{
			object item = typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
			List<string> captions = Modal.Answer(delegate {
				if (item is ToolStripItem) {
					((ToolStripItem)item).PerformClick();
				} else {
					((Button)item).PerformClick();
				}
			}, answers);
			Settle(form);
			return captions;
		}

		/// <summary>Calls a private member of Form1.</summary>
		public static object Call(Form1 form, string name, params object[] args)
		{
			foreach (MethodInfo m in typeof(Form1).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)) {
				if (m.Name == name && m.GetParameters().Length == args.Length) {
					try {
						return m.Invoke(form, args);
					} catch (TargetInvocationException e) {
						throw e.InnerException;
					}
				}
			}
			throw new MissingMethodException(name);
		}

		/// <summary>Reads a private field of Form1 (its controls and state).</summary>
		public static T Get<T>(Form1 form, string name)
		{
			return (T)typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
		}

		/// <summary>Writes a file of the test's own into a fresh folder.</summary>
		public static string File(string name, string text)
		{
			string dir = Path.Combine(Path.GetTempPath(), "xmleditor-tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string path = Path.Combine(dir, name);
			System.IO.File.WriteAllText(path, text);
			return path;
		}
	}
}
