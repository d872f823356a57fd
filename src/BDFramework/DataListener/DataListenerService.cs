namespace BDFramework.DataListener
{
    /// <summary>
    /// The data model that views and view controls expose.
    /// </summary>
    public class DataListenerService
    {
    }
}
