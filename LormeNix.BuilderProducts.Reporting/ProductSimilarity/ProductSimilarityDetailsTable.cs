/*
 * Fills a DataSet for one product's side of the similarity comparison and binds it to two detail
 * report bands. SetReportModel loads the table layout from the DataSourceSchema XML. It then fills
 * a general-info table with one row per matching item, and a details table that lays that item's
 * connector properties out two per row. Both populate steps read _reportModel and
 * _productFilterId, so they only run after SetReportModel has stored them. A null model leaves the
 * report unfilled and unbound.
 */
using System.Data;
using System.IO;
using System.Linq;

using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

using LormeNix.BuilderProducts.BusinessLayer.ProductDetails;

namespace LormeNix.BuilderProducts.Reporting.ProductSimilarity
{
    public partial class ProductSimilarityDetailsTable : XtraReport
    {
        /// <summary>
        /// These names must match the tables and columns declared in the DataSourceSchema XML; a
        /// name the schema lacks makes the table lookups and row indexers below fail.
        /// </summary>
        private static readonly string _generalInfoDataTableName = "GeneralInfoDataTable";
        private static readonly string _detailsDataTableName = "DetailsDataTable";
        private static readonly string _nameColumnName = "Name";
        private static readonly string _descriptionColumnName = "Description";
        private static readonly string _idColumnName = "Id";
        private static readonly string _imageColumnName = "Image";
        private static readonly string _connectorGroupColumnName = "ConnectorGroup";
        private static readonly string _seriesColumnName = "Series";
        private static readonly string _finishColumnName = "Finish";
        private static readonly string _msrpColumnName = "MSRP";
        private static readonly string _containerQuantityColumnName = "ContainerQuantity";
        private static readonly string _codeReportsColumnName = "CodeReports";
        private static readonly string _detail1ColumnName = "Detail1";
        private static readonly string _detail2ColumnName = "Detail2";
        private static readonly string _value1ColumnName = "Value1";
        private static readonly string _value2ColumnName = "Value2";

        /// <summary>
        /// Each instance owns its own DataSet, so two subreports built for different products keep
        /// separate rows.
        /// </summary>
        private DataSet _dataSet = new DataSet();
        private ProductSimilarityReportModel _reportModel;
        /// <summary>
        /// Only items whose Id equals this value are copied into either table.
        /// </summary>
        private int? _productFilterId;

        public ProductSimilarityDetailsTable()
        {
            InitializeComponent();
        }

        public void SetReportModel(ProductSimilarityReportModel reportModel, int? productFilterId)
        {
            if (reportModel != null)
            {
                _reportModel = reportModel;
                _productFilterId = productFilterId;

                // The schema has to be read before either populate step, because NewRow and the
                // column indexers rely on the tables and columns it creates.
                using (StringReader stringReader = new StringReader(DataSourceSchema))
                {
                    _dataSet.ReadXml(stringReader);
                }

                PopulateGeneralInfoDataTable();
                PopulateDetailsDataTable();
            }
        }

        /// <summary>
        /// Copies a product details item from the report model to the DataTable.
        /// </summary>
        private void PopulateGeneralInfoDataTable()
        {
            // Every item with a matching Id adds one row, so two items sharing an Id would print
            // two general-info rows.
            foreach (ProductDetailsItem productDetailsItem in _reportModel.ProductDetailsItems.Where(x => x.Id == _productFilterId))
            {
                DataRow row = _dataSet.Tables[_generalInfoDataTableName].NewRow();
                row[_idColumnName] = productDetailsItem.Id;
                row[_imageColumnName] = productDetailsItem.ImageUri;
                row[_nameColumnName] = productDetailsItem.Name;
                row[_descriptionColumnName] = productDetailsItem.Description;
                row[_connectorGroupColumnName] = productDetailsItem.ConnectorGroupName;
                row[_seriesColumnName] = productDetailsItem.Series;
                row[_finishColumnName] = productDetailsItem.Finish;
                // "C2" formats as currency with two decimals in the current culture, so 1234.5
                // becomes "$1,234.50" under en-US; the cell therefore holds text, not a number.
                row[_msrpColumnName] = productDetailsItem.Msrp.ToString("C2");
                row[_containerQuantityColumnName] = productDetailsItem.ContainerQuantity;
                row[_codeReportsColumnName] = productDetailsItem.CodeReports;
                _dataSet.Tables[_generalInfoDataTableName].Rows.Add(row);
            }

            // The band is bound only after its rows are added, and DataMember names the same table
            // that DataSource points at.
            _generalInfoDetailReportBand.DataSource = _dataSet.Tables[_generalInfoDataTableName];
            _generalInfoDetailReportBand.DataMember = _generalInfoDataTableName;
        }

        /// <summary>
        /// Copies details from a product details item to the DataTable.
        /// </summary>
        private void PopulateDetailsDataTable()
        {
            foreach (var productDetailsItem in _reportModel.ProductDetailsItems.Where(x => x.Id == _productFilterId))
            {
                // ToList gives indexed access, so the loop below can reach the entry at i + 1.
                var details = productDetailsItem.ConnectorPropertyDTOs.ToList();

                // Iterate through the details by two to create two columns of values
                for (int i = 0; i < details.Count; i += 2)
                {
                    // Example: five properties give i values 0, 2 and 4, producing the rows (0,1),
                    // (2,3) and (4), three rows in all.
                    DataRow row = _dataSet.Tables[_detailsDataTableName].NewRow();
                    row[_idColumnName] = productDetailsItem.Id;
                    row[_detail1ColumnName] = details[i].Name;
                    row[_value1ColumnName] = details[i].Value;

                    // With an odd count, the last row carries only the first pair, and Detail2 and
                    // Value2 stay unset for that row.
                    if (i + 1 < details.Count)
                    {
                        row[_detail2ColumnName] = details[i + 1].Name;
                        row[_value2ColumnName] = details[i + 1].Value;
                    }

                    _dataSet.Tables[_detailsDataTableName].Rows.Add(row);
                }
            }

            // Binding happens even when no item matched, in which case the band is bound to an
            // empty table.
            _detailsTableDetailReportBand.DataSource = _dataSet.Tables[_detailsDataTableName];
            _detailsTableDetailReportBand.DataMember = _detailsDataTableName;
        }
    }
}
