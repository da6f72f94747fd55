/*
 * Static helpers for backslash-separated paths. They extract an extension or a last name, build a
 * path string for a model entry, test text against lists of illegal characters, and combine paths
 * or find a parent through System.IO.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using NORSALIO.Browser.Model;
using NORSALIO.Common;

namespace NORSALIO.Common.StringUtils
{

public static class FilePath
{

    private const char PATH_SEPARATOR = '\\';

    /// <summary>
    /// Unlike PATH_ILLEGAL_CHARS, this list also holds the slash and the backslash, because a
    /// single folder name may not hold a separator.
    /// </summary>
    public static List<char> FOLDER_NAME_ILLEGAL_CHARS =
        CollectionUtils.New.List(new char[] { '<', '>', '/', '\"', ':', '*', '|', PATH_SEPARATOR, '?' });

    public static List<char> PATH_ILLEGAL_CHARS =
        CollectionUtils.New.List(new char[] { '<', '>', '\"', ':', '*', '|', '?' });

    public static string ExtractFileExt(string attachment)
    {
        int pos = attachment.LastIndexOf(".");
        // There is no extension when the name has no dot or ends in a dot. For "a.tar.gz" the text
        // after the last dot, "gz", is returned.
        if (pos == -1 || pos == attachment.Length - 1)
            return String.Empty;
        return attachment.Substring(pos + 1);
    }

    public static string ExtractFileOrFolderName(string attachmentPath)
    {
        int pos = attachmentPath.LastIndexOf(PATH_SEPARATOR);
        // For "a\b\" the separator is the last character and fails the length test, so the whole
        // input comes back unchanged.
        if (pos != -1 && attachmentPath.Length > pos + 1)
            return attachmentPath.Substring(pos + 1);
        return attachmentPath;
    }

    public static string CreatePath(IModelEntry entry, IModel model)
    {
        List<IModelEntry> path = Utils.Path.In(model).To(entry);
        StringBuilder result = new StringBuilder();

        // Each entry in the list from Utils.Path adds a leading separator and then its name, so
        // entries A and B give "\A\B". An empty list gives an empty string.
        foreach (IModelEntry pathItem in path)
        {
            result.Append(PATH_SEPARATOR).Append(pathItem.Name);
        }

        return result.ToString();
    }

    public static bool ContainsCharacters(string text, List<char> characters)
    {
        return text.IndexOfAny(characters.ToArray()) >= 0;
    }

    public static string Combine(params string[] args)
    {
        // No arguments give null. A single argument is returned as it is, and each later argument
        // is joined on by Path.Combine.
        if (args.Length == 0)
            return null;

        string result = args[0];
        for (int i = 1; i < args.Length; i++)
        {
            result = Path.Combine(result, args[i]);
        }

        return result;
    }

    public static string PathToParent(string path)
    {
        return Directory.GetParent(path).FullName;
    }
}

}   // namespace StringUtils
