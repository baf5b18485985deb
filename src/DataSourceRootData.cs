using NationalInstruments.TestStand.SeqEdit.Support;
namespace NationalInstruments.TestStand.StepTypeControls
{
    /// <summary>
    /// This root data class is used to display the property array editor for the "Data source" tab.
    /// </summary>
    public class DataSourceRootData : PropertyArrayRootData
    {
        /// <summary>
        /// Kept so that each row can ask the panel which data-source mode the step uses.
        /// </summary>
        private NI_MultipleNumericLimitTestDataSourceSettingsPanel mPanel;
        public DataSourceRootData(PropertyArrayPropertyPanelManager propertyPanelManager, NI_MultipleNumericLimitTestDataSourceSettingsPanel panel)
            : base(propertyPanelManager)
        {
            mPanel = panel;
        }

        /// <summary>
        /// Every row gets the same panel, so all rows follow one shared data-source setting.
        /// </summary>
        protected override DragonNet.Data CreateRowData(IPropertyObjectAccessor rowAccessor)
        {
            return new DataSourceRowData(rowAccessor,this,mPanel);
        }
    }
}
