/*
 * Resolves a slash- or backslash-separated path to the chain of folders on the server. It splits
 * the path into names, starts at the root and asks for each name under the last folder found.
 * Server errors, and SOAP faults meaning a folder does not exist, come out as
 * PathResolutionException with the resolved part and the remaining names.
 */
using System;
using System.Collections.Generic;
using System.Web.Services.Protocols;
using System.Text.RegularExpressions;

using NORSALIO.Common;
using NORSALIO.WS.Exceptions;

namespace NORSALIO.WS {
    public class PathResolver {
        private IFTHWebService service;

        public PathResolver(IFTHWebService service) {
            this.service = service;
        }

        public List<NORSALIOFolderData> ResolveFolder(string pathToFolder) {
            List<string> Comp = new List<string>(GetPathComponents(pathToFolder));
            try {
                NORSALIOFolderData RootFolder = service.GetRootFolder();

                if (CollectionUtils.Is.NullOrEmpty(Comp)) {
                    // An empty path is reported as an exception whose ResolvedPath holds only the
                    // root; the catch below passes it on unchanged.
                    throw new PathResolutionException(CollectionUtils.New.List<NORSALIOFolderData>(RootFolder), Comp);
                } else {
                    // The first name is taken to be the root and is dropped without comparing it.
                    // Example: "\Root\A\B" gives [Root, A, B], the lookup gets [A, B], and the
                    // result is [root, A, B].
                    Comp.RemoveAt(0);
                    return FindFolder(RootFolder.FolderID, Comp);
                }
            } catch (Exception error) {
                throw ConvertError(error, Comp, CollectionUtils.New.List<NORSALIOFolderData>());
            }
        }

        private List<NORSALIOFolderData> FindFolder(int parent, List<string> components) {
            List<string> notResolved = new List<string>(components);
            List<NORSALIOFolderData> resolved = CollectionUtils.New.List<NORSALIOFolderData>(service.GetFolder(parent));
            try {
                foreach (string Name in components) {
                    NORSALIOFolderData Child = service.GetFolderByName(CollectionUtils.Last.Element<NORSALIOFolderData>(resolved).FolderID, Name);
                    resolved.Add(Child);
                    // Remove drops the first equal name, which is the current one because names
                    // are handled in order, even with duplicates like [A, A].
                    notResolved.Remove(Name);
                }
            } catch (Exception error) {
                throw ConvertError(error, notResolved, resolved);
            }
            return resolved;
        }

        public static List<string> GetPathComponents(string pathToFolder) {
            // Convert backslashes to forward slashes
            Regex forwardToBack = new Regex(@"\\+", RegexOptions.ECMAScript);
            // Example: "\Root\A//B\" becomes "/Root/A//B/", then "/Root/A/B/", then "/Root/A/B",
            // and splits to ["", "Root", "A", "B"]; the leading empty entry is then removed.
            string Result = forwardToBack.Replace(pathToFolder, @"/");

            // Convert repeated slashes to a single slash
            Regex doubleToSingle = new Regex(@"//+", RegexOptions.ECMAScript);
            Result = doubleToSingle.Replace(Result, @"/");

            // Remove trailing slash
            if (Result.Length > 0 && Result[Result.Length - 1] == '/')
                Result = Result.Remove(Result.Length - 1, 1);

            // Tokenize path into a list of names
            List<string> Result2 = new List<string>(Result.Trim().Split('/'));

            // Remove an empty component right at the beginning (it means the path starts with a slash)
            if (Result2.Count > 0 && Result2[0] == string.Empty) {
                Result2.RemoveAt(0);
            }

            return Result2;
        }

        private Exception ConvertError(Exception e, List<string> notResolved, List<NORSALIOFolderData> resolved) {
            if (e is ServerError)
                return new PathResolutionException(e, notResolved, resolved);
            else
                if (e is SoapException)
                    if (ServerError.FromSoap((SoapException)e).FolderDoesNotExist)
                        return new PathResolutionException(e, notResolved, resolved);
            // Any other exception, including a PathResolutionException already built by
            // FindFolder, is rethrown as it is.
            return e;
        }
    }
}
