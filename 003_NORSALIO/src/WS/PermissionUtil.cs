/*
 * Answers permission questions for server items and local file system items. Server items are
 * checked by masking their permission bits. Local FS items only allow DISTRIBUTE, and only under
 * size or folder-type conditions.
 */
using System;

using NORSALIO.Framework;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.THRU;

using NORSALIO.Common;
using NORSALIO.Browser.Model.FS;

namespace NORSALIO.WS {
    public class PermissionUtil {
        public static bool HasPermission(THRUFolder folder, NORSALIOPermissions permission) {
            return HasPermission(folder.Data, permission);
        }

        public static bool HasPermission(NORSALIOFileData file, NORSALIOPermissions permission) {
            return HasPermission(file.EffectivePermission, permission);
        }

        public static bool HasPermission(NORSALIOFolderData data, NORSALIOPermissions permission) {
            return HasPermission(data.EffectivePermission, permission);
        }

        public static bool HasPermission(THRUFile file, NORSALIOPermissions permission) {
            return HasPermission(file.Data, permission);
        }

         // For files we must fulfill also size condition
        public static bool HasPermission(FSFile file, NORSALIOPermissions permission) {
            // Any other permission is false; DISTRIBUTE needs Size at most 2097000000.
            return (permission == NORSALIOPermissions.DISTRIBUTE) && (file.Size <= 2097000000L);
        }
        
        // For desktop we cannot distributed because it is not possible to grant standard desktop item
        public static bool HasPermission(FSFolder folder, NORSALIOPermissions permission) {
            // DISTRIBUTE is refused for the listed special folder types and for folders not in the
            // file system.
            return (permission == NORSALIOPermissions.DISTRIBUTE) 
                && (folder.Type != FileFolderType.Desktop) 
                && (folder.Type != FileFolderType.ControlPanel)
                && (folder.Type != FileFolderType.MyNetwork)
                && (folder.Type != FileFolderType.MyComputer) 
                && (folder.Type != FileFolderType.RecycleBin) 
                && (folder.Type != FileFolderType.Drive)
                && folder.InFileSystem;
        }

        public static bool HasPermission(NORSALIOPermissionListItemData item, NORSALIOPermissions permission) {
            return HasPermission(item.Permission, permission);
        }

        private static bool HasPermission(int effectivePermission, NORSALIOPermissions permission) {
            // Every bit of permission must be set. Example: with effectivePermission 6, permission
            // 2 gives 6 & 2 = 2, true, while permission 3 gives 6 & 3 = 2, false. A permission of
            // 0 is always true.
            return (effectivePermission & ((int)permission)) == ((int)permission);
        }

        public static bool HasPermissionBesides(THRUFolder folder, NORSALIOPermissions permBesides) {
            return HasPermissionBesides(folder.Data.EffectivePermission, permBesides);
        }

        public static bool HasPermissionBesides(THRUFile file, NORSALIOPermissions permBesides) {
            return HasPermissionBesides(file.Data.EffectivePermission, permBesides);
        }

        public static bool HasPermissionBesides(int itemPermisson, NORSALIOPermissions permBesides) {
            // The mask is 254 with the bits of permBesides cleared, and any remaining bit set in
            // itemPermisson gives true. Example: permBesides 4 gives (254 | 4) ^ 4 = 250, so an
            // item with only 4 set is false and one with 6 is true. Bit 0 is never in the mask.
            int neededPermissions = (254 | (int)permBesides) ^ (int)permBesides;
            return ((itemPermisson & neededPermissions) != 0);
        }
    }
}
