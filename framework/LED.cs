namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Status LED of an instrument page.
    /// </summary>
    public class LED
    {
        /// <summary>
        /// What the LED shows. The value is the selection index of the page's LED control.
        /// </summary>
        public enum Mode
        {
            Off = 0,
            Safe = 1,
            Ok = 2,
            Running = 3,
            Error = 4
        }
    }
}
