// Replaces the DotNetExtender library (no registry serves it): only the members that src/ calls.
using System;
using System.Xml;

namespace DotNetExtender.VO
{
	/// <summary>
	/// ノードの種類を一覧に並べる値
	/// </summary>
	public class XmlNodeTypeVO
	{
		private string m_name;
		private XmlNodeType m_type;

		public XmlNodeTypeVO(string nodeTypeName, XmlNodeType nodeType)
		{
			m_name = nodeTypeName;
			m_type = nodeType;
		}

		public string NodeTypeName
		{
			get { return m_name; }
		}

		public XmlNodeType NodeType
		{
			get { return m_type; }
		}

		public override string ToString()
		{
			return m_name;
		}
	}
}
