using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace CommonUtilities
{
    /// <summary>
    /// COM registration of the controls that a web page scripts.
    /// </summary>
    public static class ComHelper
    {
        /// <summary>
        /// Component categories "safe for scripting" and "safe for initialization".
        /// </summary>
        private static readonly string[] safeCategories = { "{7DD95801-9882-11CF-9FA9-00AA006C42C4}", "{7DD95802-9882-11CF-9FA9-00AA006C42C4}" };

        private static string CategoriesKey(Type t)
        {
            return @"CLSID\{" + t.GUID.ToString().ToUpperInvariant() + @"}\Implemented Categories\";
        }

        public static void RegisterSafeForScripting(Type t)
        {
            foreach (string category in safeCategories)
            {
                Registry.ClassesRoot.CreateSubKey(CategoriesKey(t) + category).Close();
            }
        }

        public static void UnregisterSafeForScripting(Type t)
        {
            foreach (string category in safeCategories)
            {
                Registry.ClassesRoot.DeleteSubKey(CategoriesKey(t) + category, false);
            }
        }
    }

    public static class Utilities
    {
        private static bool demandLoading;

        /// <summary>
        /// Lets the assemblies beside this one load when first needed, also where a control is
        /// created by another program (a script host) whose folder the runtime searches instead.
        /// </summary>
        public static void DemandLoad()
        {
            lock (typeof(Utilities))
            {
                if (demandLoading)
                {
                    return;
                }
                demandLoading = true;
            }
            string folder = Path.GetDirectoryName(typeof(Utilities).Assembly.Location);
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string path = Path.Combine(folder, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(path) ? Assembly.LoadFrom(path) : null;
            };
        }
    }
}
