/*
 * Reads and writes values in an existing INI file through the Windows profile-string functions in
 * kernel32, and can append a free-text line to the end of the file.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace NORSALIO.Config
{

	public class IniFile : IIniFile
	{
        public string path;

        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key,
           string def, StringBuilder retVal, int size, string filePath);

        public IniFile(string path) {
            // The file must already exist; otherwise FileNotFoundException is thrown and no
            // instance is created.
            if(!File.Exists(path)) {
                throw new FileNotFoundException();
            }
            this.path = path;
        }

        public void WriteValue(string section, string key, string value) {
            WritePrivateProfileString(section, key, value, path);
        }

        public void WriteComment(string value) {
            // Opens the file in append mode and adds a blank line, then the text.
            StreamWriter sw = new StreamWriter(path, true);
            sw.WriteLine();
            sw.WriteLine(value);
            sw.Close();
        }


        public string ReadValue(string section, string key) {
            // The 255-character buffer caps what is returned; longer values come back truncated.
            StringBuilder temp = new StringBuilder(255);
            int i = GetPrivateProfileString(section, key, "", temp, 255, path);
            // A return of 0 means the key is missing or its value is empty; both throw, so an
            // empty value cannot be read.
            if(i == 0) {
                throw new Exception();
            }
            return temp.ToString();
        }

    }
}
