namespace NORSALIO.Common.Remoting
{
    /// <summary>
    /// Finds an object another program of the suite offers through remoting.
    /// </summary>
    public interface IRemoteObjectLocator
    {
        ObjectType GetObject<ObjectType>(string name);
    }
}
