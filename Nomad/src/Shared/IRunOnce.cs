using System;

namespace Nomad.Shared
{
    /// <summary>
    /// Extension service that executes a once only operation.
    /// </summary>
    public interface IRunOnce
    {
        /// <summary>
        /// Runs the operation once, using the provider to obtain application services.
        /// </summary>
        void Execute(IServiceProvider serviceProvider);
    }
}
