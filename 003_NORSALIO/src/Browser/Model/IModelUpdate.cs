using System.Collections.Generic;

namespace NORSALIO.Browser.Model
{
    /// <summary>
    /// Represents the update functionality of model.
    /// </summary>
    public interface IModelUpdate: IModel
    {
        /// <summary>
        /// Adds child entries to the folder with given key.
        /// If the folder doesn't exist, the behaviour of this method is undefined.
        /// </summary>
        void Add(IModelEntryKey entryKey, IList<IModelEntry> children);
        
        /// <summary>
        /// Removes the folder entry with given key and all its children.
        /// The children are specified.
        /// If the folder wasn't in model, the behaviour is undefined.
        /// </summary>
        void Remove (IModelEntryKey entryKey, IList<IModelEntry> children);

        /// <summary>
        /// Removes the folder entry with given key and all its children.
        /// If the folder wasn't in model, the behaviour is undefined.
        /// </summary>
        void Remove(IModelEntryKey entryKey);

        /// <summary>
        /// Removes all child entries from the folder with given key.
        /// If the folder doesn't exist, the behaviour of this method is undefined.
        /// </summary>
        void Clean (IFolder folder);

        /// <summary>
        /// Gets or sets the selected folder (that is the folder - of current view).
        /// In the second case the model will update the current folder accordingly.
        /// All further changes will influent on the visible GUI control.
        /// </summary>
        new IFolder CurrentFolder {get; set;}

        /// <summary>
        /// The clone is typed as IModelUpdate, so callers may change it through Add, Remove, Clean
        /// and CurrentFolder.
        /// </summary>
        IModelUpdate Clone();

        /// <summary>
        /// Meant for changes to an existing entry's data. Add, Remove and Clean change which
        /// entries a folder holds.
        /// </summary>
        void EntryUpdated(IModelEntry entry);
    }
}
