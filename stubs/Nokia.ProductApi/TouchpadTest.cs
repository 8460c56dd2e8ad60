/*
 * Stand-in for the touchpad test of the Product API (PAPI) of the Papi phones: while the test runs,
 * each read of its results takes the next touch off the phone's queue of touches (papi.touchpad.touches:
 * entries x,y,Down or x,y,Up separated by ';', raw touch panel coordinates); the last touch stays as the
 * pen's state. The calibration data that the test writes is kept in the phone's state
 * (papi.touchpad.calibration: x1,y1;x2,y2;x3,y3; empty after a reset). Only the members that the code calls.
 */
namespace Nokia.ProductApi.KeyboardTest
{
    using System;
    using System.Collections;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.InteropServices;

    public enum EnumTouchpadTestType
    {
        ETouchpadTestTypeNormal = 0,
        ETouchpadTestTypeSOS = 1,
    }

    public enum EnumTouchpadTestPenState
    {
        EnumTouchpadTestPenStateDown = 0,
        ETouchpadTestPenState_Falling = 1,
    }

    public interface ITouchpadItem
    {
        int CoordinateX { get; }

        int CoordinateY { get; }

        EnumTouchpadTestPenState PenState { get; }
    }

    public interface ITouchpadItems : IEnumerable
    {
    }

    public interface ITouchpadCalibrationData
    {
        int XCoordinate1 { get; set; }

        int YCoordinate1 { get; set; }

        int XCoordinate2 { get; set; }

        int YCoordinate2 { get; set; }

        int XCoordinate3 { get; set; }

        int YCoordinate3 { get; set; }
    }

    public interface TouchpadCalibrationData : ITouchpadCalibrationData
    {
    }

    public interface ITouchpadTest2
    {
        EnumTouchpadTestType TestType { get; set; }

        void Start();

        void Stop();

        ITouchpadItems GetResults();

        TouchpadCalibrationData CreateCalibrationData();

        void ResetCalibrationData();

        void WriteCalibrationData(TouchpadCalibrationData calibrationData);
    }

    public partial interface IKeyboardTest
    {
        ITouchpadTest2 TouchpadTest { get; }
    }

    internal sealed partial class KeyboardTestClass
    {
        private TouchpadTestClass touchpadTest;

        public ITouchpadTest2 TouchpadTest
        {
            get { return this.touchpadTest ?? (this.touchpadTest = new TouchpadTestClass(this.phone)); }
        }
    }

    internal sealed class TouchpadTestClass : ITouchpadTest2
    {
        private const string TouchesKey = "papi.touchpad.touches";
        private const string CalibrationKey = "papi.touchpad.calibration";

        private readonly PapiPhone phone;
        private bool started;

        public TouchpadTestClass(PapiPhone phone)
        {
            this.phone = phone;
        }

        public EnumTouchpadTestType TestType { get; set; }

        public void Start()
        {
            if (this.started)
            {
                throw new COMException("The touchpad test is already running.", unchecked((int)0x80004005));
            }

            this.phone.Read(TouchesKey);
            this.started = true;
        }

        public void Stop()
        {
            this.started = false;
        }

        /// <summary>The next touch of the queue (none while the queue is empty); the last one stays queued.</summary>
        public ITouchpadItems GetResults()
        {
            if (!this.started)
            {
                throw new COMException("The touchpad test is not running.", unchecked((int)0x80004005));
            }

            var touches = (this.phone.Read(TouchesKey) ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(touch => touch.Trim()).Where(touch => touch.Length > 0).ToArray();
            var items = new TouchpadItems();
            if (touches.Length > 0)
            {
                var parts = touches[0].Split(',');
                items.Items = new[]
                {
                    new TouchpadItem
                    {
                        CoordinateX = int.Parse(parts[0].Trim(), CultureInfo.InvariantCulture),
                        CoordinateY = int.Parse(parts[1].Trim(), CultureInfo.InvariantCulture),
                        PenState = string.Equals(parts[2].Trim(), "Up", StringComparison.OrdinalIgnoreCase)
                            ? EnumTouchpadTestPenState.ETouchpadTestPenState_Falling : EnumTouchpadTestPenState.EnumTouchpadTestPenStateDown,
                    },
                };
                if (touches.Length > 1)
                {
                    this.phone.Write(TouchesKey, string.Join("; ", touches.Skip(1)));
                }
            }

            return items;
        }

        public TouchpadCalibrationData CreateCalibrationData()
        {
            return new TouchpadCalibrationDataClass();
        }

        public void ResetCalibrationData()
        {
            this.phone.Write(CalibrationKey, string.Empty);
        }

        public void WriteCalibrationData(TouchpadCalibrationData calibrationData)
        {
            this.phone.Write(CalibrationKey, string.Format(
                CultureInfo.InvariantCulture,
                "{0},{1};{2},{3};{4},{5}",
                calibrationData.XCoordinate1,
                calibrationData.YCoordinate1,
                calibrationData.XCoordinate2,
                calibrationData.YCoordinate2,
                calibrationData.XCoordinate3,
                calibrationData.YCoordinate3));
        }

        private sealed class TouchpadItem : ITouchpadItem
        {
            public int CoordinateX { get; set; }

            public int CoordinateY { get; set; }

            public EnumTouchpadTestPenState PenState { get; set; }
        }

        private sealed class TouchpadItems : ITouchpadItems
        {
            public TouchpadItem[] Items = new TouchpadItem[0];

            public IEnumerator GetEnumerator()
            {
                return this.Items.GetEnumerator();
            }
        }

        private sealed class TouchpadCalibrationDataClass : TouchpadCalibrationData
        {
            public int XCoordinate1 { get; set; }

            public int YCoordinate1 { get; set; }

            public int XCoordinate2 { get; set; }

            public int YCoordinate2 { get; set; }

            public int XCoordinate3 { get; set; }

            public int YCoordinate3 { get; set; }
        }
    }
}
