namespace Talrelor.DALLENOR.Remote
{
    /// <summary>
    /// A system that runs automation: the console resets its automation server when the flow is
    /// stopped.
    /// </summary>
    public interface IRemoteAutomation
    {
        IAutomationServer AutomationServer { get; }
    }

    public interface IAutomationServer
    {
        void Reset();
    }
}
