using System;
using System.IO;

namespace NORSALIO.Platform
{
    /// <summary>
    /// The user's data folder of the suite (logs, transfer lists, distribution queue).
    /// </summary>
    public class UserData : IUserData
    {
        /// <summary>
        /// THRU under the user's application data folder.
        /// </summary>
        public static string UserDataPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "THRU"); }
        }

        public Stream Read(string filename)
        {
            return File.OpenRead(Path.Combine(UserDataPath, filename));
        }

        public Stream Write(string filename)
        {
            Directory.CreateDirectory(UserDataPath);
            return File.Create(Path.Combine(UserDataPath, filename));
        }
    }
}
