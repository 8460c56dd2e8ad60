namespace Nokia.CareSuite.PlugIns.PelravikLabelProdDataEdit
{
    /// <summary>
    /// Service provider IPelravikLabelProdDataEditView
    /// </summary>
    public interface IPelravikLabelProdDataEditView
    {   
        /// <summary>
        /// Gets the value of the PSN.
        /// </summary>
        string Psn { get; }

        /// <summary>
        /// Gets the value of the product code.
        /// </summary>
        string ProductCode { get; }

        /// <summary>
        /// Gets the value of the basic product code.
        /// </summary>
        string BasicProductCode { get; }

        /// <summary>
        /// Gets the value of the module code.
        /// </summary>
        string ModuleCode { get; }

        /// <summary>
        /// Gets the value of the hardware version.
        /// </summary>
        string HardwareVersion { get; }

        /// <summary>
        /// Gets the value of the serial number.
        /// </summary>
        string SerialNumber { get; }

        /// <summary>
        /// Sets the PSN.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="readError">Flag to indicate if value was returned from a read error.</param>
        void SetPsn(string value, bool readError);

        /// <summary>
        /// Sets the product code.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="readError">Flag to indicate if value was returned from a read error.</param>
        void SetProductCode(string value, bool readError);

        /// <summary>
        /// Sets the basic product code.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="readError">Flag to indicate if value was returned from a read error.</param>
        void SetBasicProductCode(string value, bool readError);

        /// <summary>
        /// Sets the module code.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="readError">Flag to indicate if value was returned from a read error.</param>
        void SetModuleCode(string value, bool readError);

         /// <summary>
        /// Sets the hardware version.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="readError">Flag to indicate if value was returned from a read error.</param>
        void SetHardwareVersion(string value, bool readError);        

        /// <summary>
        /// Sets the serial number.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="readError">Flag to indicate if value was returned from a read error.</param>
        void SetSerialNumber(string value, bool readError);                

        /// <summary>
        /// Sets the software version.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="readError">Flag to indicate if value was returned from a read error.</param>
        void SetSoftwareVersion(string value, bool readError);        
        
        /// <summary>
        /// Sets the public id.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="readError">Flag to indicate if value was returned from a read error.</param>
        void SetPublicId(string value, bool readError);

        /// <summary>
        /// Sets the wlan mac.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="warning">The warning.</param>
        /// <param name="readError">Flag to indicate if value was returned from a read error.</param>
        void SetWlanMac(System.Collections.Generic.IList<string> value, string warning, bool readError);

        /// <summary>
        /// Sets the btid.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="readError">Flag to indicate if value was returned from a read error.</param>
        void SetBtId(string value, bool readError);

        /// <summary>
        /// Shows the warning.
        /// </summary>
        /// <param name="warning">The warning.</param>
        void ShowWarning(string warning);

        /// <summary>
        /// Shows the interaction dialog.
        /// </summary>
        /// <param name="header">The header.</param>
        /// <param name="message">The message.</param>
        /// <param name="buttons">The buttons.</param>
        System.Windows.Forms.DialogResult ShowInteractionDialog(string header, 
                                                                string message, 
                                                                System.Windows.Forms.MessageBoxButtons buttons);

        /// <summary>
        /// Enables the view.
        /// </summary>
        void Enable();

        /// <summary>
        /// Disables the view.
        /// </summary>
        void Disable();

        /// <summary>
        /// Clears the error messages.
        /// </summary>
        void ClearErrorMessages();

        /// <summary>
        /// Shows the result.
        /// </summary>
        /// <param name="result">if set to <c>true</c> [result].</param>
        /// <param name="message">The message.</param>
        void ShowResult(bool result, string message);

        /// <summary>
        /// Hides the result.
        /// </summary>
        void HideResult();
    }
}
