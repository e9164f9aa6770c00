/*
 * Exposes diagnostics, the server class, two instrument interfaces and a detector from the
 * referenced server libraries as get-only properties.
 */
using INSTRUMENTIFCLib;
using AcquityQSMServerLib;

namespace Talrelor.DALLENOR
{
    public interface IServerLib
    {
        IQSMDiagnostics IDiag { get; }
        QSMServerClass QSMServerClass { get; }
        IInstrument IInstr { get; }
        IInstrument3 IInstr3 { get; }
        IDetector IDetector { get; }
    }
}
