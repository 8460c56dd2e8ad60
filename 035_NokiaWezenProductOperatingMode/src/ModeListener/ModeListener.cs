using System;
using System.Reflection;
using FuseLib;
using Nokia.Wezen.Connectivity;
using Nokia.Wezen.Connectivity.FuseAdaptation;
using Nokia.Wezen.Diagnostics;
using WindowsPhone7ProductOperatingMode = Nokia.WindowsPhone7.Definitions.OperatingMode.WindowsPhone7ProductOperatingMode;
using WindowsPhone7ProductOperatingModeConverter = Nokia.WindowsPhone7.Definitions.OperatingMode.WindowsPhone7ProductOperatingModeConverter;

namespace Nokia.Wezen.Product.OperatingMode.ModeListener
{
    /// <summary> Reads Wezen mode or product identity information. </summary>
    public class ModeListener : IInitializable, IReleasable
    {
        # region FIELDS / PROPERTIES
        private readonly IWezenConnection wezenConnection;
        private IWezenFuseConnection wezenFuseConnection;
        private ProductIdentification productIdentification;
        private ProductPresence productPresence;
        #endregion

        #region INITIALIZATION
        /// <summary> Initializes instance of <see cref="ModeListener"/> class. </summary>
        /// <param name="wezenConnection"> Wezen connection where to connect. </param>
        protected ModeListener(IWezenConnection wezenConnection)
        {
            this.wezenConnection = wezenConnection;
        }

        /// <summary> Inits a new instance of <see cref="ModeListener"/> class. </summary>
        /// <param name="wezenConnection"> Wezen connection where to connect. </param>
        /// <returns>New instance of ModeListener class.</returns>
        public static ModeListener CreateModeListener(IWezenConnection wezenConnection)
        {
            return new ModeListener(wezenConnection);
        }
        #endregion

        #region Initialize
        /// <summary> Initializes the instance of <see cref="ModeListener"/>. </summary>
        public void Initialize()
        {
            wezenFuseConnection = wezenConnection as IWezenFuseConnection;
            if (wezenFuseConnection == null)
            {
                throw new WrongConnectionTypeException("Unable to cast IWezenConnection to IWezenFuseConnection.");
            }

            productPresence = wezenFuseConnection.GetDetection().ProductPresence;
            productIdentification = wezenFuseConnection.GetDetection().ProductIdentification;
        }

        /// <summary> Releases the instance from memory. </summary>
        public void Release()
        {
            GC.SuppressFinalize(this);
        }
        #endregion

        #region GET METHODS
        /// <summary> Gets the mode (OS / Flash) from the connected device. </summary>
        public WindowsPhone7ProductOperatingMode GetMode()
        {
            return WindowsPhone7ProductOperatingModeConverter.MapProductIdentificationPidToMode(ReadIdentityValue(EnumProductIdentification.PiProductCode));
        }

        /// <summary> Gets type designator. </summary>
        /// <returns> Type designator. </returns>
        public string GetTypeDesignator()
        {
            return ReadIdentityValue(EnumProductIdentification.ProductFcode);
        }

        /// <summary> Gets model name. </summary>
        /// <returns> Product model name. </returns>
        public string GetModelName()
        {
            return ReadIdentityValue(EnumProductIdentification.PiSalesCode);
        }
        #endregion

        private string ReadIdentityValue(EnumProductIdentification productIdentificationValueType)
        {
            try
            {
                EnumDtlProductPresenceState state = productPresence.ReadProductPresence(wezenFuseConnection.GetConnectionServices().GetConnectionIdentifier(wezenConnection.GetConnectionId()));
                if (state == EnumDtlProductPresenceState.DtlPrsPresent)
                {
                    ProductIdentity productIdentity = productIdentification.ReadProductIdentity(wezenFuseConnection.GetConnectionServices().GetConnectionIdentifier(wezenConnection.GetConnectionId()), (uint)productIdentificationValueType);
                    if ((productIdentity.AvailableIdentificationValues & (uint)productIdentificationValueType) != 0)
                    {
                        string returnValue = productIdentity.GetIdentityValue(productIdentificationValueType) ?? string.Empty;
                        Tracer<ModeListener>.WriteInformation(MethodBase.GetCurrentMethod().Name + ": " + returnValue);
                        return returnValue;
                    }
                }
                else
                {
                    Tracer<ModeListener>.WriteInformation(MethodBase.GetCurrentMethod().Name + ": " + state);
                }
            }
            catch (Exception ex)
            {
                Tracer<ModeListener>.WriteError(MethodBase.GetCurrentMethod().Name + ": " + ex.ToString());
                Tracer<ModeListener>.WriteError(MethodBase.GetCurrentMethod().Name + ": " + productIdentificationValueType + " reading failed");
            }

            return string.Empty;
        }
    }
}
