/*
 * Wraps one QSM server object, created with each instance, and exposes it through several
 * interfaces. The diagnostics and class properties return it directly, while the instrument and
 * detector properties cast it with 'as'.
 */
using Talrelor.DALLENOR;
using INSTRUMENTIFCLib;

namespace Talrelor.DALLENOR
{
    public class ServerLibClass : IServerLib
    {
        public const string GUID_CONTROL_PANEL = "21C18E1B-916B-4ccd-8A88-FD023EADB598";
        /// <summary>
        /// Never reassigned, so every property below returns this same server object.
        /// </summary>
        protected AcquityQSMServerLib.QSMServerClass serverClass =
            new AcquityQSMServerLib.QSMServerClass();

        public AcquityQSMServerLib.IQSMDiagnostics IDiag
        {
            get
            {
                return serverClass;
            }
        }

        public AcquityQSMServerLib.QSMServerClass QSMServerClass
        {
            get
            {
                return (serverClass);
            }
        }

        public IInstrument IInstr
        {
            get
            {
                // Casting with 'as' yields null instead of throwing when the server
                // does not implement the interface; callers must check for null.
                return (serverClass as IInstrument);
            }
        }

        public IInstrument3 IInstr3
        {
            get { return (serverClass as IInstrument3); }
        }

        public IDetector IDetector
        {
            get
            {
                return (serverClass as IDetector);
            }
        }
    }
}
