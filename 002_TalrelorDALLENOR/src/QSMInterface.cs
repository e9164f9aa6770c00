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
  }
}
