using System.IO;

namespace NORSALIO.Platform
{
    /// <summary>
    /// Named files of the user's data: Read opens one for reading, Write creates or replaces it.
    /// </summary>
    public interface IUserData
    {
        Stream Read(string filename);
        Stream Write(string filename);
    }
}
