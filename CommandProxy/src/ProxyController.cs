/*
 * Remote entry point that forwards shutdown and keep-alive requests to Program's static state.
 */
using Nomad.Commons.Plugin;

namespace CommandProxy
{
    public class ProxyController : System.MarshalByRefObject, IPluginController
    {
        public void Shutdown()
        {
            Program.Shutdown(null);
        }
        public bool KeepAlive { get { return Program.KeepAlive; } set { Program.KeepAlive = value; } }
    }
}
