/*
 * Exposes the Transfer Manager model's upload restart and override settings as IRestartOptions.
 * Getters always read the model. Setters work only on an adapter made by
 * CreateWritableConfigAdapter; on a read-only adapter they throw InvalidOperationException.
 */
using System;

namespace NORSALIO.TransferManager.Config
{
	/// <summary>
	/// Maps the generic restart options onto the upload-specific model properties.
	/// </summary>
	public class UploadConfigAdapter : IRestartOptions
	{
		private ITMConfigurationModel configModel;
		private ITMWritableConfigurationModel writableModel;

		/// <summary>
		/// The same writable model backs both the reads and the writes.
		/// </summary>
		public static IRestartOptions CreateWritableConfigAdapter(ITMWritableConfigurationModel writableModel) {
			UploadConfigAdapter adapter = new UploadConfigAdapter(writableModel);
			adapter.writableModel = writableModel;
			return adapter;
		}

		public static IRestartOptions CreateReadOnlyConfigAdapter(ITMConfigurationModel configModel) {
			return new UploadConfigAdapter(configModel);
		}

		/// <summary>
		/// Protected, so code outside this class and its subclasses must use the two factory
		/// methods.
		/// </summary>
		protected UploadConfigAdapter(ITMConfigurationModel configModel)
		{
			this.configModel = configModel;
		}

		public bool IsNeedToRestart {
			get { return configModel.RestartUpload; }
			set { Writable().RestartUpload = value; }
		}

		public int RestartDelay {
			get { return configModel.UploadRestartDelay; }
			set { Writable().UploadRestartDelay = value; }
		}

		public int MaxRestartCount {
			get { return configModel.UploadMaxRestartRetries; }
			set { Writable().UploadMaxRestartRetries = value; }
		}

		public bool Override {
			get { return configModel.OverrideExistingFilesOnUpload; }
			set { Writable().OverrideExistingFilesOnUpload = value; }
		}

		/// <summary>
		/// A null writableModel is what marks an adapter as read-only.
		/// </summary>
		private ITMWritableConfigurationModel Writable() {
			if (writableModel == null) throw new InvalidOperationException("Can not set value to read only adapter");
			return writableModel;
		}
	}
}
