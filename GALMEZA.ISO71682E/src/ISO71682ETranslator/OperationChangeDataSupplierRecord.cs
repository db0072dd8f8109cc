/*
 * Overwrites the data supplier record in the identification group of a loaded file with an
 * institution name, two address lines and a country held by this object. The four values are
 * fields that Save and Load persist as XML attributes, that Clone copies and that ToString prints.
 * Operate only reads them, so one configured instance can be applied to many files.
 */
using System;
using System.Xml;
using GALMEZA.Library;

namespace GALMEZA.ISO71682ETranslator
{
    public class OperationChangeDataSupplierRecord: OperationItem, IXmlPersistency
    {
        #region Variables

        /// <summary>
        /// Empty is a real value here: Operate writes it as it is, so an unset field blanks the
        /// matching field of the record.
        /// </summary>
        private string m_NameOfTheInstitution = String.Empty;
        private string m_Address1OfTheInstitution = String.Empty;
        private string m_Address2OfTheInstitution = String.Empty;
        private string m_CountryOfTheInstitution = String.Empty;

        #endregion
        

        #region Constants

        private const string attrKeyNameOfTheInstitution = "nameOfTheInstitution";
        private const string attrKeyAddress1OfTheInstitution = "address1OfTheInstitution";
        private const string attrKeyAddress2OfTheInstitution = "address2OfTheInstitution";
        private const string attrKeyCountryOfTheInstitution = "countryOfTheInstitution";

        #endregion


        #region Properties

        public string NameOfTheInstitution
        {
            get { return m_NameOfTheInstitution; }
            set { m_NameOfTheInstitution = value; }
        }

        public string Address1OfTheInstitution
        {
            get { return m_Address1OfTheInstitution; }
            set { m_Address1OfTheInstitution = value; }
        }

        public string Address2OfTheInstitution
        {
            get { return m_Address2OfTheInstitution; }
            set { m_Address2OfTheInstitution = value; }
        }

        public string CountryOfTheInstitution
        {
            get { return m_CountryOfTheInstitution; }
            set { m_CountryOfTheInstitution = value; }
        }

        #endregion


        #region Methods

        public OperationChangeDataSupplierRecord() : base() 
        {
            m_Name = "Změnit: Data supplier record";
            m_Description = "Modul pro změnu záznamů v 'Identification group'" +
                "/'Data supplier record' (Identifikace dodavatele dat).";
        }


        public override void Operate(FileItem fileItem)
        {
            // All four assignments are unconditional, unlike the operations that skip empty
            // settings. Address1OfTheInstitution goes to AddressOftheInstitution1 and
            // Address2OfTheInstitution goes to AddressOftheInstitution2.
            fileItem.ISO71682ERAW.IdentificationGroup.DataSupplierRecord.NameOfTheInstitution =
                m_NameOfTheInstitution;
            fileItem.ISO71682ERAW.IdentificationGroup.DataSupplierRecord.AddressOftheInstitution1 =
                m_Address1OfTheInstitution;
            fileItem.ISO71682ERAW.IdentificationGroup.DataSupplierRecord.AddressOftheInstitution2 =
                m_Address2OfTheInstitution;
            fileItem.ISO71682ERAW.IdentificationGroup.DataSupplierRecord.CountryOfTheInstitution =
                m_CountryOfTheInstitution;
        }


        public override void Save(XmlNode node)
        {
            base.Save(node);
            MyXml.SetAttribute(node, attrKeyNameOfTheInstitution, m_NameOfTheInstitution);
            MyXml.SetAttribute(node, attrKeyAddress1OfTheInstitution, m_Address1OfTheInstitution);
            MyXml.SetAttribute(node, attrKeyAddress2OfTheInstitution, m_Address2OfTheInstitution);
            MyXml.SetAttribute(node, attrKeyCountryOfTheInstitution, m_CountryOfTheInstitution);
        }


        public override void Load(XmlNode node)
        {
            base.Load(node);
            // Each missing attribute falls back to an empty string, so loading a node without it
            // resets the setting instead of keeping its current value, unlike
            // OperationChangeData.Load.
            m_NameOfTheInstitution = MyXml.GetAttribute(node, attrKeyNameOfTheInstitution, String.Empty);
            m_Address1OfTheInstitution = MyXml.GetAttribute(node, attrKeyAddress1OfTheInstitution, String.Empty);
            m_Address2OfTheInstitution = MyXml.GetAttribute(node, attrKeyAddress2OfTheInstitution, String.Empty);
            m_CountryOfTheInstitution = MyXml.GetAttribute(node, attrKeyCountryOfTheInstitution, String.Empty);
        }


        public override object Clone()
        {
            // Copies the four settings through the public properties; strings are immutable, so
            // the copy can be changed independently.
            OperationChangeDataSupplierRecord newItem = new OperationChangeDataSupplierRecord();
            newItem.NameOfTheInstitution = m_NameOfTheInstitution;
            newItem.Address1OfTheInstitution = m_Address1OfTheInstitution;
            newItem.Address2OfTheInstitution = m_Address2OfTheInstitution;
            newItem.CountryOfTheInstitution = m_CountryOfTheInstitution;

            return newItem;
        }


        public override string ToString()
        {
            // Both address lines follow the single Address label, each in its own quotes. For
            // example, name A, lines B and C and country D give Institution: 'A'; Address: 'B';
            // 'C'; Country: 'D'.
            return String.Format("Institution: '{0}'; Address: '{1}'; '{2}'; Country: '{3}'",
                m_NameOfTheInstitution, m_Address1OfTheInstitution,
                m_Address2OfTheInstitution, m_CountryOfTheInstitution);
        }          
 
        #endregion
    }
}
