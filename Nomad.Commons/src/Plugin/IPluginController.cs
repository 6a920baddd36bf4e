namespace Nomad.Commons.Plugin
{
    /// <summary>
    /// Controls the lifetime of a plug-in helper process.
    /// </summary>
    public interface IPluginController
    {
        /// <summary>Ends the helper process.</summary>
        void Shutdown();

        /// <summary>Gets or sets a value indicating whether the process stays alive when no call comes.</summary>
        bool KeepAlive { get; set; }
    }
}
