/*
 * Declares one database-compatibility attribute and three functionality attributes on this test
 * assembly itself, then reads them back through the library. The first test builds the
 * functionality list from the assembly's attributes. The second test reads the compatibility
 * attribute both by reflection and from a DataRow.
 */
using System;
using System.Data;
using System.Linq;
using GALMEZA.GAG.GAGLibrary;
using Xunit;

[assembly: GAGDbCompatibility(" iso7168 ", 2)]
[assembly: GAGFunctionality(1, "Open", "Opens a file", "ISO7168")]
[assembly: GAGFunctionality(2, "Save", "Saves a file", "ISO7168")]
[assembly: GAGRunFunctionality(10, "Translate", "Runs the chain", "ISO7168")]

namespace Tests
{
	/// <summary>
	/// The jobs of GALMEZA.GAG.GAGLibrary: this test assembly declares GAG attributes and reads them.
	/// </summary>
	public class GAGLibraryTests
	{
		[Fact]
		public void FunctionalityList_ReadsDeclaredFunctionalities_KeepsRunKind()
		{
			GAGFunctionalityList list = new GAGFunctionalityList(typeof(GAGLibraryTests).Assembly);
			// All three declared attributes are found, the run kind included. Ordering the ids
			// makes the check independent of the order in which attributes come back.
			Assert.Equal(new[] { 1, 2, 10 }, list.Select(f => f.Id).OrderBy(id => id));
			GAGFunctionality run = list.Single(f => f.Id == 10);
			Assert.IsType<GAGRunFunctionality>(run);
			Assert.Equal("Id: 10; Name: 'Translate'; DbModel: 'ISO7168'", run.ToString());
			// The item is a GAGRunFunctionality, yet it equals a plain GAGFunctionality with the
			// same values, so equality compares values rather than the exact type.
			Assert.Equal(new GAGFunctionality(10, "Translate", "Runs the chain", "ISO7168"), run);
			Assert.IsType<GAGFunctionality>(list.Single(f => f.Id == 1));
		}

		[Fact]
		public void DbCompatibility_NeedsSameModelAndExactVersion_FromAttributeOrDataRow()
		{
			GAGDbCompatibility declared = (GAGDbCompatibility)Attribute.GetCustomAttribute(typeof(GAGLibraryTests).Assembly, typeof(GAGDbCompatibility));
			// The declared ' iso7168 ' matches 'Iso7168 ', so the comparison ignores case and
			// surrounding spaces. Version 3 fails, so the version must match exactly.
			Assert.True(declared.IsCompatible("Iso7168 ", 2));
			Assert.False(declared.IsCompatible("ISO7168", 3));
			// A mere prefix of the model does not count as the same model.
			Assert.False(declared.IsCompatible("ISO", 2));
			DataTable table = new DataTable();
			table.Columns.Add("db_model_required");
			table.Columns.Add("db_version_required", typeof(int));
			// Trailing spaces in the row's model column are ignored as well.
			table.Rows.Add("iso7168   ", 2);
			Assert.True(new GAGDbCompatibility(table.Rows[0]).IsCompatible("ISO7168", 2));
		}
	}
}
