using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace SydaRix
{
    internal static class Program
    {
        /// <summary>
        /// Only a machine whose licence is registered, or whose key is activated now, gets the
        /// main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Device device = new Device();
            if (!device.isRegistered())
            {
                string license = Interaction.InputBox("Please enter your licence key:", Application.ProductName);
                if (!device.activateLicense(license))
                {
                    MessageBox.Show("The licence key was not accepted.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            Application.Run(new MainForm());
        }
    }
}
