/*
 * Publishes pump and solvent control for an instrument as ASMX web methods, each handing its
 * arguments unchanged to the object from BaseInstrCom, cast to CoreQSMCom. A subclass supplies
 * that object and implements the status query. The other five methods are one-way SOAP calls, so
 * the caller gets no reply and sees no exception thrown while the command runs.
 */
using System;
using System.Web;
using System.Web.Services;

namespace Talrelor.DALLENOR
{
    public abstract class CoreQSMService : InstrWebControl
    {
        /// <summary>
        /// Left to the subclass because only it knows the concrete communication type that can
        /// report status.
        /// </summary>
        [WebMethod]
        public abstract string GetControlStatusXml(string systemname);
        /// <summary>
        /// The cast requires BaseInstrCom to be a CoreQSMCom; any other type throws
        /// InvalidCastException, which a one-way caller never receives.
        /// </summary>
        [WebMethod]
        [System.Web.Services.Protocols.SoapDocumentMethod(OneWay = true)]
        public void ResetInstrument(string systemname)
        {
            ((CoreQSMCom)BaseInstrCom).ResetInstrument(systemname);
        }
        [WebMethod]
        [System.Web.Services.Protocols.SoapDocumentMethod(OneWay = true)]
        public void SetFlowParameters(string systemname, Single flowRate, Single percentA, Single percentB, Single percentC, Single percentD)
        {
            ((CoreQSMCom)BaseInstrCom).SetFlowParameters(systemname, flowRate, percentA, percentB, percentC, percentD);
        }
        [WebMethod]
        [System.Web.Services.Protocols.SoapDocumentMethod(OneWay = true)]
        public void SetSolventSelectionValvePosition(string systemname, int valve, int selection)
        {
            ((CoreQSMCom)BaseInstrCom).SetSolventSelectionValvePosition(systemname, valve, selection);
        }
        /// <summary>
        /// The four selection arrays are passed on as they are, with no length or null check here.
        /// </summary>
        [WebMethod]
        [System.Web.Services.Protocols.SoapDocumentMethod(OneWay = true)]
        public void PrimePump(String systemname, Single duration, Boolean[] SelectionA, Boolean[] SelectionB, Boolean[] SelectionC, Boolean[] SelectionD)
        {
            ((CoreQSMCom)BaseInstrCom).PrimePump(systemname, duration, SelectionA, SelectionB, SelectionC, SelectionD);
        }
        [WebMethod]
        [System.Web.Services.Protocols.SoapDocumentMethod(OneWay = true)]
        public void PrimeSealWash(String systemname)
        {
            ((CoreQSMCom)BaseInstrCom).PrimeSealWash(systemname);
        }
        /// <summary>
        /// Like the other commands, the caller is answered before this runs, so it cannot tell
        /// whether the pump stopped.
        /// </summary>
        [WebMethod]
        [System.Web.Services.Protocols.SoapDocumentMethod(OneWay = true)]
        public void StopPump(String systemname)
        {
            ((CoreQSMCom)BaseInstrCom).StopPump(systemname);
        }
    }
}
