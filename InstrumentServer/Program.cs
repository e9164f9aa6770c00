using System;
using System.Collections;
using System.Configuration;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using AutomationSystem;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// The instrument server. It creates the simulated pump and its remote pump object under the
    /// system name, and publishes QSMCom at "QSMCom" and the pump object at its system name on a
    /// .NET Remoting TCP channel. Arguments: [systemname [port]]; the defaults come from App.config.
    /// </summary>
    public static class InstrumentServerProgram
    {
        public static int Main(string[] args)
        {
            string systemName = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["SystemName"];
            int port = int.Parse(args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["Port"]);

            Start(systemName, port);
            Console.WriteLine("Instrument server: system '{0}' at tcp://localhost:{1}/{0}, QSMCom at tcp://localhost:{1}/QSMCom. Ctrl+C stops it.", systemName, port);

            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            return 0;
        }

        /// <summary>
        /// Sets up the system side (broker and remote system, stand-ins), opens the channel and
        /// publishes the objects; the pump object is returned.
        /// </summary>
        public static RemoteCoreQSM Start(string systemName, int port)
        {
            Globals.Broker = new Broker();
            Globals.s_IRemote = new RemoteSystem((Broker)Globals.Broker, systemName);
            BinaryServerFormatterSinkProvider server = new BinaryServerFormatterSinkProvider();
            server.TypeFilterLevel = TypeFilterLevel.Full;
            IDictionary properties = new Hashtable();
            properties["port"] = port;
            properties["name"] = "InstrumentServer";
            ChannelServices.RegisterChannel(new TcpChannel(properties, new BinaryClientFormatterSinkProvider(), server), false);
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(QSMCom), "QSMCom", WellKnownObjectMode.Singleton);
            return AddInstrument(systemName);
        }

        /// <summary>
        /// Creates a pump under the system name, registers it and publishes it.
        /// </summary>
        public static RemoteCoreQSM AddInstrument(string systemName)
        {
            RemoteCoreQSM instrument = new RemoteCoreQSMAMT { Name = systemName };
            InstrCom.RegisterInstrumentInterface(systemName, instrument);
            RemotingServices.Marshal(instrument, systemName);
            return instrument;
        }
    }
}
