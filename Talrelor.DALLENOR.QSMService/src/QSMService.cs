/*
 * Serves status requests and supplies the instrument link as a .NET Remoting proxy to a QSMCom on
 * local TCP port 8584.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Runtime.Remoting;

namespace Talrelor.DALLENOR
{
    public class QSMService: CoreQSMService
    {
        private QSMCom com;
        [WebMethod]
        public override string  GetControlStatusXml(string systemname)
        {
            return ((QSMCom)BaseInstrCom).GetControlStatusXml(systemname);
        }
        
        protected override InstrCom BaseInstrCom
        {
            get {
                // Creates the proxy lazily, once per service instance; the server is only
                // contacted on the first call through it.
                if (com == null)
                {
                    com = (QSMCom)Activator.GetObject(typeof(QSMCom), "Tcp://localhost:8584/QSMCom");
                }
                return com; 
            }
        }
    }
}
