// Replaces the DotNetExtender library (no registry serves it): only the members that src/ calls.
using System;
using System.IO;
using System.Text;
using System.Xml;
using DotNetExtender.Text;

namespace DotNetExtender.Xml
{
	public static class XmlUtility
	{
		/// <summary>
		/// ノードをXML文字列にする
		/// </summary>
		/// <param name="node">ノード（ドキュメント全体）</param>
		/// <param name="lineFeed">改行するかどうか（false なら1行）</param>
		/// <param name="indent">インデントの空白数（0 なら改行のみ）</param>
		/// <param name="lineSeparator">改行コード</param>
		/// <param name="handleTagAsText">要素内容をテキストとして扱う（出力では常に正しくエスケープする）</param>
		/// <param name="resolveEntity">実体参照を解決された内容で書く</param>
		/// <param name="fullOutput">常に true</param>
		/// <param name="singleQuotation">属性値をシングルクォーテーションで囲む</param>
		/// <param name="escapedWindows31J">読込時に置き換えた csWindows31J を Windows-31J に戻す</param>
		public static string ConvertXmlNodeToString(XmlNode node, bool lineFeed, int indent, string lineSeparator, bool handleTagAsText, bool resolveEntity, bool fullOutput, bool singleQuotation, bool escapedWindows31J)
		{
			StringWriter sw = new StringWriter();
			XmlTextWriter writer = new XmlTextWriter(sw);
			if (lineFeed) {
				writer.Formatting = Formatting.Indented;
				writer.Indentation = indent;
				writer.IndentChar = ' ';
			} else {
				writer.Formatting = Formatting.None;
			}
			writer.QuoteChar = singleQuotation ? '\'' : '"';
			WriteNode(node, writer, resolveEntity);
			writer.Flush();
			string text = sw.ToString();
			if (escapedWindows31J) {
				int end = text.IndexOf("?>");
				int index = text.IndexOf("csWindows31J");
				if (index >= 0 && index < end) {
					text = text.Substring(0, index) + "Windows-31J" + text.Substring(index + "csWindows31J".Length);
				}
			}
			return LineFeed.NormalizeLineFeed(text, lineSeparator);
		}

		private static void WriteNode(XmlNode node, XmlWriter writer, bool resolveEntity)
		{
			if (!resolveEntity) {
				node.WriteTo(writer);
				return;
			}
			switch (node.NodeType) {
				case XmlNodeType.Document:
				case XmlNodeType.EntityReference:
					foreach (XmlNode child in node.ChildNodes) {
						WriteNode(child, writer, true);
					}
					break;
				case XmlNodeType.Element:
					writer.WriteStartElement(node.Prefix, node.LocalName, node.NamespaceURI);
					foreach (XmlAttribute att in node.Attributes) {
						writer.WriteStartAttribute(att.Prefix, att.LocalName, att.NamespaceURI);
						writer.WriteString(att.Value);
						writer.WriteEndAttribute();
					}
					foreach (XmlNode child in node.ChildNodes) {
						WriteNode(child, writer, true);
					}
					if (((XmlElement)node).IsEmpty) {
						writer.WriteEndElement();
					} else {
						writer.WriteFullEndElement();
					}
					break;
				default:
					node.WriteTo(writer);
					break;
			}
		}

		/// <summary>
		/// テキストだけの要素のテキスト。それ以外は null
		/// </summary>
		internal static XmlNode LoneText(XmlNode element)
		{
			if (element.ChildNodes.Count == 1 && element.FirstChild.NodeType == XmlNodeType.Text) {
				return element.FirstChild;
			}
			return null;
		}

		/// <summary>
		/// 文字列を指定の文字コードと改行コードで保存する
		/// </summary>
		public static void SaveText(string fileName, string text, Encoding encoding, LineFeed lineFeed, bool appendBOM)
		{
			if (encoding == null) {
				encoding = Encoding.UTF8;
			}
			if (lineFeed != null) {
				text = LineFeed.NormalizeLineFeed(text, lineFeed.LineSeparator);
			}
			using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write)) {
				if (appendBOM) {
					byte[] preamble = encoding.GetPreamble();
					stream.Write(preamble, 0, preamble.Length);
				}
				byte[] data = encoding.GetBytes(text);
				stream.Write(data, 0, data.Length);
			}
		}

		/// <summary>
		/// ノードの種類の日本語名
		/// </summary>
		public static string GetXmlNodeTypeJapaneseName(XmlNodeType type)
		{
			switch (type) {
				case XmlNodeType.None: return "なし";
				case XmlNodeType.Element: return "要素";
				case XmlNodeType.Attribute: return "属性";
				case XmlNodeType.Text: return "テキスト";
				case XmlNodeType.CDATA: return "CDATA";
				case XmlNodeType.EntityReference: return "実体参照";
				case XmlNodeType.Entity: return "実体";
				case XmlNodeType.ProcessingInstruction: return "処理命令";
				case XmlNodeType.Comment: return "コメント";
				case XmlNodeType.Document: return "ドキュメント";
				case XmlNodeType.DocumentType: return "DTD";
				case XmlNodeType.DocumentFragment: return "ドキュメントフラグメント";
				case XmlNodeType.Notation: return "表記法";
				case XmlNodeType.Whitespace: return "空白";
				case XmlNodeType.SignificantWhitespace: return "有効な空白";
				case XmlNodeType.EndElement: return "終了タグ";
				case XmlNodeType.EndEntity: return "実体の終わり";
				case XmlNodeType.XmlDeclaration: return "XML宣言";
				default: throw new ArgumentException("不正なノードの種類です。");
			}
		}
	}
}
