using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// The console's current help topic (file and keyword) that F1 would show. A form sets its own
    /// topic while it is open and restores the previous one when it closes.
    /// </summary>
    public static partial class F1HelpFilter
    {
        private static string helpFile = "";
        private static string helpKeyword = "";

        public static void GetHelpID(ref string filename, ref string keyword)
        {
            filename = helpFile;
            keyword = helpKeyword;
        }

        public static void SetHelpID(Control owner, string filename, string keyword)
        {
            SetPreviousHelpID(filename, keyword);
        }

        public static void SetPreviousHelpID(string filename, string keyword)
        {
            helpFile = filename;
            helpKeyword = keyword;
        }
    }
}
