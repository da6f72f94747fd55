/*
 * Browses a real temporary folder tree through the browser's local file system model. A loader
 * fills the model's root, and the test walks down the temp folder's path parts from the single
 * root entry. It opens each part with a navigator from ModelUpdaterFactory and checks that part
 * becomes the current folder, then checks the entries of the temp folder and of its subfolder.
 * Every step runs inline, because the shared invoker calls at once and multithreading is off.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.FS;
using Xunit;

namespace NORSALIO.Tests.Browser
{
    public class LocalFilesTests
    {
        /// <summary>
        /// As the file chooser browses local files: the desktop comes first under the model's root,
        /// then each navigator opens a folder with its subfolders and files, down to a temp folder
        /// and into its subfolder.
        /// </summary>
        [Fact]
        public void LocalFoldersAreBrowsedIntoTheModel()
        {
            // A unique name keeps runs from colliding, and the finally block deletes the whole
            // tree.
            string temp = Path.Combine(Path.GetTempPath(), "localfiles-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(temp, "Reports"));
            File.WriteAllText(Path.Combine(temp, "notes.txt"), "notes");
            File.WriteAllText(Path.Combine(temp, "Reports", "march.csv"), "1,2");
            try
            {
                var invoker = new HistoryTrackerTests.InlineInvoker();
                var fsService = new FSService(new FSObjectFactory(), invoker);
                BrowserModel model = new BrowserModel(invoker);
                ModelUpdaterFactory factory = new ModelUpdaterFactory(model, null, invoker, fsService, null, null);
                factory.UseMultithreading = false;

                new FSObjectsLoader(model, model.Root.Key, new FSNavigatingStrategy(fsService)).UpdateModel();
                FSFolder folder = Assert.IsType<FSFolder>(Assert.Single(model.GetChildren(model.Root)));
                // The first name looked up is "/", then each path part in turn. For example,
                // /tmp/localfiles-ab12 gives "/", "tmp" and "localfiles-ab12".
                foreach (string name in new[] { "/" }.Concat(temp.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)))
                {
                    folder = (FSFolder) model.GetChildren(folder).Single(entry => entry.Name == name);
                    factory.GetNavigator(folder).UpdateModel();
                    Assert.Same(folder, model.CurrentFolder);
                }
                Assert.Equal(new[] { "Reports", "notes.txt" }, Names(model.GetChildren(folder)));

                folder = (FSFolder) model.GetChildren(folder).Single(entry => entry.Name == "Reports");
                factory.GetNavigator(folder).UpdateModel();
                Assert.Equal(Path.Combine(temp, "Reports"), folder.Path);
                Assert.Equal(new[] { "march.csv" }, Names(model.GetChildren(folder)));
            }
            finally
            {
                Directory.Delete(temp, true);
            }
        }

        private static List<string> Names(IEnumerable<IModelEntry> entries)
        {
            // Names are sorted ordinally so the check does not depend on listing order. Uppercase
            // sorts first, so "Reports" comes before "notes.txt".
            return entries.Select(entry => entry.Name).OrderBy(name => name, StringComparer.Ordinal).ToList();
        }
    }
}
