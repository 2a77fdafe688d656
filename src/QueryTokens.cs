/*
 * Writes a DOSBox configuration named flags.conf into the game folder and starts the emulator
 * bundled under Tools\DOSBoxECE with it. WriteFlagsConf reads the music driver from RESOURCE.CFG
 * or LSCI.CFG to decide whether to add an MT-32 midi section. It adds a modem serial section for
 * the LSCI engine, and ends with autoexec lines that mount the game folder as C: and run
 * flags.bat. Query writes the file before it launches the process.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace SierraVersionTool
{
    public class QueryTokens
    {
        private Game game;

        private ErrorLogging errorLogging = new ErrorLogging();
        private MainFrm mainFrm = (MainFrm)System.Windows.Forms.Application.OpenForms["MainFrm"];

        /// <summary>
        /// CodeBase is a URI whose path escapes spaces as %20 and other characters alike. Its
        /// escapes are undone here.
        /// </summary>
        public static string programEXE = new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).AbsolutePath,
            programPath = Uri.UnescapeDataString(Path.GetDirectoryName(programEXE));
        public static string gamePath = null;

        /// <summary>
        /// Set when the type is initialized and set again from MainFrm.gamePath before every write.
        /// </summary>
        public static string flagsConfPath = MainFrm.gamePath + @"\flags.conf";
        /// <summary>
        /// romDir is programPath\Tools\DOSBoxECE and is used as the MT-32 ROM folder. The value of
        /// dosbox here is replaced before any launch.
        /// </summary>
        private static string dosbox = Path.GetDirectoryName(programPath + @"Tools\DOSBoxECE\dosbox.exe"), romDir = Path.GetDirectoryName(programPath + @"\Tools\DOSBoxECE\dosbox.exe");

        /// <summary>
        /// Snapshots taken when the type is initialized; later changes in MainFrm do not reach
        /// these fields.
        /// </summary>
        public static bool isAGI = MainFrm.isAGI, isSCI = MainFrm.isSCI, isLSCI = MainFrm.isLSCI, isOther = MainFrm.isOther;

        public void WriteFlagsConf()
        {
            string resourceConfig = string.Empty;
            string sfxDrv = string.Empty;
            string serialConfig = string.Empty;

            // Only the LSCI engine gets a serial port, configured as a modem.
            if (GetGame.game.Engine == "LSCI")
                serialConfig = "\n\r\n\r[serial]\nserial1= modem";

            if (Directory.Exists(MainFrm.gamePath))
            {
                var files = Directory.GetFiles(MainFrm.gamePath, "*.CFG");

                foreach (var file in files)
                {
                    if (Path.GetFileName(file) == "RESOURCE.CFG")
                        resourceConfig = file;
                }

                // This loop runs second, so LSCI.CFG wins over RESOURCE.CFG when both exist. Names
                // are compared case-sensitively.
                foreach (var file in files)
                {
                    if (Path.GetFileName(file) == "LSCI.CFG")
                        resourceConfig = file;
                }
            }

            if (File.Exists(resourceConfig))
            {
                using (var fs = File.OpenRead(resourceConfig))
                using (var reader = new StreamReader(fs, Encoding.UTF8, true, 128))
                {
                string str;
                while ((str = reader.ReadLine()) != null)
                {
                    // A later matching line overwrites sfxDrv. "soundDrv = MT32.DRV" becomes
                    // "MT32.DRV", which contains "MT" and so adds the midi section.
                    if (str.ToUpper().Contains("soundDrv".ToUpper()))
                    {
                        sfxDrv = str.ToUpper().Replace("SOUNDDRV", null);
                        sfxDrv = sfxDrv.Replace("=", null);
                        sfxDrv = sfxDrv.Trim();
                    }
                    if (str.ToLower().Contains("music"))
                    {
                        sfxDrv = str.ToUpper().Replace("MUSIC", null);
                        sfxDrv = sfxDrv.Replace("=", null);
                        sfxDrv = sfxDrv.Trim();
                    }
                }
                }
            }

            var mt32sFile = false;
            if ((!String.IsNullOrEmpty(sfxDrv)) && (sfxDrv.ToUpper().Contains("MT")))
                mt32sFile = true;

            // The bundled emulator sits in the program's own folder, whatever the working directory.
            dosbox = programPath + @"\Tools\DOSBoxECE\dosbox.exe";

            string midi = null;

            if (mt32sFile)
            {
                midi = @"

[midi]
mpu401 = intelligent 
mididevice = mt32 
midiconfig =  
fluid.driver = default 
fluid.soundfont =  
fluid.samplerate = 48000 
fluid.gain = .6 
fluid.polyphony = 256 
fluid.cores = default 
fluid.periods = 8 
fluid.periodsize = 512 
fluid.reverb = yes 
fluid.chorus = yes 
fluid.reverb,roomsize = .61 
fluid.reverb.damping = .23 
fluid.reverb.width = .76 
fluid.reverb.level = .57 
fluid.chorus.number = 3 
fluid.chorus.level = 1.2 
fluid.chorus.speed = .3 
fluid.chorus.depth = 8.0 
fluid.chorus.type = 0 
mt32.romdir = """ + romDir + @"""
mt32.reverse.stereo = false 
mt32.verbose = false 
mt32.thread = false 
mt32.chunk = 16 
mt32.prebuffer = 32 
mt32.partials = 32 
mt32.dac = 0 
mt32.analog = 2 
mt32.output.gain = 100 
mt32.reverb.mode = auto 
mt32.reverb.output.gain = 100 
mt32.reverb.time = 5 
mt32.reverb.level = 3 
mt32.rate = 44100 
mt32.src.quality = 2 
mt32.niceampramp = true ";
            }

            flagsConfPath = MainFrm.gamePath + @"\flags.conf";
            // The autoexec section mounts the quoted game folder as C:, runs flags.bat from its
            // root and then closes DOSBox.
            string fileContents = @"[sdl]
windowresolution= 640x400
autolock = false

[dosbox]
machine = svga_s3

[render]
scaler= none

[cpu]
core = normal
cputype = auto
cycles = 15000" + midi + serialConfig +
@"

[autoexec]
cls
mount c """ + MainFrm.gamePath + @"""
c:
cd \
call flags.bat
exit";

            if (File.Exists(flagsConfPath))
            {
                File.Delete(flagsConfPath);
            }

            File.WriteAllText(flagsConfPath, fileContents);
        }

        public void Query()
        {
            WriteFlagsConf();

            // The config path is quoted so that folders with spaces stay one argument.
            string dosboxParameters = "-conf \"" + flagsConfPath + @""" -noconsole";
            Process process = new Process();

            try
            {
                process.StartInfo.FileName = dosbox;
                process.StartInfo.Arguments = dosboxParameters;
                process.Start();
            }
            catch
            { }
        }
    }
}
