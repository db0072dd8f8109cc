/*
 * Parses command-line arguments into switches (no colon) and name:value parameters, keyed by name
 * and uppercased unless case sensitivity is requested. The constructor fills the two hashtables
 * once. The query methods normalize the name they receive the same way before looking it up.
 * ExtraSwitches and ExtraParameters report entered names that are missing from a caller's list of
 * allowed names, while the raw argument array is kept for the indexer and ToString.
 */
#region

using System;
using System.Collections;

#endregion

namespace GALMEZA.Library
{
    public class CCommandLine
    {
        private readonly bool m_CaseSensitive;
        private readonly string m_AsString;
        private readonly string[] m_Args;
        /// <summary>
        /// Switch names map to null, so only the presence of the key matters.
        /// </summary>
        private readonly Hashtable m_Switches = new Hashtable();
        private readonly Hashtable m_Parameters = new Hashtable();

        public CCommandLine(string[] pArgs, bool pCaseSensitive)
        {
            m_AsString = string.Join(" ", pArgs);
            m_Args = pArgs;
            m_CaseSensitive = pCaseSensitive;
            foreach (string s in pArgs)
            {
                // Splitting into at most two parts cuts only at the first colon, so "out:C:\temp"
                // yields name "out" and value "C:\temp", and "x:" yields an empty value.
                string[] parts = s.Split(new[] {':'}, 2);
                // Add throws on a repeated name and the empty catch drops it, so the first
                // occurrence wins and Count can be smaller than the number of arguments.
                try
                {
                    if (parts.Length == 1)
                        m_Switches.Add(CaseValidKey(parts[0]), null); // Switch
                    else
                        m_Parameters.Add(CaseValidKey(parts[0]), parts[1]); // Parameter
                }
                catch (Exception)
                {
                }
            }
        }

        public CCommandLine(string[] pArgs) : this(pArgs, false)
        {
        }

        public bool CaseSensitive
        {
            get { return m_CaseSensitive; }
        }

        public int Count
        {
            get { return CountParameters + CountSwitches; }
        }

        public int CountParameters
        {
            get { return m_Parameters.Count; }
        }

        public int CountSwitches
        {
            get { return m_Switches.Count; }
        }

        public string this[int index]
        {
            // Indexes the raw arguments, including any duplicates that were left out of the
            // tables.
            get { return m_Args[index]; }
        }

        public bool IsExistSwitch(string pName)
        {
            return m_Switches.ContainsKey(CaseValidKey(pName));
        }

        public bool IsExistParameter(string pName)
        {
            return m_Parameters.ContainsKey(CaseValidKey(pName));
        }

        public string ParameterValue(string pName, string pDefault)
        {
            if (IsExistParameter(pName)) return m_Parameters[CaseValidKey(pName)].ToString();
            return pDefault;
        }

        public string ParameterValue(string pName)
        {
            return ParameterValue(pName, null);
        }

        public string[] ExtraSwitches(string[] pValidSwitches)
        {
            return ExtraKey(m_Switches, pValidSwitches);
        }

        public string[] ExtraParameters(string[] pValidParameters)
        {
            return ExtraKey(m_Parameters, pValidParameters);
        }

        public override string ToString()
        {
            return string.Join(" ", m_Args);
        }

        private string[] ExtraKey(Hashtable pEnteredKeys, string[] pValidKeys)
        {
            // ht holds the allowed names normalized like the entered ones; a repeated allowed name
            // makes Add throw, which is ignored.
            var ht = new Hashtable();
            // Sized for the case where every entered name is extra, then trimmed to count.
            // Example, case-insensitive: switches V and X with allowed {"v"} give ["X"], in
            // Hashtable enumeration order.
            var extraKeys = new string[pEnteredKeys.Count];
            string[] rc = null;
            var count = 0;
            foreach (string key in pValidKeys)
            {
                try
                {
                    ht.Add(CaseValidKey(key), null);
                }
                catch
                {
                }
            }
            foreach (string enteredKey in pEnteredKeys.Keys)
                if (!ht.ContainsKey(enteredKey))
                    extraKeys[count++] = enteredKey;
            rc = new string[count];
            for (var i = 0; i < count; i++)
                rc[i] = extraKeys[i];
            return rc;
        }

        private string CaseValidKey(string pKey)
        {
            // ToUpper uses the current culture, so folded keys depend on the thread's culture both
            // at construction and at lookup.
            if (!m_CaseSensitive) return pKey.ToUpper();
            return pKey;
        }
    }
}
