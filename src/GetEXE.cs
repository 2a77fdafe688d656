/*
 * Finds a known DOS game interpreter in a game folder by checking each .exe file's name against a
 * fixed list. It returns the full path of the first match, or null when the folder is missing or
 * nothing matches.
 */
using System;
using System.Collections;
using System.IO;

namespace SierraVersionTool
{
    class GetEXE
    {
        public static string dosEXE;

        public static string SCIGameEXE(string srcDir)
        {
            ArrayList dosInterp = new ArrayList();
            dosInterp.Clear();

            // List order sets no priority: the first file from GetFiles whose name matches wins.
            dosInterp.Add(@"SCIV.EXE");
            dosInterp.Add(@"SCIV256.EXE");
            dosInterp.Add(@"SCIDUV.EXE");
            dosInterp.Add(@"SCIDHUV.EXE");
            dosInterp.Add(@"SIERRA.EXE");
            dosInterp.Add(@"SIERRAH.EXE");
            dosInterp.Add(@"SIER.EXE");
            dosInterp.Add(@"SIERRADZ.EXE");
            dosInterp.Add(@"GAME.EXE");
            dosInterp.Add(@"ROBIN.EXE");

            ArrayList winInterp = new ArrayList();
            winInterp.Add(@"SCIW.EXE");
            winInterp.Add(@"SCIWV.EXE");
            winInterp.Add(@"SIERRAW.EXE");
            winInterp.Add(@"SIERRAWH.EXE");
            winInterp.Add(@"SIERW.EXE");
            winInterp.Add(@"SIERW5.EXE");
            winInterp.Add(@"SCIJONES.EXE");
            winInterp.Add(@"GOOSE.EXE");
            winInterp.Add(@"SCIGOOSE.EXE");
            winInterp.Add(@"SCIKQ5.EXE");
            winInterp.Add(@"SQ6W.EXE");

            string foundFile = null;

            if (Directory.Exists(srcDir))
            {
                // On Windows the pattern matches regardless of case, so a name such as game.exe is
                // found too.
                string[] files = Directory.GetFiles(srcDir, "*.exe");
                foreach (string filePath in files)
                {
                    string fileName = Path.GetFileName(filePath);
                    // ArrayList.Contains compares strings exactly, so the name is compared in the
                    // listed upper case.
                    if (dosInterp.Contains(fileName.ToUpper()))
                    {
                        foundFile = filePath;
                        return foundFile;
                    }
                }
            }
            // Still null here when srcDir does not exist or no file name is in the list.
            return foundFile;
        }
    }
}
