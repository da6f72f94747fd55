/*
 * Gives copy and select-all support to a read-only control, either a MessageView or a TextBox;
 * remove and attachment details stay disabled by the base class. Each constructor fills the same
 * delegates with code for its control type, and the overrides just call them. Each constructor
 * also subscribes to the control's focus and selection-related events so that StateChanged lets
 * menus refresh. The matching unsubscribe delegate detaches those handlers in Dispose.
 */
using System.Windows.Forms;
using NORSALIO.Common.Utils;
using NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.PreviewPane;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails
{
   public class ReadonlyControlActionHandler : ActionHandler
   {
      private delegate bool CanDelegate();
      private delegate void DoDelegate();
      
      /// <summary>
      /// Typed as Control so one field serves both constructors. The lambdas check the runtime type
      /// before casting and return false or do nothing for any other type.
      /// </summary>
      private Control control;

      private readonly CanDelegate canCopy;
      private readonly CanDelegate canSelectAll;
      private readonly DoDelegate doCopy;
      private readonly DoDelegate doSelectAll;
      private readonly DoDelegate unsubscribe;

      public ReadonlyControlActionHandler(MessageView messageView)
      {
         control = messageView;
         canCopy = ()=>
                      {
                         if (control is MessageView)
                         {
                            return ((MessageView) control).CanCopy( );
                         }
                         return false;
                      };
         canSelectAll = () =>
                           {
                              if (control is MessageView)
                              {
                                 // Select all is offered while the browser inside the view has
                                 // focus.
                                 return ((MessageView)control).BrowserFocused;
                              }
                              return false;
                           };
         doCopy = ()=>
                     {
                        if (control is MessageView)
                        {
                           ((MessageView) control).DoCopy( );
                        }
                     };
         doSelectAll = () =>
                         {
                            if (control is MessageView)
                            {
                               ((MessageView)control).DoSelectAll();
                            }
                         };
         unsubscribe = ()=>
                          {
                             if (control is MessageView)
                             {
                                ((MessageView)control).BrowserGotFocus -= OnFocusChanged;
                                ((MessageView)control).BrowserLostFocus -= OnFocusChanged;
                                messageView.SelectionChanged -= OnSelectionChange;
                             }
                          };

         messageView.BrowserGotFocus += OnFocusChanged;
         messageView.BrowserLostFocus += OnFocusChanged;
         messageView.SelectionChanged += OnSelectionChange;
      }

      /// <summary>
      /// Handles the MessageView selection event and raises StateChanged, as the base handlers do.
      /// </summary>
      private void OnSelectionChange(object sender, System.EventArgs e)
      {
         FireStateChanged();
      }

      public ReadonlyControlActionHandler( TextBox textBox )
      {
         control = textBox;
         canCopy = () =>
                      {
                         if ( control is TextBox )
                         {
                            // Copy is offered only while some text is selected; this check does
                            // not require the box to have focus.
                            return ( ( TextBox ) control ).SelectedText.Length > 0;
                         }
                         return false;
                      };
         canSelectAll = () =>
                           {
                              if ( control is TextBox )
                              {
                                 return ( (TextBox)control ).Focused;
                              }
                              return false;
                           };
         doCopy = () =>
                     {
                        if ( control is TextBox )
                        {
                           // Passing true keeps the text on the clipboard after the application
                           // exits.
                           Clipboard.SetDataObject( ( ( TextBox )control ).SelectedText, true );
                        }
                     };
         doSelectAll = () =>
                         {
                            if ( control is TextBox )
                            {
                               ( ( TextBox )control ).SelectAll( );
                               // SelectAll changes the selection from code, which triggers none of
                               // the mouse or key handlers, so StateChanged is raised directly.
                               FireStateChanged( );
                            }
                         };
         unsubscribe = () =>
                          {
                             if ( control is TextBox )
                             {
                                ( ( TextBox )control ).GotFocus -= OnFocusChanged;
                                ( ( TextBox )control ).LostFocus -= OnFocusChanged;
                                ( ( TextBox )control ).MouseUp -= OnMouseUp;
                                ( ( TextBox )control ).KeyUp -= OnKeyUp;
                             }
                          };

         textBox.GotFocus += OnFocusChanged;
         textBox.LostFocus += OnFocusChanged;
         // Mouse and key release are when the user changes a TextBox selection, so both trigger a
         // state refresh.
         textBox.MouseUp += OnMouseUp;
         textBox.KeyUp += OnKeyUp;
      }

      /// <summary>
      /// Detaches every handler that the constructor attached.
      /// </summary>
      public override void Dispose( )
      {
         unsubscribe( );
      }

      protected override bool CanCopy( )
      {
         return canCopy( );
      }

      protected override bool CanSelectAll( )
      {
         return canSelectAll( );
      }

      protected override void DoCopy( )
      {
         doCopy( );
      }

      protected override void DoSelectAll( )
      {
         doSelectAll( );
      }

      private void OnKeyUp( object sender, KeyEventArgs e )
      {
         FireStateChanged( );
      }

      private void OnMouseUp( object sender, MouseEventArgs e )
      {
         FireStateChanged( );
      }
   }
}
