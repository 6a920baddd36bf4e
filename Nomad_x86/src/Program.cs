using System;

namespace Nomad_x86
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Runs Nomad inside this process, so it inherits this launcher's bitness.
            AppDomain.CurrentDomain.ExecuteAssemblyByName("Nomad", null, args);
        }
    }
}
