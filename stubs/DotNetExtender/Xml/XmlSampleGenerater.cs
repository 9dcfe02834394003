// Replaces the DotNetExtender library (no registry serves it): only the members that src/ calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;

namespace DotNetExtender.Xml
{
	/// <summary>
	/// XML Schema からサンプルのXMLを生成する
	/// </summary>
	public class XmlSampleGenerater
	{
		private List<XmlSchemaElement> m_stack = new List<XmlSchemaElement>();

		public XmlSampleGenerater()
		{
		}

		/// <summary>
		/// スキーマの最初のグローバル要素のサンプル（インデント付き）。スキーマでなければ XmlSchemaException
		/// </summary>
		public string GenerateSampleXml(XmlDocument schemaDocument)
		{
			XmlSchemaSet set = new XmlSchemaSet();
			XmlSchemaElement root = null;
			try {
				XmlSchema schema = XmlSchema.Read(new XmlNodeReader(schemaDocument), null);
				if (!string.IsNullOrEmpty(schemaDocument.BaseURI)) {
					schema.SourceUri = schemaDocument.BaseURI;
				}
				set.Add(schema);
				set.Compile();
				foreach (XmlSchemaElement element in schema.Elements.Values) {
					root = element;
					break;
				}
			} catch (XmlSchemaException) {
				throw;
			} catch (Exception e) {
				throw new XmlSchemaException(e.Message, e);
			}
			if (root == null) {
				throw new XmlSchemaException("グローバル要素のあるXML Schemaではありません。");
			}
			StringWriter sw = new StringWriter();
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.OmitXmlDeclaration = true;
			using (XmlWriter writer = XmlWriter.Create(sw, settings)) {
				WriteElement(writer, root);
			}
			return sw.ToString();
		}

		private void WriteElement(XmlWriter writer, XmlSchemaElement element)
		{
			if (m_stack.Contains(element)) {
				return;
			}
			m_stack.Add(element);
			writer.WriteStartElement(element.QualifiedName.Name, element.QualifiedName.Namespace);
			XmlSchemaComplexType complex = element.ElementSchemaType as XmlSchemaComplexType;
			if (complex != null) {
				foreach (XmlSchemaAttribute att in complex.AttributeUses.Values) {
					if (att.Use == XmlSchemaUse.Required) {
						writer.WriteAttributeString(att.QualifiedName.Name, att.QualifiedName.Namespace,
							att.FixedValue ?? att.DefaultValue ?? SampleValue(att.AttributeSchemaType));
					}
				}
				if (complex.ContentTypeParticle != null) {
					WriteParticle(writer, complex.ContentTypeParticle);
				}
				if (complex.ContentType == XmlSchemaContentType.TextOnly) {
					writer.WriteString(SampleValue(complex.Datatype));
				}
			} else {
				writer.WriteString(element.FixedValue ?? element.DefaultValue ?? SampleValue(element.ElementSchemaType as XmlSchemaSimpleType));
			}
			writer.WriteEndElement();
			m_stack.Remove(element);
		}

		private void WriteParticle(XmlWriter writer, XmlSchemaParticle particle)
		{
			if (particle is XmlSchemaElement) {
				WriteElement(writer, (XmlSchemaElement)particle);
			} else if (particle is XmlSchemaChoice) {
				XmlSchemaChoice choice = (XmlSchemaChoice)particle;
				if (choice.Items.Count > 0) {
					WriteParticle(writer, (XmlSchemaParticle)choice.Items[0]);
				}
			} else if (particle is XmlSchemaGroupBase) {
				foreach (XmlSchemaObject item in ((XmlSchemaGroupBase)particle).Items) {
					if (item is XmlSchemaParticle) {
						WriteParticle(writer, (XmlSchemaParticle)item);
					}
				}
			}
		}

		private static string SampleValue(XmlSchemaSimpleType type)
		{
			if (type == null) {
				return "";
			}
			XmlSchemaSimpleTypeRestriction restriction = type.Content as XmlSchemaSimpleTypeRestriction;
			if (restriction != null) {
				foreach (XmlSchemaObject facet in restriction.Facets) {
					if (facet is XmlSchemaEnumerationFacet) {
						return ((XmlSchemaEnumerationFacet)facet).Value;
					}
				}
			}
			return SampleValue(type.Datatype);
		}

		private static string SampleValue(XmlSchemaDatatype datatype)
		{
			if (datatype == null) {
				return "";
			}
			switch (datatype.TypeCode) {
				case XmlTypeCode.Boolean: return "true";
				case XmlTypeCode.Date: return "2000-01-01";
				case XmlTypeCode.DateTime: return "2000-01-01T00:00:00";
				case XmlTypeCode.Time: return "00:00:00";
				case XmlTypeCode.Decimal:
				case XmlTypeCode.Float:
				case XmlTypeCode.Double:
				case XmlTypeCode.Integer:
				case XmlTypeCode.NonNegativeInteger:
				case XmlTypeCode.PositiveInteger:
				case XmlTypeCode.Int:
				case XmlTypeCode.Long:
				case XmlTypeCode.Short:
				case XmlTypeCode.Byte:
				case XmlTypeCode.UnsignedInt:
				case XmlTypeCode.UnsignedLong:
				case XmlTypeCode.UnsignedShort:
				case XmlTypeCode.UnsignedByte:
					return "1";
				default:
					return "string";
			}
		}
	}
}
