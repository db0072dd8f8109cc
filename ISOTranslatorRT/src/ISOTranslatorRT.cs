/*
 * Runs a console translation job: it checks the command-line arguments, loads the files that match
 * a source wildcard into an ISO71682ETranslator project, applies optional target path, prefix and
 * suffix overrides to the project's last save operation, then runs the project and prints progress
 * and totals. Main checks in a fixed order, each with its own exit code: unknown names (3), help
 * (1), web (5), missing obligatory parameters (4), no save operation (6), exception (2), otherwise
 * 0. Per-file console output comes from the FileCollection status-change event, which is
 * subscribed just before Operate runs.
 */
using System;
using System.IO;
using GALMEZA.Library;
using GALMEZA.ISO71682ETranslator;

namespace ISOTranslatorRT
{
	class ISOTranslatorRT
	{
		private const string parProject = "/p";
		private const string parSource = "/s";
		private const string parTargetPath = "/t";
		private const string parTargetPrefix = "/tp";
		private const string parTargetSuffix = "/ts";
		private const string parWeb = "/web";
		private const string parHelp = "/h";
		private const string parHelp2 = "/?";

		/// <summary>
		/// Any parameter on the command line that is not in this list, and any switch not in
		/// parAllSwitches, makes ShowInvalidCommandLine report an error.
		/// </summary>
		private static readonly string[] parAllParameters = { parProject, parSource, parTargetPath, parTargetPrefix, parTargetSuffix };
		/// <summary>
		/// Main checks these only after the help and web switches, so "/h" alone shows help instead
		/// of reporting that /p and /s are missing.
		/// </summary>
		private static readonly string[] parObligatoryParameters = { parProject, parSource };
		private static readonly string[] parAllSwitches = { parWeb, parHelp, parHelp2 };

		[STAThread]
		static void Main(string[] args)
		{
			Console.WriteLine("\n{0} (ver. {1})", MyAssembly.GetAssemblyTitle(), MyAssembly.GetAssemblyVersion());
			Console.WriteLine("-".PadRight(78, '-'));
			Console.WriteLine(MyAssembly.GetAssemblyCopyright());

			CCommandLine commandLine = new CCommandLine(args);
			// Unknown names are checked before any switch, so "/h /x" ends with exit code 3 and
			// the help text is not shown.
			if (ShowInvalidCommandLine(commandLine, parAllParameters, parAllSwitches))
			{
				Environment.ExitCode = 3;
			}
			else
			{
				if (commandLine.IsExistSwitch(parHelp) || commandLine.IsExistSwitch(parHelp2))
				{
					ShowCommandLineParametersHelp();
					Environment.ExitCode = 1;
				}
				else
				{
					if (commandLine.IsExistSwitch(parWeb))
					{
						MyAssembly.ShowAppInfoOnWEB();
						Environment.ExitCode = 5;
					}
					else
					{
						if (ShowMissingCommandLine(commandLine, parObligatoryParameters))
						{
							ShowCommandLineParametersHelp();
							Environment.ExitCode = 4;
						}
						else
						{
							try
							{
								ISO71682ETranslator project = new ISO71682ETranslator();

								string projectName = commandLine.ParameterValue(parProject);
								string source = commandLine.ParameterValue(parSource);

								// The file list is built before the project file is loaded, so the
								// file count printed below does not depend on the project.
								LoadFileColl(project, source);
								Console.WriteLine("");
								Console.WriteLine("Nastavení programu");
								Console.WriteLine(" projekt .......... \"{0}\"", projectName);
								Console.WriteLine("");

								Console.WriteLine("Nastavení zdroje");
								Console.WriteLine(" cesta ............ \"{0}\"", source);
								Console.WriteLine(" počet souborů .... {0}", project.FileCollection.Count);
								Console.WriteLine("");

								// načtení a nastavení projektu
								project.OperationCollection.Load(projectName);

								Console.WriteLine("Nastavení cíle");

								// The save operation is read only after Load, so the command-line
								// overrides replace values the project file set. If there is no
								// save operation, nothing is processed and the exit code is 6.
								OperationSave operation = project.OperationCollection.GetLastOperationSave();
								if (operation == null)
								{
									Environment.ExitCode = 6;
									Console.WriteLine(" V projektu není specifikována operace uložení!");
								}
								else
								{
									// default values (project)
									string targetPath = "dle projektu";
									// Each label starts as the project default and changes only
									// when its parameter is present, so the report at the end of
									// this block shows where each value came from.
									string targetPrefix = "dle projektu";
									string targetSuffix = "dle projektu";

									// command line
									if (commandLine.IsExistParameter(parTargetPath))
									{
										operation.TargetPath = commandLine.ParameterValue(parTargetPath);
										targetPath = "dle příkazové řádky";
									}

									if (commandLine.IsExistParameter(parTargetPrefix))
									{
										operation.Prefix = commandLine.ParameterValue(parTargetPrefix);
										targetPrefix = "dle příkazové řádky";
									}

									if (commandLine.IsExistParameter(parTargetSuffix))
									{
										operation.Suffix = commandLine.ParameterValue(parTargetSuffix);
										targetSuffix = "dle příkazové řádky";
									}

									Console.WriteLine(" cesta ............ \"{0}\" ({1})", operation.TargetPath, targetPath);
									Console.WriteLine(" prefix ........... \"{0}\" ({1})", operation.Prefix, targetPrefix);
									Console.WriteLine(" suffix ........... \"{0}\" ({1})", operation.Suffix, targetSuffix);
									Console.WriteLine("");

									Console.WriteLine("Probíhá zpracování souboru:");

									// výstup obrazovky

									project.FileCollection.OnTranslateStatusChanged += new FileCollection.TranslateStatusChangedCallBack(FileCollection_OnTranslateStatusChanged);
									// provedení operací
									project.Operate();

									// The totals are counted from the final item statuses. Items
									// left in TranslateProcess status fall into none of the three
									// counts.
									Console.WriteLine("");
									Console.WriteLine("Zpracování souborů ukončeno.");
									Console.WriteLine(" počet souborů .................. {0}", project.FileCollection.Count);
									Console.WriteLine(" počet zpracovaných souborů ..... {0}", project.FileCollection.GetCountFor(FileItem.TranslateStatusEnum.TranslateSuccess));
									Console.WriteLine(" počet nezpracovaných ........... {0}", project.FileCollection.GetCountFor(FileItem.TranslateStatusEnum.TranslateNone));
									Console.WriteLine(" počet chyb ..................... {0}", project.FileCollection.GetCountFor(FileItem.TranslateStatusEnum.TranslateError));

									// This is set even when some files ended with TranslateError,
									// so per-file failures show only in the printed counts, not in
									// the exit code.
									Environment.ExitCode = 0;
								}
							}
							catch (Exception ex)
							{
								Console.WriteLine("\nProgram ukončen s chybou!");
								Console.WriteLine(" Čas: " + DateTime.Now.ToString());
								Console.WriteLine(" Popis chyby: " + ex.Message);
								// The inner message is printed on its own line without a label,
								// under the outer message.
								if (ex.InnerException != null)
								{
									Console.WriteLine(ex.InnerException.Message);
								}

								Environment.ExitCode = 2;
							}
							finally
							{
								// This runs on every path through the try block, including exit
								// code 6 and exceptions.
								Console.WriteLine("\nProgram ukončen.");
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Načte soubory v adresáři do kolekce souborů.
		/// </summary>
		/// <param name="project">Aplikace.</param>
		/// <param name="source">Zdroj (cesta).</param>
		private static void LoadFileColl(ISO71682ETranslator project, string source)
		{
			// The source is split into a directory and a wildcard pattern; for example
			// "C:\in\*.txt" becomes the path "C:\in" and the pattern "*.txt".
			string path = Path.GetDirectoryName(source);
			string pattern = Path.GetFileName(source);

			// Only the top directory is searched, not its subdirectories. Each match is added to
			// the collection once, in the order GetFiles returns it.
			string[] sourceFiles = Directory.GetFiles(path, pattern);
			foreach (string sourceFile in sourceFiles)
			{
				project.FileCollection.Add(sourceFile);
			}
		}

		/// <summary>
		/// Výstup na konzolu.
		/// </summary>
		private static void FileCollection_OnTranslateStatusChanged(object sender, FileItem item)
		{
			// TranslateProcess writes the source name without a newline, and the outcome status
			// that follows adds " -> ..." and ends the line, so each file takes one console line,
			// for example " "a.txt" -> "b.txt" (ok)". Statuses not listed here print nothing.
			switch (item.TranslateStatus)
			{
				case FileItem.TranslateStatusEnum.TranslateNone:
					Console.Out.WriteLine(" -> ? (neproběhlo)");
					break;

				case FileItem.TranslateStatusEnum.TranslateProcess:
					Console.Out.Write(" \"{0}\"", Path.GetFileName(item.SourceFileName));
					break;

				case FileItem.TranslateStatusEnum.TranslateSuccess:
					Console.Out.WriteLine(" -> \"{0}\" (ok)", Path.GetFileName(item.TargetFileName));
					break;

				case FileItem.TranslateStatusEnum.TranslateError:
					Console.Out.WriteLine(" -> ? (chyba)");
					Console.Out.WriteLine(" " + item.LogString);
					break;
			}
		}

		/// <summary>
		/// Returns true when the command line holds any parameter or switch outside the given
		/// lists. The error header is printed once, followed by one line for unknown parameters and
		/// one for unknown switches, each as a comma-separated list.
		/// </summary>
		internal static bool ShowInvalidCommandLine(CCommandLine commandLine, string[] parAllParameters, string[] parAllSwitches)
		{
			string[] extraParameters = commandLine.ExtraParameters(parAllParameters);
			string[] extraSwitches = commandLine.ExtraSwitches(parAllSwitches);
			bool showLine = false;

			if ((extraParameters.Length > 0) || (extraSwitches.Length > 0))
			{
				Console.WriteLine("\n Chyba: Chybná příkazová řádka.\n");
				showLine = true;
			}

			if (extraParameters.Length > 0)
			{
				Console.WriteLine(" Neexistující parametr: {0}", String.Join(", ", extraParameters));
			}

			if (extraSwitches.Length > 0)
			{
				Console.WriteLine(" Neexistující přepínač: {0}", String.Join(", ", extraSwitches));
			}

			if (showLine)
			{
				Console.WriteLine();
			}

			return showLine;
		}

		/// <summary>
		/// Prints the header at the first missing parameter and then adds every missing name to the
		/// same line. For example, when both are absent it prints " Chybějící parametr(y): /p /s"
		/// and returns true.
		/// </summary>
		internal static bool ShowMissingCommandLine(CCommandLine commandLine, string[] parObligatoryParameters)
		{
			bool showLine = false;

			foreach (string parameter in parObligatoryParameters)
			{
				if (!commandLine.IsExistParameter(parameter))
				{
					if (!showLine)
					{
						Console.WriteLine("\n Chyba: Chybná příkazová řádka.\n");
						showLine = true;
						Console.Write(" Chybějící parametr(y):");
					}

					Console.Write(" {0}", parameter);
				}
			}

			if (showLine)
			{
				Console.WriteLine();
			}

			return showLine;
		}

		private static void ShowCommandLineParametersHelp()
		{
			// The placeholders {0} to {8} take the assembly name and then the eight constants in
			// the order of the arguments.
			Console.WriteLine("\n Použití:\n\n {0} <<{1}:<project> <{2}:<source> [{3}:<target path>]\n  [{4}:<target prefix>] [{5}:<target suffix>]>|<{6}>|<{7}>|<{8}>", MyAssembly.GetAssemblyName(), parProject, parSource, parTargetPath, parTargetPrefix, parTargetSuffix, parWeb, parHelp, parHelp2);
			// {0} receives the assembly name but is not used in this text; only {1} to {5} appear.
			Console.WriteLine("\n Parametry:\n\n  {1}:<project>\tSoubor s projektem.\n  {2}:<source>\tUrčuje jednotku, adresář a soubory, které budou zpracovány.\n  {3}:<target path>\tUrčuje jednotku a adresář, kam budou soubory uloženy.\n  {4}:<target prefix>\tUrčuje prefix zpracovaných souborů.\n  {5}:<target suffix>\tUrčuje suffix zpracovaných souborů.", MyAssembly.GetAssemblyName(), parProject, parSource, parTargetPath, parTargetPrefix, parTargetSuffix);
			Console.WriteLine("\n Přepínače:\n\n  {0} \tInternetová stránka s technickou podporou aplikace.\n  {1} {2}\tNápověda.", parWeb, parHelp, parHelp2);
			// These codes must stay in step with the values Main assigns to Environment.ExitCode.
			Console.WriteLine("\n Návratové kódy:\n\n  0...Bez chyb.\n  1...Vyvolána nápověda.\n  2...Nespecifikovaná chyba.\n  3...Chyba v příkazové řádce.\n  4...Chybějící parametr.\n  5...Vyvolána stránka s technickou podporou aplikace.\n  6...V projektu není specifikována operace uložení.");
			Console.WriteLine();
		}
	}
}
