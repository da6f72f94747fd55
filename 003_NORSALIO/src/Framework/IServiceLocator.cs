namespace NORSALIO.Framework
{
    /// <summary>
    /// Hands out the objects of the program's context, by type or by name.
    /// </summary>
    public interface IServiceLocator
    {
        ObjectType GetObject<ObjectType>();

        ObjectType GetObject<ObjectType>(string name);
    }
}
