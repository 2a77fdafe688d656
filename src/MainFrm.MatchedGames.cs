/*
 * Builds the text of matchedGamesListTxtBox: a list of other known games that share the
 * interpreter version found in the scanned game, plus file dates taken from the game folder.
 * MatchGames first calls ClearMatchedLists, because every category string is built with += and the
 * text box is appended to. It then builds a title for the scanned game. For each of isAGI, isSCI
 * and isLSCI that is set, it hands game to GetAGIGame, GetSCIGame or GetLSCIGame, calls
 * GetKnownGames, and copies that helper's four category lists (official, fan, tech demo, template)
 * into form fields. Each category becomes a headed block of names, and the joined result goes to
 * the text box and to matchedAGIGames, matchedDOSGames or matchedWinGames. GetDIRFileDate and
 * GetResMapDate set dirDate and mapDate from the last write times of files in gamePath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SierraVersionTool
{
    public partial class MainFrm : Form
    {
        /// <summary>
        /// Expects game, GameList, the isAGI/isSCI/isLSCI flags and the interpreter version fields
        /// to be set already. Because it starts by clearing all per-scan state, calling it again
        /// for a new scan does not carry over names from the previous one.
        /// </summary>
        private void MatchGames()
        {
            // Must run first: the category strings below only ever grow by +=, and the text box is
            // appended to, so stale text would otherwise be repeated.
            ClearMatchedLists();

            // Only non-English localizations get a suffix; for "German" this becomes " (German)",
            // and for "English" it stays empty.
            string localization = string.Empty;

            if (game.Localization != "English")
            {
                localization = " (" + game.Localization + ")";
            }

            // The version is prefixed with a space so that it reads as a separate word after the
            // title.
            string ver = string.Empty;

            if (!string.IsNullOrEmpty(game.GameVer))
            {
                ver = " " + game.GameVer;
            }

            // For example, Title "X", GameVer "1.0" and Localization "German" give "X 1.0
            // (German)". This string is later matched against list entries so that the scanned
            // game's own line can be removed.
            string scanTitle = game.Title + ver + localization;

            if (!string.IsNullOrEmpty(scanTitle))
            {
                // Drops the " (from database)" marker so that the title compares equal to names as
                // they appear in the known-games lists.
                scanTitle = scanTitle.Replace(" (from database)", string.Empty);
            }

            if (isAGI)
            {
                // The helper gets the current game before GetKnownGames runs.
                GetAGIGame.game = game;

                if (!string.IsNullOrEmpty(agiInterpVersion))
                {
                    // Passing null as the replacement to string.Replace deletes every occurrence,
                    // which is the same effect as using string.Empty.
                    agiInterpVersion = agiInterpVersion.Replace(" (from database)", null);
                }

                // Distinct removes duplicate names from the returned list. The four category lists
                // read next are taken from GetAGIGame after this call, so they must be read only
                // after GetKnownGames has run.
                matchedAGIGamesList = GetAGIGame.GetKnownGames(agiInterpVersion, GameList).Distinct().ToList();

                matchedOfficialAGIGamesList = GetAGIGame.matchedOfficialGamesList;
                matchedFanAGIGamesList = GetAGIGame.matchedFanGamesList;
                matchedTechDemoAGIGamesList = GetAGIGame.matchedTechDemoGamesList;
                matchedTemplateAGIGamesList = GetAGIGame.matchedTemplateGamesList;

                // A heading is written only for a non-empty category, so an empty category
                // contributes nothing when the blocks are joined. Checking Count before Distinct
                // gives the same decision, because removing duplicates never empties a non-empty
                // list.
                if (matchedOfficialAGIGamesList.Count > 0)
                    matchedOfficialAGIGames = "Official Sierra Games: " + "\r\n" + "~~~~~~~~~~~~~~~~~~~~~" + "\r\n";

                matchedOfficialAGIGamesList = matchedOfficialAGIGamesList.Distinct().ToList();

                // Entries that are a single space are skipped. Every other name is indented by one
                // space and ends with CRLF; for example, ["A", " ", "A"] becomes " A\r\n".
                foreach (string name in matchedOfficialAGIGamesList)
                {
                    if (name != " ")
                    {
                        matchedOfficialAGIGames += " " + name + "\r\n";
                    }
                }

                // Each heading after the first begins with CRLF, which leaves a blank line after
                // the previous block.
                if (matchedFanAGIGamesList.Count > 0)
                    matchedFanAGIGames = "\r\nFan AGI Games: " + "\r\n" + "~~~~~~~~~~~~~" + "\r\n";

                matchedFanAGIGamesList = matchedFanAGIGamesList.Distinct().ToList();

                foreach (string name in matchedFanAGIGamesList)
                {
                    if (name != " ")
                    {
                        matchedFanAGIGames += " " + name + "\r\n";
                    }
                }

                if (matchedTechDemoAGIGamesList.Count > 0)
                    matchedTechDemoAGIGames = "\r\nTech Demo AGI Games: " + "\r\n" + "~~~~~~~~~~~~~~~~~~~" + "\r\n";

                matchedTechDemoAGIGamesList = matchedTechDemoAGIGamesList.Distinct().ToList();

                foreach (string name in matchedTechDemoAGIGamesList)
                {
                    if (name != " ")
                    {
                        matchedTechDemoAGIGames += " " + name + "\r\n";
                    }
                }

                if (matchedTemplateAGIGamesList.Count > 0)
                    matchedTemplateAGIGames = "\r\nTemplate AGI Games: " + "\r\n" + "~~~~~~~~~~~~~~~~~~" + "\r\n";

                matchedTemplateAGIGamesList = matchedTemplateAGIGamesList.Distinct().ToList();

                foreach (string name in matchedTemplateAGIGamesList)
                {
                    if (name != " ")
                    {
                        matchedTemplateAGIGames += " " + name + "\r\n";
                    }
                }

                // The blocks are always joined in the order official, fan, tech demo, template.
                otherAGIGames = matchedOfficialAGIGames +
                                matchedFanAGIGames +
                                matchedTechDemoAGIGames +
                                matchedTemplateAGIGames;

                // Reached when all four categories are empty, so the user still sees a result
                // line.
                if (string.IsNullOrEmpty(otherAGIGames))
                {
                    otherAGIGames = " No other games identified that use this interpreter.";
                }

                // Appended rather than assigned; since ClearMatchedLists emptied the box, it holds
                // only this scan's output.
                matchedGamesListTxtBox.Text += otherAGIGames;

                matchedAGIGames = otherAGIGames;

                if (!string.IsNullOrEmpty(matchedAGIGames))
                {
                    // The stored copy has its double spaces collapsed and the text "\r\n " plus
                    // scanTitle removed. That deletes the scanned game's own entry but leaves that
                    // line's trailing CRLF. The text box keeps the entry.
                    matchedAGIGames = matchedAGIGames.Replace("  ", " ");
                    matchedAGIGames = matchedAGIGames.Replace("\r\n " + (scanTitle), string.Empty);
                }
            }

            // The SCI branch can run two passes, DOS and then Win, each gated by a flag on
            // GetSCIGame. When both run, both blocks are appended under their own headings.
            if (isSCI)
            {
                GetSCIGame.game = game;

                if (!string.IsNullOrEmpty(sciDOSInterpVersion))
                {
                    sciDOSInterpVersion = sciDOSInterpVersion.Replace(" (from database)", string.Empty);
                }

                // Reset to an empty list so that it is not left holding a previous scan's list
                // when hasDOSInt is false.
                matchedDOSGamesList = new List<string>();

                if (GetSCIGame.hasDOSInt)
                {
                    // Both flags are set before GetKnownGames; the Win pass below sets them the
                    // other way round, so each call sees only its own pair.
                    GetSCIGame.isDOSMatch = true;
                    GetSCIGame.isWinMatch = false;

                    // Unlike the AGI branch, the returned list is not passed through Distinct
                    // here; duplicates are removed per category below.
                    matchedDOSGamesList = GetSCIGame.GetKnownGames(sciDOSInterpVersion, GameList);

                    matchedOfficialDOSGamesList = GetSCIGame.matchedOfficialGamesList;
                    matchedFanDOSGamesList = GetSCIGame.matchedFanGamesList;
                    matchedTechDemoDOSGamesList = GetSCIGame.matchedTechDemoGamesList;
                    matchedTemplateDOSGamesList = GetSCIGame.matchedTemplateGamesList;

                    if (matchedOfficialDOSGamesList.Count > 0)
                        matchedOfficialDOSGames = "Official Sierra Games: " + "\r\n" + "~~~~~~~~~~~~~~~~~~~~~" + "\r\n";

                    // Distinct().ToList() replaces the field with a new list, so the field no
                    // longer refers to the list object held by GetSCIGame.
                    matchedOfficialDOSGamesList = matchedOfficialDOSGamesList.Distinct().ToList();

                    foreach (string name in matchedOfficialDOSGamesList)
                    {
                        // The DOS pass compares each name with scanTitle, so the scanned game's
                        // own entry never enters the block and no later removal is needed.
                        if (name != scanTitle)
                        {
                            matchedOfficialDOSGames += " " + name + "\r\n";
                        }
                    }

                    if (!string.IsNullOrEmpty(matchedOfficialDOSGames))
                    {
                        // Trim removes the final CRLF of the official block. The fan block begins
                        // with its own CRLF, so the two blocks end up separated by a single line
                        // break.
                        matchedOfficialDOSGames = matchedOfficialDOSGames.Trim();
                    }

                    if (matchedFanDOSGamesList.Count > 0)
                        matchedFanDOSGames = "\r\nFan SCI Games: " + "\r\n" + "~~~~~~~~~~~~~" + "\r\n";

                    matchedFanDOSGamesList = matchedFanDOSGamesList.Distinct().ToList();

                    foreach (string name in matchedFanDOSGamesList)
                    {
                        if (name != scanTitle)
                        {
                            matchedFanDOSGames += " " + name + "\r\n";
                        }
                    }

                    if (!string.IsNullOrEmpty(matchedTechDemoDOSGames))
                    {
                        matchedOfficialDOSGames = matchedOfficialDOSGames.Trim();
                    }

                    if (matchedTechDemoDOSGamesList.Count > 0)
                        matchedTechDemoDOSGames = "\r\nTech Demo SCI Games: " + "\r\n" + "~~~~~~~~~~~~~~~~~~~" + "\r\n";

                    matchedTechDemoDOSGamesList = matchedTechDemoDOSGamesList.Distinct().ToList();

                    foreach (string name in matchedTechDemoDOSGamesList)
                    {
                        if (name != scanTitle)
                        {
                            matchedTechDemoDOSGames += " " + name + "\r\n";
                        }
                    }

                    if (!string.IsNullOrEmpty(matchedTemplateDOSGames))
                    {
                        matchedTechDemoDOSGames = matchedTechDemoDOSGames.Trim();
                    }

                    // Same heading rule as above: no heading for an empty template category.
                    if (matchedTemplateDOSGamesList.Count > 0)
                        matchedTemplateDOSGames = "\r\nTemplate SCI Games: " + "\r\n" + "~~~~~~~~~~~~~~~~~~" + "\r\n";

                    matchedTemplateDOSGamesList = matchedTemplateDOSGamesList.Distinct().ToList();

                    foreach (string name in matchedTemplateDOSGamesList)
                    {
                        if (name != scanTitle)
                        {
                            matchedTemplateDOSGames += " " + name + "\r\n";
                        }
                    }

                    // Trimming drops the trailing CRLF so that the DOS text does not end in an
                    // empty line.
                    if (!string.IsNullOrEmpty(matchedTemplateDOSGames))
                    {
                        matchedTemplateDOSGames = matchedTemplateDOSGames.Trim();
                    }

                    otherDOSGames = matchedOfficialDOSGames +
                                    matchedFanDOSGames +
                                    matchedTechDemoDOSGames +
                                    matchedTemplateDOSGames;

                    // Shown when no category produced any text.
                    if (string.IsNullOrEmpty(otherDOSGames))
                    {
                        otherDOSGames = " No other games identified that use this interpreter.";
                    }

                    // When a Win interpreter also exists, the DOS block gets a heading and a
                    // trailing CRLF so that the Win block that follows stands apart. Otherwise the
                    // bare block is appended.
                    if (GetSCIGame.hasWinInt)
                    {
                        matchedGamesListTxtBox.Text += "Games using this DOS interpreter" + "\r\n" + otherDOSGames + "\r\n";
                    }
                    else
                    {
                        matchedGamesListTxtBox.Text += otherDOSGames;
                    }

                    matchedDOSGames = otherDOSGames;

                    if (!string.IsNullOrEmpty(matchedDOSGames))
                    {
                        // Only double spaces are collapsed here, because the scanned title was
                        // already left out while the names were added.
                        matchedDOSGames = matchedDOSGames.Replace("  ", " ");
                    }
                }

                // Reset for the same reason as the DOS list: it stays empty when hasWinInt is
                // false.
                matchedWinGamesList = new List<string>();

                if (GetSCIGame.hasWinInt)
                {
                    GetSCIGame.isDOSMatch = false;
                    GetSCIGame.isWinMatch = true;

                    // This uses the Win version and the separate Win category lists on GetSCIGame,
                    // so the DOS results read earlier are not overwritten by this call.
                    matchedWinGamesList = GetSCIGame.GetKnownGames(sciWinInterpVersion, GameList);

                    matchedOfficialWinGamesList = GetSCIGame.matchedOfficialWinGamesList;
                    matchedFanWinGamesList = GetSCIGame.matchedFanWinGamesList;
                    matchedTechDemoWinGamesList = GetSCIGame.matchedTechDemoWinGamesList;
                    matchedTemplateWinGamesList = GetSCIGame.matchedTemplateWinGamesList;

                    // The official Win heading is added only when GetKnownGames returned an empty
                    // list and the official Win list is non-empty. Otherwise the official names
                    // are appended with no heading.
                    if (matchedWinGamesList.Count == 0)
                    {
                        if (matchedOfficialWinGamesList.Count > 0)
                            matchedOfficialWinGames = "Official Sierra Games: " + "\r\n" + "~~~~~~~~~~~~~~~~~~~~~" + "\r\n";
                    }

                    // Removes duplicate names; in this pass, entries that are a single space are
                    // filtered instead of scanTitle.
                    matchedOfficialWinGamesList = matchedOfficialWinGamesList.Distinct().ToList();

                    foreach (string name in matchedOfficialWinGamesList)
                    {
                        if (name != " ") // actual matches are skipped so we only need the non-match
                        {
                            matchedOfficialWinGames += " " + name + "\r\n";
                        }
                    }

                    if (matchedFanWinGamesList.Count > 0)
                        matchedFanWinGames = "\r\nFan SCI Games: " + "\r\n" + "~~~~~~~~~~~~~" + "\r\n";

                    matchedFanWinGamesList = matchedFanWinGamesList.Distinct().ToList();

                    foreach (string name in matchedFanWinGamesList)
                    {
                        if (name != " ") // actual matches are skipped so we only need the non-match
                        {
                            matchedFanWinGames += " " + name + "\r\n";
                        }
                    }

                    if (matchedTechDemoWinGamesList.Count > 0)
                        matchedTechDemoWinGames = "\r\nTech Demo SCI Games: " + "\r\n" + "~~~~~~~~~~~~~~~~~~~" + "\r\n";

                    matchedTechDemoWinGamesList = matchedTechDemoWinGamesList.Distinct().ToList();

                    foreach (string name in matchedTechDemoWinGamesList)
                    {
                        if (name != " ") // actual matches are skipped so we only need the non-match
                        {
                            matchedTechDemoWinGames += " " + name + "\r\n";
                        }
                    }

                    if (matchedTemplateWinGamesList.Count > 0)
                        matchedTemplateWinGames = "\r\nTemplate SCI Games: " + "\r\n" + "~~~~~~~~~~~~~~~~~~" + "\r\n";

                    matchedTemplateWinGamesList = matchedTemplateWinGamesList.Distinct().ToList();

                    foreach (string name in matchedTemplateWinGamesList)
                    {
                        if (name != " ") // actual matches are skipped so we only need the non-match
                        {
                            matchedTemplateWinGames += " " + name + "\r\n";
                        }
                    }

                    otherWinGames = matchedOfficialWinGames +
                                    matchedFanWinGames +
                                    matchedTechDemoWinGames +
                                    matchedTemplateWinGames;

                    if (string.IsNullOrEmpty(otherWinGames))
                    {
                        otherWinGames = " No other games identified that use this interpreter.";
                    }

                    if (GetSCIGame.hasWinInt)
                    {
                        // The Win block starts with CRLF so that it sits below the DOS block
                        // written earlier in this branch.
                        matchedGamesListTxtBox.Text += "\r\nGames using this Win interpreter" + "\r\n" + otherWinGames + "\r\n";
                    }
                    else
                    {
                        matchedGamesListTxtBox.Text += otherWinGames;
                    }

                    matchedWinGames = otherWinGames;

                    if (!string.IsNullOrEmpty(matchedWinGames))
                    {
                        matchedWinGames = matchedWinGames.Replace("  ", " ");
                        // Removes the scanned game's own entry from the stored copy, as in the AGI
                        // branch. The text box still lists it.
                        matchedWinGames = matchedWinGames.Replace("\r\n " + (scanTitle), string.Empty);
                    }
                }
            }

            // GetLSCIGame has one set of category lists, which both its DOS and Win passes read.
            if (isLSCI)
            {
                GetLSCIGame.game = game;
                // The helper's lists are emptied before matching, so GetKnownGames starts from
                // empty categories.
                GetLSCIGame.matchedOfficialGamesList.Clear();
                GetLSCIGame.matchedFanGamesList.Clear();
                GetLSCIGame.matchedTechDemoGamesList.Clear();
                GetLSCIGame.matchedTemplateGamesList.Clear();
                // Assigning empty text discards anything that the AGI or SCI branch appended
                // earlier in this call, so only LSCI output remains when this flag is set.
                matchedGamesListTxtBox.Text = string.Empty;

                if (!string.IsNullOrEmpty(lsciDOSInterpVersion))
                {
                    // A null replacement removes the " (from database)" marker, as in the AGI
                    // branch.
                    lsciDOSInterpVersion = lsciDOSInterpVersion.Replace(" (from database)", null);
                }

                matchedDOSGamesList = new List<string>();

                if (GetLSCIGame.hasDOSInt)
                {
                    // The form's DOS lists first refer to the helper's lists. The
                    // Distinct().ToList() calls below replace them with separate copies, so the
                    // second GetKnownGames call for Win cannot change the DOS results.
                    matchedDOSGamesList = GetLSCIGame.GetKnownGames(lsciDOSInterpVersion, GameList);

                    matchedOfficialDOSGamesList = GetLSCIGame.matchedOfficialGamesList;
                    matchedFanDOSGamesList = GetLSCIGame.matchedFanGamesList;
                    matchedTechDemoDOSGamesList = GetLSCIGame.matchedTechDemoGamesList;
                    matchedTemplateDOSGamesList = GetLSCIGame.matchedTemplateGamesList;

                    if (matchedOfficialDOSGamesList.Count > 0)
                        matchedOfficialDOSGames = "Official Sierra Games: " + "\r\n" + "~~~~~~~~~~~~~~~~~~~~~" + "\r\n";

                    matchedOfficialDOSGamesList = matchedOfficialDOSGamesList.Distinct().ToList();

                    // Entries that are a single space are skipped; the scanned game's own entry is
                    // removed later, from the stored copy only.
                    foreach (string name in matchedOfficialDOSGamesList)
                    {
                        if (name != " ") // actual matches are skipped so we only need the non-match
                        {
                            matchedOfficialDOSGames += " " + name + "\r\n";
                        }
                    }

                    if (matchedFanDOSGamesList.Count > 0)
                        matchedFanDOSGames = "\r\nFan LSCI Games: " + "\r\n" + "~~~~~~~~~~~~~" + "\r\n";

                    matchedFanDOSGamesList = matchedFanDOSGamesList.Distinct().ToList();

                    foreach (string name in matchedFanDOSGamesList)
                    {
                        if (name != " ") // actual matches are skipped so we only need the non-match
                        {
                            matchedFanDOSGames += " " + name + "\r\n";
                        }
                    }

                    if (matchedTechDemoDOSGamesList.Count > 0)
                        matchedTechDemoDOSGames = "\r\nTech Demo LSCI Games: " + "\r\n" + "~~~~~~~~~~~~~~~~~~~" + "\r\n";

                    matchedTechDemoDOSGamesList = matchedTechDemoDOSGamesList.Distinct().ToList();

                    foreach (string name in matchedTechDemoDOSGamesList)
                    {
                        if (name != " ") // actual matches are skipped so we only need the non-match
                        {
                            matchedTechDemoDOSGames += " " + name + "\r\n";
                        }
                    }

                    if (matchedTemplateDOSGamesList.Count > 0)
                        matchedTemplateDOSGames = "\r\nTemplate LSCI Games: " + "\r\n" + "~~~~~~~~~~~~~~~~~~" + "\r\n";

                    matchedTemplateDOSGamesList = matchedTemplateDOSGamesList.Distinct().ToList();

                    foreach (string name in matchedTemplateDOSGamesList)
                    {
                        if (name != " ") // actual matches are skipped so we only need the non-match
                        {
                            matchedTemplateDOSGames += " " + name + "\r\n";
                        }
                    }

                    // Joined in the same fixed order as the other branches; an empty category adds
                    // nothing.
                    otherDOSGames = matchedOfficialDOSGames +
                                    matchedFanDOSGames +
                                    matchedTechDemoDOSGames +
                                    matchedTemplateDOSGames;

                    if (string.IsNullOrEmpty(otherDOSGames))
                    {
                        otherDOSGames = " No other games identified that use this interpreter.";
                    }

                    // When a Win interpreter also exists, the DOS block gets its own heading so
                    // that the two sections can be told apart.
                    if (GetLSCIGame.hasWinInt)
                    {
                        matchedGamesListTxtBox.Text += "Games using this DOS interpreter" + "\r\n" + otherDOSGames + "\r\n";
                    }
                    else
                    {
                        matchedGamesListTxtBox.Text += otherDOSGames;
                    }

                    matchedDOSGames = otherDOSGames;

                    if (!string.IsNullOrEmpty(matchedDOSGames))
                    {
                        matchedDOSGames = matchedDOSGames.Replace("  ", " ");
                        // Removes "\r\n " plus scanTitle, which takes out the scanned game's own
                        // line in the stored copy but not in the text box.
                        matchedDOSGames = matchedDOSGames.Replace("\r\n " + (scanTitle), string.Empty);
                    }
                }

                matchedWinGamesList = new List<string>();

                if (GetLSCIGame.hasWinInt)
                {
                    // This is the second call on the same helper, now with the Win version. The
                    // lists read next hold whatever that call leaves in them, because they are not
                    // cleared between the two passes in this method.
                    matchedWinGamesList = GetLSCIGame.GetKnownGames(lsciWinInterpVersion, GameList);

                    matchedOfficialWinGamesList = GetLSCIGame.matchedOfficialGamesList;
                    matchedFanWinGamesList = GetLSCIGame.matchedFanGamesList;
                    matchedTechDemoWinGamesList = GetLSCIGame.matchedTechDemoGamesList;
                    matchedTemplateWinGamesList = GetLSCIGame.matchedTemplateGamesList;

                    if (matchedOfficialWinGamesList.Count > 0)
                        matchedOfficialWinGames = "Official Sierra Games: " + "\r\n" + "~~~~~~~~~~~~~~~~~~~~~" + "\r\n";

                    // A new deduplicated list that is independent of GetLSCIGame's list.
                    matchedOfficialWinGamesList = matchedOfficialWinGamesList.Distinct().ToList();

                    foreach (string name in matchedOfficialWinGamesList)
                    {
                        if (name != " ") // actual matches are skipped so we only need the non-match
                        {
                            matchedOfficialWinGames += " " + name + "\r\n";
                        }
                    }

                    if (matchedFanWinGamesList.Count > 0)
                        matchedFanWinGames = "\r\nFan LSCI Games: " + "\r\n" + "~~~~~~~~~~~~~" + "\r\n";

                    matchedFanWinGamesList = matchedFanWinGamesList.Distinct().ToList();

                    foreach (string name in matchedFanWinGamesList)
                    {
                        if (name != " ") // actual matches are skipped so we only need the non-match
                        {
                            matchedFanWinGames += " " + name + "\r\n";
                        }
                    }

                    if (matchedTechDemoWinGamesList.Count > 0)
                        matchedTechDemoWinGames = "\r\nTech Demo LSCI Games: " + "\r\n" + "~~~~~~~~~~~~~~~~~~~" + "\r\n";

                    matchedTechDemoWinGamesList = matchedTechDemoWinGamesList.Distinct().ToList();

                    foreach (string name in matchedTechDemoWinGamesList)
                    {
                        if (name != " ") // actual matches are skipped so we only need the non-match
                        {
                            matchedTechDemoWinGames += " " + name + "\r\n";
                        }
                    }

                    if (matchedTemplateWinGamesList.Count > 0)
                        matchedTemplateWinGames = "\r\nTemplate LSCI Games: " + "\r\n" + "~~~~~~~~~~~~~~~~~~" + "\r\n";

                    matchedTemplateWinGamesList = matchedTemplateWinGamesList.Distinct().ToList();

                    foreach (string name in matchedTemplateWinGamesList)
                    {
                        if (name != " ") // actual matches are skipped so we only need the non-match
                        {
                            matchedTemplateWinGames += " " + name + "\r\n";
                        }
                    }

                    // The Win blocks use the same headings and order as the DOS pass.
                    otherWinGames = matchedOfficialWinGames +
                                    matchedFanWinGames +
                                    matchedTechDemoWinGames +
                                    matchedTemplateWinGames;

                    if (string.IsNullOrEmpty(otherWinGames))
                    {
                        otherWinGames = " No other games identified that use this interpreter.";
                    }

                    if (GetLSCIGame.hasWinInt)
                    {
                        // The leading CRLF separates the Win section from the DOS section appended
                        // just before.
                        matchedGamesListTxtBox.Text += "\r\nGames using this Win interpreter" + "\r\n" + otherWinGames + "\r\n";
                    }
                    else
                    {
                        matchedGamesListTxtBox.Text += otherWinGames;
                    }

                    matchedWinGames = otherWinGames;

                    if (!string.IsNullOrEmpty(matchedWinGames))
                    {
                        matchedWinGames = matchedWinGames.Replace("  ", " ");
                        // Strips the scanned game's own entry from the stored Win copy.
                        matchedWinGames = matchedWinGames.Replace("\r\n " + (scanTitle), string.Empty);
                    }
                }
            }

            // check for weird results and cleanup
            if (!string.IsNullOrEmpty(matchedGamesListTxtBox.Text))
            {
                // Double spaces can arise when a name already begins with a space, because each
                // entry is prefixed with one more space.
                matchedGamesListTxtBox.Text = matchedGamesListTxtBox.Text.Replace("  ", " ");
                // Removes one hard-coded title entry wherever it appears as a whole line,
                // replacing its surrounding CRLFs with a single CRLF so that no blank line is
                // left.
                matchedGamesListTxtBox.Text = matchedGamesListTxtBox.Text.Replace("\r\n Castle of Dr. Brain 1.000" + "\r\n", "\r\n");
            }
        }

        /// <summary>
        /// Resets every per-scan string to empty and clears, in place, the form's own category
        /// lists and every category list on the three helpers, including GetSCIGame's separate Win
        /// lists. It does not touch otherAGIGames or the per-pass game lists, because MatchGames
        /// always reassigns those before reading them.
        /// </summary>
        private void ClearMatchedLists()
        {
            // matching lists
            matchedAGIGames = string.Empty;
            matchedOfficialAGIGames = string.Empty;
            matchedFanAGIGames = string.Empty;
            matchedTechDemoAGIGames = string.Empty;
            matchedTemplateAGIGames = string.Empty;
            matchedDOSGames = string.Empty;
            otherDOSGames = string.Empty;
            matchedWinGames = string.Empty;
            otherWinGames = string.Empty;
            matchedOfficialDOSGames = string.Empty;
            matchedFanDOSGames = string.Empty;
            matchedTechDemoDOSGames = string.Empty;
            matchedTemplateDOSGames = string.Empty;
            matchedOfficialWinGames = string.Empty;
            matchedFanWinGames = string.Empty;
            matchedTechDemoWinGames = string.Empty;
            matchedTemplateWinGames = string.Empty;
            // These are cleared in place, so any other field holding the same list object also
            // sees it emptied.
            matchedOfficialGamesList.Clear();
            matchedFanGamesList.Clear();
            matchedTechDemoGamesList.Clear();
            matchedTemplateGamesList.Clear();

            GetAGIGame.matchedOfficialGamesList.Clear();
            GetAGIGame.matchedFanGamesList.Clear();
            GetAGIGame.matchedTechDemoGamesList.Clear();
            GetAGIGame.matchedTemplateGamesList.Clear();

            GetSCIGame.matchedOfficialGamesList.Clear();
            GetSCIGame.matchedFanGamesList.Clear();
            GetSCIGame.matchedTechDemoGamesList.Clear();
            GetSCIGame.matchedTemplateGamesList.Clear();

            // GetSCIGame keeps separate Win lists, which need their own clearing; GetLSCIGame has
            // only one set.
            GetSCIGame.matchedOfficialWinGamesList.Clear();
            GetSCIGame.matchedFanWinGamesList.Clear();
            GetSCIGame.matchedTechDemoWinGamesList.Clear();
            GetSCIGame.matchedTemplateWinGamesList.Clear();

            GetLSCIGame.matchedOfficialGamesList.Clear();
            GetLSCIGame.matchedFanGamesList.Clear();
            GetLSCIGame.matchedTechDemoGamesList.Clear();
            GetLSCIGame.matchedTemplateGamesList.Clear();

            // Empties the text box, since MatchGames builds it only by appending.
            matchedGamesListTxtBox.Text = string.Empty;
        }

        /// <summary>
        /// Reads the write time of the LOGDIR file in the game folder. If the file is absent,
        /// dirDate stays empty.
        /// </summary>
        private void GetDIRFileDate()
        {
            // The path is built by plain concatenation, so gamePath is expected to have no
            // trailing backslash.
            dirFile = gamePath + @"\LOGDIR";
            if (File.Exists(dirFile))
            {
                DateTime dt = File.GetLastWriteTime(dirFile);
                // In a .NET custom format, "/" is the culture's date separator, so a culture that
                // uses "-" yields dashes instead of slashes.
                dirDate = dt.ToString("yyyy/MM/dd");
            }
        }

        /// <summary>
        /// Picks the resource map file by priority and stores its last write time in mapDate.
        /// </summary>
        private void GetResMapDate()
        {
            // map file can be multiple names and cross platform
            mapFile = gamePath + @"\RESOURCE.MAP";

            // Order of precedence: RESMAP.000, then RESMAP.001, then Data1; only the first one
            // found is used.
            if (File.Exists(gamePath + @"\RESMAP.000"))
            {
                mapFile = gamePath + @"\RESMAP.000";
            }
            else if (File.Exists(gamePath + @"\RESMAP.001"))
            {
                mapFile = gamePath + @"\RESMAP.001";
            }
            else if (File.Exists(gamePath + @"\Data1"))
            {
                mapFile = gamePath + @"\Data1";
            }

            // When no candidate exists, mapDate stays empty.
            if (File.Exists(mapFile))
            {
                DateTime dt = File.GetLastWriteTime(mapFile);
                // Same culture-dependent "yyyy/MM/dd" format as dirDate, so both dates print
                // alike.
                mapDate = dt.ToString("yyyy/MM/dd");
            }
        }
    }
}
