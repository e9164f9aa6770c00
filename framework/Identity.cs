namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Identity of the instrument that this program controls.
    /// </summary>
    public static class Identity
    {
        private static readonly IdentityInfo info = new IdentityInfo("QSM", "QSM");

        public static IdentityInfo Info()
        {
            return info;
        }
    }

    public class IdentityInfo
    {
        public IdentityInfo(string instrumentType, string filenameRoot)
        {
            InstrumentType = instrumentType;
            FilenameRoot = filenameRoot;
        }

        public string InstrumentType { get; private set; }

        /// <summary>
        /// Root of the instrument's file names (ICS table, help file).
        /// </summary>
        public string FilenameRoot { get; private set; }

        /// <summary>
        /// Name of the instrument's console help file, without ".chm" ("consoleqsmhelp").
        /// </summary>
        public string HelpSubFile
        {
            get { return "console" + FilenameRoot.ToLowerInvariant() + "help"; }
        }

        /// <summary>
        /// The help topic of a help ID, which the calling part's string table holds under that ID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string HelpKeyword(string helpId)
        {
            System.Reflection.Assembly part = System.Reflection.Assembly.GetCallingAssembly();
            return AcquityResources.GetString(helpId, AcquityResources.Initialize(part.GetName().Name, part));
        }
    }
}
