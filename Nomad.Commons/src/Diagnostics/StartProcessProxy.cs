using System;
using System.Diagnostics;

namespace Nomad.Commons.Diagnostics
{
    /// <summary>
    /// Starts processes inside the process that serves this object.
    /// </summary>
    public class StartProcessProxy : MarshalByRefObject
    {
        /// <summary>Starts <paramref name="fileName"/> with <paramref name="arguments"/> in <paramref name="workingDirectory"/> and returns the process id.</summary>
        public int StartProcess(string fileName, string arguments, string workingDirectory)
        {
            using (var process = Process.Start(new ProcessStartInfo(fileName, arguments) { WorkingDirectory = workingDirectory }))
                return process.Id;
        }
    }
}
