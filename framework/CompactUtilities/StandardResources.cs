using System.Resources;

namespace Talrelor.DALLENOR.CompactUtilities
{
    /// <summary>
    /// The framework's own texts (menu items and buttons that every instrument page has), from
    /// its string table StandardResources.resx.
    /// </summary>
    public class StandardResources
    {
        public enum ResourceKey
        {
            MenuItem_ParamEntry,
            MenuItem_ResetInstrument,
            AckMenu_Accept,
            AckMenu_Start,
            AckMenu_Cancel
        }

        private static ResourceManager rm;

        public static string GetString(ResourceKey key)
        {
            return AcquityResources.GetString(key.ToString(), typeof(StandardResources).FullName, typeof(StandardResources).Assembly, ref rm);
        }
    }
}
