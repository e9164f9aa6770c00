using System.Configuration;
using System.Globalization;

namespace Talrelor.DALLENOR.Resources
{
    /// <summary>
    /// Culture of the program's texts and numbers: the "Culture" setting, else the culture of
    /// the process.
    /// </summary>
    public static class DallenorResources
    {
        public static string Culture
        {
            get
            {
                string culture = ConfigurationManager.AppSettings["Culture"];
                return string.IsNullOrEmpty(culture) ? CultureInfo.CurrentCulture.Name : culture;
            }
        }

        /// <summary>
        /// The neutral culture of Culture ("en" for "en-US").
        /// </summary>
        public static string NeutralCulture
        {
            get
            {
                CultureInfo culture = new CultureInfo(Culture);
                return culture.IsNeutralCulture ? culture.Name : culture.Parent.Name;
            }
        }
    }
}
