/*
 * Answers yes/no questions about model entries and attachments through visitors. A Has instance
 * carries one checker for files and one for folders. After entry.Accept(has), the matching Visit
 * stores that checker's answer, which is read back through Yes. Permission builds such an instance
 * by fixing the permission as the second argument of FileHasPermission and FolderHasPermission.
 * Those methods pick the concrete file or folder kind with a dispatcher cached per permission in
 * static dictionaries, then ask PermissionUtil. RemoteAttachments walks a list of attachments with
 * its own visitor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using NORSALIO.Browser.Controller;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.FS;
using NORSALIO.Browser.Model.Search;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Browser.Model.Utils;
using NORSALIO.Browser.Utils;
using NORSALIO.Browser.View.Utils;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.Utils;
using NORSALIO.WS;

namespace NORSALIO.Browser.Utils
{
   public class Has : IModelEntryVisitor
   {
      private readonly Converter<IFile, bool> fileChecker;
      private readonly Converter<IFolder, bool> folderChecker;
      /// <summary>
      /// Stays false until a Visit runs, and each Visit overwrites it, so Yes reflects only the
      /// last entry visited.
      /// </summary>
      private bool yes = false;
      private Has(Converter<IFile, bool> fileChecker, Converter<IFolder, bool> folderChecker)
      {
         this.fileChecker = fileChecker;
         this.folderChecker = folderChecker;
      }
      
      /// <summary>
      /// Returns true when at least one attachment takes the second branch of AttachmentVisitor;
      /// the first branch does nothing, and an empty list gives false.
      /// </summary>
      public static bool RemoteAttachments(List<IAttachment> attachments)
      {
         bool hasRemote = false;
         AttachmentVisitor visitor =
            new AttachmentVisitor(e => { },
                                  e => { hasRemote = true; });
         attachments.ForEach(attachment => attachment.Accept(visitor));
         return hasRemote;
      }
      
      /// <summary>
      /// Built lazily, one dispatcher per permission, and reused on every later check of that
      /// permission; folderDispatchers below works the same way.
      /// </summary>
      private static Dictionary<NORSALIOPermissions, FileDispatcher<bool>> fileDispatchers = 
         new Dictionary<NORSALIOPermissions,FileDispatcher<bool>>();
      
      private static Dictionary<NORSALIOPermissions, FolderDispatcher<bool>> folderDispatchers =
         new Dictionary<NORSALIOPermissions, FolderDispatcher<bool>>();
      
      public static Has Permission(NORSALIOPermissions permission)
      {
         return new Has(
            Bind.Second<IFile,NORSALIOPermissions,bool>(FileHasPermission, permission),
            Bind.Second<IFolder,NORSALIOPermissions,bool>(FolderHasPermission, permission));
      }
      
      private static bool FileHasPermission(IFile file, NORSALIOPermissions permission)
      {
         FileDispatcher<bool> dispatcher;
         if (fileDispatchers.ContainsKey(permission))
         {
            dispatcher = fileDispatchers[permission];
         }
         else
         {
            dispatcher = new FileDispatcher<bool>(
               Bind.Second<THRUFile, NORSALIOPermissions, bool>(PermissionUtil.HasPermission, permission),
               Bind.Second<FSFile, NORSALIOPermissions, bool>(PermissionUtil.HasPermission, permission));
            fileDispatchers.Add(permission, dispatcher);
         }
         // The dispatcher is shared, so its Result must be read right after Accept, before another
         // check with the same permission reuses it.
         file.Accept(dispatcher);
         return dispatcher.Result;
      }
      
      private static bool FolderHasPermission(IFolder folder, NORSALIOPermissions permission)
      {
         FolderDispatcher<bool> dispatcher;
         if (folderDispatchers.ContainsKey(permission))
         {
            dispatcher = folderDispatchers[permission];
         }
         else
         {
            // Search folders answer false for every permission without asking PermissionUtil.
            dispatcher = new FolderDispatcher<bool>(
               Bind.Second<THRUFolder, NORSALIOPermissions, bool>(PermissionUtil.HasPermission, permission),
               Bind.Second<FSFolder, NORSALIOPermissions, bool>(PermissionUtil.HasPermission, permission),
               Generate.For<SearchFolder>().Value<bool>(false));
            folderDispatchers.Add(permission, dispatcher);
         }
         folder.Accept(dispatcher);
         return dispatcher.Result;
      }
      
      public bool Yes
      {
         get { return yes; }
      }
      
      public void Visit(IFile file)
      {
         yes = fileChecker(file);
      }

      public void Visit(IFolder folder)
      {
         yes = folderChecker(folder);
      }
   }
}
