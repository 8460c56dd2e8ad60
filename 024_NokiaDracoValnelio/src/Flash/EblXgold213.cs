namespace Nokia.Draco.Valnelio.Flash
{
    /// <summary>
    /// EBL flashing extenstion for XGOLD213
    /// </summary>
    internal partial class EblXgold213 
        {
            #region Construction

            /// <summary>
            /// Initializes a new instance of the EBL class.
            /// </summary>
            public EblXgold213()
            {
            }

            #endregion Construction
        
    }
}
