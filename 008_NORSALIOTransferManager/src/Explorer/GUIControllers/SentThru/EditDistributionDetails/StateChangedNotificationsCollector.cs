/*
 * Merges the StateChanged events of many notifiers into one event and forwards the handler that
 * raised each one. Subscribing the same notifier twice has no effect, and a null notifier is
 * rejected by an assertion. Dispose detaches from every notifier still in the list but leaves the
 * list itself unchanged.
 */
using System.Collections.Generic;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Utils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails
{
   public class StateChangedNotificationsCollector : IStateChangedNotificationsCollector
   {
      private List< IActionHandlerStateChangedNotifier > notifiers = new List< IActionHandlerStateChangedNotifier >();

      public event System.Action< IActionHandler > StateChanged;

      public void Subscribe( IActionHandlerStateChangedNotifier notifier )
      {
         NORSALIOAssert.NotNull( notifier, "notifier" );
         if( !notifiers.Contains( notifier ) )
         {
            notifier.StateChanged += OnStateChanged;
            notifiers.Add( notifier );
         }
      }

      public void UnSubscribe( IActionHandlerStateChangedNotifier notifier )
      {
         NORSALIOAssert.NotNull( notifier, "notifier" );
         if( notifiers.Contains( notifier ) )
         {
            notifiers.Remove( notifier );
            notifier.StateChanged -= OnStateChanged;
         }
      }

      public void Dispose( )
      {
         foreach( var notifier in notifiers )
         {
            notifier.StateChanged -= OnStateChanged;
         }
      }

      /// <summary>
      /// Passes on the originating handler so listeners know which source changed.
      /// </summary>
      private void OnStateChanged( IActionHandler arg )
      {
         Fire.Event( StateChanged, arg );

      }
   }
}
