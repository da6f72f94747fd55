/*
 * Hands out the edit distribution details form by resolving the concrete
 * EditDistributionDetailsForm from the service locator and returning it as its interface.
 */
using NORSALIO.Framework;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails
{
   public class EditDistributionDetailsFormFactory : IEditDistributionDetailsFormFactory
   {
      private readonly IServiceLocator locator;

      public EditDistributionDetailsFormFactory( IServiceLocator locator )
      {
         this.locator = locator;
      }

      public IEditDistributionDetailsForm GetEditDistributionDetailsForm( )
      {
         return locator.GetObject< EditDistributionDetailsForm >( );
      }
   }
}
