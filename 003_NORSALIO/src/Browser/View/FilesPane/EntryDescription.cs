/*
 * Takes a display snapshot of one model entry for a list view row. The constructor visits the
 * entry: Visit(IFile) or Visit(IFolder) sets isFolder, then a nested visitor for the concrete THRU
 * or FS kind copies the size and dates. The type text can only be chosen after that, since it
 * depends on isFolder.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.FS;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Common;
using static NORSALIO.Platform.ShellDll;
using NORSALIO.Browser.Model.Utils;

namespace NORSALIO.Browser.View.FilesPane
{
   public class EntryDescription: IModelEntryVisitor
   {
      private IModelEntry entry;
      private long size;
      private bool isFolder;
      private string name;
      private UniversalDateTime modified;
      private UniversalDateTime created;
      private string type;

      public EntryDescription(IModelEntry entry)
      {
         this.entry = entry;
         this.name = entry.Name;
         entry.Accept(this);
         // Files get the shell's type name for their name, and an empty answer becomes "File". The
         // name field must already be set, because this reads Name.
         type = isFolder ? "Folder" : FSUtils.GetShellItemInfo(Name, SHGFI.TYPENAME).szTypeName;
         if (type == "")
         {
            type = "File";
         }
      }

      public bool IsFolder
      {
         get { return isFolder; }
      }

      public string Type
      {
         get { return type; }
      }
      
      public long Size
      {
         get { return size; }
      }

      public string Name
      {
         get { return name; }
      }

      public string DateModified
      {
         get
         {
            return GetFormattedDate(modified);
         }
      }

      private string GetFormattedDate(UniversalDateTime dt)
      {
         // DateTimeValid is true for null, the minimum value, or a local year of 1601 or earlier,
         // and those dates show as an empty string. Other dates show as short date and short time
         // in the current culture, joined by a space.
         if (DateTimeValid(dt))
         {
            return string.Empty;
         }
         else
         {
            DateTime localTime = dt.LocalTime;
            return localTime.ToString("d") + " " + localTime.ToString("t");
         }
      }
      
      private static bool DateTimeValid(UniversalDateTime dt)
      {
         return dt == null || dt == UniversalDateTime.Minimum || dt.LocalTime.Year <= 1601;
      }
      
      public string DateCreated
      {
         get
         {
            return GetFormattedDate(created);
         }
      }

      public IModelEntry Entry
      {
         get { return entry; }
      }
        
      public void Visit(IFile file)
      {
         isFolder = false;
         file.Accept(
            new FileVisitor(
               THRUFile,
               FSFile));
      }
      
      /// <summary>
      /// THRU files take their size from Data, FS files directly from the file.
      /// </summary>
      private void THRUFile(THRUFile file)
      {
         size = file.Data.Size;
         modified = file.Modified;
         created = file.Created;
      }
      
      private void FSFile(FSFile file)
      {
         size = file.Size;
         modified = file.Modified;
         created = file.Created;
      }
      
      public void Visit(IFolder folder)
      {
         isFolder = true;
         // Folders report -1 as size; their visitors below copy only the dates.
         size = -1;
         folder.Accept(
            new FolderVisitor(
               THRUFolder,
               FSFolder));
      }
      
      private void THRUFolder(THRUFolder folder)
      {
         modified = folder.Modified;
         created = folder.Created;
      }
      
      private void FSFolder(FSFolder folder)
      {
         modified = folder.Modified;
         created = folder.Created;
      }
   }
}
