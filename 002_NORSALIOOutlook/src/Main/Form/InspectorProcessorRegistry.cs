/*
 * Keeps one processor per open inspector, keyed by the instance id of the inspector's "Menu Bar"
 * command bar. Init subscribes OnNewInspector to the NewInspector event. That handler builds a
 * processor through the factory, gives it a GUI manager and stores it. GetProcessor runs the same
 * path on demand for an inspector that is not yet in the map. Remove drops the entry and disposes
 * the processor.
 */
#region

using System.Collections.Generic;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Outlook.Main.Form.GUI;
using NORSALIO.Platform;
using log4net;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using _Application=Microsoft.Office.Interop.Outlook._Application;
using _Inspector=Microsoft.Office.Interop.Outlook._Inspector;

#endregion

namespace NORSALIO.Outlook.Main.Form
{
    public class InspectorProcessorRegistry : IInspectorProcessorRegistryInit
    {
        /// <summary>
        /// Maps a menu-bar instance id to its processor. Add fills it and Remove empties it.
        /// </summary>
        private Dictionary<int, IInspectorProcessor> map =
            new Dictionary<int, IInspectorProcessor>();

        public InspectorProcessorRegistry(Application application,
            IInspectorProcessorFactory inspectorProcessorFactory,
            IInspectorGuiManagerFactory inspectorGuiFactory,
            IUserMessage userMessage)
        {
            inspectors = ((_Application)application).Inspectors;
            this.inspectorProcessorFactory = inspectorProcessorFactory;
            this.inspectorGuiFactory = inspectorGuiFactory;
            this.userMessage = userMessage;
        }

        #region IInspectorProcessorRegistryInit Members

        public void Init()
        {
            inspectors.NewInspector += OnNewInspector;
        }

        public IInspectorProcessor GetProcessor(Inspector inspector)
        {
            // If the id misses, the inspector is registered first. When the factory gives no
            // processor or creation fails, Map.Get is still reached with the id absent.
            int id = InspectorId(inspector);
            if (!map.ContainsKey(id))
            {
                OnNewInspector(inspector);
            }
            return Map.Get(map, id);
        }

        #endregion

        private void Add(_Inspector inspector, IInspectorProcessor proc)
        {
            Map.Add(map, InspectorId(inspector), proc);
        }

        private static int InspectorId(_Inspector inspector)
        {
            // The key comes from the command bar named "Menu Bar", so repeated calls on the same
            // inspector give the same key. Both COM wrappers are disposed before the id is
            // returned.
            CommandBars barsHandle = inspector.CommandBars;
            object v = "Menu Bar";
            using (Com.Object(barsHandle))
            {
                CommandBar bar = barsHandle[v];
                using (Com.Object(bar))
                {
                    return bar.InstanceId;
                }
            }
        }

        #region IInspectorProcessorRegistry Members

        public void Remove(IInspectorProcessor proc)
        {
            if (map.ContainsKey(proc.Id))
            {
                map.Remove(proc.Id);
            }
            // The processor is disposed even when its Id is not in the map.
            proc.Dispose();
        }

        private static ILog log = LogManager.GetLogger(typeof(IInspectorProcessorRegistryInit));

        #endregion

        private void OnNewInspector(Inspector inspector)
        {
            object item = inspector.CurrentItem;
            // Note items get no processor: the item and inspector wrappers are disposed and
            // handling stops.
            if (item is NoteItem)
            {
                Com.Object(item).Dispose();
                Com.Object(inspector).Dispose();
                return;
            }

            try
            {
                IInspectorProcessorInit proc =
                    inspectorProcessorFactory.CreateProcessor(inspector);
                if (proc != null)
                {
                    // Id is set before Init and Add, so Remove can later find the entry through
                    // proc.Id.
                    proc.Id = InspectorId(inspector);
                    IInspectorGuiManager manager = inspectorGuiFactory.CreateGuiManager(inspector);
                    proc.Init(inspector, manager);
                    Add(inspector, proc);
                }
            }
            catch (System.Exception ex)
            {
                // On any failure the inspector wrapper is disposed and the error is shown. Add is
                // the last step in the try block, so a failure before it leaves the map unchanged.
                Com.Object(inspector).Dispose();
                userMessage.ShowError(ex);
            }
        }

        private IInspectorProcessorFactory inspectorProcessorFactory;

        private IInspectorGuiManagerFactory inspectorGuiFactory;

        private Inspectors inspectors;

        private IUserMessage userMessage;
    }
}
