/*
 * Configures and applies one edit to the comment group of a loaded file. It can call Init on the
 * group and then add a plain comment, a timestamp, or a timestamp carrying the comment text. The
 * three settings are fields that Save and Load persist as XML attributes, that Clone copies, and
 * that ToString turns into a one-line summary. Operate only reads the fields, so one configured
 * instance can be applied to many files.
 */
using System;
using System.Xml;
using GALMEZA.Library;

namespace GALMEZA.ISO71682ETranslator
{
    public class OperationChangeComment: OperationItem, IXmlPersistency
    {
        #region Constants

        /// <summary>
        /// Attribute names shared by Save and Load; renaming one stops it matching attributes
        /// already saved under the old name.
        /// </summary>
        private const string attrKeyComment = "comment";
        private const string attrKeyAddTimeStamp = "addTimeStamp";
        private const string attrKeyRemoveOriginalComments = "removeOriginalComments";

        #endregion


        #region Variables

        /// <summary>
        /// Comment must not be null, because Operate and ToString both read its Length.
        /// </summary>
        private string m_Comment = String.Empty;
        private bool m_AddTimeStamp = false;
        private bool m_RemoveOriginalComments = false;

        #endregion


        #region Properties

        public string Comment
        {
            get { return m_Comment; }
            set { m_Comment = value; }
        }

        public bool AddTimeStamp
        {
            get { return m_AddTimeStamp; }
            set { m_AddTimeStamp = value; }
        }

        public bool RemoveOriginalComments
        {
            get { return m_RemoveOriginalComments; }
            set { m_RemoveOriginalComments = value; }
        }

        #endregion


        #region Methods

        public OperationChangeComment(): base()
        {
            m_Name = "Změnit: Comment record";
            m_Description = "Modul pro práci s 'Comment group' (komentáře). Lze přidat " +
                "časové razítko, případného odstraněnit původní komentář.";
        }


        public override void Operate(FileItem fileItem)
        {
            // Init runs before any addition, so the entry added below is not affected by it.
            if (m_RemoveOriginalComments) fileItem.ISO71682ERAW.CommentGroup.Init();

            // Only one branch runs: timestamp with text, timestamp alone, or text alone. With
            // AddTimeStamp false and an empty Comment nothing is added, so only the optional Init
            // takes effect.
            if (m_AddTimeStamp && m_Comment.Length > 0) fileItem.ISO71682ERAW.CommentGroup.AddTimeStamp(m_Comment);
            else if (m_AddTimeStamp && m_Comment.Length == 0) fileItem.ISO71682ERAW.CommentGroup.AddTimeStamp();
            else if (m_Comment.Length > 0) fileItem.ISO71682ERAW.CommentGroup.Add(m_Comment);
        }


        public override void Save(XmlNode node)
        {
            base.Save(node);
            MyXml.SetAttribute(node, attrKeyComment, m_Comment);
            MyXml.SetAttribute(node, attrKeyAddTimeStamp, m_AddTimeStamp);
            MyXml.SetAttribute(node, attrKeyRemoveOriginalComments, m_RemoveOriginalComments);
        }


        public override void Load(XmlNode node)
        {
            base.Load(node);
            // The fallbacks match the field initialisers, so a node without these attributes gives
            // the same settings as a new instance.
            m_Comment = MyXml.GetAttribute(node, attrKeyComment, String.Empty);
            m_AddTimeStamp = MyXml.GetAttribute(node, attrKeyAddTimeStamp, false);
            m_RemoveOriginalComments = MyXml.GetAttribute(node, attrKeyRemoveOriginalComments, false);
        }


        public override object Clone()
        {
            OperationChangeComment newItem = new OperationChangeComment();
            newItem.Comment = m_Comment;
            newItem.AddTimeStamp = m_AddTimeStamp;
            newItem.RemoveOriginalComments = RemoveOriginalComments;

            return newItem;
        }


        public override string ToString()
        {
            // Parts are joined with "; " only between non-empty parts. For example, Comment "x"
            // with AddTimeStamp true gives the text part, "; " and the timestamp label; all
            // settings off give an empty string.
            string retval = m_Comment.Length == 0 ? String.Empty : String.Format("Text: '{0}'", m_Comment);
            retval += m_AddTimeStamp ? (retval.Length == 0 ? String.Empty : "; ") + "Přidat aktuální čas" : String.Empty;
            retval += m_RemoveOriginalComments ? (retval.Length == 0 ? String.Empty :"; ") + "Odstranit původní komentáře" : String.Empty;

            return retval;
        }
         
        #endregion
    }
}
