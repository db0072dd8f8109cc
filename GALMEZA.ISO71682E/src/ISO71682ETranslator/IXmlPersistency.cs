/*
 * Declares saving state into, and loading it back from, an XML node.
 */
using System.Xml;

namespace GALMEZA.ISO71682ETranslator
{
	public interface IXmlPersistency
	{
		void Save(XmlNode node);
		void Load(XmlNode node);
	}
}
