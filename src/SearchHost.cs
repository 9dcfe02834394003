/*
 * Declares two interfaces and an enum. The first lets a host expose XML node selection by node or
 * XPath, node lookup and replacement, view refreshes and progress-bar updates. The second exposes
 * a text selection, the source text and find calls taking Windows Forms RichTextBoxFinds options.
 * The enum names four insertion positions.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace xml
{
    public interface IXmlSearchHost
    {
        XmlNode SelectedXmlNode { get; }
        XmlNamespaceManager NamespaceManager { get; }
        void SelectXmlNode(XmlNode node, bool silent);
        void SelectXmlNode(string xPath, bool silent);
        XmlNode GetXmlNode(string xPath);
        XmlNode ReplaceSelectedNode(XmlNode newNode);
        void UpdateTextViewAndEtcView();
        void UpdateAllView();
        void ResetProgressBar(int maximum);
        void IncrementProgressBar(int count);
        void BeginReplace();
        void EndReplace();
    }

    public interface ITextSearchHost
    {
        int TextSelectionStart { get; }
        string SelectedText { set; get; }
        string SourceText { get; set; }
        int FindText(String key, int start, int end, RichTextBoxFinds options);
        /// <summary>
        /// Same search as the overload above, but without the two range bounds.
        /// </summary>
        int FindText(String key, RichTextBoxFinds options);
    }

    public enum InsertType
    {
        INSERT_AFTER,
        INSERT_BEFORE,
        INSERT_NEXT,
        INSERT_PREV
    }
}
