using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace SierraVersionTool.Tests
{
    /// <summary>
    /// Game folders made for the tests, with file names in the letter case the program looks for.
    /// </summary>
    static class Games
    {
        public static string Folder(params string[] files)
        {
            string folder = Path.Combine(Path.GetTempPath(), "svt-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string file in files)
            {
                File.WriteAllBytes(Path.Combine(folder, file), Encoding.ASCII.GetBytes(file + " " + Guid.NewGuid()));
            }

            return folder;
        }

        /// <summary>
        /// A shell script in a new folder that records the argument it is started with.
        /// </summary>
        public static string Recorder()
        {
            string seen = Path.Combine(Folder(), "seen.txt");
            string recorder = Path.ChangeExtension(seen, "sh");
            // Written aside and moved in whole, so Recorded never reads it half written.
            File.WriteAllText(recorder, "#!/bin/sh\nprintf '%s' \"$1\" > " + seen + ".part && mv " + seen + ".part " + seen + "\n");
            Process.Start("chmod", "+x " + recorder).WaitForExit();
            return recorder;
        }

        /// <summary>
        /// The argument the recorder was started with, waiting up to five seconds for it to run.
        /// </summary>
        public static string Recorded(string recorder)
        {
            string seen = Path.ChangeExtension(recorder, "txt");
            for (int i = 0; i < 50 && !File.Exists(seen); i++)
            {
                Thread.Sleep(100);
            }

            return File.ReadAllText(seen);
        }

        public static string Agi()
        {
            string folder = Folder("LOGDIR", "PICDIR", "VIEWDIR", "SNDDIR", "WORDS.TOK", "OBJECT", "VOL.0");
            File.WriteAllText(Path.Combine(folder, "AGIDATA.OVL"), "AGI data\r\nVersion 2.917\r\nPress ENTER to quit\r\n");
            return folder;
        }

        /// <summary>
        /// An SCI folder whose SCIV.EXE holds the version text 1.000.060 and a configuration block
        /// with two known options, a hyphenated note before its option and an unknown option.
        /// </summary>
        public static string Sci()
        {
            string folder = Folder("RESOURCE.MAP", "RESOURCE.000");
            File.WriteAllText(Path.Combine(folder, "VERSION"), "1.100\r\n");
            File.WriteAllBytes(Path.Combine(folder, "SCIV.EXE"), Exe("SCI interpreter 1.000.060\0\x20\x09\x3D\x3B\x2C\0videodrv\0sounddrv\0Real-mode memory (in K)\0minmemory\0custom\0Out of configuration storage"));
            return folder;
        }

        /// <summary>
        /// Bytes that start with the MZ signature, as the version readers expect of an executable.
        /// </summary>
        public static byte[] Exe(string text)
        {
            return Encoding.GetEncoding(28591).GetBytes("MZ" + new string('\0', 62) + text);
        }

        /// <summary>
        /// Bytes of a 32-bit Windows image (PE32) that holds text.
        /// </summary>
        public static byte[] Pe32(string text)
        {
            byte[] pe32 = Exe("PE\0\0" + new string('\0', 20) + "\x0B\x01" + text);
            pe32[0x3C] = 0x40;
            return pe32;
        }

        /// <summary>
        /// A DOS program that prints text (CR LF line ends, no '$') with int 21h function 9.
        /// </summary>
        public static byte[] DosProgram(string text)
        {
            byte[] message = Encoding.ASCII.GetBytes(text + "$");
            // push cs; pop ds; mov dx, 14; mov ah, 9; int 21h; mov ax, 4C00h; int 21h
            byte[] code = new byte[] { 0x0E, 0x1F, 0xBA, 14, 0, 0xB4, 0x09, 0xCD, 0x21, 0xB8, 0x00, 0x4C, 0xCD, 0x21 }.Concat(message).ToArray();
            int size = 32 + code.Length;
            byte[] header = new byte[32];
            ushort[] fields = { 0x5A4D, (ushort)(size % 512), (ushort)((size + 511) / 512), 0, 2, 0x20, 0xFFFF, (ushort)((code.Length + 15) / 16), 0x100, 0, 0, 0, 0x1C, 0 };
            Buffer.BlockCopy(fields, 0, header, 0, fields.Length * 2);
            return header.Concat(code).ToArray();
        }

        /// <summary>
        /// The program's hash of a file: MD5 of its first 5000 bytes.
        /// </summary>
        public static string Hash(string file)
        {
            byte[] data = File.ReadAllBytes(file).Take(5000).ToArray();
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(data)).Replace("-", string.Empty).ToLower();
            }
        }

        /// <summary>
        /// Adds rows to the table of known releases until the result is disposed.
        /// </summary>
        public static IDisposable Known(params string[][] rows)
        {
            string[,] table = GameDefs.GameDefinitions;
            int count = table.GetLength(0);
            string[,] extended = new string[count + rows.Length, 16];
            Array.Copy(table, extended, table.Length);
            for (int i = 0; i < rows.Length; i++)
            {
                for (int j = 0; j < 16; j++)
                {
                    extended[count + i, j] = rows[i][j];
                }
            }

            GameDefs.GameDefinitions = extended;
            return new Restore(() => GameDefs.GameDefinitions = table);
        }

        private class Restore : IDisposable
        {
            private readonly Action action;

            public Restore(Action action)
            {
                this.action = action;
            }

            public void Dispose()
            {
                action();
            }
        }
    }
}
