/*
 * Stand-in for the call control part of the Product API (PAPI) of the Papi phones: the SIM's IMSI
 * and the call time counters, answered from the simulated phone of STANDIN_PHONE (papi.imsi,
 * papi.calltime.<counter> in seconds). Only the members that the code calls.
 */
namespace Nokia.ProductApi.CallControl
{
    using System.Globalization;
    using System.Runtime.InteropServices;

    public enum EnumCallTimes
    {
        eCallTimes_Duration = 0,
        eCallTimes_MO_Attempt = 1,
        eCallTimes_MT_Success = 2,
        eCallTimes_Duration_Total = 3,
        eCallTimes_Last_Duration = 4,
    }

    public enum EnumCallSystem
    {
        eCallSystem_CallTime = 0,
    }

    public interface ISim
    {
        string ReadImsi();
    }

    public interface ICallTime
    {
        int Time { get; }
    }

    /// <summary>The counters of a call time read; as a COM collection, its first item is 1.</summary>
    public interface ICallTimes
    {
        ICallTime this[int index] { get; }
    }

    public interface ICallTest
    {
        ICallTimes GetCallTimes(int callTimes, EnumCallSystem callSystem);
    }

    public interface ICallControl2
    {
        ISim Sim { get; }
    }

    public interface ICallControl4 : ICallControl2
    {
        ICallTest CallTest { get; }
    }

    public interface CallControl : ICallControl4
    {
    }

    internal sealed class CallControlClass : CallControl, ISim, ICallTest, ICallTimes, ICallTime
    {
        private readonly PapiPhone phone;
        private int time;

        public CallControlClass(PapiPhone phone)
        {
            this.phone = phone;
        }

        public ISim Sim
        {
            get { return this; }
        }

        public ICallTest CallTest
        {
            get { return this; }
        }

        public int Time
        {
            get { return this.time; }
        }

        public ICallTime this[int index]
        {
            get
            {
                if (index != 1)
                {
                    throw new COMException("No call time item " + index, unchecked((int)0x8000FFFF));
                }

                return this;
            }
        }

        public string ReadImsi()
        {
            return this.ReadRequired("papi.imsi");
        }

        public ICallTimes GetCallTimes(int callTimes, EnumCallSystem callSystem)
        {
            var name = ((EnumCallTimes)callTimes).ToString().Substring("eCallTimes_".Length).ToLowerInvariant();
            this.time = int.Parse(this.ReadRequired("papi.calltime." + name), CultureInfo.InvariantCulture);
            return this;
        }

        private string ReadRequired(string key)
        {
            var value = this.phone.Read(key);
            if (string.IsNullOrEmpty(value))
            {
                throw new COMException("The product doesn't answer " + key, unchecked((int)0x80004005));
            }

            return value.Trim();
        }
    }
}
