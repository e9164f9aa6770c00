namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Manager of an instrument's console forms (Globals.GetFormManager); an instrument's manager
    /// also answers its own questions through its own interface.
    /// </summary>
    public interface IFormManager
    {
    }
}
