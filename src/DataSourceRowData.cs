/*
 * Binds one row of the data source array editor to its cells, routing data source columns to the
 * per-row or default source cell according to the panel's current mode.
 */
using NationalInstruments.TestStand.SeqEdit.Support;
namespace NationalInstruments.TestStand.StepTypeControls
{
    /// <summary>
    /// This class is used to display the property array row editor for the "Data source" tab.
    /// </summary>
    public class DataSourceRowData : PropertyArrayRowData
    {
        private NI_MultipleNumericLimitTestDataSourceSettingsPanel mPanel;
        public DataSourceRowData(IPropertyObjectAccessor rowPropertyObjectAccessor,DragonNet.Data parentData,
            NI_MultipleNumericLimitTestDataSourceSettingsPanel panel)
            : base(rowPropertyObjectAccessor, parentData)
        {
            mPanel = panel;
        }

        protected override PropertyPanelCell GetPropertyCellBinder(int columnId)
        {
            if (columnId >= (int)NI_MultipleNumericLimitTestDataSourceSettingsPanel.ColumnIds.kDataSource)
            {
                // Any column at or past kDataSource is remapped; for example, with individual
                // sources off, kDataSource binds the kDefaultDataSource cell. The panel is asked
                // on every call, so a mode change applies at the next bind.
                columnId = mPanel.IsUsingIndividualDataSources() ? (int)NI_MultipleNumericLimitTestDataSourceSettingsPanel.ColumnIds.kDataSource : (int)NI_MultipleNumericLimitTestDataSourceSettingsPanel.ColumnIds.kDefaultDataSource;
            }
            return base.GetPropertyCellBinder(columnId);
        }
    }
}
