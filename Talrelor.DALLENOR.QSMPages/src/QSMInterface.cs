namespace Talrelor.DALLENOR
{
  public class QSMInterface : CoreQSMInterface
  {
    /// <summary>
    /// With no address given, the module is reached at the fixed default address.
    /// </summary>
    public QSMInterface() : this("192.168.0.1")
    {
    }

    public QSMInterface(string ipaddress) : base(ipaddress)
    {
    }

    /// <summary>
    /// The page's service: a QSMService in this process, which reaches QSMCom through remoting.
    /// </summary>
    protected override object CreateInstrumentControl()
    {
      return new QSMService();
    }

    protected override CompactUtilities.UpdatingPageControl CreatePageControl()
    {
      return new CoreQSMControl();
    }
  }
}
