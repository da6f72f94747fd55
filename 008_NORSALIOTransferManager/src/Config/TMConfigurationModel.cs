/*
 * Holds the Transfer Manager settings as plain fields behind get/set properties: explorer window
 * layout, upload and download restart and overwrite options, distribution preview and reload
 * settings, and edit-form size. Every property except ExplorerViewMode carries a
 * DefaultConfigValueAttribute with its default value. Every property name is listed in
 * TMRegistryPropertiesMap. The getters and setters do no checking, so range rules such as the
 * minimum of 1 for retries and delay live in the UI.
 */
using System;
using System.Windows.Forms;
using NORSALIO.Config;

namespace NORSALIO.TransferManager.Config
{
	
	public class TMConfigurationModel: NORSALIO.Config.ConfigurationModel, ITMConfigurationModel
	{

		/// <summary>
		/// bool and Boolean are the same type, so the mixed spelling among these fields has no
		/// effect.
		/// </summary>
		private int exWindowWidth;
		private int exWindowHeight;
		private int exWindowTop;
		private int exWindowLeft;
		private bool exWindowMaximized;
		private bool exFoldersPaneVisible;
		private int exFoldersPaneWidth;
		private View exViewMode;
		private bool overrideExistingFilesOnUpload;
		private Boolean restartUpload;
		private int uploadMaxRestartRetries;
		private int uploadRestartDelay;
		private Boolean restartDownload;
		private int downloadMaxRestartRetries;
		private int downloadRestartDelay;
		private Boolean overrideExistingFilesOnDownload;
		private bool distPreviewPaneStatus;
		private int distCacheReloadInterval;
		private int editFormWidth;
		private int editFormHeight;
		private bool editFormMaximized;


		[DefaultConfigValueAttribute(650)]
		public int ExplorerWindowWidth {
			get { return exWindowWidth; }
			set { exWindowWidth = value; }
		}

		[DefaultConfigValueAttribute(490)]
		public int ExplorerWindowHeight {
			get { return exWindowHeight; }
			set { exWindowHeight = value; }
		}

		[DefaultConfigValueAttribute(20)]
		public int ExplorerWindowTop {
			get { return exWindowTop; }
			set { exWindowTop = value; }
		}

		[DefaultConfigValueAttribute(20)]
		public int ExplorerWindowLeft {
			get { return exWindowLeft; }
			set { exWindowLeft = value; }
		}

		[DefaultConfigValueAttribute(false)]
		public bool ExplorerWindowMaximized {
			get { return exWindowMaximized; }
			set { exWindowMaximized = value; }
		}

		[DefaultConfigValueAttribute(true)]
		public bool ExplorerFoldersPaneVisible {
			get { return exFoldersPaneVisible; }
			set { exFoldersPaneVisible = value; }
		}

		[DefaultConfigValueAttribute(150)]
		public int ExplorerFoldersPaneWidth {
			get { return exFoldersPaneWidth; }
			set { exFoldersPaneWidth = value; }
		}
		
		/// <summary>
		/// This property has no DefaultConfigValueAttribute; when the object is built, the field
		/// holds View's zero value, LargeIcon.
		/// </summary>
		public View ExplorerViewMode {
			get { return exViewMode; }
			set { exViewMode = value; }
		}
		
		/// <summary>
		/// Written directly by UploadOptionsPage, not through a restart adapter.
		/// </summary>
		[DefaultConfigValueAttribute(false)]
		public bool OverrideExistingFilesOnUpload
		{
			get{ return overrideExistingFilesOnUpload; }
			set{ overrideExistingFilesOnUpload = value; }
		}

		/// <summary>
		/// The defaults true, 5 and 3 for the upload restart settings match the upload page's
		/// designer values: checkbox checked, 5 retries, delay 3.
		/// </summary>
		[DefaultConfigValueAttribute(true)]
		public Boolean RestartUpload
		{
			get{ return restartUpload; }
			set{ restartUpload = value; }
		}
	
		[DefaultConfigValueAttribute(5)]
		public int UploadMaxRestartRetries
		{
			get{ return uploadMaxRestartRetries; }
			set{ uploadMaxRestartRetries = value; }
		}

		/// <summary>
		/// The options page labels this value in seconds.
		/// </summary>
		[DefaultConfigValueAttribute(3)]
		public int UploadRestartDelay
		{
			get{ return uploadRestartDelay; }
			set{ uploadRestartDelay = value; }
		}

		/// <summary>
		/// The download restart defaults mirror the upload ones: true, 5, 3.
		/// </summary>
		[DefaultConfigValueAttribute(true)]
		public Boolean RestartDownload
		{
			get{ return restartDownload; }
			set{ restartDownload = value; }
		}

		[DefaultConfigValueAttribute(5)]
		public int DownloadMaxRestartRetries
		{
			get{ return downloadMaxRestartRetries; }
			set{ downloadMaxRestartRetries = value; }
		}

		[DefaultConfigValueAttribute(3)]
		public int DownloadRestartDelay
		{
			get{ return downloadRestartDelay; }
			set{ downloadRestartDelay = value; }
		}

		/// <summary>
		/// Read and written through DownloadConfigAdapter.Override.
		/// </summary>
		[DefaultConfigValueAttribute(false)]
		public Boolean OverrideExistingFilesOnDownload
		{
			get{ return overrideExistingFilesOnDownload; }
			set{ overrideExistingFilesOnDownload = value; }
		}

		/// <summary>
		/// Stored under the value name "PreviewPane".
		/// </summary>
		[DefaultConfigValueAttribute(true)]
		public bool DistPreviewPaneStatus
		{
			get{ return distPreviewPaneStatus; }
			set{ distPreviewPaneStatus = value; }
		}

		/// <summary>
		/// Minutes between background reloads of the sent distributions.
		/// </summary>
		[DefaultConfigValueAttribute(5)]
		public int DistCacheReloadInterval
		{
			// Stored under the value name "DistReloadTimeout".
			get{ return distCacheReloadInterval; }
			set{ distCacheReloadInterval = value; }
		}

		/// <summary>
		/// Size of the edit distribution details window; the default is its designed size.
		/// </summary>
		[DefaultConfigValueAttribute(700)]
		public int EditFormWidth
		{
			get{ return editFormWidth; }
			set{ editFormWidth = value; }
		}

		[DefaultConfigValueAttribute(590)]
		public int EditFormHeight
		{
			get{ return editFormHeight; }
			set{ editFormHeight = value; }
		}

		[DefaultConfigValueAttribute(false)]
		public bool EditFormMaximized
		{
			get{ return editFormMaximized; }
			set{ editFormMaximized = value; }
		}
	}
}
