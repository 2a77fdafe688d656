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
        public static string programPath = Path.GetDirectoryName(programEXE).Replace("%20", " ");
        /// <summary>
        /// Built once when the class is first used, so a later change to MainFrm.gamePath is not
        /// picked up here.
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
                                     MainFrm.gameEXEName + " - >flags.txt\"" + "\r\n" +
                                     "exit" + "\r\n";
            // An old file is removed first so each run starts from a fresh config.
            if (File.Exists(flagsConfPath)) File.Delete(flagsConfPath);
            File.WriteAllText(flagsConfPath, flagsConfBody);
        }

        public void FlagsRun()
        {
            WriteFlagsConf();
            // The relative path resolves against the current working directory, not programPath.
            dosbox = @"Tools\DOSBoxECE\dosbox.exe";
            string flagsConfs = "-conf \"" + flagsConfPath + "\"";
            string param = flagsConfs + " -noconsole";
            // Process.Start does not wait, so the deletes below run while the emulator may still
            // need the config.
            Process.Start(dosbox, param);
            try
            {
                File.Delete(flagsConfPath);
                File.Delete("\"" + MainFrm.gamePath + "\\FLAGS.TXT \"");
            }
            catch { }
        }
    }
}
