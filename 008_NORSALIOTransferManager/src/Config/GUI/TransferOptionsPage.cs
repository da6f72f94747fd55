/*
 * Shared base for transfer option pages. A subclass passes a restart-option factory to the
 * protected constructor and passes its controls to Init. Init subscribes OnValueChanged to the
 * controls' change events and builds a RestartOptionsController over those controls.
 * LoadFromModel, SaveToModel and ValidateOptions each run the subclass hook first and then the
 * controller; for load and save, the controller receives retry options that the factory wraps
 * around the model. Init must run before any of these three, because restartController is created
 * only there.
 */
using System;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.Utils;

namespace NORSALIO.TransferManager.Config.GUI
{
    public class TransferOptionsPage : UserControl, IOptionsPage
    {
        private RestartOptionsController restartController;
        private IRestartOptionFactory optionFactory;
        private TransferPageControls pageControls;
        public event NoArgsAction OptionsChange;

        /// <summary>
        /// Sets neither the factory nor the controls, so Load, Save and Validate need a subclass
        /// that has called Init and supplied a factory.
        /// </summary>
        public TransferOptionsPage() { }

        protected TransferOptionsPage(IRestartOptionFactory optionFactory)
        {
            this.optionFactory = optionFactory;
        }

        protected void Init(TransferPageControls transferPageControls)
        {
            pageControls = transferPageControls;
            transferPageControls.restart.CheckedChanged += OnValueChanged;
            transferPageControls.maxDelay.Validated += OnValueChanged;
            // The delay spinner listens to Validated, ValueChanged and TextChanged, so typing
            // raises OptionsChange before the value is committed, and a single edit can raise it
            // more than once.
            transferPageControls.maxDelay.ValueChanged += OnValueChanged;
            transferPageControls.maxDelay.TextChanged += OnValueChanged;
            transferPageControls.retriesCount.Validated += OnValueChanged;
            transferPageControls.retriesCount.ValueChanged += OnValueChanged;
            transferPageControls.retriesCount.TextChanged += OnValueChanged;
            transferPageControls.needOverride.CheckedChanged += OnValueChanged;
            restartController = new RestartOptionsController(transferPageControls);
        }

        public void LoadFromModel(ITMConfigurationModel model)
        {
            DoLoadFromModel(model);
            // The subclass fields load first; the controller then reads the retry settings through
            // the factory's read-only view of the same model.
            restartController.LoadFromModel(optionFactory.CreateReadOnlyRetryOptions(model));
        }

        public void SaveToModel(ITMWritableConfigurationModel model)
        {
            DoSaveToModel(model);
            // Saving follows the same order as loading, with the retry settings written through
            // the factory's writable view.
            restartController.SaveToModel(optionFactory.CreateWritableRetryOptions(model));
        }

        public void ValidateOptions(BinaryAction<IOptionsPage, string> optionsErrorHandler)
        {
            DoValidateOptions(optionsErrorHandler);     
            // Only DoValidateOptions receives the error handler; the controller's Validate is
            // called without it.
            restartController.Validate();
        }

        protected void OnValueChanged(object sender, EventArgs e)
        {
            // OptionsChange carries no sender or arguments, so listeners learn only that some
            // option changed.
            NORSALIO.Common.CollectionUtils.Fire.Event(OptionsChange);
        }

        protected override void Dispose(bool disposing)
        {
            // Unhooks exactly the handlers added in Init, so both lists must change together; this
            // is skipped when Init never ran, since pageControls is then unset.
            if (pageControls != null)
            {
                pageControls.restart.CheckedChanged -= OnValueChanged;
                pageControls.maxDelay.Validated -= OnValueChanged;
                pageControls.maxDelay.ValueChanged -= OnValueChanged;
                pageControls.maxDelay.TextChanged -= OnValueChanged;
                pageControls.retriesCount.Validated -= OnValueChanged;
                pageControls.retriesCount.ValueChanged -= OnValueChanged;
                pageControls.retriesCount.TextChanged -= OnValueChanged;
                pageControls.needOverride.CheckedChanged -= OnValueChanged;
            }
            // The handlers are removed whether or not disposing is true, but the base dispose runs
            // only when disposing.
            if (disposing) base.Dispose(disposing);                            
        }

        public virtual void OnBeforeShow() { }
        /// <summary>
        /// Null unless a subclass overrides it with its own tab.
        /// </summary>
        public virtual TabPage Page { get { return null;} }
        protected virtual void DoSaveToModel(ITMWritableConfigurationModel model) { }
        protected virtual void DoLoadFromModel(ITMConfigurationModel model) { }
        protected virtual void DoValidateOptions(BinaryAction<IOptionsPage, string> errorHandler) { }
    }
}
