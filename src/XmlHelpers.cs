using System.Xml;

public static class XmlHelpers
{
    public static XmlNode CreateElement(XmlDocument document, string name)
    {
        return document.CreateElement(name);
    }

    public static void AddAttribute(XmlNode node, string name, string value)
    {
        XmlAttribute attribute = node.OwnerDocument.CreateAttribute(name);
        attribute.Value = value;
        node.Attributes.SetNamedItem(attribute);
    }
}
