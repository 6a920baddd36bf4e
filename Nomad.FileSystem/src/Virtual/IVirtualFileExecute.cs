using System.Windows.Forms;
using System.Diagnostics;
using System.Security;

namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// Represents an <see cref="Nomad.FileSystem.Virtual.IVirtualFile">IVirtualFile</see> that can 
    /// be executed.
    /// </summary>
    public interface IVirtualFileExecute : IVirtualFile
    {
        /// <summary>
        /// Executes the item.
        /// </summary>
        /// <param name="owner">The parent window of executer.</param>
        /// <remarks>This version of Execute should work only for normal (non-elevated) user requirements. </remarks>
        Process Execute(IWin32Window owner);

        /// <summary>
        /// Determines wether the virutal file can be executed in varying users
        /// </summary>
        /// <remarks>
        /// Executing as different user allows one way or another to invoke privilege-elevated commands.
        /// If an item can be executed this property <strong>must</strong> be true. Otherwise the 
        /// <see cref="Nomad.FileSystem.Virtual.IVirtualFileExecute.ExecuteEx"/> method 
        /// will not do anything.
        /// </remarks>
        bool CanExecuteEx { get; }

        /// <summary>
        /// Executes the virtual file in non-default settings.
        /// </summary>
        /// <param name="owner">The parent window of creator.</param>
        /// <param name="arguments">The command line arguments passed to the process.</param>
        /// <param name="runAs">Specifies how exetly one of the methods of ExecuteAs<strong>XXX</strong> should be invoked.</param>
        /// <param name="userName">Specifies username. Depends on runAs.</param>
        /// <param name="password">Specifies password. Depends on runAs.</param>
        /// <returns>A <see cref="System.Diagnostics.Process">Process object</see> that represents the process started.</returns>
        /// <remarks>If runAs is <see cref="Nomad.FileSystem.Virtual.ExecuteAsUser.Administrator"/>, 
        /// <paramref name="userName"/> and <paramref name="password"/> can be null and will be ignored.</remarks>
        Process ExecuteEx(IWin32Window owner, string arguments, 
            ExecuteAsUser runAs, string userName, SecureString password);
    }
}
