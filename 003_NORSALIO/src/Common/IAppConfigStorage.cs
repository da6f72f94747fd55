/*
 * Stores string parameters by AppParam. Reads take a default value, and global reads have a
 * separate method.
 */
namespace NORSALIO.Common
{
    public interface IAppConfigStorage
    {
        void SetParam(AppParam param, string paramValue);
        string GetParam(AppParam param, string defaultValue);
        string GetGlobalParam(AppParam param, string defaultValue);
    }
}
