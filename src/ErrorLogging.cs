/*
 * Appends text lines to a log file in the temp directory, opening and closing it around each
 * write. WriteLog calls OpenFile, writes one line, then calls CloseFile in a finally block. The
 * stream and writer are shared static fields, so CloseFile needs an earlier OpenFile to have set
 * them.
 */
using System.Linq;
using System.IO;

namespace SierraVersionTool
{
    public class ErrorLogging
    {
        public static string ErrLog = string.Concat(Path.GetTempPath(), @"\WPG_ERR.LOG");
        public static FileStream fileStream;
        public static StreamWriter streamWriter;

        public static void OpenFile()
        {
            string logFile = ErrLog;

            if (File.Exists(logFile))
            {
                fileStream = new FileStream(logFile, FileMode.Append, FileAccess.Write);
            }
            else
            {
                fileStream = new FileStream(logFile, FileMode.Create, FileAccess.Write);
            }

            streamWriter = new StreamWriter(fileStream);
        }

        public static void WriteLog(string strComments)
        {
            OpenFile();
            try
            {
                streamWriter.WriteLine(strComments);
            }
            finally
            {
                CloseFile();
            }
        }

        public static void CloseFile()
        {
            // Closing the writer first flushes its buffered text into the stream before the stream
            // itself closes.
            streamWriter.Close();
            fileStream.Close();
        }
    }
}
