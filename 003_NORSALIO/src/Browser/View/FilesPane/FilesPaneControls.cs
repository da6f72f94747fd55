/*
 * Gathers the controls registered for each files-pane action once, at construction, and hands them
 * out together with the list view. Each property returns the list the registry gave for one
 * BrowserActions value.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using NORSALIO.Common.GUI;

namespace NORSALIO.Browser.View.FilesPane
{
   public class FilesPaneControls
   {
      private ListView list;
      
      /// <summary>
      /// One list per action, since the registry may return several controls for one action.
      /// </summary>
      private IList<IActionControl>
         viewDetails,
         viewIcons,
         viewList,
         switchView,
         selectAll,
         invertSelection,
         arrangeIconsBy,
         arrangeIconsByName,
         arrangeIconsByType,
         arrangeIconsBySize,
         arrangeIconsByCreatedDate,
         arrangeIconsByModifiedDate;
		
      /// <summary>
      /// Each lookup result is stored as returned, and the getters hand out that same list, so all
      /// callers share one list per action.
      /// </summary>
      public FilesPaneControls(ListView listView, IBrowserControlsRegistry controls)
      {
         list = listView;
         selectAll = controls.GetControlsForAction(BrowserActions.SELECT_ALL);
         invertSelection = controls.GetControlsForAction(BrowserActions.INVERT_SELECTION);
         switchView = controls.GetControlsForAction(BrowserActions.SWITCH_FILES_PANE_VIEW);
         viewDetails = controls.GetControlsForAction(BrowserActions.FILES_PANE_VIEW_DETAILS);
         viewIcons = controls.GetControlsForAction(BrowserActions.FILES_PANE_VIEW_ICONS);
         viewList = controls.GetControlsForAction(BrowserActions.FILES_PANE_VIEW_LIST);
         arrangeIconsBy = controls.GetControlsForAction(BrowserActions.ARRANGE_ICONS_BY);
         arrangeIconsByName = controls.GetControlsForAction(BrowserActions.ARRANGE_ICONS_BY_NAME);
         arrangeIconsBySize = controls.GetControlsForAction(BrowserActions.ARRANGE_ICONS_BY_SIZE);
         arrangeIconsByType = controls.GetControlsForAction(BrowserActions.ARRANGE_ICONS_BY_TYPE);
         arrangeIconsByCreatedDate = controls.GetControlsForAction(BrowserActions.ARRANGE_ICONS_BY_CREATED_DATE);
         arrangeIconsByModifiedDate = controls.GetControlsForAction(BrowserActions.ARRANGE_ICONS_BY_MODIFIED_DATE);
      }
		
      public ListView List
      {
         get { return list; }
      }
      
      /// <summary>
      /// ViewDetails, ViewIcons and ViewList are the lists FilesPaneHelper.CheckControlsForView
      /// ticks to match the current view.
      /// </summary>
      public IList<IActionControl> ViewDetails
      {
         get { return viewDetails; }
      }
      public IList<IActionControl> ViewIcons
      {
         get { return viewIcons; }
      }
      public IList<IActionControl> ViewList
      {
         get { return viewList; }
      }

      /// <summary>
      /// Unlike the three view lists, these are not touched by FilesPaneHelper.
      /// </summary>
      public IList<IActionControl> SwitchView
      {
         get { return switchView; }
      }

      public IList<IActionControl> SelectAll
      {
         get { return selectAll; }
      }

      public IList<IActionControl> InvertSelection
      {
         get { return invertSelection; }
      }

      /// <summary>
      /// The parent arrange entry, separate from the five arrange-by lists that follow.
      /// </summary>
      public IList<IActionControl> ArrangeIconsBy
      {
         get { return arrangeIconsBy; }
      }
      
      public IList<IActionControl> ArrangeIconsByName
      {
         get { return arrangeIconsByName; }
      }

      public IList<IActionControl> ArrangeIconsByType
      {
         get { return arrangeIconsByType; }
      }

      public IList<IActionControl> ArrangeIconsBySize
      {
         get { return arrangeIconsBySize; }
      }

      public IList<IActionControl> ArrangeIconsByCreatedDate
      {
         get { return arrangeIconsByCreatedDate; }
      }

      public IList<IActionControl> ArrangeIconsByModifiedDate
      {
         get { return arrangeIconsByModifiedDate; }
      }

   }
}
