namespace Talrelor.DALLENOR.Remote
{
    /// <summary>
    /// Remote interface of the quaternary solvent manager, as the instrument server publishes it.
    /// </summary>
    public partial interface IRemoteQSM
    {
        /// <summary>
        /// True while the control software holds the instrument exclusively; remote commands that
        /// change settings are then refused.
        /// </summary>
        bool IsExclusive { get; }

        bool IsOnLine { get; }

        string StatusXml { get; }

        string PumpStatusXml { get; }

        string ConfigurationXml { get; }

        void ResetInstrument();

        void SetFlow(float flow, float percentA, float percentB, float percentC, float percentD);

        void SetSolventSelectionValvePosition(ServerLibEnum.QSM_SOLVENTS solvent, int position);

        void PrimePump(float duration, bool[] solventA, bool[] solventB, bool[] solventC, bool[] solventD, bool primeSealWash);

        void SetSealWash(bool on);

        void StopPump();
    }
}
