using System;
using System.Windows.Forms;
using System.Security;

namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// Extension service that performs a login.
    /// </summary>
    public interface ILoginService
    {
        /// <summary>
        /// Performs a login using the specified credentials.
        /// </summary>
        /// <param name="owner">The owner window.</param>
        /// <param name="runAs">The login operation.</param>
        /// <param name="userName">The user name.</param>
        /// <param name="password">The password.</param>
        /// <exception cref="ArgumentNullException">userName is null</exception>
        void Login(IWin32Window owner, ExecuteAsUser runAs, string userName, SecureString password);
    }
}
