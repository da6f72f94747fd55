using System;

namespace NORSALIO.WS {
    /// <summary>
    /// Bits of the server's permission value (EffectivePermission, Permission): an item has a
    /// permission when every bit of it is set.
    /// </summary>
    [Flags]
    public enum NORSALIOPermissions {
        SHOW = 1,
        READ = 2,
        CREATE = 4,
        DELETE = 8,
        MODIFY = 16,
        DOWNLOAD = 32,
        DISTRIBUTE = 64,
        MANAGE = 128
    }
}
