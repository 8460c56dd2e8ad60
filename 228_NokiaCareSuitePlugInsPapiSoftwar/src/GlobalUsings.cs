// 223's report data provider of the Papi phones is compiled into this part by link (it stands once);
// it implements this part's IReportDataProvider, and the software reset dialog creates it.
global using Nokia.CareSuite.PlugIns.PapiProductCodeChange.ProductCodeChangeDialog;
global using Nokia.CareSuite.PlugIns.PapiSoftwareReset.SoftwareResetDialog;
