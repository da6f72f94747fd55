/*
 * Uploads the local files and folders attached to a distribution to a THRU server and keeps the
 * distribution's status in step with that upload. StartUpload creates or reuses a distribution
 * folder under the outbox through UploadDistrFolderCreator. It builds one transfer item per
 * pending attachment and hands them to the upload manager on the GUI invoker. Just before the
 * manager starts them, they are recorded in a DistTransferItemsCollection and subscribed to status
 * events. ItemStatusChanged then marks attachments as uploaded, moves the distribution to WAITING
 * once its last item completes, or stops the whole upload on an abort or error. Failures become
 * user-facing texts from Msg, stored in the distribution's Error.
 */
namespace NORSALIO.TransferManager.Distribution.Processing
{
using log4net;

using NORSALIO.Browser.Model.THRU;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.Exceptions;
using NORSALIO.Common.Utils;
using NORSALIO.Distribution;
using System;
using System.Collections.Generic;
using NORSALIO.WS;
using NORSALIO.WS.Exceptions;
using config=NORSALIO.TransferManager.Config;
using dist=NORSALIO.Distribution;
using browser=NORSALIO.Browser;
using it=NORSALIO.TransferManager.Transfers.Items;
using ut=NORSALIO.TransferManager.Transfers.Upload;
using thru=NORSALIO.Browser.Model.THRU;
using forms=System.Windows.Forms;
using transfers=NORSALIO.TransferManager.Transfers;
using explorer=NORSALIO.TransferManager.Explorer;
using commonUtils=NORSALIO.Common.CollectionUtils;
using StringConcatenations=NORSALIO.Common.StringUtils.Smart;
using PermissionUtil = NORSALIO.WS.PermissionUtil;
using System.Net;
using System.Web.Services.Protocols;
using System.ComponentModel;
using NORSALIO.TransferManager.Transfers.Items;
using NORSALIO.TransferManager.Transfers.Upload;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Common.Queue;

/// <summary>
/// The manager, config, factory, GUI invoker, upload queue and item factory all come in through
/// setters and must be set before StartUpload. The transferItems registry is shared between the
/// status callbacks, item registration and StopUpload, which guard it with lock(this).
/// </summary>
public class DistributionUploadManager : IDistributionUploadManager, IDistTransferItemsRegistry
{
						#region fields
						private IUploadManager manager;
						private config::ITMConfigurationModel config;
						private IFTHWebServiceFactory factory;
						private ISynchronizeInvoke guiInvoker;
						private IMainTransferQueue uploadQueue;
						private ITransferItemFactory transferItemFactory;
						/// <summary>
						/// A distribution has an entry here only while it still has unfinished
						/// registered items, so a missing entry means nothing is uploading for it.
						/// </summary>
						private readonly DistTransferItemsCollection transferItems = new DistTransferItemsCollection();
						#endregion

						#region setters
						public IUploadManager Manager
						{
									set { manager = value; }
						}
						public NORSALIO.TransferManager.Config.ITMConfigurationModel Config
						{
									set { config = value; }
						}
						public IFTHWebServiceFactory Factory
						{
									set { factory = value; }
						}
						public ISynchronizeInvoke GuiInvoker
						{
									set { guiInvoker = value; }
						}
						public IMainTransferQueue UploadQueue
						{
									set { uploadQueue = value; }
						}
						public ITransferItemFactory TransferItemFactory
						{
									set { transferItemFactory = value; }
						}
						#endregion

						#region IUploadManager impl
						/// <summary>
						/// Only attachments that are NOT_UPLOADED or UPLOAD_FAILED are sent, so a retry skips files
						/// already uploaded. With nothing to send, the distribution goes straight
						/// to WAITING.
						/// </summary>
						public void StartUpload(dist::DistributionCreate distr)
						{
									var toUpload = distr.LocalAttachments.FindAll(NeedUpload);

									if (!commonUtils::Is.NullOrEmpty(toUpload))
									{
												try
												{
															// The status is set to PROCESSING before the folder
															// is created, so any error recorded during creation
															// lands on a distribution that is already
															// processing.
															distr.Status = dist::DistributionStatus.PROCESSING;
															var creationInfo = CreateDistrFolder(distr);
                                                            // CreateDistrFolder catches every failure and has
                                                            // already passed it to ProcessError, so returning
                                                            // here only skips the subscription and the queueing.
                                                            if (!creationInfo.Success) return;
															// The handler removes the manager's items when the
															// distribution is deleted and stops the upload when
															// it goes to ERROR.
															distr.StatusChanged += OnDistributionStatusChange;
															
															Call.Using(guiInvoker)
																		.Async(() =>
																		{
																					// The closure binds this distribution, so the
																					// manager's BeforeItemsStart event, which passes the
																					// items about to start, registers them against it.
																					// It is attached just around the Upload call and
																					// detached afterwards, so items from other uploads
																					// are not attributed to this distribution.
																					Action<List<ITransferItem>> registerItems = 
																						startingItems => RegisterLocalAttachmentsItems(distr, startingItems);

																					var items = 
																						CreateTransferItems(toUpload, 
																									creationInfo.Folder,
																									distr.Key.Server,
																									creationInfo.Path);

																					manager.BeforeItemsStart += registerItems;

																					manager.Upload(
																								creationInfo.Folder, 
																								creationInfo.Path,
																								items, 
																								distr.Key.Server);
																					manager.BeforeItemsStart -= registerItems;
																		});     
												}
												catch (Exception ex)
												{
															ProcessError(distr, ex);
												}
									}
									else
									{
												distr.Status = dist::DistributionStatus.WAITING;
									}
						}

						/// <summary>
						/// Builds one item per attachment. An attachment of type File becomes a
						/// file upload item, and any other type becomes a folder upload item. Every
						/// item targets the same folder ID and destination path and shares
						/// uploadQueue.
						/// </summary>
						private List<ITransferItem> 
									CreateTransferItems(
												IEnumerable<LocalAttachment> attachments,
												THRUFolder folder,
												IServerKey server,
												string destinationPath)
						{
									var items = new List<ITransferItem>();
									foreach (LocalAttachment attachment in attachments)
									{
												ITransferItem item;
												if (attachment.Type == NORSALIO.Common.FileFolderType.File)
												{
															item = transferItemFactory
																		.CreateFileUploadItem(server,
																								uploadQueue,
																					folder.Data.FolderID,
																					attachment.Path,
																					destinationPath);
												}
												else
												{
															item = transferItemFactory
																		.CreateFolderUploadItem(server, 
																								uploadQueue,
																					folder.Data.FolderID,
																					attachment.Path,
																					destinationPath);
												}
												items.Add(item);
									}
									return items;
						}

						private static bool NeedUpload(LocalAttachment attachment)
						{
									return attachment.Status == LocalAttachmentStatus.NOT_UPLOADED
											|| attachment.Status == LocalAttachmentStatus.UPLOAD_FAILED;
						}

						/// <summary>
						/// On DELETED, every registered item is removed from the upload manager;
						/// the cast assumes the sender is a DistributionCreate. On ERROR, the
						/// upload is stopped only after a type check. Other statuses are ignored.
						/// </summary>
						private void OnDistributionStatusChange(dist::DistributionBase dist)
						{
									if (dist.Status == dist::DistributionStatus.DELETED)
									{
												ApplyToItems((dist::DistributionCreate)dist, manager.RemoveItem);
									}
									else if (dist.Status == global::NORSALIO.Distribution.DistributionStatus.ERROR
												&& dist is dist::DistributionCreate)
									{
												StopUpload((dist::DistributionCreate)dist);
									}
						}
						private FolderCreationInfo CreateDistrFolder(dist::DistributionCreate distr)
						{
									// Filled in only once GetOutboxPath returns. A failure before
									// that point produces messages that name an empty path.
									var outboxFolderPath = "";
									try
									{
												var thruService =
															factory.CreateWebService(distr.Key.Server);
												var creator =
															new UploadDistrFolderCreator(thruService, config);
												outboxFolderPath = creator.GetOutboxPath();
												var data = creator.CreateDistributionFolder(distr);
												// Every path other than this return records the
												// error through ProcessError and falls through to
												// Fail.
												return FolderCreationInfo.Ok(data, outboxFolderPath);
									}
									catch (SoapException e)
									{
												var norsalioException = ServerError.FromSoap(e);
												// Access denied or a disabled user means the outbox
												// could not be made, so the message names the outbox
												// path. Any other SOAP fault uses the overload of
												// PostingError that reads the fault detail.
												if (norsalioException.AccessDenied
														|| norsalioException.AccesDeniedUserDisabled)
												{
															ProcessError(distr, Msg.OutboxCreateFailed(outboxFolderPath));
												}
												else
												{
															ProcessError(distr, Msg.PostingError(e));
												}
									}
									catch (UserNotLoggedInException e)
									{
												ProcessError(distr, e);
									}
									catch (NoHomeFolderException e)
									{
												// A home-folder error caused by access denied is
												// reported as an outbox creation failure, worded for
												// a custom or default outbox; otherwise the fixed
												// no-home-folder text is used.
												if (e.Error != null && e.Error.AccessDenied)
														ProcessError(distr, OutboxCreationFailedMsg(outboxFolderPath));
												else
														ProcessError(distr, Msg.NoHomeFolder());
									}
									catch (OutboxCreationException)
									{
												ProcessError(distr, OutboxCreationFailedMsg(outboxFolderPath));
									}
									catch (FolderCreationException e)
									{
												// Only a permission problem gets the detailed text
												// that lists the missing permissions; anything else
												// gets the generic posting error.
												if (!e.IsPermissionsProblem)
												{
															ProcessError(distr, Msg.PostingError(e));
												}
												else
												{
															var msg = Msg.DistFolderCreateError(e, outboxFolderPath);
															ProcessError(distr, msg);
												}
									}
									catch (WebException e)
									{
												ProcessError(distr, Msg.PostingError(e));
									}
									catch (Exception e)
									{
												ProcessError(distr, Msg.PostingError(e));
									}
									return FolderCreationInfo.Fail();
						}

						/// <summary>
						/// With a custom outbox the message names its path. Otherwise it uses the
						/// fixed phrase for the Outbox folder in the home folder.
						/// </summary>
						private string OutboxCreationFailedMsg(string outboxFolderPath)
						{
									return config.IsCustomOutbox
											? Msg.OutboxCreateFailed(outboxFolderPath)
											: Msg.OutboxCreateFailed();
						}

						/// <summary>
						/// Both overloads stop the upload before setting Error, so the attachments
						/// are already marked as failed when the error becomes visible. The string
						/// overload wraps the text in a DistributionProcessingException.
						/// </summary>
						private void ProcessError(dist::DistributionCreate distr, Exception ex)
						{
									StopUpload(distr);
									distr.Error = ex;
						}

						private void ProcessError(dist::DistributionCreate distr, string errorMessage)
						{
									StopUpload(distr);
									distr.Error = new DistributionProcessingException(errorMessage);
						}

						public bool IsDistributionUploading(dist::DistributionCreate dist)
						{
									// True while at least one registered item remains, because the
									// registry drops a distribution once its last item is removed.
									return transferItems.GetItemsForDistr(dist) != null;
						}
						#endregion

						#region ITransferStatusNotifiable implementation
						public void ItemStatusChanged(int index, ITransferItem item, TransferStatus prevStatus)
						{
									// The same lock guards registration and StopUpload. Items that
									// are no longer registered, or that were never registered, are
									// ignored.
									lock (this)
									{
												if (transferItems.HasItem(item))
												{
															var distr = transferItems.GetDistrForItem(item);
															ProcessItemStatus(distr, item);
												}
									}
						}

						private void ProcessItemStatus(dist::DistributionCreate distr, ITransferItem item)
						{
									// Example: a distribution with three items stays registered
									// after two completions. After the third, its registry entry
									// is gone, so Contains is false and the status becomes
									// WAITING.
									if (item.Status == TransferStatus.COMPLETED)
									{
												// The attachment is looked up before unregistering,
												// because the lookup needs the item-to-distribution
												// entry that unregistering removes.
												transferItems.GetLocalAttachmentForItem(item).Uploaded(item.Id);
												UnregisterLocalAttachmentItem(item);
												if (!transferItems.Contains(distr))
															distr.Status = dist::DistributionStatus.WAITING;
									}
									else if (IsLocalAttachmentUploadFailed(item))
									{
												StopUpload(distr);
												distr.Error =
															new DistributionProcessingException(
																		Msg.DistUploadFailed(distr));
									}
						}

						/// <summary>
						/// Stops every registered item of the distribution and marks each
						/// attachment that is not UPLOADED as failed. Starting of subsequent queue
						/// items is disabled during the removal and then re-enabled and resumed in
						/// finally, even if an abort throws.
						/// </summary>
						private void StopUpload(dist::DistributionCreate distr)
						{
									try
									{
												uploadQueue.DisableSubsequentItemsStart();
												// Monitor locks are reentrant, so this also works
												// when called from ProcessItemStatus while
												// ItemStatusChanged already holds the lock on the
												// same thread.
												lock (this)
												{
															ApplyToItems(distr, (transferItem) =>
															{
																		// The handler is detached before the abort, so
																		// status events that the abort raises for this item
																		// no longer reach ItemStatusChanged.
																		UnregisterLocalAttachmentItem(transferItem);
																		uploadQueue.AbortAndRemove(transferItem);
															});
												}
												distr.LocalAttachments
															.ForEach(att =>
															{
																		if (att.Status != LocalAttachmentStatus.UPLOADED)
																		{
																					att.Error();
																		}
																});
									}
									finally
									{
												uploadQueue.EnableSubsequentItemsStart();
												uploadQueue.StartSubsequentItems();
									}
						}

						private static bool IsLocalAttachmentUploadFailed(ITransferItem item)
						{
									return item.Status
															== TransferStatus.ABORTED_BY_USER
												|| item.Status
															== TransferStatus.ABORTED_ON_ERROR
												|| item.Status
															== TransferStatus.COMPLETED_WITH_ERRORS;
						}

						private void ApplyToItems(
									dist::DistributionCreate distr,
									Action<ITransferItem> itemsProcessor)
						{
									// GetItemsForDistr returns a copy, so the action can
									// unregister items, which shrinks the registry's own list,
									// without breaking this ForEach.
									var items = transferItems.GetItemsForDistr(distr);
									if (items != null)
									{
												items.ForEach(itemsProcessor);
									}
						}

						/// <summary>
						/// Detaches the status handler and returns the owning distribution, or null
						/// if the item was not registered.
						/// </summary>
						private dist::DistributionCreate
									UnregisterLocalAttachmentItem(ITransferItem item)
						{
									item.ItemStatusChanged -= ItemStatusChanged;
									return transferItems.RemoveItem(item);
						}

						/// <summary>
						/// Subscribes each item and then records the whole batch. AddItems uses
						/// Dictionary.Add, so registering a distribution that still has items, or
						/// an item that is already present, throws ArgumentException.
						/// </summary>
						private void RegisterLocalAttachmentsItems(
									dist::DistributionCreate distr,
									List<ITransferItem> items)
						{
									lock (this)
									{
												items.ForEach(
															transferItem =>
															{
																		transferItem.ItemStatusChanged
																					+= ItemStatusChanged;
															});
												transferItems.AddItems(items, distr);
									}
						}
						#endregion

						#region IDistTransferItemsRegistry impl

						public List<ITransferItem>
									GetItemsForDistribution(dist::DistributionCreate distrib)
						{
									return transferItems.GetItemsForDistr(distrib);
						}

						public dist::DistributionCreate GetDistributionForItem(ITransferItem item)
						{
									return transferItems.GetDistrForItem(item);
						}
						#endregion
			}

/// <summary>
/// Builds the user-facing texts. The {0} and {1} placeholders in the templates are filled by
/// string.Format.
/// </summary>
internal class Msg
			{
						private const string NO_HOME_FOLDER =
									"Error posting the distribution to the THRU server.\n\r"
									+ "You have selected to upload local distribution files and folders to\n\r"
									+ "the Outbox subfolder in your home folder but you no longer\n\r"
									+ "have the home folder on the target THRU server.\n\r\n\r"
									+ "Probably your home folder have been revoked in a concurrent session.\n\r\n\r"
									+ "Please select another folder to upload local distribution files and folders to\n\r"
									+ "on the THRU page in Outlook options.\n\r";

						private const string OUTBOX_CREATE_FAILED =
									"Error posting the distribution to the THRU server.\n\r"
									+ "You have selected to upload local distribution files and folders to\n\r"
									+ "{0}\n\r\n\r"
									+ "This folder does not exist and you no longer have\npermission to create it.\n\r"
									+ "Probably the folder has been deleted in a concurrent session.\n\r\n\r"
									+ "Please select another folder to upload local distribution\nfiles and folders to\n\r"
									+ "on the THRU page in Outlook options.";

						private const string DISTFOLDER_CREATE_FAILED =
									"Error posting the distribution to the THRU server.\n\r"
									+ "You have selected to upload local distribution files and folders to\n\r"
									+ "{0}\n\r\n\r"
									+ "You no longer have permission to {1}.\n\r"
									+ "Probably somebody modified your permissions\nin a concurrent session.\n\r\n\r"
									+ "Please select another folder to upload local distribution\nfiles and folders to\n\r"
									+ "on the THRU page in Outlook options.";

						private const string POSTING_ERROR =
									"Error posting the distribution to the THRU server.\n\r"
									+ "Error details: {0}";
						public static string OutboxCreateFailed()
						{
									return string.Format(OUTBOX_CREATE_FAILED,
															"the Outbox folder in your home folder.");
						}
						public static string OutboxCreateFailed(string outboxFolder)
						{
									return string.Format(OUTBOX_CREATE_FAILED,
															outboxFolder);
						}

						/// <summary>
						/// CreateDistrFolder's SoapException catch binds to this overload, which
						/// shows the fault detail text. WebException and other failures use the
						/// Message overload.
						/// </summary>
						public static string PostingError(SoapException e)
						{
									return string.Format(POSTING_ERROR,
															e.Detail.InnerText);
						}

						public static string PostingError(Exception e)
						{
									return string.Format(POSTING_ERROR,
															e.Message);
						}

						public static string NoHomeFolder()
						{
									return NO_HOME_FOLDER;
						}

						/// <summary>
						/// Turns the needed permission flags into a clause. CREATE adds "upload to
						/// this folder" and DISTRIBUTE adds the distribute phrase. When both are
						/// set, Concatenate joins the two phrases into the {1} slot.
						/// </summary>
						public static string DistFolderCreateError(
									FolderCreationException e,
									string outboxPath)
						{
									var whatHappened = new List<string>();
									if (e.NeededPermissions.HasFlag(NORSALIOPermissions.CREATE))
									{
												whatHappened.Add("upload to this folder");
									}
									if (e.NeededPermissions.HasFlag(NORSALIOPermissions.DISTRIBUTE))
									{
												whatHappened.Add("distribute files and folders from this folder");
									}

									return string.Format(DISTFOLDER_CREATE_FAILED,
															outboxPath,
															StringConcatenations.Concatenate(whatHappened));
						}

						public static string DistUploadFailed(DistributionCreate distr)
						{
									var message =
												"Sending of the THRU message \"{0}\" has been interrupted."
												+ "\n\rOne of local files or folders selected for distribution"
												+ " could not be uploaded.\n\r"
												+ "\n\rPlease review the distribution.";
									// The subject is cut to 30 characters with dots by
									// Cut.WithDots so a long subject does not swamp the message.
									return string.Format(message,
												 				NORSALIO.Common.StringUtils.Cut.WithDots(distr.NotEmptySubject, 30));
						}

			}

/// <summary>
/// Keeps two dictionaries in step: each distribution maps to its remaining items, and each item
/// maps back to its distribution. It has no locking of its own, so callers serialise access.
/// </summary>
public class DistTransferItemsCollection
{
    private Dictionary<DistributionCreate, List<ITransferItem>> distItems
        = new Dictionary<DistributionCreate, List<ITransferItem>>();
    private Dictionary<ITransferItem, DistributionCreate> itemsDistr
        = new Dictionary<ITransferItem, DistributionCreate>();

    public bool Contains(DistributionCreate create)
    {
        return distItems.ContainsKey(create);
    }

    public DistributionCreate GetDistrForItem(ITransferItem item)
    {
        if (itemsDistr.ContainsKey(item)) return itemsDistr[item];
        else return null;
    }

    public List<ITransferItem> GetItemsForDistr(DistributionCreate create)
    {
        // Returns a copy of the list, or null when the distribution has no entry.
        if (distItems.ContainsKey(create)) return new List<ITransferItem>(distItems[create]);
        else return null;
    }

    public LocalAttachment GetLocalAttachmentForItem(ITransferItem item)
    {
        if (HasItem(item))
        {
            var distr = itemsDistr[item];
            // The first attachment whose Path equals the item's LocalPath wins, so of two
            // attachments with the same path only the first is ever matched. Null if none match.
            foreach (var attachment in distr.LocalAttachments)
                if (attachment.Path == item.LocalPath) return attachment;
        }
        return null;
    }

    public DistributionCreate RemoveItem(ITransferItem item)
    {
        if (itemsDistr.ContainsKey(item))
        {
            var removedItemDistr = itemsDistr[item];
            distItems[removedItemDistr].Remove(item);
            // Dropping the key when the last item goes is what lets Contains and
            // IsDistributionUploading report that the distribution is finished.
            if (distItems[removedItemDistr].Count == 0) distItems.Remove(removedItemDistr);
            itemsDistr.Remove(item);
            return removedItemDistr;
        }
        else return null;
    }

    public void AddItems(List<ITransferItem> transferItems, DistributionCreate create)
    {
        // The list is copied, so later changes to the caller's list do not reach the registry.
        distItems.Add(create, new List<ITransferItem>(transferItems));
        foreach (var item in transferItems)
            itemsDistr.Add(item, create);
    }

    public bool HasItem(ITransferItem item)
    {
        return itemsDistr.ContainsKey(item);
    }

}

/// <summary>
/// Result of folder creation. Ok wraps the folder data as a THRUFolder together with the outbox
/// path. Fail has Success false and a null folder and path.
/// </summary>
class FolderCreationInfo
{
						private bool success;
						private THRUFolder folder;
						private string path;

						public FolderCreationInfo(bool success,
									NORSALIOFolderData data,
									string path)
						{
									this.success = success;
									folder = data != null ? THRUFolder.FromData(data) : null;
									this.path = path;
						}

						public static FolderCreationInfo Ok(NORSALIOFolderData data, string path)
						{
									return new FolderCreationInfo(true, data, path);
						}

						public static FolderCreationInfo Fail()
						{
									return new FolderCreationInfo(false, null, null);
						}

						public bool Success
						{
									get { return success; }
						}

						public THRUFolder Folder
						{
									get { return folder; }
						}

						public string Path
						{
									get { return path; }
						}
			}		

/// <summary>
/// Resolves the outbox for the server, making sure the outbox exists, then finds or creates the
/// distribution's own folder inside it.
/// </summary>
public class UploadDistrFolderCreator
    {
        private DistributionFolderUtil util = new DistributionFolderUtil();
        private config::ITMConfigurationModel config;
        private IFTHWebService service;

        public UploadDistrFolderCreator(IFTHWebService service, 
                                 config::ITMConfigurationModel config)
        {
            this.service = service;
            this.config = config;
        }

        public NORSALIOFolderData CreateDistributionFolder(DistributionCreate dist)
        {
            // The outbox path is resolved again here, so when GetOutboxPath has already been
            // called, as CreateDistrFolder does, the home-folder check and outbox lookup run
            // twice.
            var outboxPath = GetOutboxPath();
            var outbox = util.CreateOutbox(outboxPath, service);
            // A folder already associated with the distribution is reused if it still exists.
            // Otherwise a new folder named after the subject is created and its ID is stored back
            // on the distribution, so a retry finds it.
            var distrFolder =
                dist.HasAssociatedFolder() ? util.CheckFolderExists(dist.AssociatedFolder, service) : null;
            if (distrFolder == null)
            {
                distrFolder = util.CreateDistributionFolder(dist.NotEmptySubject, outbox, service);
                dist.AssociatedFolder = distrFolder.FolderID;
            }
            return distrFolder;
        }

        public string GetOutboxPath()
        {
            // The home folder is checked only for the default outbox, which lives under it. A
            // custom outbox skips this step.
            if (!config.IsCustomOutbox)
            {
                util.EnsureUserHomeFolderExists(service);
            }
            return util.IdentifyOutbox(config, service);
        }
    }
}
