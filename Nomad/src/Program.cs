using System;
using System.IO;
using System.Windows.Forms;

using Nomad.Plugin;

namespace Nomad
{
    static class Program
    {
        /// <summary>
        /// Opens the main form on the folder given as the first argument, else on the current directory.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            MainForm form = new MainForm(Path.GetFullPath(args.Length > 0 ? args[0] : Environment.CurrentDirectory));
            PluginManager.LoadPlugins(form.CommandManager, form.Services);
            form.BuildMenu();
            Application.Run(form);
        }
    }
}
