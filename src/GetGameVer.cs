using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using System.Media;
using System.Runtime.InteropServices;

namespace SierraVersionTool
{
    /// <summary>
    /// All state is static and shared between the methods, so call order matters: GetVersionFile
    /// sets infFile and verFilePath, which the other readers use. gamePath, dos and win are copied
    /// from MainFrm once, when the class is first used.
    /// </summary>
    class GetGameVer
    {
        #region Initialize variables

        /// <summary>
        /// The Parse methods read game.Title, so game must be assigned before they run.
        /// </summary>
        public static Game game = default(Game);
		public static string gamePath = MainFrm.gamePath;
		public static string dos = MainFrm.dos;
        public static string platform = String.Empty;
        public static string win = MainFrm.win;
        public static string qaFile = String.Empty;
        public static string versionFileContents = String.Empty;
        public static string gameVERSIONFile = String.Empty;
        public static string gameVERSION = String.Empty;
        public static string verFilePath = String.Empty;
        public static string readmeFilePath = String.Empty;
        public static string infFilePath = String.Empty;
        public static string infFile = String.Empty;
        public static string date = string.Empty;

        /// <summary>
        /// ParseVerFile counts every processed line here and never resets it.
        /// </summary>
        public static int LastLineNumber = 0;
        /// <summary>
        /// ParseREADMEFile stops after seven lines and does not reset this, so a later call
        /// continues from the earlier count.
        /// </summary>
        public static int linesToRead = 0;

        public static string releaseVersion = String.Empty;
		public static string getVerNotes = String.Empty;

        #endregion


        /// <summary>
        /// Scans gamePath for .qa files and the setup .inf file, then reads a file named VERSION
        /// from directory and joins its lines with " | " into gameVERSION, replacing what it held.
        /// Lines "1.000" and an empty one give "1.000 |  |". Without a VERSION file in directory,
        /// gameVERSION is left unchanged.
        /// </summary>
        public static void GetVersionFile(string directory)
        {
            string outputContents = string.Empty; // Stores output from reading out contents of version related file

            if (Directory.Exists(gamePath))
            {

                // Directory.GetFiles promises no order, so with several .qa files it is not fixed
                // which one wins.
                foreach (string file in Directory.GetFiles(gamePath, "*.qa"))
                {
                    qaFile = file;
                    verFilePath = qaFile;
				}

                // Runs after the .qa search, so a setup .inf file takes over verFilePath.
                foreach (string file in Directory.GetFiles(gamePath, "Sierra.inf"))
                {
                    infFile = file;
                    verFilePath = infFile;
                }

                if (File.Exists(directory + "\\VERSION"))
                {
                    gameVERSIONFile = directory + "\\VERSION"; // If found, set VERSION file path
                    verFilePath = gameVERSIONFile;

					if (File.Exists(gameVERSIONFile))
					{
						using (FileStream fs = File.OpenRead(gameVERSIONFile))
						{
							using (StreamReader reader = new StreamReader(fs))
							{
								string line = string.Empty;
								while ((line = reader.ReadLine()) != null)
								{
									if (!string.IsNullOrEmpty(line))
									{
										line = line.Trim();
									}
									outputContents = outputContents + line + " | ";
								}
							}
						}

						outputContents = outputContents.Trim();
						// Replaces whatever gameVERSION held before.
						gameVERSION = outputContents;

						SubmissionFrm.verFilePath = gameVERSIONFile;
						return;
					}
	                else if (File.Exists(qaFile))
	                {
						string line = string.Empty;
						using (FileStream fs = File.OpenRead(qaFile))
						{
							using (StreamReader reader = new StreamReader(fs))
							{
								while ((line = reader.ReadLine()) != null)
								{
									if (!string.IsNullOrEmpty(line))
									{
										line = line.Trim();
									}
									outputContents = outputContents + line + " | ";
								}
							}
						}

						outputContents = outputContents.Trim();
						gameVERSION = outputContents;
						SubmissionFrm.verFilePath = qaFile;
						return;
					}
	                else
	                {
	                    gameVERSION = null;
						return;
	                }
				}
            }
            else
            {
				MessageBox.Show("Game path not found", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
        }

        /// <summary>
        /// Picks one source in this order: VERSION, VERSION.TXT, the setup .inf file, then the .qa
        /// file. infFile is only set by GetVersionFile, so the .inf source is used only after that
        /// has run.
        /// </summary>
        public static void GetGameVersion()
        {
            // Cleared so text from an earlier call is not carried over; gameVERSION is not cleared
            // here.
            versionFileContents = null;

            if (Directory.Exists(gamePath))
            {
                // If neither file exists, gameVERSIONFile keeps whatever an earlier call left in
                // it, and that file is read below.
                if (File.Exists(gamePath + "\\VERSION"))
                {
                    gameVERSIONFile = gamePath + "\\VERSION";
                }

                else if ((File.Exists(gamePath + "\\VERSION.TXT")) && ((File.ReadLines(gamePath + "\\VERSION.TXT").FirstOrDefault() ?? string.Empty).Contains("Sierra Version Tool Results") == false))
                {
					// VERSION.TXT is used only when its first line lacks the "Sierra Version Tool
					// Results" header, so a results file with that header is never taken as
					// version data.
					gameVERSIONFile = gamePath + "\\VERSION.TXT";
				}
            }

            string line = null; // Stores a line from reading a file

            string value = null; // Stores a value such as version from reading version or .qa file

            string[] qaFiles = null; // Stores a game .qa file

            if (Directory.Exists(gamePath))
            {
                // With several .qa files the last one returned wins; with none, qaFile keeps its
                // earlier value.
                qaFiles = Directory.GetFiles(gamePath, "*.qa");

                if (qaFiles.Length > 0) // Looks if a game .qa file exists
                {
                    foreach (string file in qaFiles)
                    {
                        qaFile = file;
                    }
                }

                if (File.Exists(qaFile))
                {
                    verFilePath = qaFile;
                }
            }

            if (Directory.Exists(gamePath))
            {
                if (File.Exists(gameVERSIONFile))
                {
                    versionFileContents = null;

                    using (FileStream fs = File.OpenRead(gameVERSIONFile))
                    {
                        using (StreamReader reader = new StreamReader(fs))
                        {
							string lineContents = String.Empty;

							while ((line = reader.ReadLine()) != null)
							{
								lineContents = line;

								// Lines holding "/", "INT" and the substitute character together
								// are dropped entirely, from both the version and the collected
								// text.
								if ((line.Contains("/") && line.Contains("INT") && line.Contains('\u001A')) == false)
								{
									// Replace is case-sensitive: "VERSION = 1.000" becomes "
									// 1.000" and then "1.000", while "Version 1.0" keeps its
									// letters and is not taken as a version.
									line = line.Replace("VERSION", string.Empty);
									line = line.Replace("number", string.Empty);
									line = line.Replace("=", string.Empty);

									// A line counts as a version only if no letter is left and it
									// ends in a digit once dots are removed; the last such line
									// wins. A leading "v", as in "v1.000", fails the letter test.
									if (!Regex.IsMatch(line, "[A-Z]", RegexOptions.IgnoreCase) && Regex.IsMatch(line.Replace(".", ""), "[0-9]+$"))
									{
										if (!string.IsNullOrEmpty(line))
										{
											line = line.Trim(); // Trim white space beginning and end of version
										}
										value = line; // Set version to value as it is the end result (v1.000, etc)
									}

									// The unaltered line is collected, not the stripped version
									// value.
									versionFileContents = versionFileContents + lineContents + Environment.NewLine; // Attach line contents from VERSION file in GAME Folder to new string along with new line
								}
							}
						}
                    }

					// gameVERSION receives the whole collected text, not the single value parsed
					// above, and stays unchanged when no line was kept.
					if (versionFileContents != null)
					{
						// Replace substitute characters in VERSION file contents. Even with encoding set, SIERRAHELP96, we can't read the txt file right. We can cleanly read if we read everything from beginning minus these characters at start which only one version appears with
						gameVERSION = versionFileContents.Replace("\u001A", "");
					}

					verFilePath = gameVERSIONFile;
				}

                else if (File.Exists(infFile))
                {
                    using (FileStream fs = File.OpenRead(infFile))
                    {
                        using (StreamReader reader = new StreamReader(fs))
                        {
                            while ((line = reader.ReadLine()) != null)
                            {
                                // Only lines starting exactly with "Version =" match, case and
                                // spacing included, so "Version=1.0" is missed; the last match
                                // wins.
                                if (!string.IsNullOrEmpty(line) && line.StartsWith("Version ="))
                                {
                                    line = line.Replace("Version =", string.Empty);
                                    line = line.Trim();
                                    value = line; // Set version to value as it is the end result (v1.000, etc)
                                }
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(value))
                    {
                        value = value.Trim();
                    }

                    // Replaces gameVERSION, and sets it to null when no line matched.
                    gameVERSION = value;

                    verFilePath = infFile;

                    SubmissionFrm.verFilePath = infFile;
                }

                else if (File.Exists(qaFile))
                {
                    using (FileStream fs = File.OpenRead(qaFile))
                    {
                        using (StreamReader reader = new StreamReader(fs))
                        {
                            line = String.Empty;

                            /* Need to make two QA reading statements as game .qa type is different
                             * compared to other games .qa */

                            /* Reads KQ5 .qa file type */
                            while ((line = reader.ReadLine()) != null)
                            {
                                if (string.IsNullOrEmpty(line))
                                {
                                    continue;
                                }

                                versionFileContents = versionFileContents + line + System.Environment.NewLine;

                                var compareToUpperVer = line.ToUpper();

                                if ((compareToUpperVer.Contains("/") && compareToUpperVer.Contains("INT")) == false)
                                {
                                    compareToUpperVer = compareToUpperVer.Replace("VERSION", "");

                                    if (!Regex.IsMatch(compareToUpperVer, "[A-Z]", RegexOptions.IgnoreCase) && Regex.IsMatch(compareToUpperVer.Replace(".", ""), "[0-9]+$"))
                                    {
                                        if (!string.IsNullOrEmpty(compareToUpperVer))
                                        {
                                            compareToUpperVer = compareToUpperVer.Trim(); // Trim white space beginning and end of version
                                        }
                                        value = compareToUpperVer; // Set version to value as it is the end result (v1.000, etc)
                                    }
                                }
                            }

                            if (!string.IsNullOrEmpty(value))
                            {
                                value = value.Trim();
                            }

                            // Appends, so a value left in gameVERSION by an earlier call stays in
                            // front.
                            gameVERSION = gameVERSION + value;

                            verFilePath = qaFile;
                        }
                    }
                }

                else
                {
                    // Null tells callers that no version source was found.
                    gameVERSION = null;
                }
            } // End if exists game path loop

            else
            {
				MessageBox.Show("Game path not found", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

        /// <summary>
        /// Calls GetVersionFile first so verFilePath points at the file found there. It then reads
        /// that file line by line, leaving the version in gameVERSION, notes in getVerNotes and the
        /// first release date in date. Dates are only searched while date is empty, so a date
        /// already set is kept.
        /// </summary>
        public static void ParseVerFile()
        {
            GetVersionFile(gamePath);

            getVerNotes = string.Empty;

            var normalizedTitle = game.Title ?? string.Empty;

            if (!string.IsNullOrEmpty(normalizedTitle))
            {
                // For example, "The Black Cauldron" becomes "black cauldron".
                normalizedTitle = game.Title.ToLower();
                normalizedTitle = normalizedTitle.Replace("the ", string.Empty);
                normalizedTitle = normalizedTitle.Replace("of ", string.Empty);
                normalizedTitle = normalizedTitle.Replace("with ", string.Empty); // For Sierra Classics, The Black Cauldron, The Colonel's Bequest, EGA Space Quest 1
                normalizedTitle = normalizedTitle.Replace(":", string.Empty); // For Sierra Classics, The Black Cauldron, The Colonel's Bequest, EGA Space Quest 1
                normalizedTitle = normalizedTitle.Replace("-", string.Empty); // Production: 386/486 â??? Part Two of the ???Real-life Adventure Series
                normalizedTitle = normalizedTitle.Replace("  ", " ");
            }

            var releaseVersionByLine = string.Empty;
            // Limits the block it guards to one run per call.
            var versionLineCount = 0;
            // Starts true so the first line can be read as a version; the end of each line sets it
            // again.
            bool getVersion = true;

            /* Checks if the selected version info file doesn't exist */
            if (!File.Exists(verFilePath))
            {
                return;
            }
            else
            {
                bool gotVersion = false;
                using (FileStream fs = File.OpenRead(verFilePath))
                    {
                        using (StreamReader reader = new StreamReader(fs))
                        {
                            string line = string.Empty;

                            while ((line = reader.ReadLine()) != null)
                            {
                                /* Filter out large block of equal signs typically at beginning of some version files
                                 * Filter out DSound if game doesn't use it. Game version found? Don't check for version. Prevents data trash, releasing */
                                if ((string.IsNullOrEmpty(line) || !line.StartsWith(";")) && !line.ToLower().Contains("dsound"))
                                {
                                    releaseVersionByLine = line.Trim(); // New releaseVersion string that will go through as many times as there are lines, replacing previous attempt each time
                                    // These two characters become dots, so a version written with
                                    // them reads like one written with dots.
                                    releaseVersionByLine = releaseVersionByLine.Replace("┼", ".");
                                    releaseVersionByLine = releaseVersionByLine.Replace("␭", ".");

                                    if (!string.IsNullOrEmpty(releaseVersionByLine))
                                    {
                                        // Each step lowercases, so from here the line is
                                        // lowercase. The removals match substrings, not words: "
                                        // in" also cuts "to install" down to "tostall".
                                        releaseVersionByLine = releaseVersionByLine.ToLower().Replace(":", string.Empty); // Remove colon in August 4th, 2017: 00:01 for Hoyle 6
                                        releaseVersionByLine = releaseVersionByLine.ToLower().Replace(" in", string.Empty); // Caused .exe to not filter out properly in LHF1 Last Hope Falls
                                        releaseVersionByLine = releaseVersionByLine.ToLower().Replace(" of", string.Empty); // Caused .exe to not filter out properly in LHF1 Last Hope Falls
                                        releaseVersionByLine = releaseVersionByLine.ToLower().Replace(" the", string.Empty); // Caused .exe to not filter out properly in LHF1 Last Hope Falls
                                        releaseVersionByLine = releaseVersionByLine.ToLower().Replace("; ", string.Empty); // Remove semi colons such as in this case: [1.1; 010919] <-- Should be 010919
                                    }

                                    // Snapshot of the cleaned line, taken before
                                    // substitute-character and disk lines are blanked; the title
                                    // match tests this copy.
                                    var ModuleReleaseVer = releaseVersionByLine.ToLower();

                                    if (releaseVersionByLine.ToLower().Contains('\u001A'))
                                    {
                                        releaseVersionByLine = string.Empty;
                                    }

                                    /* Filter out Sierra Classic VERSION file DISK1-5 entries above version number entry(typically) as we dont want those to be processed for version number */
                                    if (releaseVersionByLine.ToLower().Contains("disk"))
                                    {
                                        releaseVersionByLine = string.Empty;
                                    }

                                    if (releaseVersionByLine.ToLower().Contains("disk") /* Filter out Sierra Classic VERSION file DISK1-5 entries above version number entry(typically) as we dont want those to be processed for version number */
                                        || (releaseVersionByLine.ToLower().StartsWith("sci version ")) || releaseVersionByLine == "SCI VERSION: ╕"
                                        || releaseVersionByLine == "SCI VERSION: �")
                                    {
                                        // Disk entries and "sci version" lines keep the current
                                        // line from being read as a plain version below.
                                        getVersion = false; // We use this variable for getting the release file and friendly name instead of version number below. Similar things like 'Available only on 3.5" disk. Version 1.68' aren't missed.
                                    }

                                    /* Check if line contains SCI Version value like in Sierra Classics VERSION files or other types. Parse that value if that exists */
                                    if (releaseVersionByLine.ToLower().Contains("version"))
                                    {
										if (!releaseVersionByLine.ToLower().Contains("interpreter"))
                                        {
											// "version" is known to be present, so index 1 exists;
											// only the text between the first and any second
											// "version" is kept. For example, "game version =
											// 1.05" gives gameVERSION "1.05".
											releaseVersionByLine = releaseVersionByLine.Split(new[] { "version" }, StringSplitOptions.None)[1];
											releaseVersionByLine = releaseVersionByLine.Replace("number", string.Empty);
											releaseVersionByLine = releaseVersionByLine.Replace("=", string.Empty);
											gameVERSION = releaseVersionByLine.Trim();

											if (gotVersion == false)
											{
												// Split(' ') keeps empty entries, and every string
												// contains "", so a line with two spaces in a row
												// always counts as naming the title. Otherwise the
												// version goes into the notes only when no word of
												// the line occurs in the normalized title.
												if (ModuleReleaseVer.ToLower().Split(' ').Any(normalizedTitle.Contains) == false)
												{
													getVerNotes = getVerNotes + Environment.NewLine + gameVERSION;
                                                }
											}

											gotVersion = true;
											getVersion = false;
										}
									}

									/* Check if we have not got version number yet or line contains the version again. If so, overwrite value of releaseVersionByLine and parse that value until we no longer have a version number. Filter out some unnecessary characters also */
									if ((getVersion == true || (releaseVersionByLine.ToLower().Contains("version"))))
                                    {
                                        // Runs at most once per call because versionLineCount is
                                        // never reset inside the loop. The first line that reaches
                                        // here overwrites gameVERSION, even one parsed just above.
                                        if (versionLineCount < 1)  // Lets this 'if' statement only occur ONCE.
                                        {
                                            /* Does nothing, just continues this Method's code. This is failsafe to make sure the version says 'version' FIRST before parsing releaseVersion (issue otherwise: it parses version first number sequence value or more first instead of version number . Such as 1.62 would have version: # which np). '.Contains' is case sensitive for some reason */
                                            getVersion = true; // Replaces the earlier false to true so that standard non version files can read again.
                                            if (releaseVersionByLine.ToLower().Contains("version"))
                                            {
                                                releaseVersionByLine = releaseVersionByLine.ToLower().Replace("version", string.Empty);
                                                releaseVersionByLine = releaseVersionByLine.Replace("=", string.Empty);
                                            }

                                            gameVERSION = releaseVersionByLine; // Set the version string to the new string value (var beginning of file). For example 'version 5.26', the extra characters will be filtered out below

                                            gameVERSION = gameVERSION.Replace("=", string.Empty);

                                            gameVERSION = gameVERSION.Trim(); // Eliminates white space before and after variables end result

											if (gotVersion == false)
											{
												if (ModuleReleaseVer.ToLower().Split(' ').Any(normalizedTitle.Contains) == false)
												{
													getVerNotes = getVerNotes + Environment.NewLine + gameVERSION;
												}
											}

											gotVersion = true;
											getVersion = false;

                                            versionLineCount++;
                                        }
                                    }

                                    // The pattern also matches an empty string, so blanked lines
                                    // still reach the notes step.
                                    Regex regex = new Regex("^[a-zA-Z0-9-.\\s,]*$");

									/* !regex.IsMatch(relAndName);  is a test to see if the released friendly name doesn't contain any unknown characters before adding to string */
									if (regex.IsMatch(releaseVersionByLine))
                                    {
                                        /* Filter out all unnecessary characters if version was found and parsed from whole fragment above. In case there are additional characters */
                                        if ((!releaseVersionByLine.ToLower().Contains("version") || !(releaseVersionByLine.Contains(gameVERSION))) == true)
                                        {
                                            if (releaseVersionByLine.ToLower().StartsWith("disk"))
                                            {
                                                releaseVersionByLine = string.Empty; // Filter out Sierra Classic disk 1,2,3,4,5 entry typically at beginning of verison file. Isn't release name terminology so filter it out
                                            }

                                            if (releaseVersionByLine.ToUpper().StartsWith("ADDPROGMANGROUP"))
                                            {
                                                releaseVersionByLine = string.Empty; // Filter out the PROGMAN.INI group entry. This happens in SQ4 CD, LSL2 CD, SCI Souvenir .INF Files
                                            }

                                            if (releaseVersionByLine.ToUpper() == "END")
                                            {
                                                releaseVersionByLine = string.Empty; // Filter out end; at the end of SQV Win 3.5 1991.07.16 VERSION.TXT file
                                            }

                                            if (!string.IsNullOrEmpty(releaseVersionByLine))
                                            {
                                                // Notes get the original trimmed line, in its own
                                                // case and without the replacements made above.
                                                releaseVersionByLine = line.Trim(); // Let it still add each line not including version info (empty space). Eliminates white space at beginning or end of string
                                            }

											if (string.IsNullOrEmpty(releaseVersionByLine) && (releaseVersionByLine.Contains(gameVERSION) || (ModuleReleaseVer.ToLower().Split(' ').Any(normalizedTitle.Contains))))
											{
												// Attaching strings caused duplication. I fixed this by converting string gameVERSION and string line to lowercase and moved this up here
											}
											else
											{
												getVerNotes = getVerNotes + Environment.NewLine + releaseVersionByLine; // Only adds if a friendly name or release date exists
											}
                                        }
                                        else
                                        {
                                            /* Filter out duplicates with the version parsed above as releaseVersion or getVerInfo which will have them appended at the end */
                                            getVersion = false;
                                        }
                                    }
                                    // Finish up setting version or get original release date

                                    string cleanDate = string.Empty;

                                    if (!string.IsNullOrEmpty(releaseVersionByLine))
                                    {
                                        // Strips ordinal suffixes after a digit so "March 3rd,
                                        // 1992" becomes "March 3, 1992" for DateTime.Parse, and
                                        // "August" or "Sunday" keep their letters. Matching is
                                        // case-sensitive, so "3RD" is left as it is.
                                        cleanDate = Regex.Replace(releaseVersionByLine, @"(\d)st\b", "$1");
                                        cleanDate = Regex.Replace(cleanDate, @"(\d)nd\b", "$1");
                                        cleanDate = Regex.Replace(cleanDate, @"(\d)rd\b", "$1");
                                        cleanDate = Regex.Replace(cleanDate, @"(\d)th\b", "$1");
                                    }

                                    /* Check if date parsing is not yet completed or isn't occured yet */
                                    if (string.IsNullOrEmpty(date))
                                    {
                                        foreach (string s in releaseVersionByLine.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
                                        {
                                            if ((releaseVersionByLine.ToLower().Contains("version") && s.ToLower().Contains("disk")) && (CheckDate(cleanDate)) == false)
                                            {
                                                /* Filter out not release date stuff if line contains Disk but we aren't sure if its a date */
                                            }

                                            else
                                            {
                                                // Words are parsed one at a time, and a later word
                                                // that parses overwrites date. Lines whose cleaned
                                                // text is 7 characters or fewer, such as "1/2/93",
                                                // are never parsed here.
                                                if (cleanDate.Length > 7)
                                                {
                                                    try
                                                    {
                                                        // DateTime.Parse uses the current culture, so
                                                        // "07/08/1991" can give July or August depending on
                                                        // the machine; the result is always stored as
                                                        // yyyy-MM-dd.
                                                        date = DateTime.Parse(s).ToString("yyyy-MM-dd");
                                                    }
                                                    catch
                                                    {
                                                        /* Filters out exceptions, catch block is empty */
                                                    }

                                                    // Set whenever the cleaned line is longer than 7
                                                    // characters, whether or not a date was parsed.
                                                    getVersion = false; // We got a date from the line, filter out this line from being added to version string (don't do anything then)
                                                }
                                            }
                                        }

                                        if (ModuleReleaseVer.ToLower().Split(' ').Any(normalizedTitle.Contains))
                                        {
                                            getVersion = false; // We got a date from the line, filter out this line from being added to version string (don't do anything then)
                                        }

                                        if (!(((releaseVersionByLine.ToLower().Contains("disk")) && (CheckDate(cleanDate)) == false)))
                                        {
                                            // The whole cleaned line is tried only when no single
                                            // word gave a date.
                                            if (cleanDate.Length > 7 && (string.IsNullOrEmpty(date)))
                                            {
                                                try
                                                {
                                                    date = DateTime.Parse(cleanDate).ToString("yyyy-MM-dd");
                                                }
                                                catch
                                                {
                                                    /* Filters out exceptions, catch block is empty */
                                                }

                                                getVersion = false; // We got a date from the line, filter out this line from being added to version string (don't do anything then)
                                            }
                                        }
                                    }

                                    /* Do not append datafiles that only contain numbers .. to filter out .EXE
                                    * An example was a line in the game SHOPP, Shopp_CD_1.0_Revision_09_07_1995 */

                                    Regex numerals = new Regex("^[a-zA-Z0-9.]*$");

                                    // This last assignment overrides every getVersion change made
                                    // earlier for the line, so only this test carries into the
                                    // next line. A line of letters, digits and dots only (or an
                                    // empty one) such as "1.000" sets it true, while "disk 1",
                                    // with its space, sets it false.
                                    if (numerals.IsMatch(releaseVersionByLine) == false)
                                    { // WithOUT goes on to add the release notes IF not all numerals are found. Did not work in other order.
                                      // Don't find ZCODE.EXE in SHOPP because we removed the numberals there into its own line: 'ZCODE.EXE:' with nothing after on the line. Filter out the `Shopp_CD_1.0_Revision_09_07_1995` line
                                      
                                        getVersion = false;
                                    }
                                    else
                                    {
                                        getVersion = true;
                                    }


                                    LastLineNumber++;
                                }
                            } // End while loop

                            getVerNotes = getVerNotes.Trim(); // Trim all white space from beginning and end to compact strings.

                        } // End stream reader  
                    } // End file stream

                } // Finish else !file.exists VERSION Block

                // Hotfix for CNY Mah Jongg, can't read unicode at the end of it
                if (File.Exists(verFilePath))
                {
                    // Whenever the version file exists, this replaces all notes built line by line
                    // above with the whole file text, so getVerNotes always ends up as the raw
                    // file.
                    getVerNotes = File.ReadAllText(verFilePath);
                }

            }

        /// <summary>
        /// True when DateTime.Parse accepts the text under the current culture; null and empty
        /// strings give false.
        /// </summary>
        private static bool CheckDate(String date)
        {
            try
            {
                DateTime.Parse(date);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads infFilePath, not infFile, so the caller must set infFilePath. Only the text before
        /// the first "[Setup]" is searched for a date.
        /// </summary>
        public static void ParseInfFile()
        {
            if (File.Exists(infFile))
            {
                verFilePath = infFile;
            }

            var normalizedTitle = game.Title;

            if (!string.IsNullOrEmpty(normalizedTitle))
            {
                normalizedTitle = game.Title.ToLower();
                normalizedTitle = normalizedTitle.Replace("the ", string.Empty);
                normalizedTitle = normalizedTitle.Replace("of ", string.Empty);
                normalizedTitle = normalizedTitle.Replace("with ", string.Empty); // For Sierra Classics, The Black Cauldron, The Colonel's Bequest, EGA Space Quest 1
                normalizedTitle = normalizedTitle.Replace(":", string.Empty); // For Sierra Classics, The Black Cauldron, The Colonel's Bequest, EGA Space Quest 1
                normalizedTitle = normalizedTitle.Replace("-", string.Empty); // Production: 386/486 ?ï¿½?ï¿½?ï¿½Part Two of the ?ï¿½?ï¿½?ï¿½Real-life Adventure Series
                normalizedTitle = normalizedTitle.Replace("  ", " ");
            }

            string relAndName = String.Empty;

            string cleanDate = string.Empty;

            if (File.Exists(infFilePath))
            {
                string output = File.ReadAllText(infFilePath);

                // Index 0 always exists: without "[Setup]" the whole file is used.
                output = output.Split(new[] { "[Setup]" }, StringSplitOptions.None)[0];

                if (!string.IsNullOrEmpty(output))
                {
                    output = output.Replace("=", string.Empty);
                    output = output.Replace(";", string.Empty);
                }

                // Splitting on '\n' leaves a trailing '\r', which Trim removes below; text after
                // the first tab is dropped.
                foreach (String subStr in output.Split('\n').ToList())
                {
                    if (!string.IsNullOrEmpty(subStr))
                    {

                        relAndName = subStr;

                        if (string.IsNullOrEmpty(relAndName) == false)
                        {
                            relAndName = relAndName.Split(new[] { "\t" }, StringSplitOptions.None)[0];

                            relAndName = relAndName.Trim();
                        }

                        var compareToLowerRelAndName = relAndName.ToLower();

                        cleanDate = string.Empty;

                        if (!string.IsNullOrEmpty(relAndName))
                        {
                            cleanDate = relAndName.Replace("st", string.Empty);
                            cleanDate = cleanDate.Replace("nd", string.Empty);
                            cleanDate = cleanDate.Replace("rd", string.Empty);
                            cleanDate = cleanDate.Replace("th", string.Empty);
                        }

                        // Unlike in ParseVerFile, each parsable word overwrites date even when one
                        // was found before, so the last date in the section wins.
                        foreach (string s in relAndName.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
                        {
                            if (((!compareToLowerRelAndName.Contains("version")) || (!s.ToLower().Contains("disk"))) || (CheckDate(cleanDate)))
                            {
                                if (cleanDate.Length > 7)
                                {
                                    try
                                    {
                                        date = DateTime.Parse(s).ToString("yyyy-MM-dd");
                                    }
                                    catch
                                    {
                                        /* Filters out exceptions, catch block is empty */
                                    }
                                }
                            }
                        }

                        if (!(((relAndName.ToLower().Contains("disk")) && (CheckDate(cleanDate)) == false)))
                        {
                            if (cleanDate.Length > 7 && (string.IsNullOrEmpty(date)))
                            {
                                try
                                {
                                    date = DateTime.Parse(cleanDate).ToString("yyyy-MM-dd");
                                }
                                catch
                                {
                                    /* Filters out exceptions, catch block is empty */
                                }
                            }
                        }
                    }
                } // End foreach loop
            }
        }

        /// <summary>
        /// Looks for a release date in the first seven lines of the readme and returns as soon as
        /// one is parsed. Nothing is parsed while date already holds a value, so an earlier date
        /// wins.
        /// </summary>
        public static void ParseREADMEFile()
        {
            getVerNotes = string.Empty;

            var normalizedTitle = game.Title;

            if (!string.IsNullOrEmpty(normalizedTitle))
            {
                normalizedTitle = game.Title.ToLower();
                normalizedTitle = normalizedTitle.Replace("the ", string.Empty);
                normalizedTitle = normalizedTitle.Replace("of ", string.Empty);
                normalizedTitle = normalizedTitle.Replace("with ", string.Empty); // For Sierra Classics, The Black Cauldron, The Colonel's Bequest, EGA Space Quest 1
                normalizedTitle = normalizedTitle.Replace(":", string.Empty); // For Sierra Classics, The Black Cauldron, The Colonel's Bequest, EGA Space Quest 1
                normalizedTitle = normalizedTitle.Replace("-", string.Empty); // Production: 386/486 ?ï¿½?ï¿½?ï¿½Part Two of the ?ï¿½?ï¿½?ï¿½Real-life Adventure Series
                normalizedTitle = normalizedTitle.Replace("  ", " ");
            }

            var releaseVerString = String.Empty;

            if (File.Exists(readmeFilePath))
            {
                string output = File.ReadAllText(readmeFilePath);

				// Remove special characters which may cause filestring issues/invalid submit
				Regex deviousChars = new Regex("[^a-zA-Z0-9 -/\n\r]");
				// " -/" in the class is a range from space to slash, so that span of punctuation
				// survives along with letters, digits, CR and LF. Colons, tabs and all other
				// characters are removed.
				output = deviousChars.Replace(output, "");

				// Only do this check if we have a READ.ME in .WRI format.
				if (Path.GetExtension(readmeFilePath).ToLower() == ".wri" && output.Contains("Bookman Old Style"))
				{
					// Index 1 exists because Contains was checked; only the text after the first
					// font name is kept.
					output = output.Split(new[] { "Bookman Old Style" }, StringSplitOptions.None)[1];
				}

				// Asterisks survive the filter because they fall in the space-to-slash range, and
				// they become line breaks here.
				output = output.Replace("*", "\n\r");

                // Any run of two or more whitespace characters, line breaks included, becomes one
                // '\n'. Blank lines disappear, and a double space splits a line in two.
                output = Regex.Replace(output, "\\s{2,}", "\n");

				output = output.Trim();

				foreach (String subStr in output.Split('\n').ToList())
				{
					// Empty pieces also count toward the seven.
					if (linesToRead != 7)
					{
						if (!string.IsNullOrEmpty(subStr))
						{
							releaseVerString = subStr.Trim();

							try
							{
								releaseVerString = releaseVerString.Split(new[] { "\t" }, StringSplitOptions.None)[0]; // Sometimes released by line means nothing with lines in README file. Filters out the TAB between them.
							}
							catch { }

							releaseVerString = releaseVerString.Trim();

							/* Check for date in the first lines of read.me file */

							if (string.IsNullOrEmpty(date))
							{
								string cleanDate = string.Empty;

								if (!string.IsNullOrEmpty(releaseVerString))
								{
									cleanDate = releaseVerString.Replace("st", string.Empty);
									cleanDate = cleanDate.Replace("nd", string.Empty);
									cleanDate = cleanDate.Replace("rd", string.Empty);
									cleanDate = cleanDate.Replace("th", string.Empty);
								}

								if (CheckDate(cleanDate) == true)
								{
									try
									{
										date = DateTime.Parse(cleanDate).ToString("yyyy-MM-dd");
									}
									catch
									{
										/* Filters out exceptions, catch block is empty */
									}

									if (!string.IsNullOrEmpty(date))
									{
										return;
									}
								}
							}
						}
						linesToRead++;
					}
				}
			}
        }

        /// <summary>
        /// Sets win from whichever listed interpreter exists in gamePath. Later entries override
        /// earlier ones, so SCIW.EXE together with SIERW.EXE gives Win32. If none is found, win
        /// keeps its previous value.
        /// </summary>
        public static void PlatformWin()
        {
            gamePath = MainFrm.gamePath;

            /* Interpreter executables in checking order, the last one found decides the Windows platform */
            var interpreters = new[]
            {
                new { Name = "SCIW.EXE", Platform = "Win16" },
                new { Name = "SCIWV.EXE", Platform = "Win16" },
                new { Name = "SIERRAW.EXE", Platform = "Win16" },
                new { Name = "SIERRAWH.EXE", Platform = "Win16" },
                new { Name = "SIERW.EXE", Platform = "Win32" },
                new { Name = "SIERW5.EXE", Platform = "Win32" },
                new { Name = "SCIJONES.EXE", Platform = "Win16" },
                new { Name = "GOOSE.EXE", Platform = "Win16" },
                new { Name = "SCIGOOSE.EXE", Platform = "Win16" },
                new { Name = "SCIKQ5.EXE", Platform = "Win16" },
                new { Name = "SQ6W.EXE", Platform = "Win16" }
            };

            foreach (var interpreter in interpreters)
            {
                if (File.Exists(gamePath + "\\" + interpreter.Name))
                {
                    win = interpreter.Platform;
                }
            }
        }
    } // End class
} // End namespace
