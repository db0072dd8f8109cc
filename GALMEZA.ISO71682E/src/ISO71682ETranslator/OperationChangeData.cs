/*
 * Recalculates the values of one measurand code in a loaded file and can also replace that
 * measurand's unit and measurement method. When a new unit or method is set, Operate first
 * rewrites the matching description blocks. Then, for each matching data block, it picks a
 * multiplication factor exponent: kept, set by hand, or derived from the recalculated minimum and
 * maximum found by GetMinValue and GetMaxValue. It stores that exponent and rewrites each
 * qualifying value, reading it with the old exponent and writing it with the new one.
 * RecalculateValue holds the optional linear formula used in both places, and Save, Load and Clone
 * carry every setting.
 */
using System;
using System.Collections;
using System.Xml;
using GALMEZA.ISO71682ERAW;
using GALMEZA.Library;
using GALMEZA.ISO71682ESafe;


namespace GALMEZA.ISO71682ETranslator
{
    public class OperationChangeData: OperationItem, IXmlPersistency
    {
        #region Variables

        /// <summary>
        /// Selects both the description blocks and the data blocks that Operate changes; the code
        /// itself is never modified.
        /// </summary>
        private string m_MeasurandCode = String.Empty;
        
        /// <summary>
        /// An empty string means the unit is left as it is; the same holds for NewMeasurandMethod.
        /// </summary>
        private string m_NewMeasurandUnit = String.Empty;
        private string m_NewMeasurandMethod = String.Empty;

        /// <summary>
        /// When false, RecalculateValue returns its input, so Operate only re-encodes values under
        /// the chosen exponent. The defaults 1.0 and 0.0 make the formula an identity anyway.
        /// </summary>
        private bool m_IsFormula = false;
        private double m_Multiplicand = 1.0;
        private double m_Constant = 0.0;

        private ChangeMultiplicationFactorExponentModeEnum m_ChangeMultiplicationFactorExponentMode = ChangeMultiplicationFactorExponentModeEnum.Auto;
        /// <summary>
        /// Used only when the mode is ByNewMultiplicationFactorExponent, which reaches the default
        /// branch of the switch in Operate.
        /// </summary>
        private int m_NewMultiplicationFactorExponent = 0;

        /// <summary>
        /// Each character is one accepted data qualifier, and an empty string accepts every value.
        /// Because String.IndexOf returns 0 for an empty search string, a value whose qualifier
        /// comes back empty also passes any non-empty filter.
        /// </summary>
        private string m_DataQualifiers = "U";

        #endregion


        #region Constants

        private const string attrKeyMeasurandCode = "measurandCode";
        private const string attrKeyNewMeasurandUnit = "newMeasurandUnit";
        private const string attrKeyNewMeasurandMethod = "newMeasurandMethod";
        
        private const string attrKeyIsFormula = "isFormula";
        private const string attrKeyMultiplicand = "multiplicand";
        private const string attrKeyConstant = "constant";

        private const string attrKeyChangeMultiplicationFactorExponentMode = "changeMultiplicationFactorExponentMode";
        private const string attrKeyNewMultiplicationFactorExponent = "newMultiplicationFactorExponent"; 

        private const string attrKeyDataQualifiers = "dataQualifiers";

        #endregion


        #region Properties

        public string MeasurandCode
        {
            get { return m_MeasurandCode; }
            set { m_MeasurandCode = value; }
        }

        public string NewMeasurandUnit
        {
            get { return m_NewMeasurandUnit; }
            set { m_NewMeasurandUnit = value; }
        }

        public string NewMeasurandMethod
        {
            get { return m_NewMeasurandMethod; }
            set { m_NewMeasurandMethod = value; }
        }
 
        public bool IsFormula
        {
            get { return m_IsFormula; }
            set { m_IsFormula = value; }
        }

        public double Multiplicand
        {
            get { return m_Multiplicand; }
            set { m_Multiplicand = value; }
        }

        public double Constant
        {
            get { return m_Constant; }
            set { m_Constant = value; }
        }

        public ChangeMultiplicationFactorExponentModeEnum ChangeMultiplicationFactorExponentMode
        {
            get { return m_ChangeMultiplicationFactorExponentMode; }
            set { m_ChangeMultiplicationFactorExponentMode = value; }
        }

        public int NewMultiplicationFactorExponent
        {
            get { return m_NewMultiplicationFactorExponent; }
            set { m_NewMultiplicationFactorExponent = value; }
        }

        public string DataQualifiers
        {
            get { return m_DataQualifiers; }
            set { m_DataQualifiers = value; }
        }

        #endregion


        #region Methods

        public OperationChangeData() : base() 
        {
            m_Name = "Změnit: Data record";
            m_Description = "Modul pro změnu údajů v 'Data block' výpočtem s možností " +
                "změnit 'Multiplication factor exponent', 'Measurand unit' " +
                "a 'Measurement method' v 'Measurand record'. Modifikují se " +
                "záznamy podle 'Measurand code', případně v kombinaci s " +
                "'Data qualifier'.";
        }


        public override void Operate(FileItem fileItem)
        {
            //------------------------------------------------------------------
            // Only Measurand block (Method + Unit for this measurand code)
            //------------------------------------------------------------------   
            if (m_NewMeasurandUnit.Length > 0 || m_NewMeasurandMethod.Length > 0)
            {
                // Description blocks are changed only when a new method or unit is given; the data
                // blocks below are processed in every case.
                ArrayList descriptionBlockColl = fileItem.ISO71682ERAW.DescriptionGroup.
                    GetDescriptionBlockCollForMeasurandCode(m_MeasurandCode);

                foreach(DescriptionBlock dBlock in descriptionBlockColl)
                {
                    if (m_NewMeasurandMethod.Length > 0) 
                        dBlock.MeasurandRecord.MeasurmendMethod = m_NewMeasurandMethod;

                    if (m_NewMeasurandUnit.Length > 0) 
                        dBlock.MeasurandRecord.MeasurandUnit = m_NewMeasurandUnit;
                }
            }

            ArrayList dataBlockColl = fileItem.ISO71682ERAW.DataGroup.
                GetDataBlockCollForMeasurandCode(m_MeasurandCode);

            foreach(DataBlock dBlock in dataBlockColl)
            {
                // The old exponent is captured before the new one is written after the switch,
                // because every value in the block is decoded with it. Convert.ToInt32 throws
                // FormatException for non-numeric text.
                int orgMultFactExp = Convert.ToInt32(dBlock.DataControlRecord.MultiplicationFactorExponent);
                
                int multiplicationFactorExp;

                switch(m_ChangeMultiplicationFactorExponentMode)
                {
                    // Auto takes the larger of the exponents for the recalculated minimum and
                    // maximum, so both extremes are covered. For example, with IsFormula on,
                    // Multiplicand 10 and Constant 0, a block ranging from 1.5 to 20 is sized for
                    // 15 and 200. GetMinValue and GetMaxValue read the exponent from
                    // DataControlRecord themselves, so they must run before it is overwritten.
                    case ChangeMultiplicationFactorExponentModeEnum.Auto:

                        double minValue = GetMinValue(dBlock, m_DataQualifiers);
                        double recalcMinValue = RecalculateValue(minValue);
                        int minMFE = ISO71682ESupport.GetMultiplicationFactorExponent(recalcMinValue, 5);

                        double maxValue = GetMaxValue(dBlock, m_DataQualifiers);
                        double recalcMaxValue = RecalculateValue(maxValue);
                        int maxMFE = ISO71682ESupport.GetMultiplicationFactorExponent(recalcMaxValue, 5);

                        multiplicationFactorExp = Math.Max(minMFE, maxMFE);

                        break;

                    case ChangeMultiplicationFactorExponentModeEnum.Keep:

                        multiplicationFactorExp = orgMultFactExp;

                        break;

                    default:

                        multiplicationFactorExp = m_NewMultiplicationFactorExponent;

                        break;
                }

                // From here on the block carries the new exponent. Values are still read with
                // orgMultFactExp and written with the new one, which rescales each stored value.
                dBlock.DataControlRecord.MultiplicationFactorExponent = multiplicationFactorExp.ToString();

                foreach (DataRecord dRecord in dBlock)
                {
                    string dataQualifier;
                    bool isCorrect;

                    for(int i = 0; i < dRecord.Count; ++i)
                    {
                        dataQualifier = String.Empty;
                        isCorrect = false;

                        // Reading with the original exponent yields the real value, whichever
                        // exponent the block ends up with.
                        double value = dRecord.GetValue(i, out dataQualifier, out isCorrect, orgMultFactExp);

                        if (m_DataQualifiers.Length == 0 || m_DataQualifiers.IndexOf(dataQualifier) >= 0)
                        {
                            // Only values for which GetValue sets isCorrect are recalculated
                            // and written back; all others keep their stored form.
                            if (isCorrect)
                            {
                                double newValue = RecalculateValue(value);

                                // The qualifier read from this position is written back with the
                                // new value, so filtering does not change it.
                                dRecord.SetValue(i, newValue, dataQualifier, multiplicationFactorExp);                                
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Returns the largest value that passes the qualifier and isCorrect filters, read with
        /// the block's current exponent. Returns 0.0 when nothing qualifies, which then feeds Auto
        /// mode as if 0 were the maximum.
        /// </summary>
        private double GetMaxValue(DataBlock dataBlock, string dataQualifiers)
        {
            // Reads the exponent currently stored in the block, so this must be called before
            // Operate replaces it.
            int multiplicationFactorExp = Convert.ToInt32(dataBlock.DataControlRecord.MultiplicationFactorExponent);

            double maxValue = 0.0;
            bool firstItem = true;

            foreach (DataRecord dRecord in dataBlock)
            {
                string dataQualifier;
                bool isCorrect;

                for (int i = 0; i < dRecord.Count; ++i)
                {
                    dataQualifier = String.Empty;
                    isCorrect = false;

                    double value = dRecord.GetValue(i, out dataQualifier, out isCorrect, multiplicationFactorExp);

                    if (m_DataQualifiers.Length == 0 || m_DataQualifiers.IndexOf(dataQualifier) >= 0)
                    {
                        if (isCorrect)
                        {
                            if (firstItem)
                            {
                                maxValue = value;

                                firstItem = false;
                            }
                            else
                            {
                                maxValue = Math.Max(maxValue, value);
                            }
                        }
                    }
                }
            }

            return maxValue;
        }


        /// <summary>
        /// Same filtering as GetMaxValue, but keeps the smallest qualifying value; it too yields
        /// 0.0 when no value qualifies.
        /// </summary>
        private double GetMinValue(DataBlock dataBlock, string dataQualifiers)
        {
            int multiplicationFactorExp = Convert.ToInt32(dataBlock.DataControlRecord.MultiplicationFactorExponent);

            double minValue = 0.0;
            // firstItem makes the first qualifying value the starting point. Without it, the
            // initial 0.0 would stay the minimum for all-positive data: values 3 and 5 would give
            // 0 instead of 3.
            bool firstItem = true;

            foreach (DataRecord dRecord in dataBlock)
            {
                string dataQualifier;
                bool isCorrect;

                for (int i = 0; i < dRecord.Count; ++i)
                {
                    dataQualifier = String.Empty;
                    isCorrect = false;

                    double value = dRecord.GetValue(i, out dataQualifier, out isCorrect, multiplicationFactorExp);

                    if (m_DataQualifiers.Length == 0 || m_DataQualifiers.IndexOf(dataQualifier) >= 0)
                    {
                        if (isCorrect)
                        {
                            if (firstItem)
                            {
                                minValue = value;

                                firstItem = false;
                            }
                            else
                            {
                                minValue = Math.Min(minValue, value);
                            }
                        }
                    }
                }
            }

            return minValue;
        }


        /// <summary>
        /// The linear map applied both to the extremes in Auto mode and to each rewritten value.
        /// For example, 2.0 with Multiplicand 1.5 and Constant 10 gives 13.0.
        /// </summary>
        private double RecalculateValue(double value)
        {
            if (m_IsFormula) return value * m_Multiplicand + m_Constant;
            else return value;
        }


        public override void Save(XmlNode node)
        {
            base.Save(node);
            MyXml.SetAttribute(node, attrKeyMeasurandCode, m_MeasurandCode);
            MyXml.SetAttribute(node, attrKeyNewMeasurandUnit, m_NewMeasurandUnit);
            MyXml.SetAttribute(node, attrKeyNewMeasurandMethod, m_NewMeasurandMethod);
            MyXml.SetAttribute(node, attrKeyIsFormula, m_IsFormula);
            MyXml.SetAttribute(node, attrKeyMultiplicand, m_Multiplicand);
            MyXml.SetAttribute(node, attrKeyConstant, m_Constant);
            // The mode is stored by name, so reordering the enum members does not change how saved
            // settings load.
            MyXml.SetAttribute(node, attrKeyChangeMultiplicationFactorExponentMode, m_ChangeMultiplicationFactorExponentMode.ToString());
            MyXml.SetAttribute(node, attrKeyNewMultiplicationFactorExponent, m_NewMultiplicationFactorExponent);
            MyXml.SetAttribute(node, attrKeyDataQualifiers, m_DataQualifiers);
        }


        public override void Load(XmlNode node)
        {
            base.Load(node);
            // The fallbacks are the current field values, so an attribute missing from the node
            // leaves that setting unchanged instead of resetting it.
            m_MeasurandCode = MyXml.GetAttribute(node, attrKeyMeasurandCode, m_MeasurandCode);
            m_NewMeasurandUnit = MyXml.GetAttribute(node, attrKeyNewMeasurandUnit, m_NewMeasurandUnit);
            m_NewMeasurandMethod = MyXml.GetAttribute(node, attrKeyNewMeasurandMethod, m_NewMeasurandMethod);
            m_IsFormula = MyXml.GetAttribute(node, attrKeyIsFormula, m_IsFormula);
            m_Multiplicand = MyXml.GetAttribute(node, attrKeyMultiplicand, m_Multiplicand);
            m_Constant = MyXml.GetAttribute(node, attrKeyConstant, m_Constant);
            // Enum.Parse is case-sensitive here and throws ArgumentException when the stored text
            // is not a member name.
            m_ChangeMultiplicationFactorExponentMode = (ChangeMultiplicationFactorExponentModeEnum)
                Enum.Parse(typeof(ChangeMultiplicationFactorExponentModeEnum), 
                MyXml.GetAttribute(node, attrKeyChangeMultiplicationFactorExponentMode, m_ChangeMultiplicationFactorExponentMode.ToString()));
            m_NewMultiplicationFactorExponent = MyXml.GetAttribute(node, attrKeyNewMultiplicationFactorExponent, m_NewMultiplicationFactorExponent);
            m_DataQualifiers = MyXml.GetAttribute(node, attrKeyDataQualifiers, m_DataQualifiers);
        }


        public override object Clone()
        {
            OperationChangeData newItem = new OperationChangeData();
            // Copies all nine settings. Each is a string, number, bool or enum, so the copy shares
            // no mutable state with this instance.
            newItem.MeasurandCode = m_MeasurandCode;
            newItem.NewMeasurandUnit = m_NewMeasurandUnit;
            newItem.NewMeasurandMethod = m_NewMeasurandMethod;
            newItem.IsFormula = m_IsFormula;
            newItem.Multiplicand = m_Multiplicand;
            newItem.Constant = m_Constant;
            newItem.ChangeMultiplicationFactorExponentMode = m_ChangeMultiplicationFactorExponentMode;
            newItem.NewMultiplicationFactorExponent = m_NewMultiplicationFactorExponent;
            newItem.DataQualifiers = m_DataQualifiers;

            return newItem;
        }


        public override string ToString()
        {
            // Method and unit are tested after Trim, while Operate tests the untrimmed Length, so
            // a whitespace-only value is applied but not shown here.
            string retval = String.Format("Measurand code: '{0}'; Data qual.: '{1}'", m_MeasurandCode, m_DataQualifiers);

            if (m_NewMeasurandMethod.Trim().Length > 0) retval += String.Format("; New method: '{0}'", m_NewMeasurandMethod);
            if (m_NewMeasurandUnit.Trim().Length > 0) retval += String.Format("; New unit: '{0}'", m_NewMeasurandUnit);

            // The text H={constant}+H*{multiplicand} states the same linear map as
            // RecalculateValue, with the constant written first.
            if (m_IsFormula) retval += String.Format("; H={0}+H*{1}", m_Constant, m_Multiplicand);

            // Each of the three enum members has its own case, so no default is needed.
            switch(m_ChangeMultiplicationFactorExponentMode)
            {
                case ChangeMultiplicationFactorExponentModeEnum.Auto:
                    retval += "; MFE: Auto";
                    break;
                case ChangeMultiplicationFactorExponentModeEnum.Keep:
                    retval += "; MFE: Keep";
                    break;
                case ChangeMultiplicationFactorExponentModeEnum.ByNewMultiplicationFactorExponent:
                    retval += String.Format("; MFE: {0} (manual)", m_NewMultiplicationFactorExponent);
                    break;
            }

            return retval;
        }
        
        
        #endregion


        #region Enums

        /// <summary>
        /// Keep reuses the block's exponent, Auto derives it from the recalculated data, and the
        /// third member uses NewMultiplicationFactorExponent; members are persisted by name.
        /// </summary>
        public enum ChangeMultiplicationFactorExponentModeEnum
        {
            Keep,
            Auto,
            ByNewMultiplicationFactorExponent
        }

        #endregion
    }
}
