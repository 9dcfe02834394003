// Stands in for the Windows shell link (there is no COM here): Save writes a small text file
// at the given path that names the target, the description and the display mode.
using System;
using System.IO;
using System.Text;

namespace DotNetExtender.Win32.Shell
{
	public class ShellLink : IDisposable
	{
		public enum ShellLinkDisplayMode
		{
			Normal = 1,
			Maximized = 3,
			Minimized = 7
		}

		private string m_description = "";
		private string m_targetPath = "";
		private ShellLinkDisplayMode m_displayMode = ShellLinkDisplayMode.Normal;

		public ShellLink()
		{
		}

		public string Description
		{
			get { return m_description; }
			set { m_description = value; }
		}

		public string TargetPath
		{
			get { return m_targetPath; }
			set { m_targetPath = value; }
		}

		public ShellLinkDisplayMode DisplayMode
		{
			get { return m_displayMode; }
			set { m_displayMode = value; }
		}

		public void Save(string linkPath)
		{
			string dir = Path.GetDirectoryName(linkPath);
			if (dir != "" && !Directory.Exists(dir)) {
				Directory.CreateDirectory(dir);
			}
			System.IO.File.WriteAllText(linkPath,
				"TargetPath=" + m_targetPath + "\r\nDescription=" + m_description + "\r\nDisplayMode=" + m_displayMode + "\r\n",
				Encoding.UTF8);
		}

		public void Dispose()
		{
		}
	}
}
