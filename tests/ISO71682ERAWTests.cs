/*
 * Loads the sample files from the data folder beside the test binaries and checks the file model.
 * The tests cover an unchanged write-back and header counts that follow added and removed blocks.
 * They also cover field access on a short fixed-width Line, and a failed load that leaves the
 * model empty.
 */
using System;
using System.IO;
using GALMEZA.ISO71682ERAW;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The file model: reading, writing and the header counts.
	/// </summary>
	public class ISO71682ERAWTests
	{
		internal static string DataFile(string name)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
		}

		internal static ISO71682ERAW Load(string path)
		{
			ISO71682ERAW raw = new ISO71682ERAW();
			raw.Load(path);
			return raw;
		}

		[Fact]
		public void FileReadAndWrittenBackIsUnchanged()
		{
			ISO71682ERAW raw = Load(DataFile("a.iso"));
			Assert.Equal("CHMI Praha", raw.IdentificationGroup.DataSupplierRecord.NameOfTheInstitution);
			Assert.Equal(2, raw.CountDescription);
			Assert.Equal(4, raw.CountDataBlock);
			Assert.Equal(2, raw.CountComment);
			Assert.Equal("Second comment line", raw.GetCommentRecord(1).Text);
			string target = Path.GetTempFileName();
			raw.Save(target);
			// Saving must reproduce the file text exactly.
			Assert.Equal(File.ReadAllText(DataFile("a.iso")), File.ReadAllText(target));
		}

		[Fact]
		public void HeaderCountsFollowAddedAndRemovedBlocks()
		{
			ISO71682ERAW raw = Load(DataFile("b.iso"));
			// AddDescriptionBlock returns the new block, and the CZ003 site record is added to it
			// directly.
			raw.AddDescriptionBlock("05", "PM10", "ug/m3", "beta", "3", "999", "0").Add("CZ003", "Ostrava", "-1", "+49 50.00", "+018 10.00", "200", "4");
			DataBlock block = raw.AddDataBlock();
			block.DataControlRecord.MeasurandCode = "05";
			block.DataControlRecord.SiteCode = "CZ003";
			block.DataControlRecord.DataNumber = 1;
			// The value 12.5 with -1 is read back at the end as '125' plus qualifier 'U',
			// consistent with a mantissa and a power of ten.
			block.SetValueSpecial(0, 12.5, "U", -1);
			raw.DataGroup.Remove(raw.DataGroup[0]);
			raw.AddComment("Added");
			Assert.Equal(3, raw.IdentificationGroup.HeaderRecord.NumberOfDescriptionBlock);
			// The header counts follow the collections without a separate update call. One data
			// block added and one removed leave the count at 4.
			Assert.Equal(4, raw.IdentificationGroup.HeaderRecord.NumberOfDataBlock);
			Assert.Equal(2, raw.CommentControlRecord.CommentLines);

			string target = Path.GetTempFileName();
			raw.Save(target);
			ISO71682ERAW back = new ISO71682ERAW();
			back.Load(target);
			Assert.Equal(3, back.CountDescription);
			Assert.Equal(4, back.CountDataBlock);
			Assert.Equal("CZ003", back.GetDescriptionBlock(2)[0].SiteCode.Trim());
			Assert.Equal("Added", back.CommentGroup[1].Text);
			string qualifier;
			foreach (DataRecord record in back.GetDataBlock(3))
				Assert.Equal("125U", record.GetValue(0, out qualifier).Trim() + qualifier);
		}

		[Fact]
		public void ShortLinesReadAndSetEveryFieldAndTheRNLRecordHoldsItsSixFields()
		{
			Line line = new Line(10, new int[,] { { 0, 3, 2 }, { 3, 3, 1 }, { 6, 4, 2 } });
			line.Text = "  1";
			// The text is shorter than the line, so a field lying beyond its end reads as empty.
			Assert.Equal(string.Empty, line.GetValueFromRecord(2));
			line.SetValueToRecord(2, "7");
			line.SetValueToRecord(1, "AB");
			// Setting fields pads the text to the full width of 10. 'AB' lands left-aligned in
			// field 1, and '7' right-aligned in field 2.
			Assert.Equal("  1AB    7", line.Text);
			Assert.Equal(30, new ISO71682ERAW().IdentificationGroup.RNLRecord.Text.Length);
		}

		[Fact]
		public void WrongCountFailsWithTheLineNumberAndLeavesNothingLoaded()
		{
			string[] lines = File.ReadAllLines(DataFile("a.iso"));
			lines[4] = "    2    5"; // one data block more than the file holds
			string source = Path.GetTempFileName();
			File.WriteAllLines(source, lines);
			ISO71682ERAW raw = new ISO71682ERAW();
			ISO71682ERAW.ISO71682BadData ex = Assert.Throws<ISO71682ERAW.ISO71682BadData>(() => raw.Load(source));
			// The message names the file line where reading failed.
			Assert.StartsWith("Bad data in line 24.", ex.Message);
			// A failed load leaves no blocks and no file name behind.
			Assert.Equal(0, raw.CountDescription);
			Assert.Equal(string.Empty, raw.FileName);
		}
	}
}
