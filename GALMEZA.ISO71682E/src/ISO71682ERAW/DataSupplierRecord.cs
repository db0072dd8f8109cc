/*
 * Holds the data supplier's institution name, two address lines and country as four separate
 * DescriptionRecord objects, and each property uses field 0 of its own record. Load and Save walk
 * the four records in the same fixed order, so a file written by Save reads back into the same
 * properties. Init clears all four without replacing them.
 */
using System.IO;

namespace GALMEZA.ISO71682ERAW
{
    // ISO Data supplier record
    // ----------------------------------------------------------------------------
    /// <summary>
    /// Třída obsahující informace o dodavateli.
    /// </summary>
    public class DataSupplierRecord : IPersistency
    {
        // atributy
        // --------
        private DescriptionRecord m_NameOfTheInstitution;
        private DescriptionRecord m_AddressOftheInstitution1;
        private DescriptionRecord m_AddressOftheInstitution2;
        private DescriptionRecord m_CountryOfTheInstitution;


        /// <summary>
        /// Konstructor, objekt nezávisky třída.
        /// </summary>
        internal DataSupplierRecord()
        {
            // Created once here and never replaced, so Init and Load work on these same four
            // objects.
            m_NameOfTheInstitution = new DescriptionRecord();
            m_AddressOftheInstitution1 = new DescriptionRecord();
            m_AddressOftheInstitution2 = new DescriptionRecord();
            m_CountryOfTheInstitution = new DescriptionRecord();
        }

        /// <summary>
        /// Vynuluje DataSupplierRecord.
        /// </summary>
        public void Init()
        {
            m_NameOfTheInstitution.Init();
            m_AddressOftheInstitution1.Init();
            m_AddressOftheInstitution2.Init();
            m_CountryOfTheInstitution.Init();
        }

        // Property
        public string NameOfTheInstitution
        {
            // Each property reads and writes only field 0, so each DescriptionRecord here carries
            // a single value.
            get { return (m_NameOfTheInstitution.GetValueFromRecord(0)); }
            set { m_NameOfTheInstitution.SetValueToRecord(0, value); }
        }
        public string AddressOftheInstitution1
        {
            get { return (m_AddressOftheInstitution1.GetValueFromRecord(0)); }
            set { m_AddressOftheInstitution1.SetValueToRecord(0, value); }
        }
        public string AddressOftheInstitution2
        {
            get { return (m_AddressOftheInstitution2.GetValueFromRecord(0)); }
            set { m_AddressOftheInstitution2.SetValueToRecord(0, value); }
        }
        public string CountryOfTheInstitution
        {
            get { return (m_CountryOfTheInstitution.GetValueFromRecord(0)); }
            set { m_CountryOfTheInstitution.SetValueToRecord(0, value); }
        }
   
        // Methodes
        // --------

        #region IPersistency Members

        public void Load(StreamReader stream, ref int currentLine)
        {
            // Order matters: each call reads from the shared stream and gets currentLine by
            // reference, so name, first address, second address and country must be read in
            // exactly the order Save writes them.
            m_NameOfTheInstitution.Load(stream, ref currentLine);
            m_AddressOftheInstitution1.Load(stream, ref currentLine);
            m_AddressOftheInstitution2.Load(stream, ref currentLine);
            m_CountryOfTheInstitution.Load(stream, ref currentLine);
        }
        /// <summary>
        /// Writes the records in the same order Load reads them; changing one order without the
        /// other puts values into the wrong properties when the file is read back.
        /// </summary>
        public void Save(StreamWriter stream)
        {
            m_NameOfTheInstitution.Save(stream);
            m_AddressOftheInstitution1.Save(stream);
            m_AddressOftheInstitution2.Save(stream);
            m_CountryOfTheInstitution.Save(stream);
        }

        #endregion
    }
}
