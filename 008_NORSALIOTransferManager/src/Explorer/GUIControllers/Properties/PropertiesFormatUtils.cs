/*
 * Static helpers that turn file sizes, folder permissions and dates into the text shown in the
 * properties dialog; PermissionDesc pairs each permission flag with its display name, in the fixed
 * order used for listing.
 */
using System;
using NORSALIO.Common;
using NORSALIO.Browser.Utils;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.WS;
using System.Text;
using NORSALIO.Browser.Model;
using System.Runtime.Remoting.Metadata.W3cXsd2001;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Properties {
    public class PropertiesFormatUtils {

        public static string FormatSize(long value) {

			// Byte count with the current culture's grouping, using the singular only for exactly
			// 1, e.g. 0 gives "0 bytes". From 1024 upward the SizeUtils text comes first and the
			// byte count moves into brackets, e.g. 1500 gives the units text followed by "(1,500
			// bytes)" in an English culture.
			string bytesMsg = value.ToString("###,##0") + " byte" + (value != 1 ? "s" : "");
			
			string res = bytesMsg;
			if (value >= 1024) {
				res = SizeUtils.GetSizeWithUnits(value) + " (" + bytesMsg + ")";
			}

			return res;			
        }

        /// <summary>
        /// The array order is the order in which FormatPermissions lists the names.
        /// </summary>
        private static PermissionDesc[] permissions = new PermissionDesc[] {
			new PermissionDesc(NORSALIOPermissions.SHOW, "Show"),
			new PermissionDesc(NORSALIOPermissions.READ,"Read"),
			new PermissionDesc(NORSALIOPermissions.CREATE,"Create"),
			new PermissionDesc(NORSALIOPermissions.DELETE,"Delete"),
			new PermissionDesc(NORSALIOPermissions.MODIFY,"Modify"),
			new PermissionDesc(NORSALIOPermissions.DOWNLOAD,"Download"),
			new PermissionDesc(NORSALIOPermissions.DISTRIBUTE,"Distribute"),
			new PermissionDesc(NORSALIOPermissions.MANAGE,"Manage"),			
		};

        public static string FormatPermissions(THRUFolder folder) {
            // The combined value 255 short-circuits to "Full Control"; otherwise each held
            // permission is listed, e.g. Read and Modify give "Read | Modify", and none gives an
            // empty string.
            if (PermissionUtil.HasPermission(folder, (NORSALIOPermissions)255)) {
                return "Full Control";
            } else {
                
                StringBuilder result = new StringBuilder();
                bool somethingAppended = false;
                foreach(PermissionDesc permission in permissions) {
                    if (PermissionUtil.HasPermission(folder, permission.Permission)) {
                        if (somethingAppended) result.Append(" | ");
                        result.Append(permission.Name);
                        somethingAppended = true;
                    }
                }
                return result.ToString();
            }
        }
        
        public static string FormatDate(DateTime time) {
            // "g" is the culture's short date plus short time pattern.
            return time.ToString("g");
        }
    }

    class PermissionDesc {
        private NORSALIOPermissions permission;
        private string name;

        public NORSALIOPermissions Permission {
			get { return permission; }			
        }

        public string Name {
			get { return name; }			
        }
       
        public PermissionDesc(NORSALIOPermissions permission, string name) {
            this.permission = permission;
            this.name = name;
        }
    }
}
