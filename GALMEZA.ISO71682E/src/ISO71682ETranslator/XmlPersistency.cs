/*
 * Static helpers that store a list of IXmlPersistency objects under one named element.
 * SetArrayList saves each item into its own Item child, appends the element to node and returns
 * it, and GetNodeListForArrayList selects those Item children again for loading.
 */
using System.Xml;
using System.Collections;

namespace GALMEZA.ISO71682ETranslator
{
    public class XmlPersistency
    {
        public const string nodeKeyItem = "Item";

        private XmlPersistency()
        {}

        // ArrayList persistency
        public static XmlNode SetArrayList(XmlNode node, string name, ArrayList value)
        {
            XmlDocument doc = node.OwnerDocument;

            // Vytvořím ArrayList
            XmlNode nodeRes = doc.CreateNode(XmlNodeType.Element, name, string.Empty);

            // Uložím kolekci
            XmlNode nodeItem;
            // An element that does not implement IXmlPersistency throws InvalidCastException at
            // this cast.
            foreach (IXmlPersistency item in value)
            {
                nodeItem = doc.CreateNode(XmlNodeType.Element, nodeKeyItem, string.Empty);
                item.Save(nodeItem);
                nodeRes.AppendChild(nodeItem);
            }

            // Připojím ArrayList k parentovi
            node.AppendChild(nodeRes);

            return (nodeRes);
        }
        public static XmlNodeList GetNodeListForArrayList(XmlNode node)
        {
            return (node.SelectNodes(nodeKeyItem));
        }
    }
    
}
