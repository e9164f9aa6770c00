using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Web.Services;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Base of the instrument web services. Each derived service forwards to the remoting object
    /// that BaseInstrCom returns.
    /// </summary>
    public abstract class InstrWebControl : WebService
    {
        /// <summary>
        /// Registers the TCP client channel that the remoting proxies of the services use.
        /// </summary>
        static InstrWebControl()
        {
            lock (typeof(ChannelServices))
            {
                if (ChannelServices.GetChannel("tcp") == null)
                {
                    ChannelServices.RegisterChannel(new TcpClientChannel(), false);
                }
            }
        }

        protected abstract InstrCom BaseInstrCom { get; }

        [WebMethod]
        public string GetConfigXml(string systemname)
        {
            return BaseInstrCom.GetConfigXml(systemname);
        }

        [WebMethod]
        public string GetPageControlDefaultsXml(string systemname, string controlName)
        {
            return BaseInstrCom.GetPageControlDefaultsXml(systemname, controlName);
        }
    }
}
