// Stand-in for the instrument COM type library (INSTRUMENTIFCLib): the interfaces through which
// ServerLibClass views the pump's COM server. Only the members that the program calls.
namespace INSTRUMENTIFCLib
{
    /// <summary>
    /// General instrument interface: status, configuration, stop and reset.
    /// </summary>
    public partial interface IInstrument
    {
        string StatusXml { get; }

        string ConfigurationXml { get; }

        bool IsOnline { get; }

        void Stop();

        void Reset();
    }

    public interface IInstrument3
    {
    }

    public interface IDetector
    {
    }
}
