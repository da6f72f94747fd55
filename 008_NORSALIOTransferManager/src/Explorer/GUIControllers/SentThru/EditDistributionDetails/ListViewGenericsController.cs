/*
 * Keeps a list of items of type T as the model behind a ListView. Subclasses draw the rows in
 * UpdateView and supply the row count, padding and the equality used to match items. Init wires up
 * the list, its image list and a SentThruListViewController, and must come before any other
 * member. Copy, select all and remove are offered while the list has focus and has items or a
 * selection. Removal through the action is not done directly: it is wrapped in an undoable command
 * raised through ActionActivated, while Remove, Insert and Add change the model and redraw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.GUI;
using NORSALIO.Common.Utils;
using NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.DistributionModifications;
using NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails.Commands;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails
{
   public abstract class ListViewGenericsController< T > : ActionHandler, IListViewGenericsController< T >, IUndoableActionController
      where T : class
   {
      protected readonly ISynchronizeInvoke invoker;
      protected ISentThruListViewController controller;

      private ListView list;

      protected abstract int RowCount { get; }
      protected abstract int Padding { get; }

      /// <summary>
      /// Used by Remove and Insert to match items, so items that are equal by this test count as
      /// the same entry.
      /// </summary>
      protected abstract NORSALIO.Common.ListUtil< T >.IsEqual IsItemsEqual { get; }
      protected List< T > model = new List< T >( );

      public event Action< IUndoableAction > ActionActivated;

      public ListViewGenericsController( ISynchronizeInvoke invoker )
      {
         this.invoker = invoker;
      }

      public void Init( ListView list, Panel container, ImageList imageList )
      {
         this.list = list;
         BindImageList.To( list, imageList, null );

         // Dispose uses this controller, so disposing before Init fails.
         controller = new SentThruListViewController( list, RowCount, container, invoker );

         controller.Padding = Padding;

         SubscribeToListViewFocusAndSelectionChangedEvents( );
      }

      private void SubscribeToListViewFocusAndSelectionChangedEvents( )
      {
         list.ItemSelectionChanged += OnSelectionChange;
         list.LostFocus += OnFocusChanged;
         list.GotFocus += OnFocusChanged;
      }

      private void UnSubscribeToListViewFocusAndSelectionChangedEvents( )
      {
         list.ItemSelectionChanged -= OnSelectionChange;
         list.LostFocus -= OnFocusChanged;
         list.GotFocus -= OnFocusChanged;
      }
      public override void Dispose( )
      {
         UnSubscribeToListViewFocusAndSelectionChangedEvents( );
         controller.Dispose( );
      }

      public ListView ListView
      {
         get { return list; }
      }

      protected void Setup( List< T > items )
      {
         model.Clear( );
         model.AddRange( items );
         UpdateView( );
      }

      /// <summary>
      /// Returns the live model list, not a copy; changing it directly bypasses UpdateView.
      /// </summary>
      public List< T > Get( )
      {
         return model;
      }

      /// <summary>
      /// Selection and focus handlers are detached while the view is rebuilt, so clearing and
      /// refilling rows does not raise StateChanged for each change. The result pairs each removed
      /// item with its position, the same form that Insert accepts.
      /// </summary>
      public List< Pair< int, T > > Remove( List< T > toRemove )
      {
         var positions = ListUtil< T >.RemoveAndReturnActuallyRemoved( model, toRemove, IsItemsEqual );
         UnSubscribeToListViewFocusAndSelectionChangedEvents( );
         UpdateView( );
         SubscribeToListViewFocusAndSelectionChangedEvents( );
         list.PerformLayout();
         return positions;
      }

      /// <summary>
      /// Unlike Remove, this keeps the handlers attached and raises StateChanged once after the
      /// redraw.
      /// </summary>
      public List< T > Insert( List< Pair< int, T > > toAdd )
      {
         var result = ListUtil< T >.AddAndReturnActuallyAdded( model, toAdd, IsItemsEqual );
         UpdateView( );
         list.PerformLayout( );
         FireStateChanged();
         return result;
      }

      /// <summary>
      /// Every item is paired with position -1, and ListUtil decides where such items go.
      /// </summary>
      public List< T > Add( List< T > toAdd )
      {
         return Insert( toAdd.ConvertAll( input => new Pair< int, T >( -1, input ) ) );
      }

      protected abstract void UpdateView( );

      public bool LayoutEnabled
      {
         set { controller.LayoutEnabled = value; }
      }

      protected override bool CanSelectAll( )
      {
         return ( list.Focused && list.Items.Count > 0 );
      }

      protected override bool CanCopy( )
      {
         return ( list.Focused && list.SelectedIndices.Count > 0 );
      }

      protected override bool CanRemove( )
      {
         return CanCopy( );
      }

      protected override void DoSelectAll( )
      {
         ListViewUtils.SelectAllItems( list );
      }

      protected override void DoCopy( )
      {
         ListViewUtils.CopySelectedItemsToClipboard( list );
      }

      protected void FireActionActivated( IUndoableAction action )
      {
         Fire.Event( ActionActivated, action );
      }

      /// <summary>
      /// The tags of the selected rows give the items. The subclass wraps them in a command, and
      /// ActionActivated listeners receive it, so the model is not changed here.
      /// </summary>
      protected override void DoRemove( )
      {
         var selected = ListViewUtils.GetSelectedItemCollectionAsList( list );
         var toRemove = SentThruListViewHelper.ExtractListViewItemsTag< T >( selected );
         var toActivate = GetRemoveCommand( toRemove );
         FireActionActivated( toActivate );
         FireStateChanged();
      }

      protected abstract IUndoableAction GetRemoveCommand( List< T > toRemove );
   }

}
