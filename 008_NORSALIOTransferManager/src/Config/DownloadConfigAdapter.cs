/*
 * Exposes the download restart and overwrite settings of a configuration model through
 * IRestartOptions, and provides one factory for upload adapters and one for download adapters. A
 * read-only adapter holds only configModel. A writable adapter stores the same object in both
 * fields. Getters always read configModel. Each setter first calls CheckWritable and then writes
 * through itmWritableConfigModel, so setting anything on a read-only adapter throws
 * InvalidOperationException.
 */
using System;

namespace NORSALIO.TransferManager.Config
{

	#region IRestartOptions implementations

	public class DownloadConfigAdapter: IRestartOptions
	{
		private ITMConfigurationModel configModel;
		private ITMWritableConfigurationModel itmWritableConfigModel;

		public static IRestartOptions CreateWritableConfigAdapter(ITMWritableConfigurationModel itmWritableConfigModel) {
			return new DownloadConfigAdapter(itmWritableConfigModel);
		}
	
		public static IRestartOptions CreateReadOnlyConfigAdapter(ITMConfigurationModel configModel) {
			return new DownloadConfigAdapter(configModel);
		}

		protected DownloadConfigAdapter(ITMConfigurationModel configModel)
		{
			this.configModel = configModel;
		}
		/// <summary>
		/// Both fields point to one object, so a value written through a setter is returned by the
		/// next get.
		/// </summary>
		protected DownloadConfigAdapter(ITMWritableConfigurationModel itmWritableConfigModel)
		{
			this.itmWritableConfigModel = itmWritableConfigModel;
			configModel = itmWritableConfigModel;
		}

		public bool IsNeedToRestart {
			get { return configModel.RestartDownload; }
			set {
				CheckWritable();
				itmWritableConfigModel.RestartDownload = value;
			}
		}

		public int RestartDelay {
			get { return configModel.DownloadRestartDelay; }
			set {
				CheckWritable();
				itmWritableConfigModel.DownloadRestartDelay = value;
			}
		}

		public int MaxRestartCount {
			get { return configModel.DownloadMaxRestartRetries; }
			set {
				CheckWritable();
				itmWritableConfigModel.DownloadMaxRestartRetries = value;
			}
		}

		/// <summary>
		/// Maps to the download overwrite flag only; the upload flag is edited elsewhere.
		/// </summary>
		public bool Override {
			get { return configModel.OverrideExistingFilesOnDownload; }
			set {
				CheckWritable();
				itmWritableConfigModel.OverrideExistingFilesOnDownload = value;
			}
		}

		/// <summary>
		/// A null writable field is what marks an adapter as read-only.
		/// </summary>
		private void CheckWritable() {
			if( itmWritableConfigModel == null) throw new InvalidOperationException("Can not set value to read only adapter");
		}
	}

	/// <summary>
	/// Callers pick upload or download behaviour by which factory instance they hold; the methods
	/// only forward to UploadConfigAdapter's static creators.
	/// </summary>
	public class UploadRestartOptionFactory:IRestartOptionFactory {

		public IRestartOptions CreateReadOnlyRetryOptions(ITMConfigurationModel model) {
			return UploadConfigAdapter.CreateReadOnlyConfigAdapter(model);
		}

		public IRestartOptions CreateWritableRetryOptions(ITMWritableConfigurationModel model) {
			return UploadConfigAdapter.CreateWritableConfigAdapter(model);
		}
	}

	public class DownloadRestartOptionFactory:IRestartOptionFactory {

		public IRestartOptions CreateReadOnlyRetryOptions(ITMConfigurationModel model) {
			return DownloadConfigAdapter.CreateReadOnlyConfigAdapter(model);
		}

		public IRestartOptions CreateWritableRetryOptions(ITMWritableConfigurationModel model) {
			return DownloadConfigAdapter.CreateWritableConfigAdapter(model);
		}
	}
	#endregion
}
