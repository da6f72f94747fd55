/*
 * Callback types for a single entry, or for an entry with its read-only children.
 */
namespace NORSALIO.Browser.Model
{
    public delegate void ModelEntryDelegate(IModelEntry entry);

    public delegate void ModelContentsDelegate(IModelEntry entry, System.Collections.ObjectModel.ReadOnlyCollection<IModelEntry> childs);
}
