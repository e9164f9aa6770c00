/*
 * Looks up the pages' texts by key. On the first lookup it binds a resource manager to the
 * executing assembly, then caches the manager, the assembly and its simple name in static fields
 * that every later call shares.
 */
using System.Reflection;
using System.Resources;

namespace Talrelor.DALLENOR
{
  internal class Resources : AcquityResources
  {
    /// <summary>
    /// The keys of the texts that the pages take from the string table.
    /// </summary>
    public enum ResourceKey
    {
      MenuItem_PrimeABSolvents,
      MenuItem_PrimeSealWash,
      MenuItem_PrimeSealWashStop,
      MenuItem_Priming,
      MenuItem_StopFlow,
      MsgBox_StartPrimeSeal
    }

    public static string GetString(ResourceKey key)
    {
      // The member's name is used as the string-table name, so renaming a member changes which
      // text is found.
      return GetString(key.ToString());
    }

    public static void Initialize(Assembly a)
    {
      // Only the first call binds, so any later call with a different assembly has no effect.
      if (rm == null)
      {
        assy = a;
        name = assy.GetName().Name;
        rm = AcquityResources.Initialize(name, assy);
      }
    }

    public static string GetString(string resourceName)
    {
      Initialize(Assembly.GetExecutingAssembly());
      // The manager is passed by reference, so this call may replace the cached one.
      return AcquityResources.GetString(resourceName, name, assy, ref rm);
    }

    private static ResourceManager rm = null;
    private static Assembly assy = null;
    private static string name = string.Empty;
  }
}
