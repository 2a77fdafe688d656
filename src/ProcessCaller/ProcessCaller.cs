/*
 * Declares the handler signature for data-received events: sender plus event arguments.
 */
using System.Diagnostics;
using System.Windows.Forms;
namespace ProcessCaller
{
    public delegate void DataReceivedHandler(object sender,DataReceivedEventArgs e);
}
