using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
    public static partial class Globals
    {
        #region Console

        /// <summary>
        /// The system that the console works in; the console program sets it at start.
        /// </summary>
        public static IRemote s_IRemote;

        /// <summary>
        /// True when the system sets the flow of its pumps together; a console of one pump has none.
        /// </summary>
        public static bool HasSystemFlow
        {
            get { return false; }
        }

        /// <summary>
        /// The pumps of the system: the console controls the one pump of its settings.
        /// </summary>
        public static int HowManyPumps
        {
            get { return 1; }
        }

        private static readonly Dictionary<string, object> remoteInstruments = new Dictionary<string, object>();
        private static readonly Dictionary<string, IFormManager> formManagers = new Dictionary<string, IFormManager>();
        private static string connectedConfigID;

        /// <summary>
        /// Connects to the instrument of a configuration at the instrument server that the console
        /// arguments name ("host:port"): a new T(consoleArgs, configID), which throws when the server
        /// cannot be reached. The instrument is kept for the configuration.
        /// </summary>
        public static T GetRemoteInstrument<T>(string consoleArgs, string configID) where T : class
        {
            lock (typeof(ChannelServices))
            {
                if (ChannelServices.GetChannel("tcp") == null)
                {
                    ChannelServices.RegisterChannel(new TcpClientChannel(), false);
                }
            }
            T instrument = (T)Activator.CreateInstance(typeof(T), consoleArgs, configID);
            lock (remoteInstruments)
            {
                remoteInstruments[configID] = instrument;
                connectedConfigID = configID;
            }
            return instrument;
        }

        /// <summary>
        /// The instrument of a configuration that the console connected to, or null.
        /// </summary>
        public static T GetRemoteInstrument<T>(string configID) where T : class
        {
            lock (remoteInstruments)
            {
                object instrument;
                return (configID != null && remoteInstruments.TryGetValue(configID, out instrument)) ? instrument as T : null;
            }
        }

        /// <summary>
        /// The configuration ID of the instrument that the console connected to last (all are of the
        /// console's instrument type).
        /// </summary>
        public static string GetInstrumentConfigName(string instrumentType)
        {
            return connectedConfigID;
        }

        /// <summary>
        /// Makes the form manager of a configuration known; the instrument's remote adapter does so.
        /// </summary>
        public static void AddFormManager(string key, IFormManager formManager)
        {
            lock (formManagers)
            {
                formManagers[key] = formManager;
            }
        }

        public static IFormManager GetFormManager(string key)
        {
            lock (formManagers)
            {
                IFormManager formManager;
                return (key != null && formManagers.TryGetValue(key, out formManager)) ? formManager : null;
            }
        }

        /// <summary>
        /// Stops the flow of every pump of the system.
        /// </summary>
        public static void StopFlow_click(object sender, EventArgs e)
        {
            s_IRemote.RemoteSystem.ExclusiveOperation = ExclusiveOperationState.None;
            lock (remoteInstruments)
            {
                foreach (object instrument in remoteInstruments.Values)
                {
                    IRemoteQSM pump = instrument as IRemoteQSM;
                    if (pump != null)
                    {
                        pump.StopPump();
                    }
                }
            }
        }

        /// <summary>
        /// The flow dialog of a system of several pumps; a console of one pump (HowManyPumps) opens
        /// its pump's dialog instead.
        /// </summary>
        public static void SetFlow_click(object sender, EventArgs e)
        {
            throw new NotSupportedException("The console controls one pump.");
        }

        #endregion
    }
}
