// Replaces the DotNetExtender library (no registry serves it): only the members that src/ calls.
// Its menu item is hidden and disabled in Form1, so no job reaches it.
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using DotNetExtender.Form;

namespace DotNetExtender.XmlCheck
{
	/// <summary>
	/// チェックファイルの各行（空行を除く）を XPath としてドキュメントで評価し、何も選ばない行を一覧にする
	/// </summary>
	public class XmlCheckManager
	{
		private string m_checkFilePath;

		public XmlCheckManager(string checkFilePath)
		{
			m_checkFilePath = checkFilePath;
		}

		public void Check(XmlDocument doc)
		{
			ResultTextDialog dialog = new ResultTextDialog();
			dialog.Title = "XMLチェック";
			foreach (string line in System.IO.File.ReadAllLines(m_checkFilePath)) {
				string xpath = line.Trim();
				if (xpath == "") {
					continue;
				}
				try {
					if (doc.SelectSingleNode(xpath) == null) {
						dialog.AddText(xpath + Environment.NewLine);
					}
				} catch (XPathException e) {
					dialog.AddText(xpath + " : " + e.Message + Environment.NewLine);
				}
			}
			dialog.Show();
		}
	}
}
