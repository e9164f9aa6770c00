using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
    public static partial class F1HelpFilter
    {
        /// <summary>
        /// The compiled help file that holds the current topic.
        /// </summary>
        private static string helpChmFile = "";

        public static void GetHelpID(ref string filename, ref string keyword, ref string chmFile)
        {
            GetHelpID(ref filename, ref keyword);
            chmFile = helpChmFile;
        }

        public static void SetPreviousHelpID(string filename, string keyword, string chmFile)
        {
            SetPreviousHelpID(filename, keyword);
            helpChmFile = chmFile;
        }

        /// <summary>
        /// Makes a topic of the instrument's own help file the current one while the form is active.
        /// </summary>
        public static void SetDriverHelp(IdentityInfo info, Form owner, string helpId)
        {
            SetPreviousHelpID(info.HelpSubFile + ".chm", helpId, info.HelpSubFile + ".chm");
        }

        /// <summary>
        /// Shows the current topic.
        /// </summary>
        public static void ShowContextHelp()
        {
            Help.ShowHelp(Form.ActiveForm, helpFile, HelpNavigator.KeywordIndex, helpKeyword);
        }
    }
}
