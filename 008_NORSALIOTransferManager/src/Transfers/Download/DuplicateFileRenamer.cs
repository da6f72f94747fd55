/*
 * Chooses a target path for a download that avoids a clash. If RenamerInfo reports a duplicate, it
 * finds the highest bracketed number already used as name[n]extension among files and folders in
 * the duplicates directory and returns the next number. Otherwise the original Name is returned as
 * is.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace NORSALIO.TransferManager.Transfers.Download {
  
  public class DuplicateFileRenamer : IDuplicateFileRenamer {
    
    /// <summary>
    /// Regex metacharacters to escape in the base name, shared by all instances and filled once by
    /// the static constructor.
    /// </summary>
    private static IList symbols;
    private RenamerInfo renamerInfo;

    static DuplicateFileRenamer() {
      symbols = new ArrayList();
      symbols.Add("[");
      symbols.Add("]");
      symbols.Add("(");
      symbols.Add(")");
      symbols.Add("*");
      symbols.Add(@".");
      symbols.Add(@"^");
      symbols.Add(@"$");
      symbols.Add("+");
      symbols.Add("!");
      symbols.Add("?");
      symbols.Add("{");
      symbols.Add("}");
    }

    public DuplicateFileRenamer(RenamerInfo info) {
      renamerInfo = info;
    }


    public string GetNewName() {
      if (!renamerInfo.DuplicateExists()) return renamerInfo.Name;
      string name = EscapeSymbols(renamerInfo.FileNameWithoutExt);
      // Captures the digits in names such as report[3].txt, and the escaped base name makes
      // characters like ( or + in it match literally.
      Regex regEx = new Regex(name + @"\[(\d*)\]" + renamerInfo.Extension, RegexOptions.IgnoreCase);
      int increment = 0;
      // The wildcard mask narrows the directory listing, and the regex then keeps only the
      // bracketed names.
      string fileMask = renamerInfo.FileNameWithoutExt + "*" + renamerInfo.Extension;
      FileInfo[] files = renamerInfo.GetDuplicatesDirectory().GetFiles(fileMask);
      foreach (FileInfo file in files) {
        increment = ExtractValue(file.Name, regEx, increment);
      }
      DirectoryInfo[] folders = renamerInfo.GetDuplicatesDirectory().GetDirectories(fileMask);
      foreach (DirectoryInfo folder in folders) {
        increment = ExtractValue(folder.Name, regEx, increment);
      }
      // Example: with FileNameWithoutExt report, Extension .txt and existing report[1].txt and
      // report[3].txt, the maximum is 3 and the result is report[4].txt in that directory; if
      // nothing matches, the result is report[1].txt.
      increment++;
      string newName = Path.Combine(renamerInfo.GetDuplicatesDirectory().FullName, string.Format("{0}[{1}]{2}", renamerInfo.FileNameWithoutExt, increment, renamerInfo.Extension));
      return newName;
    }
    
    private string EscapeSymbols(string ext) {
      StringBuilder result = new StringBuilder(ext);
      foreach (string symbol in symbols) {
        result.Replace(symbol, @"\" + symbol);
      }
      return result.ToString();
    }
    
    /// <summary>
    /// Returns the larger of maxValue and the number captured from name, and a name that doesn't
    /// match leaves maxValue unchanged.
    /// </summary>
    private static int ExtractValue(string name, Regex fileMask, int maxValue) {
      Match match = fileMask.Match(name);
      if (match.Success) {
        int nameValue = Convert.ToInt32(match.Groups[1].Captures[0].Value);
        if (nameValue > maxValue) maxValue = nameValue;
      }
      return maxValue;
    }
  }
}
