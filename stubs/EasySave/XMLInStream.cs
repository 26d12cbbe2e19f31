// Stand-in for the XMLInStream reader (a small XML pull reader): List walks the elements of a name, Content reads
// a child element's text. Text around the XML (e.g. a status word before it) is skipped.
using System;
using System.Globalization;
using System.Xml;

public class XMLInStream
{
	XmlElement node;

	public XMLInStream(string xml)
	{
		int a = xml.IndexOf('<'), b = xml.LastIndexOf('>');
		XmlDocument doc = new XmlDocument();
		doc.LoadXml("<xmlinstream>" + (a >= 0 && b > a ? xml.Substring(a, b - a + 1) : "") + "</xmlinstream>");
		node = doc.DocumentElement;
	}
	XMLInStream(XmlElement node) { this.node = node; }

	public XMLInStream List(string name, Action<XMLInStream> each)
	{
		foreach (XmlNode n in node.GetElementsByTagName(name)) each(new XMLInStream((XmlElement)n));
		return this;
	}
	string Text(string name) { XmlElement e = node[name]; return e == null ? "" : e.InnerText; }
	public XMLInStream Content(string name, out string value) { value = Text(name); return this; }
	public XMLInStream Content(string name, out int value) { int.TryParse(Text(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value); return this; }
}
