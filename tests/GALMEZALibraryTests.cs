/*
 * Exercises the general helpers of GALMEZA.Library, each test on its own. Most call the library
 * directly and check returned values against hand-worked expectations. The example test instead
 * starts GALMEZALibraryExample.exe under mono and searches its standard output, so its assertions
 * depend on the exact wording that program prints.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using GALMEZA.Library;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The jobs of GALMEZA.Library. Whatever reads Assembly.GetEntryAssembly() (assembly info, the
	/// registry key, RecentStack.Save/Load) runs in GALMEZALibraryExample.exe, because in the xunit test
	/// domain the entry assembly is null.
	/// </summary>
	public class GALMEZALibraryTests
	{
		[Fact]
		public void CommandLine_ReadsItemsCaseInsensitive_ReportsExtraAndMissing()
		{
			// Six arguments give a Count of 5 because '/h' and '/H' are one item when case is
			// ignored.
			CCommandLine cmd = new CCommandLine(new[] { "/p:a.itp", @"/S:C:\data\*.iso", "/h", "/x:1", "/q", "/H" });
			// The value keeps its drive colon, so only the first ':' separates the key from the
			// value.
			Assert.Equal(@"C:\data\*.iso", cmd.ParameterValue("/s"));
			Assert.True(cmd.IsExistSwitch("/h"));
			Assert.Equal(5, cmd.Count);
			// Only /x is outside the allowed list, and it is reported upper-cased. Allowed names
			// that are absent, such as /t, are not reported.
			Assert.Equal(new[] { "/X" }, cmd.ExtraParameters(new[] { "/p", "/s", "/t" }));
			Assert.Equal(new[] { "/Q" }, cmd.ExtraSwitches(new[] { "/h", "/?" }));
			Assert.False(cmd.IsExistParameter("/t"));
			Assert.Equal("-", cmd.ParameterValue("/t", "-"));
			// With true as the second argument, '/S' no longer matches '/s' and is reported as
			// extra.
			Assert.Equal(new[] { "/S" }, new CCommandLine(new[] { "/S:x" }, true).ExtraParameters(new[] { "/s" }));
		}

		[Fact]
		public void Timer_StartWakesOnceForPlannedMinuteOfThisHour_ThenOnlyChecks()
		{
			CMinutesSynchroTimer timer = new CMinutesSynchroTimer(null, 50, "0");
			int wakeUps = 0, checks = 0;
			DateTime woken = DateTime.MinValue;
			timer.OnWakeUp += (s, e, t) => { wakeUps++; woken = t; };
			// Interlocked is used because checks may be raised on a thread other than the test's.
			timer.OnCheckingTime += (s, e) => Interlocked.Increment(ref checks);
			// Start wakes the timer once for minute 0 of the current hour even though that minute
			// has passed. The later ticks of the 500 ms sleep only raise OnCheckingTime.
			timer.Start();
			Thread.Sleep(500);
			timer.Stop();
			Assert.Equal(1, wakeUps);
			// The wake-up time is the planned minute of this hour; for example, at 14:37 it is
			// 14:00.
			Assert.Equal(DateTime.Now.Date.AddHours(DateTime.Now.Hour), woken);
			Assert.True(checks > 2);

			timer = new CMinutesSynchroTimer(null, 50, "0");
			// OnWakeUp is raised inside Start, so stopping there leaves the timer disabled by the
			// time Start returns.
			timer.OnWakeUp += (s, e, t) => timer.Stop();
			timer.Start();
			Assert.False(timer.Enabled);
		}

		[Fact]
		public void Timer_NextTimeIsNearestPlannedMinute_RollsIntoNextHour()
		{
			CMinutesSynchroTimer timer = new CMinutesSynchroTimer();
			// A timer with no plan reports DateTime.MaxValue as its next time.
			Assert.Equal(DateTime.MaxValue, timer.NextTime);
			DateTime now = DateTime.Now, hour = now.Date.AddHours(now.Hour);
			// These are the minutes two ahead and one behind the current one, wrapped to 0–59. At
			// 14:58, ahead is 0 and behind is 57.
			int ahead = (now.Minute + 2) % 60, behind = (now.Minute + 59) % 60;
			// The '/75' and 'x' parts must not stop the valid minutes from being read. The nearest
			// future minute, two ahead, wins.
			timer.TimePlan = string.Format("{0}; {1}/75; x", ahead, behind);
			// The expected value adds the unwrapped minute, so a wrap is covered too. At 14:58,
			// 14:00 plus 60 minutes gives 15:00, which equals minute 0 of the next hour.
			Assert.Equal(hour.AddMinutes(now.Minute + 2), timer.NextTime);
			timer.TimePlan = behind.ToString();
			// With only the minute just passed planned, the next time rolls into the next hour. At
			// 14:37 the plan '36' gives 14:00 plus 96 minutes, which is 15:36.
			Assert.Equal(hour.AddMinutes(now.Minute + 59), timer.NextTime);
			timer.TimePlan = "40; 01/30; 30";
			// Both ';' and '/' separate minutes. Leading zeros and repeats are dropped, and the
			// plan is written back sorted.
			Assert.Equal("1;30;40", timer.TimePlan);
		}

		[Fact]
		public void IdentFormater_PadsFieldAndRounds_RejectsBadFormat()
		{
			// '{0:8:2}' means width 8 with 2 decimals, and a lone number is a width only. ':0'
			// rounds 7.6 to 8. Strings are not padded, and null gives nothing.
			Assert.Equal("[    3.14][   42][    8][abc][]", string.Format(IdentFormater.InvariantFormater, "[{0:8:2}][{1:5}][{2:5:0}][{3}][{4}]", Math.PI, 42, 7.6, "abc", null));
			// The globalization formater takes its decimal separator from the given number format,
			// here a comma.
			Assert.Equal("3,5", string.Format(IdentFormater.GetGlobalizationFormater(new CultureInfo("cs-CZ").NumberFormat), "{0:1:1}", 3.5));
			// A decimals part that is not a number throws FormatException.
			Assert.Throws<FormatException>(() => string.Format(IdentFormater.InvariantFormater, "{0:8:x}", 1.0));
		}

		[Fact]
		public void Example_AssemblyInfoHelpPathRegistryAndRecentStack()
		{
			string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GALMEZALibraryExample.exe");
			// MONO_IOMAP=all lets the example's backslash paths resolve under mono. The /bad
			// parameter is there so the unknown-argument report has something to list.
			ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" /p:x.itp /bad:1");
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			psi.StandardOutputEncoding = Encoding.UTF8;
			psi.EnvironmentVariables["MONO_IOMAP"] = "all";
			string output;
			using (Process p = Process.Start(psi))
			{
				output = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				Assert.Equal(0, p.ExitCode);
			}
			Assert.Contains("unknown parameters: [/BAD], unknown switches: []", output);
			Assert.Contains("title 'GALMEZA.Library example', name 'GALMEZALibraryExample', version 1.0.0.0", output);
			Assert.Contains("company 'GALMEZA', product 'GALMEZA Library Example', Copyright", output);
			// The help file path is the executable's folder joined with the chm name by a
			// backslash.
			Assert.Contains(Path.GetDirectoryName(exe) + @"\GALMEZALibraryExample.chm", output);
			// The output is lower-cased so the casing of the registry key path does not matter.
			Assert.Contains(@"\galmeza\debug\1.0.x.x)", output.ToLowerInvariant());
			Assert.Contains("loaded: 'Server=db;Database=iso', user 'operator', password 'Heslo 123', stored as '", output);
			// The stored form must differ from the plain text.
			Assert.DoesNotContain("stored as 'Heslo 123'", output);
			// A stack saved and loaded back keeps its order.
			Assert.Contains("saved [d.itp, a.itp, c.itp], loaded [d.itp, a.itp, c.itp]", output);
		}

		[Fact]
		public void Drawing_PaletteRunsStartToEnd_IconKeepsAspectRatio()
		{
			Color[] palette = MyDrawing.GetColorPalete(Color.Black, Color.FromArgb(255, 0, 100), 3);
			// The middle colour is the halfway point, rounded: 255/2 becomes 0x80 and 100/2
			// becomes 0x32.
			Assert.Equal(new[] { 0xFF000000, 0xFF800032, 0xFFFF0064 }, palette.Select(c => (uint)c.ToArgb()));
			Assert.Equal(Color.Red.ToArgb(), MyDrawing.GetColor(Color.Red, Color.Blue, 1, 0).ToArgb());
			Bitmap wide = new Bitmap(64, 16);
			using (Graphics g = Graphics.FromImage(wide))
				g.Clear(Color.Red);
			// The 64×16 image fits a 32×32 icon at its 4:1 ratio, as a 32×8 strip across the
			// middle rows. Row 4 stays transparent, while the centre is red.
			Bitmap icon = MyDrawing.MakeIcon(wide, 32, true).ToBitmap();
			Assert.Equal(new Size(32, 32), icon.Size);
			Assert.Equal(0, icon.GetPixel(16, 4).A);
			Assert.Equal(Color.Red.ToArgb(), icon.GetPixel(16, 16).ToArgb());
		}

		[Fact]
		public void StringHelpers_ShortenPath_ExceptionMessages_ConfirmCodes()
		{
			// Middle folders become '…' one by one until the path fits. Replacing two still leaves
			// 35 characters, so all three go, giving 23 characters.
			Assert.Equal(@"C:\Data\…\…\…\praha.iso", MyOther.ReduceLengthOfFileName(@"C:\Data\Measurements\2024\Station Praha\praha.iso", 30));
			// When the file name alone is too long, it is cut from the left so the ellipsis plus
			// the kept tail fit in six characters.
			Assert.Equal("…a.iso", MyOther.ReduceLengthOfFileName(@"C:\x\long_name_praha.iso", 6));
			Assert.Equal(@"C:\a\b", MyOther.RemoveExt(@"C:\a\b.iso"));
			// Messages run from outer to inner exception, each on its own line after '- '.
			Assert.Equal("- outer\n- inner", MyOther.ExceptionMessages(new Exception("outer", new IOException("inner"))));
			// Among the flags after -1, the first true one is at zero-based index 1. The later
			// true is ignored.
			Assert.Equal(1, MyOther.WhoIsTrue(-1, false, true, true));
			Assert.Matches("^[AX123]{5}$", MyOther.GetConfirmCodeSimple());
			Assert.Matches("^[0-9]{8}$", MyOther.GetConfirmCode(8, MyOther.ConfirmCodeTypeEnum.Numeric));
		}

		[Fact]
		public void Encoding_ReplacesCzechAndSlovakLetters_OthersBecomeQuestionMark()
		{
			ASCIIEncodingNoCZ nocz = ASCIIEncodingNoCZ.ASCIINoCZ;
			Assert.Equal("Zlutoucky kun upel dabelske ody", nocz.GetString("Žluťoučký kůň úpěl ďábelské ódy"));
			// A character with no mapping, such as the euro sign, becomes '?'.
			Assert.Equal("Lubovna, Stola, Lan, Ad, RISE ?", nocz.GetString("Ľubovňa, Štôla, Ĺan, Äd, ŘÍŠE €"));
			string file = Path.GetTempFileName();
			File.WriteAllText(file, "Řeřicha Ďábel", nocz);
			// Writing through the encoding produces plain ASCII bytes.
			Assert.Equal("Rericha Dabel", File.ReadAllText(file, Encoding.ASCII));
			File.Delete(file);
			char[] chars = "Řeka".ToCharArray();
			nocz.GetBytes(chars, 0, chars.Length, new byte[4], 0);
			// GetBytes must leave the caller's char array unchanged.
			Assert.Equal("Řeka", new string(chars));
		}

		[Fact]
		public void Xml_AttributesRoundTripThroughFile_KeywordsSeparatorsDefaults()
		{
			XmlDocument doc = new XmlDocument();
			XmlNode node = doc.AppendChild(doc.CreateElement("Operation"));
			MyXml.SetAttribute(node, "min", int.MinValue);
			MyXml.SetAttribute(node, "max", double.MaxValue);
			MyXml.SetAttribute(node, "codes", new[] { "a;b", "c" });
			MyXml.SetAttribute(node, "values", "1.5;;-2");
			MyXml.SetAttribute(node, "color", Color.FromArgb(10, 20, 30));
			MyXml.SetAttribute(node, "day", DayOfWeek.Friday);
			MyXml.SetAttribute(node, "when", new DateTime(2024, 3, 1, 12, 30, 0));
			MyXml.SetAttribute(node, "flag", true);
			// Extreme values are written as keyword names rather than digits.
			Assert.Equal("MaxValue", node.Attributes["max"].Value);
			string file = Path.GetTempFileName();
			doc.Save(file);
			doc = new XmlDocument();
			doc.Load(file);
			File.Delete(file);
			node = doc.DocumentElement;
			Assert.Equal(int.MinValue, MyXml.GetAttribute(node, "min", 0));
			Assert.Equal(double.MaxValue, MyXml.GetAttribute(node, "max", 0.0));
			// An item containing ';' survives the round trip as one item.
			Assert.Equal(new[] { "a;b", "c" }, MyXml.GetAttribute(node, "codes", new string[0]));
			// The empty item between ';;' is skipped when the text is read as doubles.
			Assert.Equal(new[] { 1.5, -2 }, MyXml.GetAttribute(node, "values", new double[0]));
			Assert.Equal(Color.FromArgb(10, 20, 30), MyXml.GetAttribute(node, "color", Color.Empty));
			Assert.Equal(DayOfWeek.Friday, MyXml.GetAttribute(node, "day", DayOfWeek.Monday));
			Assert.Equal(new DateTime(2024, 3, 1, 12, 30, 0), MyXml.GetAttribute(node, "when", DateTime.MinValue));
			Assert.True(MyXml.GetAttribute(node, "flag", false));
			// A missing attribute returns the given default.
			Assert.Equal(7, MyXml.GetAttribute(node, "missing", 7));
		}

		[Fact]
		public void RecentStack_MovesRepeatedToFront_DropsOldest()
		{
			RecentStack recent = new RecentStack(3);
			foreach (string s in new[] { "a", "b", "c", "a", "d" })
				recent.Add(s);
			// Adding 'a' again moves it to the front instead of duplicating it. 'd' then pushes
			// out the oldest item, 'b'.
			Assert.Equal(new[] { "d", "a", "c" }, recent.Cast<string>());
			recent.MaxCount = 2;
			// Lowering MaxCount trims from the oldest end.
			Assert.Equal(new[] { "d", "a" }, recent.Cast<string>());
		}

		[Fact]
		public void SimpleCrypto_DesRoundTrip_WrongKeyOrBadInputGivesEmpty()
		{
			string crypted = SimpleCrypto.String2Des("key", "Tajné heslo");
			Assert.Equal("Tajné heslo", SimpleCrypto.Des2String("key", crypted));
			// A key that differs only in case fails, and so does input that is not Base64. Both
			// give an empty string rather than an exception.
			Assert.Equal(string.Empty, SimpleCrypto.Des2String("Key", crypted));
			Assert.Equal(string.Empty, SimpleCrypto.Des2String("key", "no base64!"));
			// The SHA1 digest is returned as 40 upper-case hex digits.
			Assert.Equal("9F04F41A848514162050E3D68C1A7ABB441DC2B5", SimpleCrypto.String2SHA1HEX("abc"));
		}
	}
}
