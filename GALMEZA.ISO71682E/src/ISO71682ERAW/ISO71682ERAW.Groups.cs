using System;
using System.IO;
using System.Text;

namespace GALMEZA.ISO71682ERAW
{
    public partial class ISO71682ERAW
    {
        // Nested types
        // ------------
        public sealed class ISO71682BadData : System.Exception
        {
            public ISO71682BadData(int line, string message)
                : base(string.Format("Bad data in line {0}. {1}", line, message))
            { }
        }


        // Data
        // ----
        /// <summary>
        /// Jméno, načteného/uloženého souboru.
        /// </summary>
        private string                m_FileName;
        private IdentificationGroup   m_IdentificationGroup;
        private DescriptionGroup      m_DescriptionGroup;
        private DataGroup             m_DataGroup;
        private CommentGroup          m_CommentGroup;

        public ISO71682ERAW()
        {
            m_IdentificationGroup = new IdentificationGroup();
            // The description and data groups get the owner so that adding or removing a block can
            // keep the header counts in step with the collections.
            m_DescriptionGroup = new DescriptionGroup(this);
            m_DataGroup = new DataGroup(this);
            m_CommentGroup = new CommentGroup();
            // Starts from a cleared state. The same reset is used after a failed load, so a
            // half-read file is never left loaded.
            Init();
        }
        // --- Methodes for loadf
        public void Load(string fileName, Encoding encoding)
        {
            FileStream   fs = null;
            StreamReader stream = null;
            try
            {
                // The file is opened read-only and shared for reading, so other readers can open
                // it at the same time but writers are blocked while it is read.
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read, 10000, FileOptions.None);
                stream = new StreamReader(fs, encoding);
                ISOFileRead(stream);
                // The file name is recorded only after a full read succeeds.
                m_FileName = fileName;
            }
            catch (System.Exception ex)
            {
                // Clears everything partly read before rethrowing. The rethrow resets the stack
                // trace of the original exception.
                Init();
                throw (ex);
            }
            finally
            {
                if (stream != null) { stream.Close(); }
                if (fs != null) { fs.Close(); }
            }
        }
        /// <summary>
        /// Metoda je shodná s Load(string fileName), pouze kódování je ASCII.
        /// </summary>
        /// <param name="fileName">Cesta a jméno souboru.</param>
        public void Load(string fileName)
        {
            Load(fileName, Encoding.ASCII);
        }
        /// <summary>
        /// ISO71682ERAW načte ze streamu. Tento způsob umožňuje třeba číst i press nebo z paměti.
        /// </summary>
        /// <param name="stream">Stream ze kterého se zpracovávaná data načítají.</param>
        public void ISOFileRead(StreamReader stream)
        {
            // Counts lines across all groups. Each group advances it by ref, so the number in the
            // error message is the line where reading stopped.
            int currentLoadedLine = 0;
            try
            {
                // Identification group
                m_IdentificationGroup.Load(stream, ref currentLoadedLine);

                // Description group
                m_DescriptionGroup.Load(stream, ref currentLoadedLine);

                // Data group
                m_DataGroup.Load(stream, ref currentLoadedLine);

                // Comment
                m_CommentGroup.Load(stream, ref currentLoadedLine);
            }
            catch (Exception ex)
            {
                // Any inner exception is replaced by one that carries the line number; only the
                // message text of the inner exception is kept.
                throw( new ISO71682BadData(currentLoadedLine, ex.Message) );
            }
        }
        
        // Methodes for save
        // -----------------
        public void Save(string fileName, Encoding encoding)
        {
            FileStream    fs = null;
            StreamWriter  stream = null;
            try
            {
                // FileMode.Create truncates an existing file. If writing fails part way, a partly
                // written file is left behind.
                fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Read, 10000, FileOptions.None);
                stream = new StreamWriter(fs, encoding);
                ISOFileWrite(stream);
                // Flushes before the file name is recorded, so a failed write never records the
                // name.
                stream.Flush();
                m_FileName = fileName;
            }
            catch (System.Exception ex)
            {
                throw(ex);
            }
            finally
            {
                if (stream != null) { stream.Close(); }
                if (fs != null) { fs.Close(); }
            }
        }
        /// <summary>
        /// Metoda je shodná s Save(string fileName), pouze kódování je ASCII.
        /// </summary>
        /// <param name="fileName">Cesta a jméno souboru.</param>
        public void Save(string fileName)
        {
            Save(fileName, Encoding.ASCII);
        }

        /// <summary>
        /// ISO71682ERAW uloží do streamu ve formátu ISO, 
        /// tento způsob umožňuje save do souboru, do press nebo do paměti.
        /// </summary>
        /// <param name="stream">Stream do kterého se data uloží.</param>
        public void ISOFileWrite(StreamWriter stream)
        {
            // Identification group
            m_IdentificationGroup.Save(stream);

            // Description group
            m_DescriptionGroup.Save(stream);

            // Data group
            m_DataGroup.Save(stream);

           // Comment
            m_CommentGroup.Save(stream);
        }
        
        // Properties
        // ----------
        public string FileName
        {
            get { return (m_FileName); }
        }
        public IdentificationGroup IdentificationGroup
        {
            get { return (m_IdentificationGroup); }
        }
        public DescriptionGroup DescriptionGroup
        {
            get { return (m_DescriptionGroup); }
        }
        public DataGroup DataGroup
        {
            get { return (m_DataGroup); }
        }
        public CommentGroup CommentGroup
        {
            get { return (m_CommentGroup); }
        }
        // reset values 
        private void Init()
        {
            m_FileName = "";
            m_IdentificationGroup.Init();
            m_DescriptionGroup.Init();
            m_DataGroup.Init();
            m_CommentGroup.Init();
        }
    }
}
