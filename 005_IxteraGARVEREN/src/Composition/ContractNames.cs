/*
 * Contract name strings for composition exports: export adapters and Excel formatters for data
 * tables and objects, the Excel export service, and the file and database settings services.
 */
namespace Ixtera.GARVEREN.Composition
{
    public static class ContractNames
    {
        public const string EXPORTSERVICE_DATATABLEEXPORTADAPTER = "DataTableExportAdapter";
        public const string EXPORTSERVICE_OBJECTEXPORTADAPTER = "ObjectExportAdapter";

        public const string EXPORTSERVICE_DATATABLEEXCELFORMATTER = "DataTableExcelFormatter";
        public const string EXPORTSERVICE_OBJECTEXCELFORMATTER = "ObjectExcelFormatter";
        public const string EXPORTSERVICE_EXCELIMPLEMENTATION = "ExcelExportService";

        /// <summary>
        /// These two are full type names rather than short names.
        /// </summary>
        public const string SETTINGSSERIVCE_FILEIMPLEMENTATION = "Ixtera.GARVEREN.Settings.File.SettingsServiceFile";
        public const string SETTINGSSERVICE_DATABASEIMPLEMENTATION = "Ixtera.GARVEREN.Settings.Db.SettingsServiceDb";
    }
}
