/*
 * Makes the RNL record optional: when Enable is false, Load reads nothing and leaves currentLine
 * unchanged, and Save writes nothing, so Enable must match the file before loading.
 */
using System.IO;

namespace GALMEZA.ISO71682ERAW
{
	/// <summary>
	/// RNL record.
	/// </summary>
    public partial class RNLRecord : Line, IPersistency
    {
        private bool m_Enable;

        public bool Enable
        {
            get { return m_Enable; }
            set { m_Enable = value; }
        }

        public override void Load(StreamReader stream, ref int currentLine)
        {
            if (m_Enable)
                base.Load(stream, ref currentLine);
        }
        public override void Save(StreamWriter stream)
        {
            if (m_Enable)
                base.Save(stream);
        }
    }
}
