/*
 * Fills the main form's release fields (title, localization, platform, media, game version,
 * interpreter versions, release date, designer and notes) from the shared `game` record. There is
 * one path for LSCI games, one for SCI games and one for all other games. Each path reads version
 * and interpreter text through the helper classes GetGameVer, GetLSCIGame and GetSCIGame. When a
 * helper returns nothing or an error message, the path falls back to the database value tagged "
 * (from database)". When no release date exists, it uses a file date instead. Results go into form
 * fields as well as text boxes, and GameDefs.interpVersion and the notes are built from them. Each
 * path ends by enabling the submission, preview, copy and VERSION-writing controls and then
 * calling MatchGames, so `game` must already be set when a path is called.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SierraVersionTool
{
    public partial class MainFrm
    {
        /// <summary>
        /// Fills the form for an LSCI game. The version text is taken from the version file
        /// contents after control characters are stripped, falling back to the database.
        /// Interpreter versions come from GetLSCIGame, and error messages are swapped for database
        /// values. The notes combine the database notes, any prompt already in the notes box and a
        /// hash line. Last, each interpreter found is decompressed and its flags are queried.
        /// </summary>
        private void GetLSCIInfo()
        {
            EnableControls();
            // The DOS query and extract buttons are enabled whether or not a DOS interpreter
            // exists. The Windows label, box and buttons start disabled and are enabled below only
            // when a Windows interpreter is found.
            queryDOSBtn.Enabled = true;
            extractDOSBtn.Enabled = true;
            wininterpLbl.Enabled = false;
            winInterpVerTxtBox.Enabled = false;
            winInterpVerTxtBox.Text = null;

            // These form fields hold the current release's identity and are read by other methods
            // of the form.
            gameID = game.ID;
            variant = game.Variant;
            gameName = game.Title;
            localization = game.Localization;
            platform = game.Platform;

            if (game.ID != "tsn" || game.ID != "inn")
            {
                // GetGameVersion fills GetGameVer.versionFileContents, which is read straight back
                // here.
                GetGameVer.GetGameVersion();
                gameVERSION = GetGameVer.versionFileContents;

                if (!string.IsNullOrEmpty(gameVERSION))
                {
                    gameVERSION = gameVERSION.Replace("\r\n\u001A", string.Empty);
                    gameVERSION = gameVERSION.Trim((char)0x1A);
                    gameVERSION = gameVERSION.TrimEnd((char)0x0D, (char)0x0A);
                }

                // If the text is empty after cleaning, or was never read, the database GameVer is
                // used instead.
                if (string.IsNullOrEmpty(gameVERSION))

                {
                    gameVERSION = game.GameVer;

                    // A database value of just "v" counts as no version. "Unknown" does not start
                    // with "v", so it gets no tag in the next step.
                    if (gameVERSION == "v")
                    {
                        gameVERSION = "Unknown";
                    }

                    // Trim('v') removes v characters from both ends, so "v1.000" becomes "1.000
                    // (from database)".
                    if (!string.IsNullOrEmpty(gameVERSION) && gameVERSION.StartsWith("v"))
                    {
                        gameVERSION = gameVERSION.Trim('v') + " (from database)";
                    }
                }
            }

            else
            {
                gameVERSION = game.GameVer;
            }

            // Only an empty string is replaced here; a null Media stays null and is shown as an
            // empty box.
            mediaType = game.Media;
            if (mediaType == string.Empty)
            {
                mediaType = "Media type missing from database";
            }

            // GetInterpEXE sets hasDOSInt, hasWinInt and the two version strings read below.
            GetLSCIGame.GetInterpEXE();
            if (GetLSCIGame.hasDOSInt)
            {
                lsciDOSInterpVersion = GetLSCIGame.lsciDOSInterpVersion;

                // An empty result, or one containing any of these error phrases, is replaced by
                // the database InterpVer with the " (from database)" tag. The Contains checks are
                // ordinal and case-sensitive.
                if (string.IsNullOrEmpty(lsciDOSInterpVersion) ||
                    lsciDOSInterpVersion.Contains("is not a valid executable") ||
                    lsciDOSInterpVersion.Contains("Could not open") ||
                    lsciDOSInterpVersion.Contains("LSCI Version Detection failed"))
                {
                    lsciDOSInterpVersion = game.InterpVer + " (from database)";
                    // The prefix is stripped, so a database value "Int:1.000.510" ends up as
                    // "1.000.510 (from database)".
                    if (lsciDOSInterpVersion.StartsWith("Int:"))
                    {
                        lsciDOSInterpVersion = lsciDOSInterpVersion.Replace("Int:", null);
                    }

                    // A null or empty InterpVer leaves only the tag; it is cleared so that the
                    // next check shows "Unknown Interpreter".
                    if (lsciDOSInterpVersion == " (from database)")
                    {
                        lsciDOSInterpVersion = lsciDOSInterpVersion.Replace(" (from database)", null);
                    }
                }

                if (string.IsNullOrEmpty(lsciDOSInterpVersion))
                {
                    lsciDOSInterpVersion = "Unknown Interpreter";
                }

                // The "DOS " prefix is added only when a Windows interpreter also exists, so the
                // shortened failure message says which interpreter failed, for example "DOS LSCI
                // Version detection failed".
                string xLsciWinInt = null;
                if (GetLSCIGame.hasWinInt)
                {
                    xLsciWinInt = "DOS ";
                }

                if (!string.IsNullOrEmpty(lsciDOSInterpVersion))
                {
                    // The long message about a packed interpreter is shortened; any other text
                    // passes through unchanged.
                    lsciDOSInterpVersion = lsciDOSInterpVersion.Replace("LSCI Version detection failed, It is packed and must be unpacked before it can be read.", xLsciWinInt + "LSCI Version detection failed");
                }
            }

            // This mirrors the DOS block for the Windows interpreter and, in the same way, adds a
            // "Windows " prefix only when both interpreters exist.
            if (GetLSCIGame.hasWinInt)
            {
                wininterpLbl.Enabled = true;
                winInterpVerTxtBox.Enabled = true;
                queryWinBtn.Enabled = extractWinBtn.Enabled = true;
                lsciWinInterpVersion = GetLSCIGame.lsciWinInterpVersion;

                if (string.IsNullOrEmpty(lsciWinInterpVersion) ||
                    lsciWinInterpVersion.Contains("is not a valid executable") ||
                    lsciWinInterpVersion.Contains("Could not open") ||
                    lsciWinInterpVersion.Contains("LSCI Version Detection failed"))
                {
                    lsciWinInterpVersion = game.InterpVer + " (from database)";
                    if (lsciWinInterpVersion.StartsWith("Int:"))
                    {
                        lsciWinInterpVersion = lsciWinInterpVersion.Replace("Int:", null);
                    }

                    if (lsciWinInterpVersion == " (from database)")
                    {
                        lsciWinInterpVersion = lsciWinInterpVersion.Replace(" (from database)", null);
                    }
                }

                if (string.IsNullOrEmpty(lsciWinInterpVersion))
                {
                    lsciWinInterpVersion = "Unknown Interpreter";
                }

                string xLsciDosInt = null;
                if (GetLSCIGame.hasDOSInt)
                {
                    xLsciDosInt = "Windows ";
                }

                if (!string.IsNullOrEmpty(lsciWinInterpVersion))
                {
                    lsciWinInterpVersion = lsciWinInterpVersion.Replace("LSCI Version detection failed, It is packed and must be unpacked before it can be read.", xLsciDosInt + "LSCI Version detection failed");
                }
            }

            // The flags tab is renamed only when both interpreters exist, so it is clear which
            // interpreter its flags belong to.
            if (GetLSCIGame.hasDOSInt && GetLSCIGame.hasWinInt)
            {
                dosFlagsTabPg.Text = "DOS Interpreter Flags";
            }


            // Without a database date, GetResMapDate sets mapDate and the text gets a suffix
            // naming the hash target. With a null or empty HashTarget, the suffix reads "  ( file
            // date)".
            releaseDate = game.Date;
            string xReleaseDate = null;
            if (string.IsNullOrEmpty(releaseDate))
            {
                string xHashTarget = null;
                GetResMapDate();
                if (!string.IsNullOrEmpty(game.HashTarget))
                {
                    xHashTarget = game.HashTarget.ToLower();
                }

                xReleaseDate = "  (" + xHashTarget + " file date)";
                releaseDate = mapDate;
            }

            // Dashes become slashes. An empty mapDate leaves the date blank and drops the suffix.
            if (!string.IsNullOrEmpty(releaseDate))
            {
                releaseDate = releaseDate.Replace("-", "/") + xReleaseDate;
            }

            releaseNameTxtBox.Text = gameName;
            localizationTxtBox.Text = localization;
            platformTxtBox.Text = platform;
            mediaTxtBox.Text = mediaType;
            if (mediaType == "Media type missing from database")
            {
                notesRichTxtBox.Text = "Please report the type of media this game is on and any other missing fields you can supply";
            }

            // For the ids "tsn" and "inn", the shown version is the raw database GameVer, without
            // the tag or the "Unknown" substitution.
            if (game.ID == "tsn" || game.ID == "inn")
            {
                gameVERSION = game.GameVer;
            }

            if (game.ID != "tsn" || game.ID != "inn")
            {
                gameVerTxtBox.Text = gameVERSION;
            }

            interpVerTxtBox.Text = lsciDOSInterpVersion;
            winInterpVerTxtBox.Text = lsciWinInterpVersion;
            dateTxtBox.Text = releaseDate;

            designer = game.Designer;
            if (string.IsNullOrEmpty(designer))
            {
                designer = "Designer missing from database";
                designerTxtBox.Text = "Please report who the designer of this game is on and any other missing fields you can supply";
            }

            designerTxtBox.Text = designer;

            // If the database has both a hash target and a hash, the bottom line is that pair.
            // Otherwise it asks for a report and gives the file name and hash that GetGame holds.
            string gameBottomInfo = null;

            if (!string.IsNullOrEmpty(game.HashTarget) && !string.IsNullOrEmpty(game.Hash))
            {
                gameBottomInfo = game.HashTarget.ToLower() + " hash:  " + game.Hash.ToLower() + "\r\n";
            }

            else
            {
                gameBottomInfo = "Please report the above information and any missing fields you can supply," +
                    "along with the following information:\r\n\r\n" +
                    GetGame.checkedFile + ": " + GetGame.fileHash;
            }

            if (game.HashTarget != null)
            {
                hashTarget = game.HashTarget.ToLower();
            }

            if (game.Hash != null)
            {
                hash = game.Hash.ToLower();
            }

            editorNotes = game.Notes;
            string xDatabaseNotes = game.Notes;
            // This captures whatever the notes box holds at this point, such as the media prompt
            // set above, so the prompt is carried into the combined notes.
            string xRichTextOnlyNotes = notesRichTxtBox.Text;

            if (string.IsNullOrEmpty(xDatabaseNotes))
            {
                xDatabaseNotes = null;
            }

            else
            {
                xDatabaseNotes = game.Notes + "\r\n\r\n";
            }

            if (!string.IsNullOrEmpty(notesRichTxtBox.Text))
            {
                xRichTextOnlyNotes = notesRichTxtBox.Text + "\r\n\r\n";
            }

            // Each non-empty part already ends in a blank line, so the parts are joined directly.
            // When both are empty, a CR LF comes before the bottom line, and the Trim below
            // removes it again.
            if (!string.IsNullOrEmpty(xDatabaseNotes + xRichTextOnlyNotes))
            {
                notes = xDatabaseNotes + xRichTextOnlyNotes + gameBottomInfo;
            }

            else
            {
                notes = xDatabaseNotes + xRichTextOnlyNotes + "\r\n" + gameBottomInfo;
            }

            if (!string.IsNullOrEmpty(notes))
            {
                // Notes that start with "none" keep only the text between the first and second
                // "none". For example, "none\r\n\r\nabc" becomes "abc" after trimming, and any
                // text after a later "none" is dropped.
                if (notes.StartsWith("none"))
                {
                    notes = notes.Split(new[] { "none" }, StringSplitOptions.None)[1];
                }

                notes = notes.Trim();
            }

            notesRichTxtBox.Text = notes;

            // This records for other form code whether a Windows interpreter was found.
            hasLSCIWinInt = GetLSCIGame.hasWinInt;
            if (GetLSCIGame.hasWinInt)
            {
                // The interpreter is decompressed before its flags are queried. ExtractFlags runs
                // only when the query leaves the flags box empty.
                GetLSCIGame.DecompressInterp(GetLSCIGame.lsciWinInterp);
                QueryFlags(GetLSCIGame.lsciWinInterp);

                if (string.IsNullOrEmpty(winFlagsTxtBox.Text))
                {
                    ExtractFlags(GetLSCIGame.lsciWinInterp);
                }

                GameDefs.interpVersion = lsciWinInterpVersion;
            }

            // The DOS interpreter is handled after the Windows one, so when both exist,
            // GameDefs.interpVersion ends up holding the DOS version. QueryDOSBtn_Click is called
            // directly, with null sender and arguments.
            if (GetLSCIGame.hasDOSInt)
            {
                GetLSCIGame.DecompressInterp(GetLSCIGame.lsciDOSInterp);

                QueryFlags(GetLSCIGame.lsciDOSInterp);
                if (string.IsNullOrEmpty(flagsTxtBox.Text))
                {
                    ExtractFlags(GetLSCIGame.lsciDOSInterp);
                }

                QueryDOSBtn_Click(null, null);
                GameDefs.interpVersion = lsciDOSInterpVersion;
            }

            toolsMenuSubmission.Enabled = true;
            toolsMenuPreview.Enabled = true;
            copyBtn.Enabled = true;
            writeVERSIONFileBtn.Enabled = true;
            // MatchGames runs last, after every field and box has been set.
            MatchGames();
        }
        /// <summary>
        /// Fills the form for an SCI game from its DOS and Windows interpreters and version files.
        /// It collects a note for every field missing from the database and combines them into one
        /// report request in the notes.
        /// </summary>
        private void GetSCIInfo()
        {
            EnableControls();

            wininterpLbl.Enabled = false;
            winInterpVerTxtBox.Enabled = false;
            winInterpVerTxtBox.Text = string.Empty;
            // winInterpNote is set only when a Windows interpreter is found, so it is reset here.
            // locNote is read below exactly as it stands when this method is entered.
            winInterpNote = string.Empty;

            gameID = game.ID;
            variant = game.Variant;
            gameName = game.Title;
            releaseNameTxtBox.Text = gameName;

            localization = game.Localization;
            localizationTxtBox.Text = localization;

            platform = game.Platform;
            platformTxtBox.Text = platform;

            // Each missing database field adds a phrase to the report request. The phrase starts
            // with ", " when an earlier note is non-empty, so the joined text reads as a list. For
            // example, with locNote empty and both platform and media missing, the result is "the
            // platform this release was designed for, the type of media this game is on".
            if (string.IsNullOrEmpty(game.Platform))
            {
                if (!string.IsNullOrEmpty(locNote))
                {
                    platNote = ", the platform this release was designed for";
                }

                else
                {
                    platNote = "the platform this release was designed for";
                }
            }

            else
            {
                platNote = string.Empty;
            }

            mediaType = game.Media;
            if (string.IsNullOrEmpty(mediaType))
            {
                mediaType = "Media type missing from database";
            }

            mediaTxtBox.Text = mediaType;
            if (string.IsNullOrEmpty(game.Media))
            {
                if (!string.IsNullOrEmpty(locNote) || !string.IsNullOrEmpty(platNote))
                {
                    mediaNote = ", the type of media this game is on";
                }

                else
                {
                    mediaNote = "the type of media this game is on";
                }
            }

            else
            {
                mediaNote = string.Empty;
            }

            // Both helpers get the current game and path. The version is cleared on the helper and
            // on the form before reading, so a value from a previous game cannot carry over.
            GetGameVer.game = game;
            GetSCIGame.game = game;
            GetGameVer.gamePath = gamePath;
            GetGameVer.gameVERSION = gameVERSION = string.Empty;
            GetGameVer.GetGameVersion();

            // Text that is empty or spans more than one line is passed to ParseVerFile, and the
            // result is read back from GetGameVer.gameVERSION. Because the text is split on '\n',
            // "1.000\r\n" counts as two lines and is parsed.
            int lineCount = 0;
            if (!string.IsNullOrEmpty(GetGameVer.gameVERSION))
            {
                lineCount = GetGameVer.gameVERSION.Split('\n').Length;
            }

            if (string.IsNullOrEmpty(GetGameVer.gameVERSION) || lineCount > 1)
            {
                GetGameVer.ParseVerFile();
            }

            gameVERSION = GetGameVer.gameVERSION;
            if (string.IsNullOrEmpty(gameVERSION))
            {
                gameVERSION = game.GameVer;
                if (!string.IsNullOrEmpty(gameVERSION))
                {
                    gameVERSION = gameVERSION + " (from database)";
                }

                // "Unknown" is shown only when neither the files nor the database gave a version.
                if (string.IsNullOrEmpty(GetGameVer.gameVERSION) && string.IsNullOrEmpty(game.GameVer))
                {
                    gameVERSION = "Unknown";
                }
            }

            gameVerTxtBox.Text = gameVERSION;
            // Whether a note is added depends on the database field, not on detection, so a
            // version read from files still produces a request when the database lacks it.
            if (string.IsNullOrEmpty(game.GameVer))
            {
                if (!string.IsNullOrEmpty(locNote) || !string.IsNullOrEmpty(platNote) || !string.IsNullOrEmpty(mediaNote))
                {
                    gameVerNote = ", the release version of this game";
                }

                else
                {
                    gameVerNote = "the release version of this game";
                }
            }

            else
            {
                gameVerNote = string.Empty;
            }

            GetSCIGame.GetInterpEXE();
            if (GetSCIGame.hasDOSInt)
            {
                sciDOSInterpVersion = GetSCIGame.sciDOSInterpVersion;

                // The fallback rules here match the LSCI path, including the case-sensitive
                // error-phrase checks.
                if (string.IsNullOrEmpty(sciDOSInterpVersion) ||
                    sciDOSInterpVersion.Contains("is not a valid executable") ||
                    sciDOSInterpVersion.Contains("Could not open") ||
                    sciDOSInterpVersion.Contains("SCI Version Detection failed"))
                {
                    sciDOSInterpVersion = game.InterpVer + " (from database)";
                    if (sciDOSInterpVersion.StartsWith("Int:"))
                    {
                        sciDOSInterpVersion = sciDOSInterpVersion.Replace("Int:", null);
                    }

                    if (sciDOSInterpVersion == " (from database)")
                    {
                        sciDOSInterpVersion = sciDOSInterpVersion.Replace(" (from database)", null);
                    }
                }

                if (string.IsNullOrEmpty(sciDOSInterpVersion))
                {
                    sciDOSInterpVersion = "Unknown Interpreter";
                }

                string xSciWin = string.Empty;
                if (GetSCIGame.hasWinInt)
                {
                    xSciWin = "DOS ";
                }

                if (!string.IsNullOrEmpty(sciDOSInterpVersion))
                {
                    sciDOSInterpVersion = sciDOSInterpVersion.Replace("SCI Version detection failed, It is packed and must be unpacked before it can be read.", xSciWin + "SCI Version detection failed");
                }
            }

            // When no DOS interpreter was found, the field is not set above. If it is empty, the
            // tagged database value is shown instead.
            if (string.IsNullOrEmpty(sciDOSInterpVersion) && !string.IsNullOrEmpty(game.InterpVer))
            {
                sciDOSInterpVersion = game.InterpVer + " (from database)";
            }

            interpVerTxtBox.Text = sciDOSInterpVersion;

            if (string.IsNullOrEmpty(game.InterpVer))
            {
                if (!string.IsNullOrEmpty(locNote) || !string.IsNullOrEmpty(platNote) || !string.IsNullOrEmpty(mediaNote) || !string.IsNullOrEmpty(gameVerNote))
                {
                    interpNote = ", the interpreter version of this game";
                }

                else
                {
                    interpNote = "the interpreter version of this game";
                }

                // Without a DOS interpreter, no interpreter version is requested in the report.
                if (!GetSCIGame.hasDOSInt)
                {
                    interpNote = string.Empty;
                }
            }

            if (GetSCIGame.hasWinInt)
            {
                isWin = true;
                wininterpLbl.Enabled = true;
                winInterpVerTxtBox.Enabled = true;

                sciWinInterpVersion = GetSCIGame.sciWinInterpVersion;

                if (string.IsNullOrEmpty(sciWinInterpVersion) ||
                    sciWinInterpVersion.Contains("is not a valid executable") ||
                    sciWinInterpVersion.Contains("Could not open") ||
                    sciWinInterpVersion.Contains("SCI Version Detection failed"))
                {
                    // The Windows fallback uses the database WinInterpVer instead of InterpVer.
                    sciWinInterpVersion = game.WinInterpVer + " (from database)";
                    if (sciWinInterpVersion.StartsWith("Int:"))
                    {
                        sciWinInterpVersion = sciWinInterpVersion.Replace("Int:", null);
                    }

                    if (sciWinInterpVersion == " (from database)")
                    {
                        sciWinInterpVersion = sciWinInterpVersion.Replace(" (from database)", null);
                    }
                }

                if (string.IsNullOrEmpty(sciWinInterpVersion))
                {
                    sciWinInterpVersion = "Unknown Interpreter";
                }

                string xSciDOS = string.Empty;
                if (GetSCIGame.hasDOSInt)
                {
                    xSciDOS = "Windows ";
                }

                if (!string.IsNullOrEmpty(sciWinInterpVersion))
                {
                    sciWinInterpVersion = sciWinInterpVersion.Replace("SCI Version detection failed, It is packed and must be unpacked before it can be read.", xSciDOS + "SCI Version detection failed");
                }

                winInterpVerTxtBox.Text = sciWinInterpVersion;

                if (string.IsNullOrEmpty(game.WinInterpVer))
                {
                    if (!string.IsNullOrWhiteSpace(locNote) || !string.IsNullOrWhiteSpace(platNote) || !string.IsNullOrWhiteSpace(mediaNote) || !string.IsNullOrWhiteSpace(gameVerNote) || !string.IsNullOrWhiteSpace(interpNote))
                    {
                        winInterpNote = ", the Windows interpreter version of this game";
                        MessageBox.Show("is not null");
                    }

                    else
                    {
                        winInterpNote = "the Windows interpreter version of this game";
                    }
                }
            }


            // The date sources are tried in order, each only while the date is still empty:
            // whatever GetGameVer.date already holds, then ParseInfFile, then the file from
            // GetFiles.GetREADME, then the file from GetFiles.GetReadmeWri.
            if (string.IsNullOrEmpty(GetGameVer.date))
            {
                GetGameVer.ParseInfFile();
            }

            if (string.IsNullOrEmpty(GetGameVer.date))
            {
                GetGameVer.readmeFilePath = GetFiles.GetREADME(gamePath);
                GetGameVer.ParseREADMEFile();
            }

            if (string.IsNullOrEmpty(GetGameVer.date))
            {
                GetGameVer.readmeFilePath = GetFiles.GetReadmeWri(gamePath);
                GetGameVer.ParseREADMEFile();
            }

            releaseDate = GetGameVer.date;
            // The database date, tagged, is used only when none of the game's files gave a date.
            if (string.IsNullOrEmpty(releaseDate) && !string.IsNullOrEmpty(game.Date))
            {
                releaseDate = game.Date + " (from database)";
            }

            string xReleaseDate = string.Empty;
            // Only when neither the game's files nor the database give a date, the file date of
            // the hash target is used.
            if (string.IsNullOrEmpty(game.Date) && string.IsNullOrEmpty(releaseDate))
            {
                string xHashTarget = string.Empty;
                GetResMapDate();
                if (!string.IsNullOrEmpty(game.HashTarget))
                {
                    xHashTarget = game.HashTarget.ToLower();
                }

                xReleaseDate = "  (" + xHashTarget + " file date)";
                releaseDate = mapDate;
            }
            // Dashes become slashes, and the file-date suffix is added only when the date came
            // from GetResMapDate.
            if (!string.IsNullOrEmpty(releaseDate))
            {
                releaseDate = releaseDate.Replace("-", "/") + xReleaseDate;
            }

            dateTxtBox.Text = releaseDate;
            if (string.IsNullOrEmpty(game.Date))
            {
                if (!string.IsNullOrEmpty(locNote) || !string.IsNullOrEmpty(platNote) || !string.IsNullOrEmpty(mediaNote) || !string.IsNullOrEmpty(gameVerNote) || !string.IsNullOrEmpty(interpNote) || !string.IsNullOrEmpty(winInterpNote))
                {
                    dateNote = ", the release date of this game";
                }

                else
                {
                    dateNote = "the release date of this game";
                }
            }

            else
            {
                dateNote = string.Empty;
            }

            designer = game.Designer;
            if (string.IsNullOrEmpty(designer))
            {
                designer = "Designer missing from database";
            }
            designerTxtBox.Text = designer;
            if (string.IsNullOrEmpty(game.Designer))
            {
                if (!string.IsNullOrEmpty(locNote) || !string.IsNullOrEmpty(platNote) || !string.IsNullOrEmpty(mediaNote) || !string.IsNullOrEmpty(gameVerNote) || !string.IsNullOrEmpty(interpNote) || !string.IsNullOrEmpty(winInterpNote) || !string.IsNullOrEmpty(dateNote))
                {
                    designerNote = ", who the designer of this game is";
                }

                else
                {
                    designerNote = "who the designer of this game is";
                }
            }

            else
            {
                designerNote = string.Empty;
            }

            if (!string.IsNullOrEmpty(game.HashTarget))
            {
                hashTarget = game.HashTarget.ToLower();
            }

            if (!string.IsNullOrEmpty(game.Hash))
            {
                hash = game.Hash.ToLower();
            }

            // hashString is assigned only when both parts are known, lowercased and separated by
            // two spaces around "hash:".
            if (!string.IsNullOrEmpty(game.HashTarget) && !string.IsNullOrEmpty(game.Hash))
            {
                hashString = game.HashTarget.ToLower() + "  hash:  " + game.Hash.ToLower();
            }


            // The version notes come from GetGameVer's parsing and lead the notes text.
            getVerNotes = GetGameVer.getVerNotes;
            if (!string.IsNullOrEmpty(getVerNotes))
            {
                getVerNotes = getVerNotes.Trim();
            }

            // Database notes are trimmed and preceded by a blank line only when version notes come
            // before them.
            databaseNotes = game.Notes;
            if (!string.IsNullOrEmpty(databaseNotes))
            {
                databaseNotes = databaseNotes.Trim();
                if (!string.IsNullOrEmpty(getVerNotes))
                {
                    databaseNotes = "\r\n\r\n" + databaseNotes;
                }
            }

            // The request joins every non-empty note phrase. For example, with only the date and
            // designer missing: "Please report the release date of this game, who the designer of
            // this game is and any other incorrect or missing fields you can supply."
            if (!string.IsNullOrEmpty(locNote) || !string.IsNullOrEmpty(platNote) || !string.IsNullOrEmpty(mediaNote) || !string.IsNullOrEmpty(gameVerNote) || !string.IsNullOrEmpty(interpNote) || !string.IsNullOrEmpty(winInterpNote) || !string.IsNullOrEmpty(dateNote) || !string.IsNullOrEmpty(designerNote))
            {
                missingDATA = "Please report " + locNote + platNote + mediaNote + gameVerNote + interpNote + winInterpNote + dateNote + designerNote +
                    " and any other incorrect or missing fields you can supply.";
                missingDATA = missingDATA.Trim();
            }
            if (string.IsNullOrEmpty(locNote) && string.IsNullOrEmpty(platNote) && string.IsNullOrEmpty(mediaNote) && string.IsNullOrEmpty(gameVerNote) && string.IsNullOrEmpty(interpNote) && string.IsNullOrEmpty(winInterpNote) && string.IsNullOrEmpty(dateNote) && string.IsNullOrEmpty(designerNote))
            {
                missingDATA = string.Empty;
            }
            // The request is kept only when version or database notes come before it, and it is
            // separated from them by a blank line. Otherwise it is cleared, and the notes then
            // show no request text.
            if (!string.IsNullOrEmpty(getVerNotes + databaseNotes) && !string.IsNullOrEmpty(missingDATA))
            {
                missingDATA = "\r\n\r\n" + missingDATA;
            }

            else
            {
                missingDATA = string.Empty;
            }

            // The hash line gets a blank line before it when any earlier part is present. When all
            // three are empty, it is trimmed and stands alone as the notes.
            if (string.IsNullOrEmpty(getVerNotes) || string.IsNullOrEmpty(databaseNotes) || string.IsNullOrEmpty(missingDATA))
            {
                hashString = hashString.Trim();
            }

            if (!string.IsNullOrEmpty(getVerNotes) || !string.IsNullOrEmpty(databaseNotes) || !string.IsNullOrEmpty(missingDATA))
            {
                hashString = "\r\n\r\n" + hashString;
            }

            notes = getVerNotes + databaseNotes + missingDATA + hashString;
            notesRichTxtBox.Text = notes;

            if (GetSCIGame.hasDOSInt && GetSCIGame.hasWinInt)
            {
                dosFlagsTabPg.Text = "DOS Interpreter Flags";
            }

            // As in the LSCI path, the Windows interpreter is handled first. So with both
            // interpreters present, GameDefs.interpVersion ends with the DOS version.
            if (GetSCIGame.hasWinInt)
            {
                GetSCIGame.DecompressInterp(GetSCIGame.sciWinInterp);
                QueryFlags(GetSCIGame.sciWinInterp);
                if (string.IsNullOrEmpty(winFlagsTxtBox.Text))
                {
                    ExtractFlags(GetSCIGame.sciWinInterp);
                }

                GameDefs.interpVersion = sciWinInterpVersion;
            }

            if (GetSCIGame.hasDOSInt)
            {
                GetSCIGame.DecompressInterp(GetSCIGame.sciDOSInterp);
                QueryFlags(GetSCIGame.sciDOSInterp);
                if (string.IsNullOrEmpty(flagsTxtBox.Text))
                {
                    ExtractFlags(GetSCIGame.sciDOSInterp);
                }

                GameDefs.interpVersion = sciDOSInterpVersion;
            }

            hasSCIWinInt = GetSCIGame.hasWinInt;

            toolsMenuSubmission.Enabled = true;
            toolsMenuPreview.Enabled = true;
            copyBtn.Enabled = true;
            writeVERSIONFileBtn.Enabled = true;
            MatchGames();

            // These message boxes appear after MatchGames, once the form is fully filled.
            if (string.IsNullOrEmpty(game.Date))
            {
                MessageBox.Show("Release date is missing from database");
            }

            if (GetSCIGame.hasWinInt && string.IsNullOrEmpty(game.WinInterpVer))
            {
                MessageBox.Show("Win Interp version missing from database");
            }
        }
        /// <summary>
        /// Fills the form for games handled by neither the LSCI nor the SCI path, from the release
        /// GetSelectedGame detected.
        /// </summary>
        private void GetOtherGameInfo()
        {
            EnableControls();

            wininterpLbl.Enabled = false;
            winInterpVerTxtBox.Enabled = false;
            winInterpVerTxtBox.Text = null;

            gameID = game.ID;
            variant = game.Variant;
            gameName = game.Title;
            localization = game.Localization;
            platform = game.Platform;

            GetGameVer.GetGameVersion();
            // Trailing CR and LF are removed. A null result stays null because of the
            // null-conditional call and falls through to the database value.
            gameVERSION = GetGameVer.gameVERSION?.TrimEnd((char)0x0D, (char)0x0A);

            if (string.IsNullOrEmpty(gameVERSION))
            {
                gameVERSION = game.GameVer;
                // Only an empty database value becomes "Unknown"; a null one leaves the box empty.
                if (gameVERSION == string.Empty)
                {
                    gameVERSION = "Unknown";
                }
            }

            mediaType = game.Media;
            if (mediaType == string.Empty)
            {
                mediaType = "Media type missing from database";
            }

            // Any interpreter version already held in otherInterpVersion is kept; only an empty
            // value falls back to the database.
            if (string.IsNullOrEmpty(otherInterpVersion))
            {
                otherInterpVersion = game.InterpVer + " (from database)";
                if (otherInterpVersion == " (from database)")
                {
                    otherInterpVersion = otherInterpVersion.Replace(" (from database)", null);
                }
            }

            // A null or empty InterpVer leaves the value empty, and it is shown as unknown.
            if (string.IsNullOrEmpty(otherInterpVersion) || otherInterpVersion == " (from database)")
            {
                otherInterpVersion = "Unknown Interpreter";
            }

            // GameDefs receives the value before the "N/A" override below. With InterpVer "N/A"
            // and no prior value, GameDefs holds "N/A (from database)" while the box shows "N/A".
            GameDefs.interpVersion = otherInterpVersion;

            releaseDate = game.Date;
            string xReleaseDate = null;
            if (string.IsNullOrEmpty(releaseDate))
            {
                string xHashTarget = null;
                // This path takes the fallback date from GetDIRFileDate's dirDate rather than from
                // mapDate.
                GetDIRFileDate();
                if (!string.IsNullOrEmpty(game.HashTarget))
                {
                    xHashTarget = game.HashTarget.ToLower();
                }

                xReleaseDate = "  (" + xHashTarget + " file date)";
                releaseDate = dirDate;
            }

            if (!string.IsNullOrEmpty(releaseDate))
            {
                releaseDate = releaseDate.Replace("-", "/") + xReleaseDate;
            }

            releaseNameTxtBox.Text = gameName;
            localizationTxtBox.Text = localization;
            platformTxtBox.Text = platform;
            mediaTxtBox.Text = mediaType;
            // The prompts in the notes box overwrite one another. Where both media and designer
            // are missing, the combined prompt is the one that remains, and it is later read into
            // the notes.
            if (mediaType == "Media type missing from database")
            {
                notesRichTxtBox.Text = "Please report the type of media this game is on and any other missing fields you can supply. ";
            }

            gameVerTxtBox.Text = gameVERSION;

            if (game.InterpVer == "N/A")
            {
                otherInterpVersion = "N/A";
            }

            interpVerTxtBox.Text = otherInterpVersion;

            dateTxtBox.Text = releaseDate;

            designer = game.Designer;
            if (string.IsNullOrEmpty(designer) && string.IsNullOrEmpty(designer))
            {
                designer = "Designer missing from database";
                notesRichTxtBox.Text = "Please report who the designer of this game is on and any other missing fields you can supply. ";
            }

            designerTxtBox.Text = designer;
            if (mediaType == "Media type missing from database" && designer == "Designer missing from database")
            {
                notesRichTxtBox.Text = "Please report the type of media this game is on, who the designer " +
                    "of this game is on and any other missing fields you can supply. ";
            }

            // The raw hash target is stored first and then lowercased below when it is not null.
            hashTarget = game.HashTarget;

            if (!string.IsNullOrEmpty(game.Hash))
            {
                hash = game.Hash.ToLower();
            }

            // Both of these are rebuilt below; the final notes come from the combining step.
            notes = game.Notes;
            editorNotes = game.Notes;

            string gameBottomInfo = null;

            if (!string.IsNullOrEmpty(game.HashTarget) && !string.IsNullOrEmpty(game.Hash))
            {
                gameBottomInfo = game.HashTarget.ToLower() + " hash:  " + game.Hash.ToLower() + "\r\n";
            }

            else
            {
                // The file name and hash reported here come from GetGame, which hashed the file.
                gameBottomInfo = "Please report the above information and any missing fields you can supply," +
                    "along with the following information:\r\n\r\n" +
                    GetGame.checkedFile + ": " + GetGame.fileHash;
            }

            if (game.HashTarget != null)
            {
                hashTarget = game.HashTarget.ToLower();
            }

            if (game.Hash != null)
            {
                hash = game.Hash.ToLower();
            }

            editorNotes = game.Notes;
            string xDatabaseNotes = game.Notes;
            string xRichTextOnlyNotes = notesRichTxtBox.Text;

            if (string.IsNullOrEmpty(xDatabaseNotes))
            {
                xDatabaseNotes = null;
            }

            else
            {
                xDatabaseNotes = game.Notes + "\r\n\r\n";
            }

            if (!string.IsNullOrEmpty(notesRichTxtBox.Text))
            {
                xRichTextOnlyNotes = notesRichTxtBox.Text + "\r\n\r\n";
            }

            // The joining works as in the LSCI path: when both parts are empty, the extra CR LF
            // before the bottom line is removed by the Trim.
            if (!string.IsNullOrEmpty(xDatabaseNotes + xRichTextOnlyNotes))
            {
                notes = xDatabaseNotes + xRichTextOnlyNotes + gameBottomInfo;
            }

            else
            {
                notes = xDatabaseNotes + xRichTextOnlyNotes + "\r\n" + gameBottomInfo;
            }

            // Only whitespace is trimmed here; this path has no handling of a "none" prefix.
            if (!string.IsNullOrEmpty(notes))
            {
                notes = notes.Trim();
            }

            notesRichTxtBox.Text = notes;

            toolsMenuSubmission.Enabled = true;
            toolsMenuPreview.Enabled = true;
            copyBtn.Enabled = true;
            writeVERSIONFileBtn.Enabled = true;

            MatchGames();
        }
    }
}
