using System;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// The remote pump object of the instrument server: the IRemoteQSM interface over the pump's
    /// COM server, which it reaches through one ServerLibClass.
    /// </summary>
    public class RemoteCoreQSM : MarshalByRefObject, IRemoteQSM
    {
        protected IServerLib serverLib;
        private readonly string name;

        public RemoteCoreQSM(string name)
        {
            this.name = name;
            serverLib = new ServerLibClass();
        }

        /// <summary>
        /// The system name under which the instrument server publishes this pump.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        #region Status

        public bool IsExclusive
        {
            get { return serverLib.QSMServerClass.IsExclusive; }
        }

        public bool IsOnLine
        {
            get { return serverLib.IInstr.IsOnline; }
        }

        public string StatusXml
        {
            get { return serverLib.IInstr.StatusXml; }
        }

        public string PumpStatusXml
        {
            get { return serverLib.IDiag.PumpStatusXml; }
        }

        public string ConfigurationXml
        {
            get { return serverLib.IInstr.ConfigurationXml; }
        }

        #endregion

        #region Commands

        public void ResetInstrument()
        {
            serverLib.IInstr.Reset();
        }

        public virtual void SetFlow(float flow, float percentA, float percentB, float percentC, float percentD)
        {
            serverLib.IDiag.SetFlow(flow, percentA, percentB, percentC, percentD);
        }

        public void SetSolventSelectionValvePosition(ServerLibEnum.QSM_SOLVENTS solvent, int position)
        {
            serverLib.IDiag.SetSolventSelectionValvePosition((int)solvent, position);
        }

        /// <summary>
        /// Primes the positions selected in each line's array for the minutes given.
        /// </summary>
        public void PrimePump(float duration, bool[] solventA, bool[] solventB, bool[] solventC, bool[] solventD, bool primeSealWash)
        {
            serverLib.IDiag.PrimePump(duration, ToCom(solventA), ToCom(solventB), ToCom(solventC), ToCom(solventD), primeSealWash ? 1 : 0);
        }

        private static sbyte[] ToCom(bool[] selection)
        {
            return Array.ConvertAll(selection ?? new bool[0], Convert.ToSByte);
        }

        public void SetSealWash(bool on)
        {
            serverLib.IDiag.SetSealWash(on);
        }

        public void StopPump()
        {
            serverLib.IInstr.Stop();
        }

        #endregion

        /// <summary>
        /// The pump object lives as long as the instrument server.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
