/*
 * Finds the outbox and returns the folder a distribution should be filed under. It reuses the
 * distribution's associated folder when that folder still exists. Otherwise it creates a new
 * folder, named from the subject, inside the outbox. The service and configuration passed to the
 * constructor are used for every folder operation.
 */
using NORSALIO.Common.Distribution;
using NORSALIO.Distribution;
using NORSALIO.TransferManager.Config;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Distribution.Processing
{
    public class OutboxCreator
	{
		private ITMConfigurationModel config;
        private IFTHWebService service;
        private DistributionFolderUtil util = new DistributionFolderUtil();

		public OutboxCreator( IFTHWebService service, ITMConfigurationModel config )
		{
			this.service = service;
			this.config = config;
		}

		public NORSALIOFolderData CreateOutbox( DistributionCreate dist )
		{
			// CreateOutbox is given the path resolved here, so the home-folder check in
			// GetOutboxPath runs before the outbox is created.
			string outboxPath = GetOutboxPath();
			NORSALIOFolderData outboxFolder = util.CreateOutbox( outboxPath, service );
            // With no associated folder, the lookup is skipped and folder stays null, which leads
            // to creating a new one.
            NORSALIOFolderData folder = dist.HasAssociatedFolder() ? util.CheckFolderExists( dist.AssociatedFolder, service ) : null;
            if( folder == null )
            {
                folder = util.CreateDistributionFolder( dist.NotEmptySubject, outboxFolder, service );
                // Stores the new folder's ID on the distribution, so a later call with the same
                // distribution can find it through CheckFolderExists.
                dist.AssociatedFolder = folder.FolderID;
            }

            return folder;
        }

		public string GetOutboxPath()
		{
            // The user's home folder is ensured only for the default outbox; a custom outbox skips
            // this step.
            if( ! config.IsCustomOutbox )
            {
                util.EnsureUserHomeFolderExists( service );
            }
            return util.IdentifyOutbox( config, service );
        }
    }
}
