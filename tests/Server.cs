using System;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Xml;
using Talrelor.DALLENOR.Remote;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Talrelor.DALLENOR.Tests
{
    /// <summary>
    /// The instrument server's code in this process, on the port that QSMService calls; each test
    /// adds its own pump under a system name of its own.
    /// </summary>
    public static class Server
    {
        private static int count;

        static Server()
        {
            InstrumentServerProgram.Start("QSM", 8584);
        }

        public static RemoteCoreQSM NewPump(out string systemName)
        {
            systemName = "QSM" + Interlocked.Increment(ref count);
            return InstrumentServerProgram.AddInstrument(systemName);
        }

        /// <summary>
        /// The simulated pump behind a remote pump object.
        /// </summary>
        public static AcquityQSMServerLib.QSMServerClass Sim(RemoteCoreQSM pump)
        {
            IServerLib lib = (IServerLib)typeof(RemoteCoreQSM)
                .GetField("serverLib", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .GetValue(pump);
            return lib.QSMServerClass;
        }

        public static XmlDocument Xml(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc;
        }

        /// <summary>
        /// Waits until the condition holds, at most the seconds given.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, double seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Thread.Sleep(50);
            }
            return true;
        }
    }

    /// <summary>
    /// An IRemoteQSM that reports a fixed status, to drive the page's state mapping.
    /// </summary>
    public class StatusProxy : RealProxy
    {
        private readonly string statusXml;

        public StatusProxy(string statusXml) : base(typeof(IRemoteQSM))
        {
            this.statusXml = statusXml;
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            object value = call.MethodName == "get_StatusXml" ? statusXml : (object)(call.MethodName == "get_IsOnLine");
            return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
        }
    }
}
