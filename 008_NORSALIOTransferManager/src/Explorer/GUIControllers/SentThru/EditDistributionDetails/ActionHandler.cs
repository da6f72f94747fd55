/*
 * Maps each ActionType to a pair of delegates, a check and an action, bound to virtual methods
 * that by default report unsupported and do nothing. Subclasses enable an action by overriding its
 * Can and Do methods. Perform runs an action only after Supports approves it, and an action type
 * with no registered delegate is unsupported. StateChanged tells listeners to query Supports
 * again, and OnSelectionChange and OnFocusChanged are ready-made control event handlers that raise
 * it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NORSALIO.Common.CollectionUtils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails
{
   public abstract class ActionHandler : IActionHandler
   {
      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      public abstract void Dispose( );
      
      private delegate void PerformDelegate( );
      private delegate bool SupportsDelegate( );

      /// <summary>
      /// Capacity is the number of ActionType values, enough for one entry per action.
      /// </summary>
      private Dictionary< ActionType, PerformDelegate > performDelegates =
        new Dictionary< ActionType, PerformDelegate >( Enum.GetValues( typeof( ActionType ) ).Length );

      private Dictionary< ActionType, SupportsDelegate > supportsDelegates =
        new Dictionary< ActionType, SupportsDelegate >( Enum.GetValues( typeof( ActionType ) ).Length );

      /// <summary>
      /// Delegates made from virtual methods call the subclass override, so registering them in the
      /// base constructor still reaches derived behaviour.
      /// </summary>
      public ActionHandler()
      {
         supportsDelegates.Add( ActionType.SELECT_ALL, CanSelectAll );
         supportsDelegates.Add( ActionType.COPY, CanCopy );
         supportsDelegates.Add( ActionType.REMOVE, CanRemove );
         supportsDelegates.Add( ActionType.ATTACHMENT_DETAILS, CanShowAttachmentDetails );

         performDelegates.Add( ActionType.SELECT_ALL, DoSelectAll );
         performDelegates.Add( ActionType.COPY, DoCopy );
         performDelegates.Add( ActionType.REMOVE, DoRemove );
         performDelegates.Add( ActionType.ATTACHMENT_DETAILS, DoShowAttachmentDetails );
      }

      /// <summary>
      /// Does nothing when the action is unsupported, so callers need no check of their own.
      /// </summary>
      public void Perform( ActionType action )
      {
         PerformDelegate del;
         if ( Supports( action ) &&
             performDelegates.TryGetValue( action, out del ) )
         {
            del( );
         }
      }

      public bool Supports( ActionType action )
      {
         SupportsDelegate del;
         if ( supportsDelegates.TryGetValue( action, out del ) )
         {
            return del( );
         }
         return false;
      }

      public event Action< IActionHandler > StateChanged;
      protected void FireStateChanged( )
      {
         Fire.Event( StateChanged, this );
      }

      protected virtual bool CanSelectAll( )
      {
         return false;
      }

      protected virtual bool CanCopy( )
      {
         return false;
      }

      protected virtual bool CanRemove( )
      {
         return false;
      }

      protected virtual bool CanShowAttachmentDetails()
      {
          return false;
      }

      protected virtual void DoSelectAll( )
      {
      }

      protected virtual void DoCopy( )
      {
      }

      protected virtual void DoRemove( )
      {
      }

      protected virtual void DoShowAttachmentDetails()
      {
      }

      protected void OnSelectionChange(object sender, ListViewItemSelectionChangedEventArgs e)
      { 
         FireStateChanged();
      }

      protected void OnFocusChanged(object sender, EventArgs e)
      {
         FireStateChanged();
      }
   }
}
