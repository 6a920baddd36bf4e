/*
 * Hosts three single-call remoting services on an IPC channel named after the process id, then
 * waits up to five seconds for a first request. A custom sink ahead of the binary formatter sets
 * the connect event and restarts the shutdown timer on every incoming message. The process
 * therefore exits once no request arrives within the keep-alive timeout, or when Shutdown sets the
 * exit event. ProxyController reaches Shutdown and KeepAlive so that clients can end the wait or
 * turn the idle timer off and on.
 */
using Nomad.Commons.IO;
using Nomad.Commons.Text;
using System;
using System.Collections;
using System.IO;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;

namespace CommandProxy
{
    class Program
    {
        private const int WaitForConnectTimeout = 5000;
        private static IpcServerChannel ServerChannel;
        private static EventWaitHandle ConnectEvent;
        private static EventWaitHandle ExitEvent;
        private static Timer KeepAliveTimer;
        /// <summary>
        /// Milliseconds without a request before the timer calls Shutdown; "-timeout" can overwrite
        /// it.
        /// </summary>
        private static int KeepAliveTimeout = 29000;
        private static readonly object KeepAliveLock = new object();

        static void Main(string[] args)
        {
            var useKeepAliveTimer = true;
            var all = false;
            // i advances inside the switch, so an option can consume the token after it; unknown
            // arguments are skipped.
            for (int i = 0; i < args.Length;)
            {
                switch (args[i++])
                {
                    case "-timeout":
                        // The next token is parsed only if it exists and is not another option,
                        // e.g. "-timeout 60000" gives a 60-second idle limit.
                        if (i < args.Length && !args[i].StartsWith('-'))
                            int.TryParse(args[i++], out KeepAliveTimeout);
                        break;
                    case "-keepalive":
                        // With "-keepalive" no idle timer is started, so only Shutdown ends the
                        // wait.
                        useKeepAliveTimer = false;
                        break;
                    case "-all":
                        all = true;
                        break;
                }
            }

            System.Runtime.Remoting.Lifetime.LifetimeServices.LeaseManagerPollTime = TimeSpan.FromSeconds(14);
            System.Runtime.Remoting.Lifetime.LifetimeServices.LeaseTime = TimeSpan.FromSeconds(19);
            System.Runtime.Remoting.Lifetime.LifetimeServices.RenewOnCallTime = TimeSpan.FromSeconds(9);
            System.Runtime.Remoting.Lifetime.LifetimeServices.SponsorshipTimeout = TimeSpan.FromSeconds(4);

            // Single-call mode builds a new instance per call, so shared state lives in Program's
            // statics.
            System.Runtime.Remoting.RemotingConfiguration.RegisterWellKnownServiceType(typeof(ProxyController), "controller", System.Runtime.Remoting.WellKnownObjectMode.SingleCall);
            System.Runtime.Remoting.RemotingConfiguration.RegisterWellKnownServiceType(typeof(FileSystemProxy), "filesystemproxy", System.Runtime.Remoting.WellKnownObjectMode.SingleCall);
            System.Runtime.Remoting.RemotingConfiguration.RegisterWellKnownServiceType(typeof(Nomad.Commons.Diagnostics.StartProcessProxy), "startprocessproxy", System.Runtime.Remoting.WellKnownObjectMode.SingleCall);

            // Manual-reset events stay set, so every later wait on them returns at once.
            ConnectEvent = new ManualResetEvent(false);
            ExitEvent = new ManualResetEvent(false);

            var sinkProvider = new ServerSinkProvider();
            var formatter = new System.Runtime.Remoting.Channels.BinaryServerFormatterSinkProvider();
            formatter.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;
            // The custom sink wraps the formatter's sink, so it sees every request before the
            // formatter deserializes it.
            sinkProvider.Next = formatter;
            var channelProperties = new Hashtable();
            // Clients locate the server by this name, e.g. process 1234 listens on
            // nomad_plugin_proxy_1234.
            channelProperties.Add("portName", "nomad_plugin_proxy_" + System.Diagnostics.Process.GetCurrentProcess().Id);
            if (all)
                channelProperties.Add("authorizedGroup", "Everyone");

            ServerChannel = new IpcServerChannel(channelProperties, sinkProvider);
            ChannelServices.RegisterChannel(ServerChannel, false);

            // If no request arrives within five seconds, Main skips the exit wait and stops
            // listening.
            if (ConnectEvent.WaitOne(WaitForConnectTimeout, false))
            {
                if (useKeepAliveTimer)
                    KeepAliveTimer = new Timer(Shutdown, null, KeepAliveTimeout, System.Threading.Timeout.Infinite);
                ExitEvent.WaitOne();
            }

            // Reached after ExitEvent is set or after the connect wait times out.
            ServerChannel.StopListening(null);
        }

        public static void Shutdown(object state)
        {
            ExitEvent.Set();
        }

        /// <summary>
        /// True means no idle timer exists. Setting true disposes it; setting false creates a new
        /// one-shot timer if none exists. The lock stops this from racing the timer reset in
        /// ProcessMessage.
        /// </summary>
        public static bool KeepAlive
        {
            get { return KeepAliveTimer == null; }
            set
            {
                lock (KeepAliveLock)
                {
                    if (value)
                    {
                        if (KeepAliveTimer != null)
                            KeepAliveTimer.Dispose();
                        KeepAliveTimer = null;
                    }
                    else
                    {
                        if (KeepAliveTimer == null)
                            KeepAliveTimer = new Timer(Shutdown, null, KeepAliveTimeout, System.Threading.Timeout.Infinite);
                    }
                }
            }
        }

        /// <summary>
        /// Spinner counter; each request prints its last digit.
        /// </summary>
        private static int ProgressNumber = 0;

        /// <summary>
        /// First provider in the chain; it wraps the sink built by the next provider and passes
        /// channel data on unchanged.
        /// </summary>
        private class ServerSinkProvider : IServerChannelSinkProvider
        {
            private IServerChannelSinkProvider next;
            public IServerChannelSinkProvider Next { get => next; set => next = value; }

            public IServerChannelSink CreateSink(IChannelReceiver channel)
            {
                return new ServerSink(Next.CreateSink(channel));
            }

            public void GetChannelData(IChannelDataStore channelData)
            {
                Next.GetChannelData(channelData);
            }
        }

        private class ServerSink : IServerChannelSink
        {
            private IServerChannelSink nextSink;

            public ServerSink(IServerChannelSink next)
            {
                NextChannelSink = next;
            }

            public IServerChannelSink NextChannelSink { get => nextSink; private set => nextSink = value; }

            public void AsyncProcessResponse(
                IServerResponseChannelSinkStack sinkStack, object state,
                System.Runtime.Remoting.Messaging.IMessage message,
                ITransportHeaders headers, Stream stream)
            {
                NextChannelSink.AsyncProcessResponse(sinkStack, state, message, headers, stream);
            }

            public Stream GetResponseStream(
                IServerResponseChannelSinkStack sinkStack, object state,
                System.Runtime.Remoting.Messaging.IMessage message, ITransportHeaders headers)
            {
                return NextChannelSink.GetResponseStream(sinkStack, state, message, headers);
            }

            public ServerProcessing ProcessMessage(
                IServerChannelSinkStack sinkStack,
                System.Runtime.Remoting.Messaging.IMessage requestMsg,
                ITransportHeaders requestHeaders, Stream requestStream,
                out System.Runtime.Remoting.Messaging.IMessage responseMsg,
                out ITransportHeaders responseHeaders, out Stream responseStream)
            {
                // Every request sets this, which releases Main's first wait.
                Program.ConnectEvent.Set();
                // Restarts the countdown, so the timeout counts from the latest request rather
                // than from startup.
                lock (KeepAliveLock)
                    if (Program.KeepAliveTimer != null)
                        Program.KeepAliveTimer.Change(KeepAliveTimeout, System.Threading.Timeout.Infinite);

                // A backspace then a digit overwrites the previous digit, e.g. the thirteenth
                // request (counter 12) shows 2.
                Console.Write('\b');
                Console.Write(ProgressNumber++ % 10);

                // The message passes through unchanged; this sink only observes.
                return NextChannelSink.ProcessMessage(
                    sinkStack, requestMsg, requestHeaders, requestStream,
                    out responseMsg, out responseHeaders, out responseStream);
            }

            public IDictionary Properties
            {
                get { return NextChannelSink.Properties; }
            }
        }
    }
}
