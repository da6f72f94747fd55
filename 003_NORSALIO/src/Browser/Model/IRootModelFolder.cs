namespace NORSALIO.Browser.Model
{
    /// <summary>
    /// The invisible top folder of the model, parent of the tree's first level.
    /// </summary>
    public interface IRootModelFolder : IFolder
    {
    }
}
