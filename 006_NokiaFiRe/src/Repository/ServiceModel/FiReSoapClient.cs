namespace Nokia.FiRe.Repository.ServiceModel {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="POSTI_CareSuite_InterfacePort", Namespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
    public sealed class FiReSoapClient : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetInstallPacketListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProductConfigFileList4OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProductConfigFileList5OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProductConfigFileListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProductList4OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProductListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetReleasesForProductOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListOfAllVariantsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListOfAllLatestVariantsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListOfAllLatestVariants2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetReleaseVariantsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListOfSWVersions3OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListOfSWVersions2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListOfAllProductCodesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListOfAllSWVersionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListOfProductCodesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListOfSWVersionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInstallPacketOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInstallPacket4OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLatestInstallPacketOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReportUpdateStatus2OperationCompleted;
        
        private System.Threading.SendOrPostCallback ReportUpdateStatus3OperationCompleted;
        
        private System.Threading.SendOrPostCallback ReportUpdateStatus4OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLatestVariantOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetVariantOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetVariant2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetVariant3OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetVariant4OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetVariant5OperationCompleted;
        
        private System.Threading.SendOrPostCallback ReportUpdateStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProductTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback uriDescriptionValidateOperationCompleted;
        
        public FiReSoapClient(string repositoryUrl, System.Net.IWebProxy proxy) {
            this.Url = repositoryUrl;
            this.Proxy = proxy;
        }
        
        public event GetInstallPacketListCompletedEventHandler GetInstallPacketListCompleted;
        
        public event GetProductConfigFileList4CompletedEventHandler GetProductConfigFileList4Completed;
        
        public event GetProductConfigFileList5CompletedEventHandler GetProductConfigFileList5Completed;
        
        public event GetProductConfigFileListCompletedEventHandler GetProductConfigFileListCompleted;
        
        public event GetProductList4CompletedEventHandler GetProductList4Completed;
        
        public event GetProductListCompletedEventHandler GetProductListCompleted;
        
        public event GetReleasesForProductCompletedEventHandler GetReleasesForProductCompleted;
        
        public event GetListOfAllVariantsCompletedEventHandler GetListOfAllVariantsCompleted;
        
        public event GetListOfAllLatestVariantsCompletedEventHandler GetListOfAllLatestVariantsCompleted;
        
        public event GetListOfAllLatestVariants2CompletedEventHandler GetListOfAllLatestVariants2Completed;
        
        public event GetReleaseVariantsCompletedEventHandler GetReleaseVariantsCompleted;
        
        public event GetListOfSWVersions3CompletedEventHandler GetListOfSWVersions3Completed;
        
        public event GetListOfSWVersions2CompletedEventHandler GetListOfSWVersions2Completed;
        
        public event GetListOfAllProductCodesCompletedEventHandler GetListOfAllProductCodesCompleted;
        
        public event GetListOfAllSWVersionsCompletedEventHandler GetListOfAllSWVersionsCompleted;
        
        public event GetListOfProductCodesCompletedEventHandler GetListOfProductCodesCompleted;
        
        public event GetListOfSWVersionsCompletedEventHandler GetListOfSWVersionsCompleted;
        
        public event GetInstallPacketCompletedEventHandler GetInstallPacketCompleted;
        
        public event GetInstallPacket4CompletedEventHandler GetInstallPacket4Completed;
        
        public event GetLatestInstallPacketCompletedEventHandler GetLatestInstallPacketCompleted;
        
        public event ReportUpdateStatus2CompletedEventHandler ReportUpdateStatus2Completed;
        
        public event ReportUpdateStatus3CompletedEventHandler ReportUpdateStatus3Completed;
        
        public event ReportUpdateStatus4CompletedEventHandler ReportUpdateStatus4Completed;
        
        public event GetLatestVariantCompletedEventHandler GetLatestVariantCompleted;
        
        public event GetVariantCompletedEventHandler GetVariantCompleted;
        
        public event GetVariant2CompletedEventHandler GetVariant2Completed;
        
        public event GetVariant3CompletedEventHandler GetVariant3Completed;
        
        public event GetVariant4CompletedEventHandler GetVariant4Completed;
        
        public event GetVariant5CompletedEventHandler GetVariant5Completed;
        
        public event ReportUpdateStatusCompletedEventHandler ReportUpdateStatusCompleted;
        
        public event GetProductTypeCompletedEventHandler GetProductTypeCompleted;
        
        public event uriDescriptionValidateCompletedEventHandler uriDescriptionValidateCompleted;

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public long[] GetInstallPacketList(string @string, int intVal) {
            object[] results = this.Invoke("GetInstallPacketList", new object[] {
                        @string,
                        intVal});
            return ((long[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetInstallPacketList(string @string, int intVal, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetInstallPacketList", new object[] {
                        @string,
                        intVal}, callback, asyncState);
        }
        
        public long[] EndGetInstallPacketList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long[])(results[0]));
        }
        
        public void GetInstallPacketListAsync(string @string, int intVal) {
            this.GetInstallPacketListAsync(@string, intVal, null);
        }
        
        public void GetInstallPacketListAsync(string @string, int intVal, object userState) {
            if ((this.GetInstallPacketListOperationCompleted == null)) {
                this.GetInstallPacketListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInstallPacketListOperationCompleted);
            }
            this.InvokeAsync("GetInstallPacketList", new object[] {
                        @string,
                        intVal}, this.GetInstallPacketListOperationCompleted, userState);
        }
        
        private void OnGetInstallPacketListOperationCompleted(object arg) {
            if ((this.GetInstallPacketListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetInstallPacketListCompleted(this, new GetInstallPacketListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public File4[] GetProductConfigFileList4(string @string, string string0) {
            object[] results = this.Invoke("GetProductConfigFileList4", new object[] {
                        @string,
                        string0});
            return ((File4[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetProductConfigFileList4(string @string, string string0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProductConfigFileList4", new object[] {
                        @string,
                        string0}, callback, asyncState);
        }
        
        public File4[] EndGetProductConfigFileList4(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((File4[])(results[0]));
        }
        
        public void GetProductConfigFileList4Async(string @string, string string0) {
            this.GetProductConfigFileList4Async(@string, string0, null);
        }
        
        public void GetProductConfigFileList4Async(string @string, string string0, object userState) {
            if ((this.GetProductConfigFileList4OperationCompleted == null)) {
                this.GetProductConfigFileList4OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProductConfigFileList4OperationCompleted);
            }
            this.InvokeAsync("GetProductConfigFileList4", new object[] {
                        @string,
                        string0}, this.GetProductConfigFileList4OperationCompleted, userState);
        }
        
        private void OnGetProductConfigFileList4OperationCompleted(object arg) {
            if ((this.GetProductConfigFileList4Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProductConfigFileList4Completed(this, new GetProductConfigFileList4CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public File5[] GetProductConfigFileList5(string @string, string string0, int intVal) {
            object[] results = this.Invoke("GetProductConfigFileList5", new object[] {
                        @string,
                        string0,
                        intVal});
            return ((File5[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetProductConfigFileList5(string @string, string string0, int intVal, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProductConfigFileList5", new object[] {
                        @string,
                        string0,
                        intVal}, callback, asyncState);
        }
        
        public File5[] EndGetProductConfigFileList5(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((File5[])(results[0]));
        }
        
        public void GetProductConfigFileList5Async(string @string, string string0, int intVal) {
            this.GetProductConfigFileList5Async(@string, string0, intVal, null);
        }
        
        public void GetProductConfigFileList5Async(string @string, string string0, int intVal, object userState) {
            if ((this.GetProductConfigFileList5OperationCompleted == null)) {
                this.GetProductConfigFileList5OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProductConfigFileList5OperationCompleted);
            }
            this.InvokeAsync("GetProductConfigFileList5", new object[] {
                        @string,
                        string0,
                        intVal}, this.GetProductConfigFileList5OperationCompleted, userState);
        }
        
        private void OnGetProductConfigFileList5OperationCompleted(object arg) {
            if ((this.GetProductConfigFileList5Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProductConfigFileList5Completed(this, new GetProductConfigFileList5CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public File[] GetProductConfigFileList(string @string, string string0) {
            object[] results = this.Invoke("GetProductConfigFileList", new object[] {
                        @string,
                        string0});
            return ((File[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetProductConfigFileList(string @string, string string0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProductConfigFileList", new object[] {
                        @string,
                        string0}, callback, asyncState);
        }
        
        public File[] EndGetProductConfigFileList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((File[])(results[0]));
        }
        
        public void GetProductConfigFileListAsync(string @string, string string0) {
            this.GetProductConfigFileListAsync(@string, string0, null);
        }
        
        public void GetProductConfigFileListAsync(string @string, string string0, object userState) {
            if ((this.GetProductConfigFileListOperationCompleted == null)) {
                this.GetProductConfigFileListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProductConfigFileListOperationCompleted);
            }
            this.InvokeAsync("GetProductConfigFileList", new object[] {
                        @string,
                        string0}, this.GetProductConfigFileListOperationCompleted, userState);
        }
        
        private void OnGetProductConfigFileListOperationCompleted(object arg) {
            if ((this.GetProductConfigFileListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProductConfigFileListCompleted(this, new GetProductConfigFileListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public Product4[] GetProductList4(string @string, string string0) {
            object[] results = this.Invoke("GetProductList4", new object[] {
                        @string,
                        string0});
            return ((Product4[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetProductList4(string @string, string string0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProductList4", new object[] {
                        @string,
                        string0}, callback, asyncState);
        }
        
        public Product4[] EndGetProductList4(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Product4[])(results[0]));
        }
        
        public void GetProductList4Async(string @string, string string0) {
            this.GetProductList4Async(@string, string0, null);
        }
        
        public void GetProductList4Async(string @string, string string0, object userState) {
            if ((this.GetProductList4OperationCompleted == null)) {
                this.GetProductList4OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProductList4OperationCompleted);
            }
            this.InvokeAsync("GetProductList4", new object[] {
                        @string,
                        string0}, this.GetProductList4OperationCompleted, userState);
        }
        
        private void OnGetProductList4OperationCompleted(object arg) {
            if ((this.GetProductList4Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProductList4Completed(this, new GetProductList4CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public Product[] GetProductList(string @string, string string0) {
            object[] results = this.Invoke("GetProductList", new object[] {
                        @string,
                        string0});
            return ((Product[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetProductList(string @string, string string0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProductList", new object[] {
                        @string,
                        string0}, callback, asyncState);
        }
        
        public Product[] EndGetProductList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Product[])(results[0]));
        }
        
        public void GetProductListAsync(string @string, string string0) {
            this.GetProductListAsync(@string, string0, null);
        }
        
        public void GetProductListAsync(string @string, string string0, object userState) {
            if ((this.GetProductListOperationCompleted == null)) {
                this.GetProductListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProductListOperationCompleted);
            }
            this.InvokeAsync("GetProductList", new object[] {
                        @string,
                        string0}, this.GetProductListOperationCompleted, userState);
        }
        
        private void OnGetProductListOperationCompleted(object arg) {
            if ((this.GetProductListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProductListCompleted(this, new GetProductListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public Release[] GetReleasesForProduct(string @string, long longVal) {
            object[] results = this.Invoke("GetReleasesForProduct", new object[] {
                        @string,
                        longVal});
            return ((Release[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetReleasesForProduct(string @string, long longVal, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetReleasesForProduct", new object[] {
                        @string,
                        longVal}, callback, asyncState);
        }
        
        public Release[] EndGetReleasesForProduct(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Release[])(results[0]));
        }
        
        public void GetReleasesForProductAsync(string @string, long longVal) {
            this.GetReleasesForProductAsync(@string, longVal, null);
        }
        
        public void GetReleasesForProductAsync(string @string, long longVal, object userState) {
            if ((this.GetReleasesForProductOperationCompleted == null)) {
                this.GetReleasesForProductOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetReleasesForProductOperationCompleted);
            }
            this.InvokeAsync("GetReleasesForProduct", new object[] {
                        @string,
                        longVal}, this.GetReleasesForProductOperationCompleted, userState);
        }
        
        private void OnGetReleasesForProductOperationCompleted(object arg) {
            if ((this.GetReleasesForProductCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetReleasesForProductCompleted(this, new GetReleasesForProductCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public Variant4[] GetListOfAllVariants(string @string, string string0, string string1, string string2) {
            object[] results = this.Invoke("GetListOfAllVariants", new object[] {
                        @string,
                        string0,
                        string1,
                        string2});
            return ((Variant4[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListOfAllVariants(string @string, string string0, string string1, string string2, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListOfAllVariants", new object[] {
                        @string,
                        string0,
                        string1,
                        string2}, callback, asyncState);
        }
        
        public Variant4[] EndGetListOfAllVariants(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Variant4[])(results[0]));
        }
        
        public void GetListOfAllVariantsAsync(string @string, string string0, string string1, string string2) {
            this.GetListOfAllVariantsAsync(@string, string0, string1, string2, null);
        }
        
        public void GetListOfAllVariantsAsync(string @string, string string0, string string1, string string2, object userState) {
            if ((this.GetListOfAllVariantsOperationCompleted == null)) {
                this.GetListOfAllVariantsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListOfAllVariantsOperationCompleted);
            }
            this.InvokeAsync("GetListOfAllVariants", new object[] {
                        @string,
                        string0,
                        string1,
                        string2}, this.GetListOfAllVariantsOperationCompleted, userState);
        }
        
        private void OnGetListOfAllVariantsOperationCompleted(object arg) {
            if ((this.GetListOfAllVariantsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListOfAllVariantsCompleted(this, new GetListOfAllVariantsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public Variant5[] GetListOfAllLatestVariants(string @string, string string0, string string1, int intVal, string string2, int intVal0) {
            object[] results = this.Invoke("GetListOfAllLatestVariants", new object[] {
                        @string,
                        string0,
                        string1,
                        intVal,
                        string2,
                        intVal0});
            return ((Variant5[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListOfAllLatestVariants(string @string, string string0, string string1, int intVal, string string2, int intVal0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListOfAllLatestVariants", new object[] {
                        @string,
                        string0,
                        string1,
                        intVal,
                        string2,
                        intVal0}, callback, asyncState);
        }
        
        public Variant5[] EndGetListOfAllLatestVariants(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Variant5[])(results[0]));
        }
        
        public void GetListOfAllLatestVariantsAsync(string @string, string string0, string string1, int intVal, string string2, int intVal0) {
            this.GetListOfAllLatestVariantsAsync(@string, string0, string1, intVal, string2, intVal0, null);
        }
        
        public void GetListOfAllLatestVariantsAsync(string @string, string string0, string string1, int intVal, string string2, int intVal0, object userState) {
            if ((this.GetListOfAllLatestVariantsOperationCompleted == null)) {
                this.GetListOfAllLatestVariantsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListOfAllLatestVariantsOperationCompleted);
            }
            this.InvokeAsync("GetListOfAllLatestVariants", new object[] {
                        @string,
                        string0,
                        string1,
                        intVal,
                        string2,
                        intVal0}, this.GetListOfAllLatestVariantsOperationCompleted, userState);
        }
        
        private void OnGetListOfAllLatestVariantsOperationCompleted(object arg) {
            if ((this.GetListOfAllLatestVariantsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListOfAllLatestVariantsCompleted(this, new GetListOfAllLatestVariantsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public Variant6[] GetListOfAllLatestVariants2(string @string, string string0, string string1, int intVal, string string2, int intVal0) {
            object[] results = this.Invoke("GetListOfAllLatestVariants2", new object[] {
                        @string,
                        string0,
                        string1,
                        intVal,
                        string2,
                        intVal0});
            return ((Variant6[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListOfAllLatestVariants2(string @string, string string0, string string1, int intVal, string string2, int intVal0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListOfAllLatestVariants2", new object[] {
                        @string,
                        string0,
                        string1,
                        intVal,
                        string2,
                        intVal0}, callback, asyncState);
        }
        
        public Variant6[] EndGetListOfAllLatestVariants2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Variant6[])(results[0]));
        }
        
        public void GetListOfAllLatestVariants2Async(string @string, string string0, string string1, int intVal, string string2, int intVal0) {
            this.GetListOfAllLatestVariants2Async(@string, string0, string1, intVal, string2, intVal0, null);
        }
        
        public void GetListOfAllLatestVariants2Async(string @string, string string0, string string1, int intVal, string string2, int intVal0, object userState) {
            if ((this.GetListOfAllLatestVariants2OperationCompleted == null)) {
                this.GetListOfAllLatestVariants2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListOfAllLatestVariants2OperationCompleted);
            }
            this.InvokeAsync("GetListOfAllLatestVariants2", new object[] {
                        @string,
                        string0,
                        string1,
                        intVal,
                        string2,
                        intVal0}, this.GetListOfAllLatestVariants2OperationCompleted, userState);
        }
        
        private void OnGetListOfAllLatestVariants2OperationCompleted(object arg) {
            if ((this.GetListOfAllLatestVariants2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListOfAllLatestVariants2Completed(this, new GetListOfAllLatestVariants2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public Variant[] GetReleaseVariants(string @string, long longVal) {
            object[] results = this.Invoke("GetReleaseVariants", new object[] {
                        @string,
                        longVal});
            return ((Variant[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetReleaseVariants(string @string, long longVal, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetReleaseVariants", new object[] {
                        @string,
                        longVal}, callback, asyncState);
        }
        
        public Variant[] EndGetReleaseVariants(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Variant[])(results[0]));
        }
        
        public void GetReleaseVariantsAsync(string @string, long longVal) {
            this.GetReleaseVariantsAsync(@string, longVal, null);
        }
        
        public void GetReleaseVariantsAsync(string @string, long longVal, object userState) {
            if ((this.GetReleaseVariantsOperationCompleted == null)) {
                this.GetReleaseVariantsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetReleaseVariantsOperationCompleted);
            }
            this.InvokeAsync("GetReleaseVariants", new object[] {
                        @string,
                        longVal}, this.GetReleaseVariantsOperationCompleted, userState);
        }
        
        private void OnGetReleaseVariantsOperationCompleted(object arg) {
            if ((this.GetReleaseVariantsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetReleaseVariantsCompleted(this, new GetReleaseVariantsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public VariantPackageVersion[] GetListOfSWVersions3(string @string, string string0, string string1, string string2) {
            object[] results = this.Invoke("GetListOfSWVersions3", new object[] {
                        @string,
                        string0,
                        string1,
                        string2});
            return ((VariantPackageVersion[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListOfSWVersions3(string @string, string string0, string string1, string string2, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListOfSWVersions3", new object[] {
                        @string,
                        string0,
                        string1,
                        string2}, callback, asyncState);
        }
        
        public VariantPackageVersion[] EndGetListOfSWVersions3(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VariantPackageVersion[])(results[0]));
        }
        
        public void GetListOfSWVersions3Async(string @string, string string0, string string1, string string2) {
            this.GetListOfSWVersions3Async(@string, string0, string1, string2, null);
        }
        
        public void GetListOfSWVersions3Async(string @string, string string0, string string1, string string2, object userState) {
            if ((this.GetListOfSWVersions3OperationCompleted == null)) {
                this.GetListOfSWVersions3OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListOfSWVersions3OperationCompleted);
            }
            this.InvokeAsync("GetListOfSWVersions3", new object[] {
                        @string,
                        string0,
                        string1,
                        string2}, this.GetListOfSWVersions3OperationCompleted, userState);
        }
        
        private void OnGetListOfSWVersions3OperationCompleted(object arg) {
            if ((this.GetListOfSWVersions3Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListOfSWVersions3Completed(this, new GetListOfSWVersions3CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public VariantVersion[] GetListOfSWVersions2(string @string, string string0, string string1, string string2) {
            object[] results = this.Invoke("GetListOfSWVersions2", new object[] {
                        @string,
                        string0,
                        string1,
                        string2});
            return ((VariantVersion[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListOfSWVersions2(string @string, string string0, string string1, string string2, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListOfSWVersions2", new object[] {
                        @string,
                        string0,
                        string1,
                        string2}, callback, asyncState);
        }
        
        public VariantVersion[] EndGetListOfSWVersions2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VariantVersion[])(results[0]));
        }
        
        public void GetListOfSWVersions2Async(string @string, string string0, string string1, string string2) {
            this.GetListOfSWVersions2Async(@string, string0, string1, string2, null);
        }
        
        public void GetListOfSWVersions2Async(string @string, string string0, string string1, string string2, object userState) {
            if ((this.GetListOfSWVersions2OperationCompleted == null)) {
                this.GetListOfSWVersions2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListOfSWVersions2OperationCompleted);
            }
            this.InvokeAsync("GetListOfSWVersions2", new object[] {
                        @string,
                        string0,
                        string1,
                        string2}, this.GetListOfSWVersions2OperationCompleted, userState);
        }
        
        private void OnGetListOfSWVersions2OperationCompleted(object arg) {
            if ((this.GetListOfSWVersions2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListOfSWVersions2Completed(this, new GetListOfSWVersions2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public string[] GetListOfAllProductCodes(string @string, string string0) {
            object[] results = this.Invoke("GetListOfAllProductCodes", new object[] {
                        @string,
                        string0});
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListOfAllProductCodes(string @string, string string0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListOfAllProductCodes", new object[] {
                        @string,
                        string0}, callback, asyncState);
        }
        
        public string[] EndGetListOfAllProductCodes(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        public void GetListOfAllProductCodesAsync(string @string, string string0) {
            this.GetListOfAllProductCodesAsync(@string, string0, null);
        }
        
        public void GetListOfAllProductCodesAsync(string @string, string string0, object userState) {
            if ((this.GetListOfAllProductCodesOperationCompleted == null)) {
                this.GetListOfAllProductCodesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListOfAllProductCodesOperationCompleted);
            }
            this.InvokeAsync("GetListOfAllProductCodes", new object[] {
                        @string,
                        string0}, this.GetListOfAllProductCodesOperationCompleted, userState);
        }
        
        private void OnGetListOfAllProductCodesOperationCompleted(object arg) {
            if ((this.GetListOfAllProductCodesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListOfAllProductCodesCompleted(this, new GetListOfAllProductCodesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public string[] GetListOfAllSWVersions(string @string, string string0) {
            object[] results = this.Invoke("GetListOfAllSWVersions", new object[] {
                        @string,
                        string0});
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListOfAllSWVersions(string @string, string string0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListOfAllSWVersions", new object[] {
                        @string,
                        string0}, callback, asyncState);
        }
        
        public string[] EndGetListOfAllSWVersions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        public void GetListOfAllSWVersionsAsync(string @string, string string0) {
            this.GetListOfAllSWVersionsAsync(@string, string0, null);
        }
        
        public void GetListOfAllSWVersionsAsync(string @string, string string0, object userState) {
            if ((this.GetListOfAllSWVersionsOperationCompleted == null)) {
                this.GetListOfAllSWVersionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListOfAllSWVersionsOperationCompleted);
            }
            this.InvokeAsync("GetListOfAllSWVersions", new object[] {
                        @string,
                        string0}, this.GetListOfAllSWVersionsOperationCompleted, userState);
        }
        
        private void OnGetListOfAllSWVersionsOperationCompleted(object arg) {
            if ((this.GetListOfAllSWVersionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListOfAllSWVersionsCompleted(this, new GetListOfAllSWVersionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public string[] GetListOfProductCodes(string @string, string string0, string string1) {
            object[] results = this.Invoke("GetListOfProductCodes", new object[] {
                        @string,
                        string0,
                        string1});
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListOfProductCodes(string @string, string string0, string string1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListOfProductCodes", new object[] {
                        @string,
                        string0,
                        string1}, callback, asyncState);
        }
        
        public string[] EndGetListOfProductCodes(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        public void GetListOfProductCodesAsync(string @string, string string0, string string1) {
            this.GetListOfProductCodesAsync(@string, string0, string1, null);
        }
        
        public void GetListOfProductCodesAsync(string @string, string string0, string string1, object userState) {
            if ((this.GetListOfProductCodesOperationCompleted == null)) {
                this.GetListOfProductCodesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListOfProductCodesOperationCompleted);
            }
            this.InvokeAsync("GetListOfProductCodes", new object[] {
                        @string,
                        string0,
                        string1}, this.GetListOfProductCodesOperationCompleted, userState);
        }
        
        private void OnGetListOfProductCodesOperationCompleted(object arg) {
            if ((this.GetListOfProductCodesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListOfProductCodesCompleted(this, new GetListOfProductCodesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public string[] GetListOfSWVersions(string @string, string string0, string string1) {
            object[] results = this.Invoke("GetListOfSWVersions", new object[] {
                        @string,
                        string0,
                        string1});
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListOfSWVersions(string @string, string string0, string string1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListOfSWVersions", new object[] {
                        @string,
                        string0,
                        string1}, callback, asyncState);
        }
        
        public string[] EndGetListOfSWVersions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        public void GetListOfSWVersionsAsync(string @string, string string0, string string1) {
            this.GetListOfSWVersionsAsync(@string, string0, string1, null);
        }
        
        public void GetListOfSWVersionsAsync(string @string, string string0, string string1, object userState) {
            if ((this.GetListOfSWVersionsOperationCompleted == null)) {
                this.GetListOfSWVersionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListOfSWVersionsOperationCompleted);
            }
            this.InvokeAsync("GetListOfSWVersions", new object[] {
                        @string,
                        string0,
                        string1}, this.GetListOfSWVersionsOperationCompleted, userState);
        }
        
        private void OnGetListOfSWVersionsOperationCompleted(object arg) {
            if ((this.GetListOfSWVersionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListOfSWVersionsCompleted(this, new GetListOfSWVersionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public InstallPacket GetInstallPacket(string @string, long longVal) {
            object[] results = this.Invoke("GetInstallPacket", new object[] {
                        @string,
                        longVal});
            return ((InstallPacket)(results[0]));
        }
        
        public System.IAsyncResult BeginGetInstallPacket(string @string, long longVal, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetInstallPacket", new object[] {
                        @string,
                        longVal}, callback, asyncState);
        }
        
        public InstallPacket EndGetInstallPacket(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((InstallPacket)(results[0]));
        }
        
        public void GetInstallPacketAsync(string @string, long longVal) {
            this.GetInstallPacketAsync(@string, longVal, null);
        }
        
        public void GetInstallPacketAsync(string @string, long longVal, object userState) {
            if ((this.GetInstallPacketOperationCompleted == null)) {
                this.GetInstallPacketOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInstallPacketOperationCompleted);
            }
            this.InvokeAsync("GetInstallPacket", new object[] {
                        @string,
                        longVal}, this.GetInstallPacketOperationCompleted, userState);
        }
        
        private void OnGetInstallPacketOperationCompleted(object arg) {
            if ((this.GetInstallPacketCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetInstallPacketCompleted(this, new GetInstallPacketCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public InstallPacket4 GetInstallPacket4(string @string, long longVal) {
            object[] results = this.Invoke("GetInstallPacket4", new object[] {
                        @string,
                        longVal});
            return ((InstallPacket4)(results[0]));
        }
        
        public System.IAsyncResult BeginGetInstallPacket4(string @string, long longVal, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetInstallPacket4", new object[] {
                        @string,
                        longVal}, callback, asyncState);
        }
        
        public InstallPacket4 EndGetInstallPacket4(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((InstallPacket4)(results[0]));
        }
        
        public void GetInstallPacket4Async(string @string, long longVal) {
            this.GetInstallPacket4Async(@string, longVal, null);
        }
        
        public void GetInstallPacket4Async(string @string, long longVal, object userState) {
            if ((this.GetInstallPacket4OperationCompleted == null)) {
                this.GetInstallPacket4OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInstallPacket4OperationCompleted);
            }
            this.InvokeAsync("GetInstallPacket4", new object[] {
                        @string,
                        longVal}, this.GetInstallPacket4OperationCompleted, userState);
        }
        
        private void OnGetInstallPacket4OperationCompleted(object arg) {
            if ((this.GetInstallPacket4Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetInstallPacket4Completed(this, new GetInstallPacket4CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public InstallPacket4 GetLatestInstallPacket(string @string, int intVal) {
            object[] results = this.Invoke("GetLatestInstallPacket", new object[] {
                        @string,
                        intVal});
            return ((InstallPacket4)(results[0]));
        }
        
        public System.IAsyncResult BeginGetLatestInstallPacket(string @string, int intVal, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLatestInstallPacket", new object[] {
                        @string,
                        intVal}, callback, asyncState);
        }
        
        public InstallPacket4 EndGetLatestInstallPacket(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((InstallPacket4)(results[0]));
        }
        
        public void GetLatestInstallPacketAsync(string @string, int intVal) {
            this.GetLatestInstallPacketAsync(@string, intVal, null);
        }
        
        public void GetLatestInstallPacketAsync(string @string, int intVal, object userState) {
            if ((this.GetLatestInstallPacketOperationCompleted == null)) {
                this.GetLatestInstallPacketOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLatestInstallPacketOperationCompleted);
            }
            this.InvokeAsync("GetLatestInstallPacket", new object[] {
                        @string,
                        intVal}, this.GetLatestInstallPacketOperationCompleted, userState);
        }
        
        private void OnGetLatestInstallPacketOperationCompleted(object arg) {
            if ((this.GetLatestInstallPacketCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLatestInstallPacketCompleted(this, new GetLatestInstallPacketCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public ReportMessage2 ReportUpdateStatus2(string @string, string string0, long longVal, string string1, string string2, string string3, string string4, string string5, string string6, string string7, string string8, string string9, long longVal0, string string10, string string11, string string12, string string13, long longVal1, string string14, string string15, string string16, string string17) {
            object[] results = this.Invoke("ReportUpdateStatus2", new object[] {
                        @string,
                        string0,
                        longVal,
                        string1,
                        string2,
                        string3,
                        string4,
                        string5,
                        string6,
                        string7,
                        string8,
                        string9,
                        longVal0,
                        string10,
                        string11,
                        string12,
                        string13,
                        longVal1,
                        string14,
                        string15,
                        string16,
                        string17});
            return ((ReportMessage2)(results[0]));
        }
        
        public System.IAsyncResult BeginReportUpdateStatus2(string @string, string string0, long longVal, string string1, string string2, string string3, string string4, string string5, string string6, string string7, string string8, string string9, long longVal0, string string10, string string11, string string12, string string13, long longVal1, string string14, string string15, string string16, string string17, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReportUpdateStatus2", new object[] {
                        @string,
                        string0,
                        longVal,
                        string1,
                        string2,
                        string3,
                        string4,
                        string5,
                        string6,
                        string7,
                        string8,
                        string9,
                        longVal0,
                        string10,
                        string11,
                        string12,
                        string13,
                        longVal1,
                        string14,
                        string15,
                        string16,
                        string17}, callback, asyncState);
        }
        
        public ReportMessage2 EndReportUpdateStatus2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ReportMessage2)(results[0]));
        }
        
        public void ReportUpdateStatus2Async(string @string, string string0, long longVal, string string1, string string2, string string3, string string4, string string5, string string6, string string7, string string8, string string9, long longVal0, string string10, string string11, string string12, string string13, long longVal1, string string14, string string15, string string16, string string17) {
            this.ReportUpdateStatus2Async(@string, string0, longVal, string1, string2, string3, string4, string5, string6, string7, string8, string9, longVal0, string10, string11, string12, string13, longVal1, string14, string15, string16, string17, null);
        }
        
        public void ReportUpdateStatus2Async(string @string, string string0, long longVal, string string1, string string2, string string3, string string4, string string5, string string6, string string7, string string8, string string9, long longVal0, string string10, string string11, string string12, string string13, long longVal1, string string14, string string15, string string16, string string17, object userState) {
            if ((this.ReportUpdateStatus2OperationCompleted == null)) {
                this.ReportUpdateStatus2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnReportUpdateStatus2OperationCompleted);
            }
            this.InvokeAsync("ReportUpdateStatus2", new object[] {
                        @string,
                        string0,
                        longVal,
                        string1,
                        string2,
                        string3,
                        string4,
                        string5,
                        string6,
                        string7,
                        string8,
                        string9,
                        longVal0,
                        string10,
                        string11,
                        string12,
                        string13,
                        longVal1,
                        string14,
                        string15,
                        string16,
                        string17}, this.ReportUpdateStatus2OperationCompleted, userState);
        }
        
        private void OnReportUpdateStatus2OperationCompleted(object arg) {
            if ((this.ReportUpdateStatus2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReportUpdateStatus2Completed(this, new ReportUpdateStatus2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public ReportMessage3 ReportUpdateStatus3(string @string, string string0, string string1, long longVal, string string2, string string3, string string4, string string5, string string6, string string7, string string8, string string9, string string10, string string11, string string12, string string13, long longVal0, long longVal1, long longVal2, string string14, string string15, string string16, string string17, string string18, string string19, string string20, string string21, long longVal3, string string22, string string23, string string24, string string25, string string26, string string27, string string28) {
            object[] results = this.Invoke("ReportUpdateStatus3", new object[] {
                        @string,
                        string0,
                        string1,
                        longVal,
                        string2,
                        string3,
                        string4,
                        string5,
                        string6,
                        string7,
                        string8,
                        string9,
                        string10,
                        string11,
                        string12,
                        string13,
                        longVal0,
                        longVal1,
                        longVal2,
                        string14,
                        string15,
                        string16,
                        string17,
                        string18,
                        string19,
                        string20,
                        string21,
                        longVal3,
                        string22,
                        string23,
                        string24,
                        string25,
                        string26,
                        string27,
                        string28});
            return ((ReportMessage3)(results[0]));
        }
        
        public System.IAsyncResult BeginReportUpdateStatus3(string @string, string string0, string string1, long longVal, string string2, string string3, string string4, string string5, string string6, string string7, string string8, string string9, string string10, string string11, string string12, string string13, long longVal0, long longVal1, long longVal2, string string14, string string15, string string16, string string17, string string18, string string19, string string20, string string21, long longVal3, string string22, string string23, string string24, string string25, string string26, string string27, string string28, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReportUpdateStatus3", new object[] {
                        @string,
                        string0,
                        string1,
                        longVal,
                        string2,
                        string3,
                        string4,
                        string5,
                        string6,
                        string7,
                        string8,
                        string9,
                        string10,
                        string11,
                        string12,
                        string13,
                        longVal0,
                        longVal1,
                        longVal2,
                        string14,
                        string15,
                        string16,
                        string17,
                        string18,
                        string19,
                        string20,
                        string21,
                        longVal3,
                        string22,
                        string23,
                        string24,
                        string25,
                        string26,
                        string27,
                        string28}, callback, asyncState);
        }
        
        public ReportMessage3 EndReportUpdateStatus3(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ReportMessage3)(results[0]));
        }
        
        public void ReportUpdateStatus3Async(string @string, string string0, string string1, long longVal, string string2, string string3, string string4, string string5, string string6, string string7, string string8, string string9, string string10, string string11, string string12, string string13, long longVal0, long longVal1, long longVal2, string string14, string string15, string string16, string string17, string string18, string string19, string string20, string string21, long longVal3, string string22, string string23, string string24, string string25, string string26, string string27, string string28) {
            this.ReportUpdateStatus3Async(@string, string0, string1, longVal, string2, string3, string4, string5, string6, string7, string8, string9, string10, string11, string12, string13, longVal0, longVal1, longVal2, string14, string15, string16, string17, string18, string19, string20, string21, longVal3, string22, string23, string24, string25, string26, string27, string28, null);
        }
        
        public void ReportUpdateStatus3Async(string @string, string string0, string string1, long longVal, string string2, string string3, string string4, string string5, string string6, string string7, string string8, string string9, string string10, string string11, string string12, string string13, long longVal0, long longVal1, long longVal2, string string14, string string15, string string16, string string17, string string18, string string19, string string20, string string21, long longVal3, string string22, string string23, string string24, string string25, string string26, string string27, string string28, object userState) {
            if ((this.ReportUpdateStatus3OperationCompleted == null)) {
                this.ReportUpdateStatus3OperationCompleted = new System.Threading.SendOrPostCallback(this.OnReportUpdateStatus3OperationCompleted);
            }
            this.InvokeAsync("ReportUpdateStatus3", new object[] {
                        @string,
                        string0,
                        string1,
                        longVal,
                        string2,
                        string3,
                        string4,
                        string5,
                        string6,
                        string7,
                        string8,
                        string9,
                        string10,
                        string11,
                        string12,
                        string13,
                        longVal0,
                        longVal1,
                        longVal2,
                        string14,
                        string15,
                        string16,
                        string17,
                        string18,
                        string19,
                        string20,
                        string21,
                        longVal3,
                        string22,
                        string23,
                        string24,
                        string25,
                        string26,
                        string27,
                        string28}, this.ReportUpdateStatus3OperationCompleted, userState);
        }
        
        private void OnReportUpdateStatus3OperationCompleted(object arg) {
            if ((this.ReportUpdateStatus3Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReportUpdateStatus3Completed(this, new ReportUpdateStatus3CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public ReportMessage4 ReportUpdateStatus4(string @string, string string0, string string1, long longVal, string string2, string string3, string string4, string string5, string string6, string string7, string string8, string string9, string string10, string string11, string string12, string string13, long longVal0, long longVal1, long longVal2, string string14, string string15, string string16, string string17, string string18, string string19, string string20, string string21, long longVal3, string string22, string string23, string string24, string string25, string string26, string string27, string string28, string string29, string string30, string string31, string string32, string string33, string string34, string string35, string string36, string string37) {
            object[] results = this.Invoke("ReportUpdateStatus4", new object[] {
                        @string,
                        string0,
                        string1,
                        longVal,
                        string2,
                        string3,
                        string4,
                        string5,
                        string6,
                        string7,
                        string8,
                        string9,
                        string10,
                        string11,
                        string12,
                        string13,
                        longVal0,
                        longVal1,
                        longVal2,
                        string14,
                        string15,
                        string16,
                        string17,
                        string18,
                        string19,
                        string20,
                        string21,
                        longVal3,
                        string22,
                        string23,
                        string24,
                        string25,
                        string26,
                        string27,
                        string28,
                        string29,
                        string30,
                        string31,
                        string32,
                        string33,
                        string34,
                        string35,
                        string36,
                        string37});
            return ((ReportMessage4)(results[0]));
        }
        
        public System.IAsyncResult BeginReportUpdateStatus4(string @string, string string0, string string1, long longVal, string string2, string string3, string string4, string string5, string string6, string string7, string string8, string string9, string string10, string string11, string string12, string string13, long longVal0, long longVal1, long longVal2, string string14, string string15, string string16, string string17, string string18, string string19, string string20, string string21, long longVal3, string string22, string string23, string string24, string string25, string string26, string string27, string string28, string string29, string string30, string string31, string string32, string string33, string string34, string string35, string string36, string string37, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReportUpdateStatus4", new object[] {
                        @string,
                        string0,
                        string1,
                        longVal,
                        string2,
                        string3,
                        string4,
                        string5,
                        string6,
                        string7,
                        string8,
                        string9,
                        string10,
                        string11,
                        string12,
                        string13,
                        longVal0,
                        longVal1,
                        longVal2,
                        string14,
                        string15,
                        string16,
                        string17,
                        string18,
                        string19,
                        string20,
                        string21,
                        longVal3,
                        string22,
                        string23,
                        string24,
                        string25,
                        string26,
                        string27,
                        string28,
                        string29,
                        string30,
                        string31,
                        string32,
                        string33,
                        string34,
                        string35,
                        string36,
                        string37}, callback, asyncState);
        }
        
        public ReportMessage4 EndReportUpdateStatus4(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ReportMessage4)(results[0]));
        }
        
        public void ReportUpdateStatus4Async(string @string, string string0, string string1, long longVal, string string2, string string3, string string4, string string5, string string6, string string7, string string8, string string9, string string10, string string11, string string12, string string13, long longVal0, long longVal1, long longVal2, string string14, string string15, string string16, string string17, string string18, string string19, string string20, string string21, long longVal3, string string22, string string23, string string24, string string25, string string26, string string27, string string28, string string29, string string30, string string31, string string32, string string33, string string34, string string35, string string36, string string37) {
            this.ReportUpdateStatus4Async(@string, string0, string1, longVal, string2, string3, string4, string5, string6, string7, string8, string9, string10, string11, string12, string13, longVal0, longVal1, longVal2, string14, string15, string16, string17, string18, string19, string20, string21, longVal3, string22, string23, string24, string25, string26, string27, string28, string29, string30, string31, string32, string33, string34, string35, string36, string37, null);
        }
        
        public void ReportUpdateStatus4Async(string @string, string string0, string string1, long longVal, string string2, string string3, string string4, string string5, string string6, string string7, string string8, string string9, string string10, string string11, string string12, string string13, long longVal0, long longVal1, long longVal2, string string14, string string15, string string16, string string17, string string18, string string19, string string20, string string21, long longVal3, string string22, string string23, string string24, string string25, string string26, string string27, string string28, string string29, string string30, string string31, string string32, string string33, string string34, string string35, string string36, string string37, object userState) {
            if ((this.ReportUpdateStatus4OperationCompleted == null)) {
                this.ReportUpdateStatus4OperationCompleted = new System.Threading.SendOrPostCallback(this.OnReportUpdateStatus4OperationCompleted);
            }
            this.InvokeAsync("ReportUpdateStatus4", new object[] {
                        @string,
                        string0,
                        string1,
                        longVal,
                        string2,
                        string3,
                        string4,
                        string5,
                        string6,
                        string7,
                        string8,
                        string9,
                        string10,
                        string11,
                        string12,
                        string13,
                        longVal0,
                        longVal1,
                        longVal2,
                        string14,
                        string15,
                        string16,
                        string17,
                        string18,
                        string19,
                        string20,
                        string21,
                        longVal3,
                        string22,
                        string23,
                        string24,
                        string25,
                        string26,
                        string27,
                        string28,
                        string29,
                        string30,
                        string31,
                        string32,
                        string33,
                        string34,
                        string35,
                        string36,
                        string37}, this.ReportUpdateStatus4OperationCompleted, userState);
        }
        
        private void OnReportUpdateStatus4OperationCompleted(object arg) {
            if ((this.ReportUpdateStatus4Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReportUpdateStatus4Completed(this, new ReportUpdateStatus4CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public Variant GetLatestVariant(string @string, string string0, string string1, string string2, string string3, string string4) {
            object[] results = this.Invoke("GetLatestVariant", new object[] {
                        @string,
                        string0,
                        string1,
                        string2,
                        string3,
                        string4});
            return ((Variant)(results[0]));
        }
        
        public System.IAsyncResult BeginGetLatestVariant(string @string, string string0, string string1, string string2, string string3, string string4, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLatestVariant", new object[] {
                        @string,
                        string0,
                        string1,
                        string2,
                        string3,
                        string4}, callback, asyncState);
        }
        
        public Variant EndGetLatestVariant(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Variant)(results[0]));
        }
        
        public void GetLatestVariantAsync(string @string, string string0, string string1, string string2, string string3, string string4) {
            this.GetLatestVariantAsync(@string, string0, string1, string2, string3, string4, null);
        }
        
        public void GetLatestVariantAsync(string @string, string string0, string string1, string string2, string string3, string string4, object userState) {
            if ((this.GetLatestVariantOperationCompleted == null)) {
                this.GetLatestVariantOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLatestVariantOperationCompleted);
            }
            this.InvokeAsync("GetLatestVariant", new object[] {
                        @string,
                        string0,
                        string1,
                        string2,
                        string3,
                        string4}, this.GetLatestVariantOperationCompleted, userState);
        }
        
        private void OnGetLatestVariantOperationCompleted(object arg) {
            if ((this.GetLatestVariantCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLatestVariantCompleted(this, new GetLatestVariantCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public Variant GetVariant(string @string, string string0) {
            object[] results = this.Invoke("GetVariant", new object[] {
                        @string,
                        string0});
            return ((Variant)(results[0]));
        }
        
        public System.IAsyncResult BeginGetVariant(string @string, string string0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetVariant", new object[] {
                        @string,
                        string0}, callback, asyncState);
        }
        
        public Variant EndGetVariant(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Variant)(results[0]));
        }
        
        public void GetVariantAsync(string @string, string string0) {
            this.GetVariantAsync(@string, string0, null);
        }
        
        public void GetVariantAsync(string @string, string string0, object userState) {
            if ((this.GetVariantOperationCompleted == null)) {
                this.GetVariantOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVariantOperationCompleted);
            }
            this.InvokeAsync("GetVariant", new object[] {
                        @string,
                        string0}, this.GetVariantOperationCompleted, userState);
        }
        
        private void OnGetVariantOperationCompleted(object arg) {
            if ((this.GetVariantCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetVariantCompleted(this, new GetVariantCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public Variant GetVariant2(string @string, string string0, string string1) {
            object[] results = this.Invoke("GetVariant2", new object[] {
                        @string,
                        string0,
                        string1});
            return ((Variant)(results[0]));
        }
        
        public System.IAsyncResult BeginGetVariant2(string @string, string string0, string string1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetVariant2", new object[] {
                        @string,
                        string0,
                        string1}, callback, asyncState);
        }
        
        public Variant EndGetVariant2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Variant)(results[0]));
        }
        
        public void GetVariant2Async(string @string, string string0, string string1) {
            this.GetVariant2Async(@string, string0, string1, null);
        }
        
        public void GetVariant2Async(string @string, string string0, string string1, object userState) {
            if ((this.GetVariant2OperationCompleted == null)) {
                this.GetVariant2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVariant2OperationCompleted);
            }
            this.InvokeAsync("GetVariant2", new object[] {
                        @string,
                        string0,
                        string1}, this.GetVariant2OperationCompleted, userState);
        }
        
        private void OnGetVariant2OperationCompleted(object arg) {
            if ((this.GetVariant2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetVariant2Completed(this, new GetVariant2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public Variant GetVariant3(string @string, string string0, string string1, string string2) {
            object[] results = this.Invoke("GetVariant3", new object[] {
                        @string,
                        string0,
                        string1,
                        string2});
            return ((Variant)(results[0]));
        }
        
        public System.IAsyncResult BeginGetVariant3(string @string, string string0, string string1, string string2, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetVariant3", new object[] {
                        @string,
                        string0,
                        string1,
                        string2}, callback, asyncState);
        }
        
        public Variant EndGetVariant3(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Variant)(results[0]));
        }
        
        public void GetVariant3Async(string @string, string string0, string string1, string string2) {
            this.GetVariant3Async(@string, string0, string1, string2, null);
        }
        
        public void GetVariant3Async(string @string, string string0, string string1, string string2, object userState) {
            if ((this.GetVariant3OperationCompleted == null)) {
                this.GetVariant3OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVariant3OperationCompleted);
            }
            this.InvokeAsync("GetVariant3", new object[] {
                        @string,
                        string0,
                        string1,
                        string2}, this.GetVariant3OperationCompleted, userState);
        }
        
        private void OnGetVariant3OperationCompleted(object arg) {
            if ((this.GetVariant3Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetVariant3Completed(this, new GetVariant3CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public Variant4 GetVariant4(string @string, string string0, string string1, string string2, string string3) {
            object[] results = this.Invoke("GetVariant4", new object[] {
                        @string,
                        string0,
                        string1,
                        string2,
                        string3});
            return ((Variant4)(results[0]));
        }
        
        public System.IAsyncResult BeginGetVariant4(string @string, string string0, string string1, string string2, string string3, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetVariant4", new object[] {
                        @string,
                        string0,
                        string1,
                        string2,
                        string3}, callback, asyncState);
        }
        
        public Variant4 EndGetVariant4(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Variant4)(results[0]));
        }
        
        public void GetVariant4Async(string @string, string string0, string string1, string string2, string string3) {
            this.GetVariant4Async(@string, string0, string1, string2, string3, null);
        }
        
        public void GetVariant4Async(string @string, string string0, string string1, string string2, string string3, object userState) {
            if ((this.GetVariant4OperationCompleted == null)) {
                this.GetVariant4OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVariant4OperationCompleted);
            }
            this.InvokeAsync("GetVariant4", new object[] {
                        @string,
                        string0,
                        string1,
                        string2,
                        string3}, this.GetVariant4OperationCompleted, userState);
        }
        
        private void OnGetVariant4OperationCompleted(object arg) {
            if ((this.GetVariant4Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetVariant4Completed(this, new GetVariant4CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public Variant6 GetVariant5(string @string, string string0, string string1, string string2, string string3, string string4) {
            object[] results = this.Invoke("GetVariant5", new object[] {
                        @string,
                        string0,
                        string1,
                        string2,
                        string3,
                        string4});
            return ((Variant6)(results[0]));
        }
        
        public System.IAsyncResult BeginGetVariant5(string @string, string string0, string string1, string string2, string string3, string string4, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetVariant5", new object[] {
                        @string,
                        string0,
                        string1,
                        string2,
                        string3,
                        string4}, callback, asyncState);
        }
        
        public Variant6 EndGetVariant5(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Variant6)(results[0]));
        }
        
        public void GetVariant5Async(string @string, string string0, string string1, string string2, string string3, string string4) {
            this.GetVariant5Async(@string, string0, string1, string2, string3, string4, null);
        }
        
        public void GetVariant5Async(string @string, string string0, string string1, string string2, string string3, string string4, object userState) {
            if ((this.GetVariant5OperationCompleted == null)) {
                this.GetVariant5OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVariant5OperationCompleted);
            }
            this.InvokeAsync("GetVariant5", new object[] {
                        @string,
                        string0,
                        string1,
                        string2,
                        string3,
                        string4}, this.GetVariant5OperationCompleted, userState);
        }
        
        private void OnGetVariant5OperationCompleted(object arg) {
            if ((this.GetVariant5Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetVariant5Completed(this, new GetVariant5CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public int ReportUpdateStatus(string @string, string string0, long longVal, int intVal, string string1, string string2, string string3, string string4, string string5, string string6, int intVal0, string string7, string string8, long longVal0, int intVal1) {
            object[] results = this.Invoke("ReportUpdateStatus", new object[] {
                        @string,
                        string0,
                        longVal,
                        intVal,
                        string1,
                        string2,
                        string3,
                        string4,
                        string5,
                        string6,
                        intVal0,
                        string7,
                        string8,
                        longVal0,
                        intVal1});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginReportUpdateStatus(string @string, string string0, long longVal, int intVal, string string1, string string2, string string3, string string4, string string5, string string6, int intVal0, string string7, string string8, long longVal0, int intVal1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReportUpdateStatus", new object[] {
                        @string,
                        string0,
                        longVal,
                        intVal,
                        string1,
                        string2,
                        string3,
                        string4,
                        string5,
                        string6,
                        intVal0,
                        string7,
                        string8,
                        longVal0,
                        intVal1}, callback, asyncState);
        }
        
        public int EndReportUpdateStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void ReportUpdateStatusAsync(string @string, string string0, long longVal, int intVal, string string1, string string2, string string3, string string4, string string5, string string6, int intVal0, string string7, string string8, long longVal0, int intVal1) {
            this.ReportUpdateStatusAsync(@string, string0, longVal, intVal, string1, string2, string3, string4, string5, string6, intVal0, string7, string8, longVal0, intVal1, null);
        }
        
        public void ReportUpdateStatusAsync(string @string, string string0, long longVal, int intVal, string string1, string string2, string string3, string string4, string string5, string string6, int intVal0, string string7, string string8, long longVal0, int intVal1, object userState) {
            if ((this.ReportUpdateStatusOperationCompleted == null)) {
                this.ReportUpdateStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReportUpdateStatusOperationCompleted);
            }
            this.InvokeAsync("ReportUpdateStatus", new object[] {
                        @string,
                        string0,
                        longVal,
                        intVal,
                        string1,
                        string2,
                        string3,
                        string4,
                        string5,
                        string6,
                        intVal0,
                        string7,
                        string8,
                        longVal0,
                        intVal1}, this.ReportUpdateStatusOperationCompleted, userState);
        }
        
        private void OnReportUpdateStatusOperationCompleted(object arg) {
            if ((this.ReportUpdateStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReportUpdateStatusCompleted(this, new ReportUpdateStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public string GetProductType(string @string, string string0) {
            object[] results = this.Invoke("GetProductType", new object[] {
                        @string,
                        string0});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetProductType(string @string, string string0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProductType", new object[] {
                        @string,
                        string0}, callback, asyncState);
        }
        
        public string EndGetProductType(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void GetProductTypeAsync(string @string, string string0) {
            this.GetProductTypeAsync(@string, string0, null);
        }
        
        public void GetProductTypeAsync(string @string, string string0, object userState) {
            if ((this.GetProductTypeOperationCompleted == null)) {
                this.GetProductTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProductTypeOperationCompleted);
            }
            this.InvokeAsync("GetProductType", new object[] {
                        @string,
                        string0}, this.GetProductTypeOperationCompleted, userState);
        }
        
        private void OnGetProductTypeOperationCompleted(object arg) {
            if ((this.GetProductTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProductTypeCompleted(this, new GetProductTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl", ResponseNamespace="http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public string uriDescriptionValidate(string @string) {
            object[] results = this.Invoke("uriDescriptionValidate", new object[] {
                        @string});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginuriDescriptionValidate(string @string, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("uriDescriptionValidate", new object[] {
                        @string}, callback, asyncState);
        }
        
        public string EnduriDescriptionValidate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void uriDescriptionValidateAsync(string @string) {
            this.uriDescriptionValidateAsync(@string, null);
        }
        
        public void uriDescriptionValidateAsync(string @string, object userState) {
            if ((this.uriDescriptionValidateOperationCompleted == null)) {
                this.uriDescriptionValidateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnuriDescriptionValidateOperationCompleted);
            }
            this.InvokeAsync("uriDescriptionValidate", new object[] {
                        @string}, this.uriDescriptionValidateOperationCompleted, userState);
        }
        
        private void OnuriDescriptionValidateOperationCompleted(object arg) {
            if ((this.uriDescriptionValidateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.uriDescriptionValidateCompleted(this, new uriDescriptionValidateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}
