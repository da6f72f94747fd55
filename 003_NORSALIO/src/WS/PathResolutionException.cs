/*
 * Reports how far a folder path was resolved: the folders found so far and the names still left,
 * with an optional inner exception whose message it reuses.
 */
using System;
using System.Collections.Generic;

using NORSALIO.WS.Exceptions;

namespace NORSALIO.WS {
    public class PathResolutionException : Exception {
        private List<string> notResolvedPath;
        private List<NORSALIOFolderData> resolvedPath;

        public PathResolutionException(List<NORSALIOFolderData> resolvedPath, List<string> notResolvedPath) {
            this.resolvedPath = resolvedPath;
            this.notResolvedPath = notResolvedPath;
        }

        /// <summary>
        /// Takes the two lists in the reverse order of the other constructor, not-resolved names
        /// first.
        /// </summary>
        public PathResolutionException(Exception innerException, List<string> notResolvedPath, List<NORSALIOFolderData> resolvedPath) :
            base(innerException.Message, innerException) {
            this.resolvedPath = resolvedPath;
            this.notResolvedPath = notResolvedPath;
        }

        public List<string> NotResolvedPath {
            get { return notResolvedPath; }
        }

        public List<NORSALIOFolderData> ResolvedPath {
            get { return resolvedPath; }
        }
    }
}
