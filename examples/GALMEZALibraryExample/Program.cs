// Runs each job of GALMEZA.Library once and prints what it gives.
// Start: mono GALMEZALibraryExample.exe [/p:<name>] [/web] ...  (any other item is reported as unknown)
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;
using GALMEZA.Library;

namespace GALMEZALibraryExample
{
	/// <summary>
	/// Supplies the enum value stored and read back in the XML section.
	/// </summary>
	enum Unit { Ppb, Ugm3 }

	static class Program
	{
		static void Main(string[] args)
		{
			Console.WriteLine("== Command line: {0}", string.Join(" ", args));
			CCommandLine cmd = new CCommandLine(args);
			// Missing /p prints "(none)", the default passed to ParameterValue.
			Console.WriteLine("/p = {0}; /web given: {1}", cmd.ParameterValue("/p", "(none)"), cmd.IsExistSwitch("/web"));
			Console.WriteLine("unknown parameters: [{0}], unknown switches: [{1}]",
				string.Join(", ", cmd.ExtraParameters(new[] { "/p" })), string.Join(", ", cmd.ExtraSwitches(new[] { "/web" })));

			Console.WriteLine("\n== Minute-synchronised timer");
			CMinutesSynchroTimer timer = new CMinutesSynchroTimer(null, 200, "40; 0/30; 75; x");
			Console.WriteLine("time plan '{0}', now {1:HH:mm:ss}, next wake-up {2:HH:mm}", timer.TimePlan, DateTime.Now, timer.NextTime);
			// OnCheckingTime only counts. Interlocked.Increment keeps the count right if the timer
			// raises the event on another thread.
			int checks = 0;
			timer.OnStart += (s, t, interval) => Console.WriteLine("started, checking every {0} ms", interval);
			timer.OnWakeUp += (s, e, t) => Console.WriteLine("wake-up for {0:HH:mm}", t);
			timer.OnCheckingTime += (s, e) => Interlocked.Increment(ref checks);
			timer.OnStop += (s, t) => Console.WriteLine("stopped after {0} checks without a wake-up", checks);
			timer.Start();
			// The main thread sleeps one second so the timer can run before Stop. OnStop then
			// prints the count gathered so far.
			Thread.Sleep(1000);
			timer.Stop();

			Console.WriteLine("\n== IdentFormater");
			// string.Format hands everything after the first colon to InvariantFormater, so π is
			// formatted with "8:2" and 42 with "6". The string gets no format.
			Console.WriteLine(string.Format(IdentFormater.InvariantFormater, "[{0:8:2}] [{1:6}] [{2}]", Math.PI, 42, "text"));

			Console.WriteLine("\n== Assembly info");
			Console.WriteLine("title '{0}', name '{1}', version {2}", MyAssembly.GetAssemblyTitle(), MyAssembly.GetAssemblyName(), MyAssembly.GetAssemblyVersion());
			Console.WriteLine("company '{0}', product '{1}', {2}", MyAssembly.GetAssemblyCompany(), MyAssembly.GetAssemblyProduct(), MyAssembly.GetAssemblyCopyright());
			Console.WriteLine("description '{0}', configuration '{1}', {2}", MyAssembly.GetAssemblyDescription(), MyAssembly.GetAssemblyConfiguration(), MyAssembly.GetCurrentProcessPlatform());
			Console.WriteLine("help file {0}", MyAssembly.GetHelpNameSpace());
			if (cmd.IsExistSwitch("/web"))
			{
				Console.WriteLine("opening the support page in the browser");
				MyAssembly.ShowAppInfoOnWEB();
			}

			Console.WriteLine("\n== Colour palette and icon");
			// Asks for 5 colours between red and blue.
			foreach (Color c in MyDrawing.GetColorPalete(Color.Red, Color.Blue, 5))
				Console.Write("#{0:X6} ", c.ToArgb() & 0xFFFFFF);
			Console.WriteLine();
			Icon icon = MyDrawing.MakeIcon(new Bitmap(64, 32), 32, true);
			Icon appIcon = MyAssembly.GetAssemblyIcon(Assembly.GetExecutingAssembly(), "APP.ICO");
			// GetAssemblyIcon may give null, and that case prints "not found" instead of a size.
			Console.WriteLine("icon made from a 64x32 image: {0}; embedded app.ico: {1}", icon.Size, appIcon == null ? "not found" : appIcon.Size.ToString());

			Console.WriteLine("\n== Registry (user key {0})", MyRegistry.UserAppDataRegistry.Name);
			// Stores a connection string, user and password with the save flag on. The ref
			// variables below are then filled by loading them back.
			MyRegistry.SaveConnectionSetting("Server=db;Database=iso", "operator", "Heslo 123", true);
			string connection = null, user = null, password = null;
			bool save = false;
			MyRegistry.LoadConnectionSetting(ref connection, ref user, ref password, ref save);
			Console.WriteLine("loaded: '{0}', user '{1}', password '{2}', stored as '{3}'", connection, user, password,
				MyRegistry.UserAppDataRegistry.OpenSubKey("Connection").GetValue("UserPassword"));

			Console.WriteLine("\n== String helpers and confirm codes");
			// Shortens a long path to the 30-character limit passed in.
			Console.WriteLine(MyOther.ReduceLengthOfFileName(@"C:\Data\Measurements\2024\Station Praha\praha.iso", 30));
			Console.WriteLine("{0} | {1} | {2}", MyOther.RemoveExt(@"C:\a\b.iso"), MyOther.AddBackslash(@"C:\a"), MyOther.WhoIsTrue(-1, false, true, true));
			Console.WriteLine(MyOther.ExceptionMessages(new Exception("outer", new IOException("inner"))));
			Console.WriteLine("codes: {0} {1}", MyOther.GetConfirmCodeSimple(), MyOther.GetConfirmCode(8, MyOther.ConfirmCodeTypeEnum.Alphanumeric));

			Console.WriteLine("\n== ASCII without Czech and Slovak diacritics");
			string text = "Příliš žluťoučký kůň úpěl ďábelské ódy; Ľubovňa, Štôla, Ĺ, Ä; €";
			Console.WriteLine(ASCIIEncodingNoCZ.ASCIINoCZ.GetString(text));
			string file = Path.Combine(Path.GetTempPath(), "GALMEZALibraryExample.txt");
			// The text is written through the custom encoding and read back with plain
			// Encoding.ASCII. Any byte above 127 in the file would therefore appear as '?'.
			File.WriteAllText(file, text, ASCIIEncodingNoCZ.ASCIINoCZ);
			Console.WriteLine("{0} ({1}): {2}", file, ASCIIEncodingNoCZ.ASCIINoCZ.EncodingName, File.ReadAllText(file, Encoding.ASCII));

			Console.WriteLine("\n== XML attributes");
			XmlDocument doc = new XmlDocument();
			XmlNode node = doc.AppendChild(doc.CreateElement("Operation"));
			// Each SetAttribute call stores a different type: int, double array, string array with
			// a ';' inside one item, enum, Color and DateTime.
			MyXml.SetAttribute(node, "max", int.MaxValue);
			MyXml.SetAttribute(node, "values", new double[] { 1.5, -2, 1e-3 });
			MyXml.SetAttribute(node, "codes", new[] { "a;b", "c" });
			MyXml.SetAttribute(node, "unit", Unit.Ugm3);
			MyXml.SetAttribute(node, "color", Color.Red);
			MyXml.SetAttribute(node, "when", new DateTime(2024, 3, 1, 12, 30, 0));
			Console.WriteLine(doc.OuterXml);
			// Each GetAttribute default has the type of the stored value. "missing" was never set,
			// so that call shows what comes back with default 7.
			Console.WriteLine("max {0}; values {1}; codes {2}; unit {3}; color {4}; when {5:yyyy-MM-dd HH:mm}; missing {6}",
				MyXml.GetAttribute(node, "max", 0), string.Join("|", MyXml.GetAttribute(node, "values", new double[0])),
				string.Join("|", MyXml.GetAttribute(node, "codes", new string[0])), MyXml.GetAttribute(node, "unit", Unit.Ppb),
				MyXml.GetAttribute(node, "color", Color.Empty), MyXml.GetAttribute(node, "when", DateTime.MinValue), MyXml.GetAttribute(node, "missing", 7));

			Console.WriteLine("\n== RecentStack");
			// Five names, a.itp twice, are added to a RecentStack built with 3. Save, then Load
			// into a fresh instance made the same way, shows what survives the round trip.
			RecentStack recent = new RecentStack(3);
			foreach (string s in new[] { "a.itp", "b.itp", "c.itp", "a.itp", "d.itp" })
				recent.Add(s);
			recent.Save();
			RecentStack loaded = new RecentStack(3);
			loaded.Load();
			Console.WriteLine("saved [{0}], loaded [{1}]", string.Join(", ", Items(recent)), string.Join(", ", Items(loaded)));

			Console.WriteLine("\n== SimpleCrypto");
			string crypted = SimpleCrypto.String2Des("key", "Tajné heslo");
			// The text is decrypted once with the same key and once with a key differing only in
			// the case of one letter.
			Console.WriteLine("DES '{0}': right key '{1}', wrong key '{2}'", crypted, SimpleCrypto.Des2String("key", crypted), SimpleCrypto.Des2String("Key", crypted));
			Console.WriteLine("SHA1 {0} / {1}", SimpleCrypto.String2SHA1("abc"), SimpleCrypto.String2SHA1HEX("abc"));
		}

		/// <summary>
		/// Copies the stack into an array through Count and the indexer, so string.Join can print
		/// it.
		/// </summary>
		static string[] Items(RecentStack stack)
		{
			string[] items = new string[stack.Count];
			for (int i = 0; i < items.Length; i++)
				items[i] = stack[i];
			return items;
		}
	}
}
