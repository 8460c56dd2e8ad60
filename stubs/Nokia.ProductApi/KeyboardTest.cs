/*
 * Stand-in for the keyboard test part of the Product API (PAPI) of the Papi phones: the key test
 * reports the keys pressed on the phone, read from the simulated phone of STANDIN_PHONE
 * (papi.keys: entries code:name:status separated by ';', status as the phone gives it, 0 for a
 * key not pressed), and the switch test reads the phone's switches (papi.switches.supported: the
 * bits of the switches the phone has; papi.switches.state: the bits of the closed ones). Only the
 * members that the code calls.
 */
namespace Nokia.ProductApi.KeyboardTest
{
    using System;
    using System.Collections;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.InteropServices;

    public enum EnumKeyTestType
    {
        EnumKeyTestType_Normal = 0,
        EnumKeyTestType_AssertOnPress = 1,
    }

    public interface IKeyItem
    {
        int Code { get; }

        string Name { get; }

        int Status { get; }
    }

    public interface IKeyItems : IEnumerable
    {
    }

    public interface IKeyTest2
    {
        EnumKeyTestType TestType { get; set; }

        IKeyItems CreateKeyItems();

        void Start();

        void Stop();

        IKeyItems GetResults(IKeyItems keyItems);
    }

    public enum EnumSwitchTestType
    {
        Oem30Nos = 0,
        Oem40Sos = 1,
    }

    public interface ISwitchTest
    {
        EnumSwitchTestType TestType { get; set; }

        int ReadValues(int mask, out int supportedSwitches);
    }

    public partial interface IKeyboardTest
    {
        IKeyTest2 KeyTest { get; }

        ISwitchTest SwitchTest { get; }
    }

    public interface KeyboardTest : IKeyboardTest
    {
    }

    internal sealed class KeyItem : IKeyItem
    {
        public int Code { get; set; }

        public string Name { get; set; }

        public int Status { get; set; }
    }

    internal sealed class KeyItems : IKeyItems
    {
        public KeyItem[] Items = new KeyItem[0];

        public IEnumerator GetEnumerator()
        {
            return this.Items.GetEnumerator();
        }
    }

    internal sealed partial class KeyboardTestClass : KeyboardTest, IKeyTest2, ISwitchTest
    {
        private readonly PapiPhone phone;
        private bool started;

        public KeyboardTestClass(PapiPhone phone)
        {
            this.phone = phone;
        }

        public IKeyTest2 KeyTest
        {
            get { return this; }
        }

        public EnumKeyTestType TestType { get; set; }

        public ISwitchTest SwitchTest
        {
            get { return this; }
        }

        EnumSwitchTestType ISwitchTest.TestType { get; set; }

        /// <summary>The closed switches (papi.switches.state) within the mask; the switches the phone has (papi.switches.supported) go out.</summary>
        public int ReadValues(int mask, out int supportedSwitches)
        {
            supportedSwitches = this.ReadBits("papi.switches.supported") & mask;
            return this.ReadBits("papi.switches.state") & mask;
        }

        public IKeyItems CreateKeyItems()
        {
            return new KeyItems();
        }

        public void Start()
        {
            if (this.started)
            {
                throw new COMException("The key test is already running.", unchecked((int)0x80004005));
            }

            this.phone.Read("papi.keys");
            this.started = true;
        }

        public void Stop()
        {
            this.started = false;
        }

        private int ReadBits(string key)
        {
            var value = this.phone.Read(key);
            return string.IsNullOrEmpty(value) ? 0 : int.Parse(value.Trim(), CultureInfo.InvariantCulture);
        }

        /// <summary>The keys of the phone as papi.keys gives them.</summary>
        public IKeyItems GetResults(IKeyItems keyItems)
        {
            var items = (KeyItems)keyItems;
            items.Items = (this.phone.Read("papi.keys") ?? string.Empty)
                .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(entry => entry.Split(':'))
                .Select(parts => new KeyItem
                {
                    Code = int.Parse(parts[0].Trim(), CultureInfo.InvariantCulture),
                    Name = parts.Length > 1 ? parts[1].Trim() : null,
                    Status = parts.Length > 2 ? int.Parse(parts[2].Trim(), CultureInfo.InvariantCulture) : 0,
                })
                .ToArray();
            return items;
        }
    }
}
