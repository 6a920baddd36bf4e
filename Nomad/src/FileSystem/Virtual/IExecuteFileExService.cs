using System.Windows.Forms;
using System.Diagnostics;

namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// Extension service that executes the file.
    /// </summary>
    public interface IExecuteFileExService
    {
        /// <summary>
        /// Executes the file and returns a <see cref="Process"/> or <c>null</c>.
        /// </summary>
        /// <param name="owner">The window which will own the execution.</param>
        /// <param name="arguments">The execution arguments.</param>
        /// <param name="runAs">Specifies execution credentials</param>
        /// <param name="userName">The user name attach to the execution.</param>
        /// <param name="password">The password attach to the execution.</param>
        Process ExecuteEx(IWin32Window owner, string arguments, ExecuteAsUser runAs, string userName, System.Security.SecureString password);
    }
}
