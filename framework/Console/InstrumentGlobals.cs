using System;
using System.Collections.Generic;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Values of an instrument that the console reads often, kept per configuration over the
    /// instrument's remote interface T. A derived class reads its own values in
    /// updateAdditionalRemotingCalls, which GetInstance calls each time.
    /// </summary>
    public class InstrumentGlobals<T> where T : class
    {
        private static readonly Dictionary<string, InstrumentGlobals<T>> instances = new Dictionary<string, InstrumentGlobals<T>>();
        private readonly T iremote;

        public InstrumentGlobals(T iremote)
        {
            this.iremote = iremote;
        }

        /// <summary>
        /// Makes the globals those of a configuration; the instrument's remote adapter does so when
        /// the console connects.
        /// </summary>
        public static void Register(string configID, InstrumentGlobals<T> globals)
        {
            lock (instances)
            {
                instances[configID] = globals;
            }
        }

        protected virtual void updateAdditionalRemotingCalls(string configID)
        {
        }

        public T RemoteInterface(string configID)
        {
            return iremote;
        }

        /// <summary>
        /// The globals of a configuration, their values read again; null when the console has not
        /// connected to it or the instrument cannot be read.
        /// </summary>
        public static InstrumentGlobals<T> GetInstance(string configID)
        {
            InstrumentGlobals<T> globals = Find(configID);
            try
            {
                if (globals != null)
                {
                    globals.updateAdditionalRemotingCalls(configID);
                }
                return globals;
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
                return null;
            }
        }

        private static InstrumentGlobals<T> Find(string configID)
        {
            InstrumentGlobals<T> globals;
            lock (instances)
            {
                instances.TryGetValue(configID ?? "", out globals);
            }
            return globals;
        }

        private static IRemoteQSM Pump(string configID)
        {
            InstrumentGlobals<T> globals = Find(configID);
            return (globals != null) ? globals.iremote as IRemoteQSM : null;
        }

        public static bool IsExclusive(string configID)
        {
            IRemoteQSM pump = Pump(configID);
            return pump != null && pump.IsExclusive;
        }

        public static bool IsOnline(string configID)
        {
            IRemoteQSM pump = Pump(configID);
            return pump != null && pump.IsOnLine;
        }

        /// <summary>
        /// The status XML of the instrument of a configuration; null when the console has not
        /// connected to it.
        /// </summary>
        public static string StatusXml(string configID)
        {
            IRemoteQSM pump = Pump(configID);
            return (pump != null) ? pump.StatusXml : null;
        }
    }
}
