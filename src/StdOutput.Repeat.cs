/*
 * GotData matches the DataReceivedEventHandler signature and passes each non-empty output line to
 * SetText.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using SierraVersionTool;

namespace SierraVersionTool
{
    public class StdOutput
    {
        public delegate void SetTextCallback(string value);

        public void GotData(Object sendingProcess, DataReceivedEventArgs outLine)
        {
            // Data is null when the stream closes; empty lines are skipped too.
            if (!string.IsNullOrEmpty(outLine.Data))
            {
                SetText(outLine.Data);
            }
        }

        public void SetText(string value)
        {
        }
    }
}
