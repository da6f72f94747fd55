using NORSALIO.Common;

namespace NORSALIO.Browser.Model
{
    /// <summary>
    /// Represents the model entry with common properties
    /// </summary>
    public interface IModelEntry
    {
        /// <summary>
        /// IModel.GetEntry looks entries up by this key. Equal keys must therefore report equal
        /// hash codes.
        /// </summary>
        IModelEntryKey Key { get; }

        /// <summary>
        /// Returns entry name
        /// For root entry returns 'Root'
        /// </summary>
        string Name { get; }
        /// <summary>
        /// For folders this is the same as Name
        /// For files this can return name without extension
        /// </summary>
        string DisplayName { get; }
        UniversalDateTime Created { get; }
        UniversalDateTime Modified { get; }
        void Accept(IModelEntryVisitor visitor);
    }
}
