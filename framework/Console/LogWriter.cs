namespace Talrelor.DALLENOR
{
    /// <summary>
    /// The log of the system that the console works in, as its remote system hands it out
    /// (IRemoteSystem.GetContext).
    /// </summary>
    public interface ILogContext
    {
        void Write(string category, string source, string message);
    }

    /// <summary>
    /// Writes the console's entries to the system's log.
    /// </summary>
    public class LogWriter
    {
        private readonly ILogContext context;

        public LogWriter(ILogContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// Logs the results of a diagnostic that ran on an instrument.
        /// </summary>
        public void Diagnostic(string function, string instrument, string resultsXml)
        {
            context.Write("Diagnostic", instrument, function + ": " + resultsXml);
        }
    }
}
