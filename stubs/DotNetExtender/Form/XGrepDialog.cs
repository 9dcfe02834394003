// Replaces the DotNetExtender library (no registry serves it): only the members that src/ calls.
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using DotNetExtender.Xml;

namespace DotNetExtender.Form
{
	/// <summary>
	/// フォルダ内のXMLファイルで XPath を評価し、ファイル・XPath・値を一覧にする
	/// </summary>
	public class XGrepDialog : GrepDialog
	{
		private XPathGenerator m_xpath = new XPathGenerator();

		public XGrepDialog() : base("XGrep", "XPath", "*.xml", "XPath", "値")
		{
		}

		protected override IEnumerable<string[]> SearchFile(string path, string key)
		{
			List<string[]> hits = new List<string[]>();
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			try {
				doc.Load(path);
			} catch (XmlException) {
				// XMLでないファイルは飛ばす
				return hits;
			}
			XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
			try {
				object result = doc.CreateNavigator().Evaluate(key, nsmgr);
				XPathNodeIterator nodes = result as XPathNodeIterator;
				if (nodes == null) {
					hits.Add(new string[] { "", Convert.ToString(result, System.Globalization.CultureInfo.InvariantCulture) });
					return hits;
				}
				while (nodes.MoveNext()) {
					XmlNode node = ((IHasXmlNode)nodes.Current).GetNode();
					hits.Add(new string[] { m_xpath.GetXPath(node), nodes.Current.Value });
				}
			} catch (XPathException e) {
				throw new ApplicationException(e.Message, e);
			}
			return hits;
		}
	}
}
