/*
 * Entry kinds with explicit values from -1 (File) to 12 (Drive). The order of declaration is not
 * the numeric order.
 */
namespace NORSALIO.Common
{
    public enum FileFolderType
    {
        File = -1,
        Folder = 0,        
        MyDocuments = 3,
        RootThruFolder = 1,
        RootHomeFolder = 2,
        CommonRootFolder = 5,
        HomeRoot = 6,
        MyDropBox = 4,
        Desktop = 7,
        ControlPanel = 8,
        MyNetwork = 9,
        MyComputer = 10,
        RecycleBin = 11, 
        Drive = 12,
    }
}
