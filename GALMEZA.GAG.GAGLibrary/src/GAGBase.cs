/*
 * Declares assembly-level attributes that state which database model and version an assembly needs
 * and which functionalities it offers. GAGDbCompatibility keeps the required model trimmed and
 * upper-cased, so IsCompatible can match a model without regard to case or surrounding spaces
 * while the version must match exactly. GAGFunctionalityList reads every GAGFunctionality
 * attribute from an assembly and adds a fresh copy of each, keeping run functionalities as
 * GAGRunFunctionality.
 */
#undef DEBUG
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data;
namespace GALMEZA.GAG.GAGLibrary
{
    #region GAG Attributes
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false, Inherited = false)]
    [Serializable]
    public sealed class GAGDbCompatibility : Attribute
    {
        private int _DbVersionRequired;
        private string _DbModelRequired = string.Empty;
        public GAGDbCompatibility()
        {
        }
        /// <summary>
        /// Reads the requirement from the columns named db_model_required and db_version_required.
        /// </summary>
        public GAGDbCompatibility(DataRow row)
            : this(row, "db_model_required", "db_version_required")
        {
        }
        public GAGDbCompatibility(DataRow row, string modelField, string versionField)
        {
            // Normalised like the string constructor, so IsCompatible compares like with like. A
            // DBNull version makes Convert.ToInt32 throw.
            _DbModelRequired = Convert.ToString(row[modelField]).Trim().ToUpper();
            _DbVersionRequired = Convert.ToInt32(row[versionField]);
        }
        public GAGDbCompatibility(string dbModelRequired, int dbVersionRequired)
        {
            // A null model throws here, because Trim is called on it.
            _DbModelRequired = dbModelRequired.Trim().ToUpper();
            _DbVersionRequired = dbVersionRequired;
        }
        public string DbModelRequired { get { return _DbModelRequired; } }
        public int DbVersionRequired { get { return _DbVersionRequired; } }
        /// <summary>
        /// For example, a requirement of "ABC" at version 3 matches (" abc ", 3) but not ("ABC",
        /// 4). A null dbModel throws.
        /// </summary>
        public bool IsCompatible(string dbModel, int dbVersion)
        {
            return DbVersionRequired == dbVersion && DbModelRequired == dbModel.Trim().ToUpper();
        }
        public override string ToString()
        {
            return String.Format("Compatible with model '{0}' ver.{1}",
                DbModelRequired, DbVersionRequired);
        }
    }

    // Base class for Gag Patterns and Functionalities defined by assemblies
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true, Inherited = false)]
    [Serializable]
    public class GAGFunctionality : Attribute
    {
        protected int _Id;
        protected string _Name;
        protected string _Description;
        protected string _DbModel;
        protected bool _IsNew = true;
        public GAGFunctionality()
        {
        }
        public GAGFunctionality(int id, string name, string description, string dbModel)
        {
            _Id = id;
            _Name = name;
            _Description = description;
            _DbModel = dbModel;
        }
        /// <summary>
        /// Copies only the four values, so the copy's IsNew is true whatever the source held.
        /// </summary>
        internal GAGFunctionality(GAGFunctionality source)
            : this(source.Id, source.Name, source.Description, source.DbModel)
        {
        }
        public bool IsNew { get { return _IsNew; } }
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        public string DbModel
        {
            get { return _DbModel; }
            set { _DbModel = value; }
        }
        public override string ToString()
        {
            return String.Format("Id: {0}; Name: '{1}'; DbModel: '{2}'", Id, Name, DbModel);
        }
        /// <summary>
        /// Accepts any subclass, so a GAGRunFunctionality equals a plain GAGFunctionality with the
        /// same four values. Strings are compared by ordinal equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is GAGFunctionality))
                return false;
            GAGFunctionality gagf = (GAGFunctionality)obj;
            return Id == gagf.Id && Name == gagf.Name &&
                Description == gagf.Description && DbModel == gagf.DbModel;
        }
        /// <summary>
        /// Hashes only Id. This stays consistent with Equals, because objects that compare equal
        /// always share an Id.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }

    /// <summary>
    /// Only one run functionality may be declared per assembly, whereas the base attribute allows
    /// several.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false, Inherited = false)]
    [Serializable]
    public class GAGRunFunctionality : GAGFunctionality
    {
        public GAGRunFunctionality(int id, string name, string description, string dbModel)
            : base(id, name, description, dbModel)
        {
        }
        internal GAGRunFunctionality(GAGFunctionality source)
            : base(source)
        {
        }
    }

    public class GAGFunctionalityList : List<GAGFunctionality>
    {
        public GAGFunctionalityList(Assembly assembly)
        {
            // Asking for the base type also returns derived attributes, so any GAGRunFunctionality
            // is included here.
            Attribute[] attributes = Attribute.GetCustomAttributes(assembly, typeof(GAGFunctionality));
            foreach (Attribute a in attributes)
            {
                GAGFunctionality f = (GAGFunctionality)a;
                // Testing for the derived type keeps the copy's type, so callers can still pick
                // out the run functionality.
                if (f is GAGRunFunctionality)
                    Add(new GAGRunFunctionality(f));
                else
                    Add(new GAGFunctionality(f));
            }
        }
        /// <summary>
        /// GetEntryAssembly returns null when there is no managed entry point. The chained
        /// constructor then passes null to GetCustomAttributes, which throws.
        /// </summary>
        public GAGFunctionalityList()
            : this(Assembly.GetEntryAssembly())
        {
        }
    }
    #endregion

}
