/*
 * Checks each operation type without the UI: Translate wraps the given steps between an Open and a
 * Save with prefix "x_", saves them as a project in a fresh data folder and can first rewrite
 * a.iso's text through m_EditSource. It then loads the project into a new ISO71682ETranslator,
 * adds a.iso, runs Operate and parses the target, returning null when the file did not translate.
 * m_Item keeps the last file item, so a test can read its status and log after a failure. The
 * expected counts and values come from the contents of the a.iso sample.
 */
using System;
using System.IO;
using GALMEZA.ISO71682ERAW;
using GALMEZA.ISO71682ETranslator;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Each operation saved in a project, loaded back by the translator and run on a.iso; the
	/// target is read back.
	/// </summary>
	public class OperationTests
	{
		private FileItem m_Item;
		/// <summary>
		/// Applied to a.iso after the project is saved and before translation; null leaves the
		/// sample unchanged.
		/// </summary>
		private Func<string, string> m_EditSource;

		private ISO71682ERAW Translate(params OperationItem[] steps)
		{
			string dir = ISOTranslatorRTTests.NewFolderWithData();
			// Two slots more than the steps, for the leading Open and the trailing Save.
			OperationItem[] chain = new OperationItem[steps.Length + 2];
			chain[0] = new OperationOpen();
			steps.CopyTo(chain, 1);
			chain[chain.Length - 1] = new OperationSave { Prefix = "x_" };
			string project = ISOTranslatorRTTests.SaveProject(dir, chain);
			if (m_EditSource != null)
				File.WriteAllText(Path.Combine(dir, "a.iso"), m_EditSource(File.ReadAllText(Path.Combine(dir, "a.iso"))));

			ISO71682ETranslator translator = new ISO71682ETranslator();
			translator.OperationCollection.Load(project);
			m_Item = translator.FileCollection.Add(Path.Combine(dir, "a.iso"));
			translator.Operate();
			// Any status other than success gives null; m_Item still holds the status and log.
			if (m_Item.TranslateStatus != FileItem.TranslateStatusEnum.TranslateSuccess)
				return null;
			return ISO71682ERAWTests.Load(m_Item.TargetFileName);
		}

		/// <summary>
		/// Returns the qualifier followed by the value at the given index in the block's first
		/// record, or null when the block has no records.
		/// </summary>
		private static string Cell(ISO71682ERAW raw, int block, int index)
		{
			string qualifier;
			foreach (DataRecord record in raw.GetDataBlock(block))
			{
				string value = record.GetValue(index, out qualifier);
				return qualifier + value;
			}
			return null;
		}

		[Fact]
		public void ChangeSiteCodeOnlyInTheDescriptionGroup()
		{
			// Only the site records change: two of them now read CZ020, while two data blocks
			// still carry CZ002.
			ISO71682ERAW raw = Translate(new OperationChangeSiteCode { OldSiteCode = "CZ002", NewSiteCode = "CZ020", ChangeInDataGroup = false });
			Assert.Equal(2, raw.DescriptionGroup.GetSiteRecordCollForSiteCode("CZ020").Count);
			Assert.Equal(2, raw.DataGroup.GetDataBlockCollForSiteCode("CZ002").Count);
		}

		[Fact]
		public void ChangeMeasurandCodeOnlyInTheDataGroupAndEmptyOldCodeMeansAll()
		{
			// With ChangeInDescriptionBlock off, descriptions keep 03, while the two 03 data
			// blocks become 07.
			ISO71682ERAW raw = Translate(new OperationChangeMeasurandCode { OldMeasurandCode = "03", NewMeasurandCode = "07", ChangeInDescriptionBlock = false });
			Assert.Equal("03", raw.GetDescriptionBlock(1).MeasurandRecord.MeasurandCode.Trim());
			Assert.Equal(2, raw.DataGroup.GetDataBlockCollForMeasurandCode("07").Count);

			// An empty old code matches every measurand: both descriptions and all four data
			// blocks become 09.
			raw = Translate(new OperationChangeMeasurandCode { OldMeasurandCode = "", NewMeasurandCode = "09" });
			Assert.Equal(2, raw.DescriptionGroup.GetDescriptionBlockCollForMeasurandCode("09").Count);
			Assert.Equal(4, raw.DataGroup.GetDataBlockCollForMeasurandCode("09").Count);
		}

		[Fact]
		public void ChangeDataAppliesTheFormulaToTheQualifiedValuesAndKeepsTheExponent()
		{
			OperationChangeData change = new OperationChangeData { MeasurandCode = "01", IsFormula = true, Multiplicand = 2, Constant = 1, NewMeasurandUnit = "mg/m3", NewMeasurandMethod = "Pulsed UV",
				ChangeMultiplicationFactorExponentMode = OperationChangeData.ChangeMultiplicationFactorExponentModeEnum.Keep };
			ISO71682ERAW raw = Translate(change);
			// The formula is value × 2 + 1 on U-qualified values, so 11 becomes 23, while the
			// B-qualified 10 stays 10.
			Assert.Equal("U23", Cell(raw, 0, 1));
			Assert.Equal("B10", Cell(raw, 0, 0));
			Assert.Equal("U43", Cell(raw, 1, 1));
			Assert.Equal("U31", Cell(raw, 2, 1));
			Assert.Equal("mg/m3", raw.GetDescriptionBlock(0).MeasurandRecord.MeasurandUnit.Trim());
			Assert.Equal("Pulsed UV", raw.GetDescriptionBlock(0).MeasurandRecord.MeasurmendMethod.Trim());
			// Unit and method change only in the description of measurand 01; the second
			// description keeps ug/m3.
			Assert.Equal("ug/m3", raw.GetDescriptionBlock(1).MeasurandRecord.MeasurandUnit.Trim());
		}

		[Fact]
		public void ChangeDataKeepsValuesAtANegativeExponentAndTruncatesAFormulaResultTowardZero()
		{
			// The edit writes 29, 58 and -29 into the first record, and a negative value into the
			// control line before it.
			m_EditSource = text => text.Replace("   1   0   14", "   1  -2   14").Replace("B   10U   11U   12", "B   29U   58U  -29");
			ISO71682ERAW raw = Translate(new OperationChangeData { MeasurandCode = "01", NewMeasurandUnit = "mg/m3",
				ChangeMultiplicationFactorExponentMode = OperationChangeData.ChangeMultiplicationFactorExponentModeEnum.Keep });
			// With Keep mode and no formula, the values come back unchanged.
			Assert.Equal(new[] { "B29", "U58", "U-29" }, new[] { Cell(raw, 0, 0), Cell(raw, 0, 1), Cell(raw, 0, 2) });

			raw = Translate(new OperationChangeData { MeasurandCode = "01", IsFormula = true, Constant = 0.00999,
				ChangeMultiplicationFactorExponentMode = OperationChangeData.ChangeMultiplicationFactorExponentModeEnum.Keep });
			// The constant 0.00999 moves -29 less than one unit toward zero, and truncating toward
			// zero gives -28. 58 stays 58 because a result just above it is truncated, not
			// rounded.
			Assert.Equal(new[] { "B29", "U58", "U-28" }, new[] { Cell(raw, 0, 0), Cell(raw, 0, 1), Cell(raw, 0, 2) });
		}

		[Fact]
		public void ChangeDataAutoExponentFillsFiveDigitsAndAManualOneThatOverflowsFailsTheFile()
		{
			ISO71682ERAW raw = Translate(new OperationChangeData { MeasurandCode = "01", DataQualifiers = "" });
			// Worked example: the automatic exponent -3 writes 11 as 11000 and 10 as 10000,
			// filling five digits.
			Assert.Equal("-3", raw.GetDataBlock(0).DataControlRecord.MultiplicationFactorExponent.Trim());
			Assert.Equal("U11000", Cell(raw, 0, 1));
			Assert.Equal("B10000", Cell(raw, 0, 0));

			// At exponent -4 the value 11 would need six digits (110000), so the file fails with a
			// length error.
			Assert.Null(Translate(new OperationChangeData { MeasurandCode = "01", NewMultiplicationFactorExponent = -4,
				ChangeMultiplicationFactorExponentMode = OperationChangeData.ChangeMultiplicationFactorExponentModeEnum.ByNewMultiplicationFactorExponent }));
			Assert.Equal(FileItem.TranslateStatusEnum.TranslateError, m_Item.TranslateStatus);
			Assert.Contains("Invalid length", m_Item.LogString);
		}

		[Theory]
		[InlineData(OperationChangeDateTime.ChangeTargetEnum.DataStartTime, "26********", "2602150100")]
		[InlineData(OperationChangeDateTime.ChangeTargetEnum.SamplingTime, "**********", "0002150001")]
		[InlineData(OperationChangeDateTime.ChangeTargetEnum.DataDuration, "25********", "0000000100")]
		public void ChangeDateTimeChangesTheTargetWhereTheMaskMatches(OperationChangeDateTime.ChangeTargetEnum target, string mask, string expected)
		{
			ISO71682ERAW raw = Translate(new OperationChangeDateTime { MeasurandCode = "03", SiteCode = "CZ002", ChangeTarget = target, SearchMask = mask,
				IsChangeMonth = true, NewMonth = "02", IsChangeDay = true, NewDay = "15" });
			DataControlRecord changed = raw.GetDataBlock(3).DataControlRecord;
			string[] values = { changed.DataStartTime, changed.DataDuration, changed.DataTimeInterval, changed.SamplingTime };
			// values is read by the enum's numeric value, which assumes DataStartTime,
			// DataDuration, DataTimeInterval and SamplingTime come in that order.
			Assert.Equal(expected, values[(int)target]);
			// Block 2 does not match the filters and keeps its start time; compared with it, only
			// the two pairs that take NewMonth and NewDay have changed.
			Assert.Equal("2601010100", raw.GetDataBlock(2).DataControlRecord.DataStartTime);
		}

		[Fact]
		public void RemoveMeasurandWholeOrForOneSite()
		{
			ISO71682ERAW raw = Translate(new OperationRemoveMeasurand { MeasurandCode = "01" });
			// Removing 01 at every site drops its description and its data blocks, leaving one
			// description and two blocks.
			Assert.Equal(1, raw.CountDescription);
			Assert.Equal(2, raw.CountDataBlock);
			Assert.Empty(raw.DataGroup.GetDataBlockCollForMeasurandCode("01"));

			raw = Translate(new OperationRemoveMeasurand { MeasurandCode = "01", SiteCode = "CZ001" });
			Assert.Equal(2, raw.CountDescription);
			// Removing 01 for a single site keeps its description but leaves only CZ002 in it.
			Assert.Equal(1, raw.GetDescriptionBlock(0).MeasurandRecord.NumberOfSites);
			Assert.Equal("CZ002", raw.GetDescriptionBlock(0)[0].SiteCode.Trim());
			Assert.Equal(3, raw.CountDataBlock);
			Assert.Empty(raw.DataGroup.GetDataBlockCollFor("01", "CZ001"));
		}

		[Fact]
		public void RemoveMeasurandExceptTheListKeepsTheDescriptionGroupWhenAsked()
		{
			OperationRemoveMeasurandExceptMeasurandColl remove = new OperationRemoveMeasurandExceptMeasurandColl { ChangeInDescriptionBlock = false };
			remove.MeasurandCodeColl.Add("03");
			ISO71682ERAW raw = Translate(remove);
			// With ChangeInDescriptionBlock off, both descriptions stay, although only the 03 data
			// blocks remain.
			Assert.Equal(2, raw.CountDescription);
			Assert.Equal(2, raw.DataGroup.GetDataBlockCollForMeasurandCode("03").Count);
			Assert.Equal(2, raw.CountDataBlock);

			remove = new OperationRemoveMeasurandExceptMeasurandColl { SiteCode = "CZ001" };
			remove.MeasurandCodeColl.Add("03");
			raw = Translate(remove);
			// Limited to CZ001, only one description with one site and one data block remain.
			Assert.Equal(1, raw.CountDescription);
			Assert.Equal(1, raw.GetDescriptionBlock(0).Count);
			Assert.Equal(1, raw.CountDataBlock);
			Assert.Equal("CZ001", raw.GetDataBlock(0).DataControlRecord.SiteCode.Trim());
		}

		[Fact]
		public void ChangeCommentAddsStampedTextAndRemovesTheOriginals()
		{
			ISO71682ERAW raw = Translate(new OperationChangeComment { Comment = "Checked ", AddTimeStamp = true });
			Assert.Equal(3, raw.CountComment);
			// The stamped comment is added after the two original comments, and the time stamp
			// follows the comment text.
			Assert.Matches(@"^Checked \d{4}-\d\d-\d\d \d\d:\d\d:\d\d$", raw.GetCommentRecord(2).Text);

			raw = Translate(new OperationChangeComment { Comment = "Only this", RemoveOriginalComments = true });
			Assert.Equal(1, raw.CountComment);
			Assert.Equal("Only this", raw.GetCommentRecord(0).Text);

			raw = Translate(new OperationChangeComment { RemoveOriginalComments = true });
			// Removing the originals without a new comment text leaves no comments at all.
			Assert.Equal(0, raw.CountComment);
		}

		[Fact]
		public void ChangeDataSupplierRecordWritesTheFourLines()
		{
			ISO71682ERAW raw = Translate(new OperationChangeDataSupplierRecord { NameOfTheInstitution = "SHMU", Address1OfTheInstitution = "Jeseniova 17",
				Address2OfTheInstitution = "833 15 Bratislava", CountryOfTheInstitution = "Slovakia" });
			DataSupplierRecord supplier = raw.IdentificationGroup.DataSupplierRecord;
			Assert.Equal("SHMU|Jeseniova 17|833 15 Bratislava|Slovakia", string.Join("|", supplier.NameOfTheInstitution, supplier.AddressOftheInstitution1,
				supplier.AddressOftheInstitution2, supplier.CountryOfTheInstitution));
		}
	}
}
