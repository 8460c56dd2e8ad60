// 223's report data provider of the Papi phones is compiled into this part by link (it stands once);
// it and this part's refurbish dialog find each other's types through these.
global using Nokia.CareSuite.PlugIns.PapiProductCodeChange.ProductCodeChangeDialog;
global using Nokia.CareSuite.PlugIns.PapiRefurbish.RefurbishDialog;
