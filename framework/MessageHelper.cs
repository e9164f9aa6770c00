namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Status messages of the instrument pages.
    /// </summary>
    public class MessageHelper
    {
        /// <summary>
        /// How urgent a page's status messages are.
        /// </summary>
        public enum StatusInformationType
        {
            Information,
            Busy,
            Error
        }
    }
}
