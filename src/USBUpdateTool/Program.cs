using System;
using System.Windows.Forms;

namespace USBUpdateTool
{
    internal static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // Must run before the form is built, because the constructor reads every setting from
            // LiteResourcesManager.
            LiteResourcesManager.LoadResourceFile();
            Application.Run(new FormMakeUpgradeTool());
        }
    }
}
