/*
 * GotData has the signature of a process output event handler, so it can be attached to a Process
 * output event, and it hands each non-empty line to SetText.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace SierraVersionTool
{
	public class StdOutput
    {
        public void GotData(Object sendingProcess, DataReceivedEventArgs outLine)
        {
            // Pass on each non-empty line of process output.
            if (!String.IsNullOrEmpty(outLine.Data))
            {
                SetText(outLine.Data);
            }
        }

        public delegate void SetTextCallback(string value);
        public void SetText(string value)
        {
        }
    }
}
