using System.Windows.Forms;

namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// Extension service that executes the file.
    /// </summary>
    public interface IExecuteFileService
    {
        /// <summary>
        /// Executes the file.
        /// </summary>
        /// <param name="owner">The window which will own the execution.</param>
        /// <returns>A <see cref="ExecutionResult"/> or an object thrown during
        /// the execution.</returns>
        object Execute(IWin32Window owner);
    }
}
