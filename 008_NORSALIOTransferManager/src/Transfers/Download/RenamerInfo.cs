/*
 * Holds the target name and its parts for the renamer and reports whether something already exists
 * at Name, while subclasses supply the directory that is searched for numbered copies.
 */
using System.IO;

namespace NORSALIO.TransferManager.Transfers.Download {
  public abstract class RenamerInfo {
    private string @extension;

    private string fileNameWithoutExt;

    private string name;

    /// <summary>
    /// Defaults to checking both files and folders, and can only be changed through the set-only
    /// CheckMode property.
    /// </summary>
    private DuplicatesCheckMode checkMode = DuplicatesCheckMode.FILES_AND_FOLDERS;

    public abstract DirectoryInfo GetDuplicatesDirectory();

    public string Name {
      get {
        return name;
      }
      set {
        name = value;
      }
    }
    
    public string FileNameWithoutExt {
      get {
        return fileNameWithoutExt;
      }
      set {
        fileNameWithoutExt = value;
      }
    }
    
    public string Extension {
      get {
        return @extension;
      }
      set {
        @extension = value;
      }
    }
   
    public DuplicatesCheckMode CheckMode {
      set { checkMode = value; }
    }

    /// <summary>
    /// Name is tested as a path: with FILES_ONLY an existing folder of that name doesn't count, and
    /// with FOLDERS_ONLY an existing file doesn't.
    /// </summary>
    public bool DuplicateExists() {
      bool fileExists = (checkMode == DuplicatesCheckMode.FILES_AND_FOLDERS || checkMode == DuplicatesCheckMode.FILES_ONLY) && File.Exists(Name);
      bool folderExists = (checkMode == DuplicatesCheckMode.FILES_AND_FOLDERS || checkMode == DuplicatesCheckMode.FOLDERS_ONLY) && Directory.Exists(Name);
      return fileExists || folderExists;
    }
  }
}
