using System;
using System.Collections.Generic;
using Nokia.NtaBlockLibrary.DataConversion;
using Nokia.NtaBlockLibrary.UISupport;
using Nokia.NtaBlockLibrary.Parsing.IniParsing;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Class that contains information about a single instance of RXIqResponse command
    /// </summary>
    public sealed class TdScdmaRXIqResponse : TdScdmaResponseSubBlock
    {
        /// <summary>
        /// Chooses which slot-1 list VectorLength counts; only the value Q is tested there.
        /// </summary>
        private IQSelect iqSelect;
        // Time-slot activity
        private TdScdmaTimeSlots tSActivity;

        /// <summary>
        /// RXIq result
        /// </summary>
        private List<short> i_ts1;
        /// <summary>
        /// No list is required to match another's length or to be non-null.
        /// </summary>
        private List<short> q_ts1;
        private List<short> i_ts2;
        private List<short> q_ts2;
        private List<short> i_ts3;
        private List<short> q_ts3;
        private List<short> i_ts4;
        private List<short> q_ts4;
        private List<short> i_ts5;
        private List<short> q_ts5;
        private List<short> i_ts6;
        private List<short> q_ts6;
        private List<short> i_ts7;
        private List<short> q_ts7;

        /// <summary>
        /// Fixed tag identifying this sub-block type.
        /// </summary>
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.TdScdmaRXIqResponse; }
        }

        public TdScdmaRXIqResponse()
        {
        }

        /// <summary>
        /// Forwards band and channel only; the sample lists stay null.
        /// </summary>
        private TdScdmaRXIqResponse(Int32 status, Int32 info, TdScdmaBand rfBand, ushort channel)
            : base(rfBand, channel)
        {
        }

        /// <param name="status">SubStepEndSB status</param>
        /// <param name="info">SubStepEndSB info</param>

        public TdScdmaRXIqResponse(Int32 status, Int32 info) : base(status, info)
        {
        }

        /// <summary>
        /// Assigns the caller's lists directly, so later changes to those lists show through the
        /// I_tsN and Q_tsN getters.
        /// </summary>
        public TdScdmaRXIqResponse(TdScdmaBand rfBand, ushort channel, IQSelect iqSelect, TdScdmaTimeSlots tSActivity,
            List<Int16> i_ts1, List<Int16> q_ts1, List<Int16> i_ts2, List<Int16> q_ts2,
            List<Int16> i_ts3, List<Int16> q_ts3, List<Int16> i_ts4, List<Int16> q_ts4,
            List<Int16> i_ts5, List<Int16> q_ts5, List<Int16> i_ts6, List<Int16> q_ts6,
            List<Int16> i_ts7, List<Int16> q_ts7)
            : base(rfBand, channel)
        {
            this.IQSelect = iqSelect;
            this.TSActivity = tSActivity;
            this.i_ts1 = i_ts1;
            this.i_ts2 = i_ts2;
            this.i_ts3 = i_ts3;
            this.i_ts4 = i_ts4;
            this.i_ts5 = i_ts5;
            this.i_ts6 = i_ts6;
            this.i_ts7 = i_ts7;
            this.q_ts1 = q_ts1;
            this.q_ts2 = q_ts2;
            this.q_ts3 = q_ts3;
            this.q_ts4 = q_ts4;
            this.q_ts5 = q_ts5;
            this.q_ts6 = q_ts6;
            this.q_ts7 = q_ts7;
        }

        public TdScdmaTimeSlots TSActivity
        {
            get { return tSActivity; }
            set { tSActivity = value; }
        }

        /// <summary>
        /// Counts slot 1 only. With IQSelect Q and 256 entries in q_ts1 it returns 256 whatever the
        /// other slots hold; any other selection reads i_ts1. A null slot-1 list, as left by the
        /// shorter constructors, makes this throw NullReferenceException, and counts above 65535
        /// wrap in the ushort cast.
        /// </summary>
        public ushort VectorLength
        {
            get
            {
                if (this.IQSelect == IQSelect.Q)
                {
                    return (ushort)this.q_ts1.Count;
                }
                else
                {
                    return (ushort)this.i_ts1.Count;
                }
            }
        }

        public IQSelect IQSelect
        {
            get { return iqSelect; }
            set { iqSelect = value; }
        }

        /// <summary>
        /// Getters only: a returned list can be changed in place, but it cannot be replaced after
        /// construction.
        /// </summary>
        public List<short> I_ts1
        {
            get 
            {
                return this.i_ts1;
            }
        }

        public List<short> I_ts2
        {
            get { return this.i_ts2; }
        }

        public List<short> I_ts3
        {
            get { return this.i_ts3; }
        }

        public List<short> I_ts4
        {
            get { return this.i_ts4; }
        }

        public List<short> I_ts5
        {
            get { return this.i_ts5; }
        }

        public List<short> I_ts6
        {
            get { return this.i_ts6; }
        }

        public List<short> I_ts7
        {
            get { return this.i_ts7; }
        }

        public List<short> Q_ts1
        {
            get { return this.q_ts1; }
        }

        public List<short> Q_ts2
        {
            get { return this.q_ts2; }
        }

        public List<short> Q_ts3
        {
            get { return this.q_ts3; }
        }

        public List<short> Q_ts4
        {
            get { return this.q_ts4; }
        }

        public List<short> Q_ts5
        {
            get { return this.q_ts5; }
        }

        public List<short> Q_ts6
        {
            get { return this.q_ts6; }
        }

        public List<short> Q_ts7
        {
            get { return this.q_ts7; }
        }

    }
}
