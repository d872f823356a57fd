namespace BDFramework.Mgr
{
    /// <summary>
    /// What a manager holds on a class, looked up by type name.
    /// </summary>
    public class ClassData
    {
    }
}
