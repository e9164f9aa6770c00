// Stand-in for the instrument COM type library InstrumentIFC: the method and command interface
// of an instrument, as the remote pump object calls it.
namespace InstrumentIFC
{
    public interface IInstrument
    {
        /// <summary>
        /// Downloads a method; non-zero applyInitialConditions sets its initial conditions now.
        /// </summary>
        void SetupMethod(string methodXml, sbyte applyInitialConditions, sbyte doNotRunEvents, string xmlMethodParameters);

        /// <summary>
        /// Runs a command given as XML, such as a startup.
        /// </summary>
        void DoCommand(string commandXml);
    }
}
