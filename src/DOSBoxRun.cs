/*
 * Writes an emulator configuration file into the current game folder, then runs the bundled
 * emulator with it on a separate thread. The settings are copied from saved user settings into
 * static fields when the class is first used. WriteConf reads the game folder's resource config to
 * decide whether to add an MT midi section. It then builds one of two layouts: one boots a disk
 * image, the other starts the game executable. Run calls WriteConf before starting the thread, so
 * the worker passes a freshly written file to the emulator. The static done flag is false while a
 * launch is pending or running, and becomes true again when the emulator exits or the launch
 * fails.
 */
using SierraVersionTool.Properties;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace SierraVersionTool
{
    class DOSBoxRun
    {
        private string   nl        = Environment.NewLine;
        /// <summary>
        /// One Process object per instance. StartPreviewWorkerThread fills in its StartInfo, starts
        /// it and waits on it.
        /// </summary>
        private Process  db        = new Process();
        private ErrorLogging errorLogging = new ErrorLogging();
        /// <summary>
        /// Looked up by form name among the open forms, so it is null if no form named MainFrm is
        /// open when this instance is created.
        /// </summary>
        private MainFrm mainFrm = (MainFrm)Application.OpenForms["MainFrm"];

        /// <summary>
        /// CodeBase is a URI, so its escapes (%20 for a space) are undone on the next line.
        /// </summary>
        public static string programEXE  = new Uri(Assembly.GetExecutingAssembly().CodeBase).AbsolutePath;
        /// <summary>
        /// Folder that holds the running assembly. The emulator path and romDir are both built from
        /// it, so the tools must sit under this folder.
        /// </summary>
        public static string programPath = Uri.UnescapeDataString(Path.GetDirectoryName(programEXE));
        /// <summary>
        /// These four flags are copied from MainFrm once, when the class is first used. Later
        /// changes to MainFrm's flags are not seen here unless something assigns these fields
        /// again.
        /// </summary>
        public static bool   isAGI       = MainFrm.isAGI;
        public static bool   isSCI       = MainFrm.isSCI;
        public static bool   isLSCI      = MainFrm.isLSCI;
        public static bool   isOther     = MainFrm.isOther;
        /// <summary>
        /// When true, WriteConf writes the layout that boots imageName instead of the one that runs
        /// gameEXEName.
        /// </summary>
        public static bool   isImage     = false;
        public static bool   flags       = false;
       
        /// <summary>
        /// Built from MainFrm.gamePath at first use of the class; WriteConf builds it again for the
        /// game folder chosen since.
        /// </summary>
        private static string dosboxconfPath = MainFrm.gamePath + @"\dosbox.conf";
        private static string flagsConfPath  = MainFrm.gamePath + @"\flags.conf";
        /// <summary>
        /// The saved path is only a starting value. Run, WriteConf and StartPreviewWorkerThread
        /// each overwrite it with the bundled emulator path before it is used.
        /// </summary>
        private static string dosbox         = Properties.DOSBox.Default.dbPath;

        // SDL
        private static string romDir                = Path.GetDirectoryName(programPath + @"\Tools\DOSBoxECE\dosbox.exe");
        /// <summary>
        /// Each setting field is read from saved settings only once. WriteConf writes whatever
        /// value a field holds at that moment, so code that changes these fields before WriteConf
        /// changes the file.
        /// </summary>
        public static bool   fullDouble             = Properties.DOSBox.Default.fullDouble;
        public static string fullResolution         = Properties.DOSBox.Default.fullResolution;
        public static string windowResolution       = Properties.DOSBox.Default.windowResolution;
        public static string output                 = Properties.DOSBox.Default.output;
        public static string sensitivity            = Properties.DOSBox.Default.sensitivity;
        public static string surfacenpSharpness     = Properties.DOSBox.Default.surfacenpSharpness;
        public static bool   surfaceCollapseDbl     = Properties.DOSBox.Default.surfaceCollapseDbl;
        public static bool   waitOnError            = Properties.DOSBox.Default.waitOnError;
        public static string priority               = Properties.DOSBox.Default.priority;
        public static bool   fullScreen             = Properties.DOSBox.Default.fullScreen;
        public static bool   autoLock               = Properties.DOSBox.Default.autoLock;

        // Language
        public static string languageFile = Properties.DOSBox.Default.languageFile;

        // DOSBox
        public static string machineType    = Properties.DOSBox.Default.machineType;
        public static string memSize        = Properties.DOSBox.Default.memSize;
        public static bool   capturesFolder = Properties.DOSBox.Default.capturesInFolder;

        // RENDER
        public static string frameSkip   = Properties.DOSBox.Default.frameSkip;
        public static bool   aspect      = Properties.DOSBox.Default.aspect;
        public static string render      = Properties.DOSBox.Default.render;
        public static string windowSize  = Properties.DOSBox.Default.windowSize;
        public static string sai         = Properties.DOSBox.Default.sai;

        // CPU
        public static string core         = Properties.DOSBox.Default.core;
        public static string cpuType      = Properties.DOSBox.Default.cpuType;
        public static string cycles       = Properties.DOSBox.Default.cycles;
        public static string cycleUp      = Properties.DOSBox.Default.cycleUp;
        public static string cycleDown    = Properties.DOSBox.Default.cycleDown;

        // OTHER
        public static string dbExit        = Properties.DOSBox.Default.dbExit;
        /// <summary>
        /// Written after "cd \" in the non-image layout. Concatenating a null string adds nothing,
        /// so a null here leaves an empty command line.
        /// </summary>
        public static string gameEXEName   = null;
        public static string imageName     = null;
        /// <summary>
        /// True means no launch from this class is pending or running. Run clears it and the worker
        /// sets it again.
        /// </summary>
        public static bool done            = true;

        /// <summary>
        /// Writes the config first. The worker thread starts only if the bundled emulator file
        /// exists; if it is missing, the config is still written and done is left unchanged.
        /// </summary>
        public void Run()
        {
            // The bundled emulator sits in the program's own folder, whatever the current directory.
            dosbox = programPath + @"\Tools\DOSBoxECE\dosbox.exe";
            WriteConf();

            if (File.Exists(dosbox))
            {
                // Cleared before the thread starts, so a caller that polls done right after Run
                // already sees false, even before the worker is scheduled.
                done = false;
                // A new Thread is a foreground thread by default, so the application process stays
                // alive until the emulator exits and the worker finishes.
                var thread = new System.Threading.Thread(StartPreviewWorkerThread);
                thread.Start();
            }
        }

        /// <summary>
        /// Static, so it reads only static fields. It builds the whole file text in memory and then
        /// replaces dosbox.conf with a single write. I/O errors here are not caught and reach the
        /// caller.
        /// </summary>
        public static void WriteConf()
        {
            // CRLF line endings are used for every line of the generated file.
            const string nl = "\r\n";
            string resourceFile = string.Empty;
            string tempSoundDriver = string.Empty;
            string serialConfig = string.Empty;
            // This same path is handed to the emulator by StartPreviewWorkerThread through the
            // -conf argument.
            dosboxconfPath = MainFrm.gamePath + @"\dosbox.conf";

            if (isLSCI == true)
            {
                // The serial section is added only to the non-image layout, right after the
                // cycledown line.
                serialConfig = "\n\r\n\r[serial]\nserial1= modem";
            }

            // If the folder is missing, resourceFile stays empty, the File.Exists check below
            // fails, and no sound driver is read.
            if (Directory.Exists(MainFrm.gamePath))
            {
                // The names below are compared exactly and with case. Only RESOURCE.CFG and
                // LSCI.CFG in upper case are picked.
                string[] cfgFiles = Directory.GetFiles(MainFrm.gamePath, "*.CFG");

                foreach (string cfgFile in cfgFiles)
                {
                    if (Path.GetFileName(cfgFile) == "RESOURCE.CFG")
                    {
                        resourceFile = cfgFile;
                    }
                }

                // This loop runs after the first one, so LSCI.CFG replaces RESOURCE.CFG when a
                // folder has both.
                foreach (string cfgFile in cfgFiles)
                {
                    if (Path.GetFileName(cfgFile) == "LSCI.CFG")
                    {
                        resourceFile = cfgFile;
                    }
                }
            }

            if (File.Exists(resourceFile))
            {
                using (FileStream fs = File.OpenRead(resourceFile))
                using (var reader = new StreamReader(fs, Encoding.UTF8, true, 128))
                {
                    string line;

                    while ((line = reader.ReadLine()) != null)
                    {
                        // Lines are upper-cased before matching, and every matching line
                        // overwrites the previous result, so the last soundDrv line wins. Example:
                        // "soundDrv = mt32.drv" becomes "SOUNDDRV = MT32.DRV", then " = MT32.DRV",
                        // then "  MT32.DRV", and after trimming "MT32.DRV".
                        if (line.ToUpper().Contains("soundDrv".ToUpper()))
                        {
                            tempSoundDriver = line.ToUpper().Replace(@"SOUNDDRV", null);
                            tempSoundDriver = tempSoundDriver.Replace(@"=", null);
                            tempSoundDriver = tempSoundDriver.Trim();
                        }
                    }
                }
            }

            bool isMT = false;

            // Any driver text that contains MT counts. For example, "MT32.DRV" sets isMT.
            if (!string.IsNullOrEmpty(tempSoundDriver) && tempSoundDriver.ToUpper().Contains("MT"))
            {
                isMT = true;
            }

            dosbox = programPath + @"\Tools\DOSBoxECE\dosbox.exe";

            string midiConfigSetting = null;

            // The midi section is appended only in the non-image layout, after cycledown. When
            // isMT is false the value stays null and concatenation adds nothing.
            if (isMT)
            {
                midiConfigSetting = nl + nl + "[midi]" + nl
                                  + @"mpu401 = intelligent " + nl
                                  + @"mididevice = mt32 " + nl
                                  + @"midiconfig =  " + nl
                                  + @"fluid.driver = default " + nl
                                  + @"fluid.soundfont =  " + nl
                                  + @"fluid.samplerate = 48000 " + nl
                                  + @"fluid.gain = .6 " + nl
                                  + @"fluid.polyphony = 256 " + nl
                                  + @"fluid.cores = default " + nl
                                  + @"fluid.periods = 8 " + nl
                                  + @"fluid.periodsize = 512 " + nl
                                  + @"fluid.reverb = yes " + nl
                                  + @"fluid.chorus = yes " + nl 
                                  + @"fluid.reverb,roomsize = .61 " + nl
                                  + @"fluid.reverb.damping = .23 " + nl
                                  + @"fluid.reverb.width = .76 " + nl
                                  + @"fluid.reverb.level = .57 " + nl
                                  + @"fluid.chorus.number = 3 " + nl
                                  + @"fluid.chorus.level = 1.2 " + nl
                                  + @"fluid.chorus.speed = .3 " + nl
                                  + @"fluid.chorus.depth = 8.0 " + nl
                                  + @"fluid.chorus.type = 0 " + nl
                                  + @"mt32.romdir = " + romDir + nl
                                  + @"mt32.reverse.stereo = false " + nl
                                  + @"mt32.verbose = false " + nl
                                  + @"mt32.thread = false " + nl
                                  + @"mt32.chunk = 16 " + nl
                                  + @"mt32.prebuffer = 32 " + nl
                                  + @"mt32.partials = 32 " + nl
                                  + @"mt32.dac = 0 " + nl
                                  + @"mt32.analog = 2 " + nl
                                  + @"mt32.output.gain = 100 " + nl
                                  + @"mt32.reverb.mode = auto " + nl
                                  + @"mt32.reverb.output.gain = 100 " + nl
                                  + @"mt32.reverb.time = 5 " + nl
                                  + @"mt32.reverb.level = 3 " + nl
                                  + @"mt32.rate = 44100 " + nl
                                  + @"mt32.src.quality = 2 " + nl
                                  + @"mt32.niceampramp = true ";
            }

            // Forced on every write, which replaces the saved value held in this static field for
            // the rest of the session.
            windowResolution = "640x480";

            string dbConf = string.Empty;

            // The image layout leaves out memsize, cycleup, cycledown, midi and serial, and always
            // uses cycles = 100.
            if (isImage == true)
            {
                // The image branch always boots a pcjr; the saved machineType stays for any later
                // non-image write.
                string imageMachineType = "pcjr";

                // "mount c ." mounts the emulator's working directory, which the worker sets to
                // the game folder, and then boots imageName from it.
                dbConf = "[sdl]" + nl
                + "fulldouble= " + fullDouble.ToString() + nl
                + "fullresolution=" + fullResolution + nl
                + "windowresolution= " + windowResolution + nl
                + "output= " + output + nl
                + "sensitivity = " + sensitivity + nl
                + "surfacenp-sharpness = " + surfacenpSharpness + nl
                + "surface-collapse-dbl = " + surfaceCollapseDbl.ToString() + nl
                + "waitonerror " + waitOnError.ToString() + nl
                + "priority = " + priority + nl
                + "fullscreen = " + fullScreen.ToString() + nl
                + "autolock = " + autoLock.ToString() + nl
                + nl
                + "[dosbox]" + nl
                + "machine = " + imageMachineType + nl
                + "captures = " + capturesFolder.ToString() + nl
                + nl
                + "[render]" + nl                
                + "frameskip = " + frameSkip + nl
                + "aspect= " + aspect.ToString() + nl
                + "scaler= " + render + windowSize + sai + nl
                + nl
                + "[cpu]" + nl
                + "core = " + core + nl
                + "cputype = " + cpuType + nl
                + "cycles = 100" + nl
                + nl
                + "[autoexec]" + nl
                + "cls" + nl
                + "@ECHO OFF" + nl
                + "mount c ." + nl
                + "c:" + nl
                + "boot " + imageName + nl
                + dbExit + nl;
            }
            else
            {
                // After mounting the game folder as C:, "cd \" moves to its root before
                // gameEXEName runs.
                dbConf = "[sdl]" + nl
                + "fulldouble= " + fullDouble.ToString() + nl
                + "fullresolution=" + fullResolution + nl
                + "windowresolution= " + windowResolution + nl
                + "output= " + output + nl
                + "sensitivity = " + sensitivity + nl
                + "surfacenp-sharpness = " + surfacenpSharpness + nl
                + "surface-collapse-dbl = " + surfaceCollapseDbl.ToString() + nl
                + "waitonerror " + waitOnError.ToString() + nl
                + "priority = " + priority + nl
                + "fullscreen = " + fullScreen.ToString() + nl
                + "autolock = " + autoLock.ToString() + nl
                + nl
                + "[dosbox]" + nl
                + "machine = " + machineType + nl
                + "memsize = " + memSize + nl
                + "captures = " + capturesFolder.ToString() + nl
                + nl
                + "[render]" + nl                
                + "frameskip = " + frameSkip + nl
                + "aspect= " + aspect.ToString() + nl
                + "scaler= " + render + windowSize + sai + nl
                + nl
                + "[cpu]" + nl
                + "core = " + core + nl
                + "cputype = " + cpuType + nl
                + "cycles = " + cycles + nl
                + "cycleup = " + cycleUp + nl
                + "cycledown = " + cycleDown + midiConfigSetting + serialConfig + nl
                + nl
                + "[autoexec]" + nl
                + "cls" + nl
                + "mount c ." + nl
                + "c:" + nl
                + "cd \\" + nl
                + gameEXEName + nl
                + dbExit + nl;
            }

            // Any old config is deleted and fully replaced, so no earlier setting survives into
            // the new file.
            if (File.Exists(dosboxconfPath))
            {
                File.Delete(dosboxconfPath);
            }

            File.WriteAllText(dosboxconfPath, dbConf);
        }

        /// <summary>
        /// Runs on the thread started by Run and blocks until the emulator exits. Every exception,
        /// including a failed start, ends up in the catch below.
        /// </summary>
        public void StartPreviewWorkerThread()
        {
            try
            {
                done = false;
                dosbox = programPath + @"\Tools\DOSBoxECE\dosbox.exe";
                // The config path is quoted so that a game folder containing spaces stays one
                // argument.
                string arguments = @"-conf " + "\"" + dosboxconfPath + "\"" + @" -noconsole";
                // StartInfo environment variables are applied only when UseShellExecute is false,
                // which is set below.
                db.StartInfo.EnvironmentVariables["SDL_VIDEO_CENTERED"] = "1";
                db.StartInfo.FileName         = dosbox;
                db.StartInfo.Arguments        = arguments;
                db.StartInfo.LoadUserProfile  = true;
                // The working directory is the game folder, so the autoexec line "mount c ."
                // mounts that folder.
                db.StartInfo.WorkingDirectory = MainFrm.gamePath;
                db.StartInfo.UseShellExecute  = false;
                db.Start();
                db.WaitForExit();
                // Set once the emulator exits. After that, every running process named sciAud is
                // killed.
                done = true;

                Process[] processList = Process.GetProcessesByName("sciAud");

                // Kill if already running
                foreach (var process in processList)
                {
                    // If Kill throws, for example because the process has already exited, the
                    // catch below reports the error.
                    process.Kill();
                }
            }
            catch (Exception ex)
            {
                // Also set on failure, so a caller polling done is not left waiting.
                done = true;
                string Message = "Error: " + ex.Message;
                MessageBox.Show(Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The log entry pairs a month/day/year 12-hour timestamp with the same message the
                // box shows.
                ErrorLogging.WriteLog("Error: " + DateTime.Now.ToString("MM/dd/yyyy, h:mm:ss tt") + " " + Message);
            }
        }
    }
}
