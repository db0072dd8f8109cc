/*
 * Runs ISOTranslatorRT.exe under mono in a new process, the way its users start it. Each test
 * works on copies of the sample files in its own temporary folder and uses a project file written
 * by OperationCollection. The tests check the exit code, the printed summary and, where files are
 * translated, their contents.
 */
using System;
using System.Diagnostics;
using System.IO;
using GALMEZA.ISO71682ERAW;
using GALMEZA.ISO71682ETranslator;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Runs ISOTranslatorRT.exe as its users do, in a new Mono process.
	/// </summary>
	public class ISOTranslatorRTTests
	{
		internal static string NewFolderWithData()
		{
			// A new folder per test keeps runs from sharing input or output files.
			string dir = Path.Combine(Path.GetTempPath(), "isort_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			foreach (string name in new[] { "a.iso", "b.iso" })
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name), Path.Combine(dir, name));
			return dir;
		}

		internal static int Run(out string output, params string[] args)
		{
			string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ISOTranslatorRT.exe");
			// Arguments are joined with spaces and not quoted, so a value containing a space would
			// split into two arguments.
			ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args));
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			psi.EnvironmentVariables["MONO_IOMAP"] = "all";
			using (Process p = Process.Start(psi))
			{
				output = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				return p.ExitCode;
			}
		}

		internal static string SaveProject(string dir, params OperationItem[] items)
		{
			OperationCollection coll = new OperationCollection();
			foreach (OperationItem item in items)
				coll.Add(item);
			string project = Path.Combine(dir, "project.itp");
			coll.Save(project);
			return project;
		}

		[Fact]
		public void TranslatesEveryFileOfTheFolder()
		{
			string dir = NewFolderWithData();
			OperationSave save = new OperationSave();
			save.Prefix = "x_";
			// The chain opens each file, renames site CZ001 to CZ009, and saves with the prefix
			// 'x_'.
			string project = SaveProject(dir, new OperationOpen(), new OperationChangeSiteCode { OldSiteCode = "CZ001", NewSiteCode = "CZ009" }, save);
			string outDir = Path.Combine(dir, "out");
			Directory.CreateDirectory(outDir);

			string output;
			// /s is the source mask, /t the target folder and /ts a suffix before the extension,
			// so a.iso becomes x_a_v2.iso.
			Assert.Equal(0, Run(out output, "/p:" + project, "/s:" + dir + "/*.iso", "/t:" + outDir, "/ts:_v2"));
			Assert.Contains("počet zpracovaných souborů ..... 2", output);
			foreach (string name in new[] { "x_a_v2.iso", "x_b_v2.iso" })
			{
				ISO71682ERAW raw = new ISO71682ERAW();
				raw.Load(Path.Combine(outDir, name));
				Assert.Equal(2, raw.DescriptionGroup.GetSiteRecordCollForSiteCode("CZ009").Count);
				Assert.Equal(2, raw.DataGroup.GetDataBlockCollForSiteCode("CZ009").Count);
				// No CZ001 data block remains, so every one was renamed.
				Assert.Empty(raw.DataGroup.GetDataBlockCollForSiteCode("CZ001"));
			}
		}

		[Fact]
		public void FailedFileIsReportedAndTheRunGoesOn()
		{
			string dir = NewFolderWithData();
			// A third file that cannot be read is counted as an error while the other two are
			// still processed, and the exit code stays 0.
			File.WriteAllText(Path.Combine(dir, "c.iso"), "broken\n");
			string project = SaveProject(dir, new OperationOpen(), new OperationSave { Prefix = "x_" });
			string output;
			Assert.Equal(0, Run(out output, "/p:" + project, "/s:" + dir + "/*.iso"));
			Assert.Contains("počet zpracovaných souborů ..... 2", output);
			Assert.Contains("počet chyb ..................... 1", output);
			Assert.Contains("Bad data in line", output);
		}

		/// <summary>
		/// Expected exit codes are 1 for help and 3 for an unknown parameter or switch, even beside
		/// /h. They are 4 when /s is missing, 5 for /web, and 2 when the project and source are
		/// missing.
		/// </summary>
		[Theory]
		[InlineData(1, "/h")]
		[InlineData(1, "/?")]
		[InlineData(3, "/x:1")]
		[InlineData(3, "/h /zz")]
		[InlineData(4, "/p:project.itp")]
		[InlineData(5, "/web")]
		[InlineData(2, "/p:missing.itp /s:missing/*.iso")]
		public void CommandLineGivesItsExitCode(int exitCode, string args)
		{
			string output;
			Assert.Equal(exitCode, Run(out output, args));
			if (exitCode == 4)
				Assert.Contains("Chybějící parametr(y): /s", output);
		}

		[Fact]
		public void ProjectWithoutSaveEndsWithSix()
		{
			string dir = NewFolderWithData();
			string project = SaveProject(dir, new OperationOpen());
			string output;
			// A project with no save operation ends with 6 and writes no output file.
			Assert.Equal(6, Run(out output, "/p:" + project, "/s:" + dir + "/*.iso"));
			Assert.False(File.Exists(Path.Combine(dir, "x_a.iso")));
		}
	}
}
