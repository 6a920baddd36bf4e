using System.Windows.Forms;

namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// Extension service that executes item's verb.
    /// </summary>
    public interface IExecuteVerbService
    {
        /// <summary>
        /// Executes a verb.
        /// </summary>
        /// <param name="owner">The window which will own the execution.</param>
        /// <param name="verb">The verb name to execute.</param>
        /// <returns><c>true</c> if the execution successfuly started,
        /// <c>false</c> otherwise.</returns>
        bool ExecuteVerb(IWin32Window owner, string verb);
    }
}
