/*
 * Bundles the writable configuration model with the connection parameters that options pages load
 * from and save to. The model is fixed at construction, while Cp can be replaced.
 */
namespace NORSALIO.Config.GUI
{
    public class ConfigInfo
    {
        IWritableConfigurationModel model;
        NORSALIO.WS.IConnectionParameters cp;

        /// <summary>
        /// Neither argument is checked here; LoadInfo asserts that both are non-null.
        /// </summary>
        public ConfigInfo(IWritableConfigurationModel model, NORSALIO.WS.IConnectionParameters cp)
        {
            this.model = model;
            this.cp = cp;
        }

        public IWritableConfigurationModel Model
        {
            get
            {
                return model;
            }
        }

        public NORSALIO.WS.IConnectionParameters Cp
        {
            get
            {
                return cp;
            }
            set
            {
                cp = value;
            }
        }
    }
}
