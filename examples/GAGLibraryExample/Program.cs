// An assembly that declares its GAG compatibility and functionalities, reads them back and lists them.
// Start: mono GAGLibraryExample.exe [<db model> <db version>]
using System;
using System.Data;
using System.Reflection;
using GALMEZA.GAG.GAGLibrary;

[assembly: GAGDbCompatibility("iso7168 ", 2)]
[assembly: GAGFunctionality(1, "Open", "Opens an ISO 7168-2 file", "ISO7168")]
[assembly: GAGFunctionality(2, "Save", "Saves the file to the target folder", "ISO7168")]
[assembly: GAGRunFunctionality(10, "Translate", "Runs the operation chain on a list of files", "ISO7168")]

namespace GAGLibraryExample
{
	static class Program
	{
		/// <summary>
		/// Prints the functionalities and the database compatibility this assembly declares. It
		/// then tests that compatibility, and one built from a data row, against a model and
		/// version.
		/// </summary>
		static void Main(string[] args)
		{
			Console.WriteLine("GAG functionalities of {0}:", Assembly.GetEntryAssembly().GetName().Name);
			// Each entry shows its runtime type name left-aligned in 20 characters, then its
			// ToString and Description.
			foreach (GAGFunctionality f in new GAGFunctionalityList())
				Console.WriteLine("  {0,-20} {1} - {2}", f.GetType().Name, f, f.Description);

			// GetCustomAttribute returns null if the entry assembly lacks the attribute. The cast
			// and the IsCompatible call below rely on the single declaration at the top.
			GAGDbCompatibility declared = (GAGDbCompatibility)Attribute.GetCustomAttribute(Assembly.GetEntryAssembly(), typeof(GAGDbCompatibility));
			Console.WriteLine("\nDeclared: {0}", declared);
			string model = args.Length > 0 ? args[0] : "ISO7168";
			// Without arguments the check uses model "ISO7168" and version 2. A non-numeric second
			// argument makes int.Parse throw.
			int version = args.Length > 1 ? int.Parse(args[1]) : 2;
			Console.WriteLine("Compatible with '{0}' ver.{1}: {2}", model, version, declared.IsCompatible(model, version));

			DataTable table = new DataTable();
			table.Columns.Add("db_model_required");
			table.Columns.Add("db_version_required", typeof(int));
			// This one-row table holds model "iso7168" and version 3. The object built from it is
			// checked against the same model and version as the declared attribute.
			table.Rows.Add("iso7168", 3);
			GAGDbCompatibility fromRow = new GAGDbCompatibility(table.Rows[0]);
			Console.WriteLine("Read from a data row: {0}; compatible with '{1}' ver.{2}: {3}", fromRow, model, version, fromRow.IsCompatible(model, version));
		}
	}
}
