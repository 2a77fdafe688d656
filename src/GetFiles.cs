/*
 * Finds interpreter executables, launchers, readmes and config files in a game folder by comparing
 * upper-cased file names with fixed name lists. The path-taking methods return a full path, or
 * null when nothing matches. The methods without a path parameter use the static gamePath, copied
 * from MainFrm when the class is first used. They record their results in static fields such as
 * dosTerp, winTerp, the CFG names and the engine flags, and nothing in this class resets those
 * fields. Results depend on the order in which Directory.GetFiles lists a folder.
 */
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SierraVersionTool
{
    class GetFiles
    {
        public static Game game              = default(Game);
        public static string gamePath        = MainFrm.gamePath;
        public static string engine          = string.Empty;
        public static bool isPreAGI          = false;
        public static bool isAGI             = false;
        public static bool isSCI             = false;
        public static bool hasWinInt         = false;
        public static bool isDOS             = false;
        public static bool isWin             = false;
        public static bool isLSCI            = false;
        public static bool isPostSCI         = false;
        public static bool isOther           = false;
        public static bool isImage           = false;
        public static string dosEXE          = null;
        public static string dosTerp         = null;
        public static string winTerp         = null;
        public static string sciDOSCFGFile   = null;
        public static string sciWinCFGFile   = null;

        /// <summary>
        /// Returns the first *.EXE file, in enumeration order, whose upper-cased name is in the
        /// first list. A missing folder returns null.
        /// </summary>
        public static string SCIGameEXE(string path)
        {
            ArrayList dosCommandLauncherList = new ArrayList();
            dosCommandLauncherList.Clear();
            dosCommandLauncherList.Add("SCI.EXE");
            dosCommandLauncherList.Add("SCIV.EXE");
            dosCommandLauncherList.Add("SCIV256.EXE");
            dosCommandLauncherList.Add("SCIDUV.EXE");
            dosCommandLauncherList.Add("SCIDHUV.EXE");
            dosCommandLauncherList.Add("SIERRA.EXE");
            dosCommandLauncherList.Add("SIERRAH.EXE");
            dosCommandLauncherList.Add("SIER.EXE");
            dosCommandLauncherList.Add("SIERRADZ.EXE");
            dosCommandLauncherList.Add("GAME.EXE");
            dosCommandLauncherList.Add("ROBIN.EXE");

            ArrayList winCommandLauncherList = new ArrayList();
            winCommandLauncherList.Add("SCIW.EXE");
            winCommandLauncherList.Add("SCIWV.EXE");
            winCommandLauncherList.Add("SIERRAW.EXE");
            winCommandLauncherList.Add("SIERRAWH.EXE");
            winCommandLauncherList.Add("SIERW.EXE");
            winCommandLauncherList.Add("SIERW5.EXE");
            winCommandLauncherList.Add("SCIJONES.EXE");
            winCommandLauncherList.Add("GOOSE.EXE");
            winCommandLauncherList.Add("SCIGOOSE.EXE");
            winCommandLauncherList.Add("SCIKQ5.EXE");
            winCommandLauncherList.Add("SQ6W.EXE");

            string launcher = null;

            if (Directory.Exists(path))
            {
                foreach (string file in Directory.GetFiles(path, "*.EXE"))
                {
                    string fileName = Path.GetFileName(file);

                    // Compared in upper case, like GetSCIDOSTerp, so a lower-case "sci.exe"
                    // matches too.
                    if (dosCommandLauncherList.Contains(fileName.ToUpper()))
                    {
                        launcher = file;
                        return launcher;                     
                    }
                }
            }

            return launcher;
        }

        /// <summary>
        /// Searches path and all of its subfolders, and returns the first file whose upper-cased
        /// name is in launcherList.
        /// </summary>
        public static string LSCIGameEXE(string path)
        {
            ArrayList launcherList = new ArrayList();

            launcherList.Add("INN.BAT");
            launcherList.Add("TSNEXEC.EXE");
            launcherList.Add("LSCITV.EXE");

            ArrayList winCommandLauncherList = new ArrayList();
            winCommandLauncherList.Add("SIERW.EXE");
            winCommandLauncherList.Add("SCIW.EXE");

            string launcher = null;

            if (Directory.Exists(path))
            {
                string supportedExtensions = "*.exe,*.bat";

                // This is a substring test on one string, so an extension of ".exe" or ".bat"
                // passes. A file with no extension passes too, because every string contains the
                // empty string.
                foreach (var file in Directory.GetFiles(path, "*.*", System.IO.SearchOption.AllDirectories).Where(s => supportedExtensions.Contains(Path.GetExtension(s).ToLower())))
                {
                    string fileName = Path.GetFileName(file);

                    if (launcherList.Contains(fileName.ToUpper()))
                    {
                        launcher = file;
                        return launcher;
                    }

                    foreach (string item in launcherList)
                    {
                        if (file == item)
                        {
                            launcher = file;
                        }
                    }
                }
            }

            return launcher;
        }

        /// <summary>
        /// Full path of the folder's readme (README, README.TXT, READ.ME and the like, in any
        /// letter case), or null when there is none.
        /// </summary>
        public static string GetREADME(string path)
        {
            // Returns the first file, in enumeration order, whose whole upper-cased name equals an
            // entry. "readme.txt" matches; "README.TXT.BAK" does not.
            ArrayList readmeNames = new ArrayList { "README", "README.TXT", "READ.ME", "README.DOC", "README.1ST", "READ_ME.TXT" };

            if (Directory.Exists(path))
            {
                foreach (string file in Directory.GetFiles(path))
                {
                    if (readmeNames.Contains(Path.GetFileName(file).ToUpper()))
                    {
                        return file;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Full path of the folder's readme in Windows Write format (README.WRI, READ.WRI and the
        /// like), or null when there is none.
        /// </summary>
        public static string GetReadmeWri(string path)
        {
            if (Directory.Exists(path))
            {
                foreach (string file in Directory.GetFiles(path))
                {
                    string fileName = Path.GetFileName(file).ToUpper();
                    // Example: "Read_Me.wri" upper-cases to "READ_ME.WRI", which starts with READ
                    // and has the extension .WRI, so it is returned.
                    if (fileName.StartsWith("READ") && Path.GetExtension(fileName) == ".WRI")
                    {
                        return file;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Does not stop at the first match, so with several matching files dosTerp ends as the
        /// last one enumerated. The flags are only ever set to true here.
        /// </summary>
        public static void GetSCIDOSTerp()
        {           
            foreach (string file in Directory.GetFiles(gamePath, "*.exe"))
            {
                string fileName = Path.GetFileName(file).ToUpper();
                
                if (fileName == "SCI.EXE" 
                    || fileName == "SCIV.EXE" 
                    || fileName == "SCIV256.EXE" 
                    || fileName == "SCIDUV.EXE" 
                    || fileName == "SCIDHUV.EXE" 
                    || fileName == "SIERRA.EXE" 
                    || fileName == "SIERRADZ.EXE" 
                    || fileName == "SIERRAH.EXE" 
                    || fileName == "SIER.EXE"
                    || fileName == "GAME.EXE" 
                    || fileName == "ROBIN.EXE")
                {
                    dosTerp = file;
                    isSCI   = true;
                    engine  = "SCI";
                    isDOS   = true;
                }
            }
        }

        /// <summary>
        /// Like GetSCIDOSTerp, the last matching file in enumeration order becomes winTerp as a
        /// full path.
        /// </summary>
        public static void GetSCIWinTerp()
        {           
            foreach (string file in Directory.GetFiles(gamePath, "*.exe"))
            {
                string fileName = Path.GetFileName(file).ToUpper();

                if (fileName == "SCIW.EXE" 
                    || fileName == "SCIWH.EXE"
                    || fileName == "SCIWV.EXE"
                    || fileName == "SCIW_V.EXE"
                    || fileName == "SIERRAW.EXE" 
                    || fileName == "SIERRAWH.EXE" 
                    || fileName == "SIERW.EXE" 
                    || fileName == "SIERW5.EXE" 
                    || fileName == "SCIJONES.EXE" 
                    || fileName == "GOOSE.EXE" 
                    || fileName == "SCIGOOSE.EXE" 
                    || fileName == "SCIKQ5.EXE" 
                    || fileName == "SQ6W.EXE"
                    || fileName == "RSHIVERS.EXE")
                {
                    winTerp = file;
                    isSCI   = true;
                    engine  = "SCI";
                    isWin   = true;
                }
            }

            // These two checks replace winTerp with a bare file name, not a full path. The second
            // check runs last, so SIERW.EXE wins when all three files exist.
            if (File.Exists(gamePath + @"\SIERW5.EXE") && File.Exists(gamePath + @"\SIER.EXE"))
            {
                winTerp = @"SIER.EXE";
            }

            if (File.Exists(gamePath + @"\SIERW5.EXE") && File.Exists(gamePath + @"\SIERW.EXE"))
            {
                winTerp = @"SIERW.EXE";
            }
        }

        /// <summary>
        /// Stores the upper-cased bare name "RESOURCE.CFG", not its path. It stays unchanged when
        /// the folder has no such file.
        /// </summary>
        public static void GetSCIDOSCFG()
        {
            foreach (string file in Directory.GetFiles(gamePath))
            {
                string fileName = Path.GetFileName(file).ToUpper();
                if (fileName == "RESOURCE.CFG")
                {
                    sciDOSCFGFile = fileName;
                }
            }
        }

        /// <summary>
        /// If the folder has both files, the one enumerated last is kept, again as a bare
        /// upper-case name.
        /// </summary>
        public static void GetSCIWinCFG()
        {            
            foreach (string file in Directory.GetFiles(gamePath))
            {
                string fileName = Path.GetFileName(file).ToUpper();
                if (fileName == "RESOURCE.WIN" || fileName == "SIERRA.INI")
                {
                    sciWinCFGFile = fileName;
                }
            }
        }
    }
}
