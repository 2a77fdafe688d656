using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;

namespace SierraVersionTool
{
    public class GetFlags
    {
        ErrorLogging errorLogging = new ErrorLogging();

        MainFrm mainFrm = (MainFrm)Application.OpenForms["MainFrm"];

        public static string programEXE = (new Uri(Assembly.GetExecutingAssembly().CodeBase)).AbsolutePath;
        public static string programPath = Uri.UnescapeDataString(Path.GetDirectoryName(programEXE));
        /// <summary>
        /// Built when the class is first used; WriteFlagsConf builds it again for the game folder
        /// chosen since.
        /// </summary>
        static string flagsConfPath = MainFrm.gamePath + "\\flags.conf";
        static string dosbox = @"Tools\DOSBoxECE\dosbox.exe";

        public void WriteFlagsConf()
        {
            // The autoexec section mounts the game folder as C:, runs the interpreter from its
            // root with output sent to flags.txt, then exits the emulator.
            string flagsConfBody = "[sdl]" + "\r\n" +
                                     "windowresolution= 640x400" + "\r\n" +
                                     "" + "\r\n" +
                                     "[render]" + "\r\n" +
                                     "scaler= none" + "\r\n" +
                                     "" + "\r\n" +
                                     "[autoexec]" + "\r\n" +
                                     "cls" + "\r\n" +
                                     "mount c \"" + MainFrm.gamePath + "\"" + "\r\n" +
                                     "c:" + "\r\n" +
                                     @"cd \" + "\r\n" +
                                     MainFrm.gameEXEName + " - >flags.txt" + "\r\n" +
                                     "exit" + "\r\n";
            flagsConfPath = MainFrm.gamePath + "\\flags.conf";
            // An old file is removed first so each run starts from a fresh config.
            if (File.Exists(flagsConfPath)) File.Delete(flagsConfPath);
            File.WriteAllText(flagsConfPath, flagsConfBody);
        }

        public void FlagsRun()
        {
            WriteFlagsConf();
            // The bundled emulator sits in the program's own folder, whatever the current directory.
            dosbox = programPath + @"\Tools\DOSBoxECE\dosbox.exe";
            string flagsConfs = "-conf \"" + flagsConfPath + "\"";
            string param = flagsConfs + " -noconsole";
            // The deletes below run once the emulator has closed and no longer needs the config.
            Process.Start(dosbox, param).WaitForExit();
            try
            {
                File.Delete(flagsConfPath);
                File.Delete("\"" + MainFrm.gamePath + "\\FLAGS.TXT \"");
            }
            catch { }
        }
    }
}
