// Replaces the DotNetExtender library (no registry serves it): only the members that src/ calls.
using System;
using System.Xml;

namespace DotNetExtender.Xml
{
	/// <summary>
	/// 編集履歴の1件（名前、その編集の前のドキュメント、対象のXPath）
	/// </summary>
	public class XmlEditState
	{
		private string m_name;
		private XmlDocument m_document;
		private string m_xPath;

		public XmlEditState(string name, XmlDocument document, string xPath)
		{
			m_name = name;
			m_document = document;
			m_xPath = xPath;
		}

		public string Name
		{
			get { return m_name; }
		}

		public XmlDocument Document
		{
			get { return m_document; }
		}

		public string XPath
		{
			get { return m_xPath; }
		}
	}
}
