using System.Linq;
using System.Windows.Forms;
using FuseLib;
using Nokia.CareSuite.PlugIns;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration;
using Nokia.CareSuite.Reporting.ActionReporting;
using Xunit;

namespace PapiPlugIns.Tests
{
    public class PapiAlsCalibrationTests
    {
        private const string Charlie = "<ProductConfiguration><LightControlConfiguration><AmbientLightSensor>true</AmbientLightSensor></LightControlConfiguration>"
            + "<AmbientLightSensorConfiguration><CharlieAmbientLightSensor><CharlieReferenceValue>300</CharlieReferenceValue>"
            + "<CalibrationCoefficients><Default>1.1</Default><Minimum>0.5</Minimum><Maximum>2</Maximum></CalibrationCoefficients>"
            + "<PullUpResistorCoefficients><Minimum>0.8</Minimum><Maximum>1.2</Maximum></PullUpResistorCoefficients>"
            + "</CharlieAmbientLightSensor></AmbientLightSensorConfiguration></ProductConfiguration>";

        private static readonly string[] CharliePhone =
        {
            "papi.productstate = Local", "papi.als.luminance = 250", "papi.als.adcount = 412",
            "papi.als.referencevalue = 280", "papi.als.calibrationcoefficientchannel0 = 8192", "papi.als.resistorcorrection = 100",
        };

        // Calibrating a Charlie sensor against the reference level stores the level in the phone,
        // and the read-back shows it as the start level with the phone's luminance.
        [Fact]
        public void CalibrationCalibratesTheSensorAgainstTheReferenceLevel()
        {
            using (var session = new PapiPhoneSession(CharliePhone))
            using (var form = new Form())
            using (var view = Show(session, form, Charlie))
            {
                Find<RadioButton>(view, "ambientLightSensorCalibrationRadioButton").Checked = true;
                Find<NumericUpDown>(view, "referenceLevelNumeric").Value = 320;
                Find<Button>(view, "calibrateButton").PerformClick();

                Assert.Equal("320", StandInPhone.Get("papi.als.referencevalue"));
                Assert.Equal(320m, Find<NumericUpDown>(view, "startLevelNumeric").Value);
                Assert.Equal(250m, Find<NumericUpDown>(view, "luminanceNumeric").Value);
                Assert.Equal(1m, Find<NumericUpDown>(view, "coefficientValueNumeric").Value);
            }
        }

        // A reference level above the sensor's range is refused with a warning; nothing is written.
        [Fact]
        public void ReferenceLevelOutOfRangeIsRefused()
        {
            using (var session = new PapiPhoneSession(CharliePhone))
            using (var form = new Form())
            using (var view = Show(session, form, Charlie))
            {
                Find<RadioButton>(view, "ambientLightSensorCalibrationRadioButton").Checked = true;
                Find<NumericUpDown>(view, "referenceLevelNumeric").Value = 40000;

                var warning = PapiPhoneSession.WarningShownBy(() => Find<Button>(view, "calibrateButton").PerformClick());

                Assert.Contains("The reference level must be between 0 and 32767.", warning);
                Assert.Equal("280", StandInPhone.Get("papi.als.referencevalue"));
            }
        }

        // The default coefficients of a two-channel sensor go to the phone in Q1.13, one write per
        // channel, and are read back.
        [Fact]
        public void DefaultCoefficientsOfBothChannelsAreWrittenInQNotation()
        {
            const string greymon = "<ProductConfiguration><LightControlConfiguration><AmbientLightSensor>true</AmbientLightSensor></LightControlConfiguration>"
                + "<AmbientLightSensorConfiguration><GreymonAmbientLightSensor><Channels>"
                + "<Channel><id>0</id><GreymonReferenceValue>200</GreymonReferenceValue><CalibrationCoefficients><Default>1.25</Default><Minimum>0.5</Minimum><Maximum>2</Maximum></CalibrationCoefficients></Channel>"
                + "<Channel><id>1</id><GreymonReferenceValue>150</GreymonReferenceValue><CalibrationCoefficients><Default>0.75</Default><Minimum>0.5</Minimum><Maximum>2</Maximum></CalibrationCoefficients></Channel>"
                + "</Channels></GreymonAmbientLightSensor></AmbientLightSensorConfiguration></ProductConfiguration>";
            using (var session = new PapiPhoneSession("papi.als.luminance = 90", "papi.als.referencevaluechannel0 = 10", "papi.als.referencevaluechannel1 = 20"))
            using (var form = new Form())
            using (var view = Show(session, form, greymon))
            {
                Find<RadioButton>(view, "defaultCalibrationRadioButton").Checked = true;
                Find<Button>(view, "calibrateButton").PerformClick();

                Assert.Equal("10240", StandInPhone.Get("papi.als.calibrationcoefficientchannel0"));
                Assert.Equal("6144", StandInPhone.Get("papi.als.calibrationcoefficientchannel1"));
                Assert.Equal(0.75m, Find<NumericUpDown>(view, "coefficientValueChannel1Numeric").Value);
            }
        }

        // The view tells why the calibration can't run: the phone is in normal mode, or the data
        // package says it has no sensor.
        [Fact]
        public void ViewTellsWhyTheCalibrationCannotRun()
        {
            using (var session = new PapiPhoneSession(CharliePhone.Concat(new[] { "papi.productstate = Normal" }).ToArray()))
            using (var form = new Form())
            using (var view = Show(session, form, Charlie))
            {
                Assert.Contains("Switch the phone to local or test mode", AllText(view));

                session.SelectDataPackage(Charlie.Replace(">true<", ">false<"));
                Assert.True(PapiPhoneSession.Until(() => AllText(view).Contains("The phone has no ambient light sensor.")));
                Assert.False(Find<Button>(view, "calibrateButton").Enabled);
            }
        }

        // A phone without a pull-up resistor refuses its calibration; the view warns.
        [Fact]
        public void PullUpResistorCalibrationOfAPhoneWithoutOneFails()
        {
            using (var session = new PapiPhoneSession(Enumerable.Where(CharliePhone, line => !line.Contains("resistorcorrection")).ToArray()))
            using (var form = new Form())
            using (var view = Show(session, form, Charlie))
            {
                var warning = PapiPhoneSession.WarningShownBy(() => Find<Button>(view, "calibrateButton").PerformClick());

                Assert.Contains("Calibrating the pull-up resistor failed.", warning);
            }
        }

        private static PapiAmbientLightSensorCalibrationView Show(PapiPhoneSession session, Form form, string productConfiguration)
        {
            session.SelectDataPackage(productConfiguration);
            var view = new PapiAmbientLightSensorCalibrationView(session.Papi, session.DataPackage, new ActionReporting(), session.ModeManager);
            form.Controls.Add(view);
            form.Show();
            ((IActivatable)view).Activate();
            Assert.True(PapiPhoneSession.Until(() => view.Controls.Find("calibrationTypeLabel", true).Any() || view.Controls.Find("defaultCalibrationRadioButton", true).Any()));
            return view;
        }

        private static T Find<T>(Control view, string name) where T : Control
        {
            return (T)view.Controls.Find(name, true).Single();
        }

        private static string AllText(Control control)
        {
            return control.Text + " " + string.Join(" ", control.Controls.Cast<Control>().Select(AllText));
        }
    }
}
