/*
 * Request to initialise the RF with a chosen system mode and path. Both are shown in the property
 * grid in that order, and both are stored by GetObjectData and restored by the private
 * constructor.
 */
#region Using Directives
using System;
using System.ComponentModel;
using Nokia.NtaBlockLibrary.UISupport;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Security.Permissions;
#endregion

namespace Nokia.NtaBlockLibrary
{
    [TypeConverter(typeof(PropertySorter))]
    [Serializable]
    public sealed class RfInitRequest : SubBlock, ISerializable
    {
        /// <summary>
        /// path is still stored through the ISerializable members below, despite the NonSerialized
        /// attribute.
        /// </summary>
        [NonSerialized]
        RfPath path;
        RFMode system;
        public RfInitRequest()
        {
        }
        [PropertyOrder(1)]
        [Description("RF System")]
        public RFMode System
        {
            get { return system; }
            set { system = value; }
        }
        [PropertyOrder(2)]
        [Description("RF Path")]
        public RfPath Path
        {
            get { return path; }
            set { path = value; }
        }
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.RfInitRequest; }
        }

        #region ISerializable Members

        /// <summary>
        /// Calls the base first so inherited state is kept, then adds the two enum values under
        /// keys that the private constructor reads by name, so the key text must match exactly.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("path", path);
            info.AddValue("system", system);
        }

        private RfInitRequest(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            path = (RfPath)info.GetValue("path", typeof(RfPath));
            system = (RFMode)info.GetValue("system", typeof(RFMode));
        }

        #endregion
    }
}
