/*
 * Tests the demo form by reaching its private fields, controls and timer handler through
 * reflection, then checking the text it writes into richTextBox1. Open writes a pulse file, puts
 * its path in TIMETAG_PULSES, builds and shows the form, and then clicks ButtonOpen. The
 * environment variable must be set before the click. Each test then drives the form by hand: it
 * sets checkboxes, calls Tick, and reads Text. Dispose closes whatever form the test left open.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TimeTag;
using Xunit;

namespace TimetagDemo.Tests
{
    /// <summary>
    /// Drives FormTimetagDemo as Main creates it, over the stand-in driver; each test writes the
    /// pulses that reach the device's inputs.
    /// </summary>
    public class FormTimetagDemoTests : IDisposable
    {
        private FormTimetagDemo form;

        /// <summary>
        /// Looks up a non-public instance field of the form by name. A wrong name makes GetField
        /// return null and fails with NullReferenceException, and a wrong T fails the cast.
        /// </summary>
        private T Field<T>(string name)
        {
            return (T)typeof(FormTimetagDemo).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private string Text
        {
            get { return Field<RichTextBox>("richTextBox1").Text; }
        }

        private void Tick()
        {
            // Passes a null sender and empty args, so the handler runs once just as a timer tick
            // would.
            typeof(FormTimetagDemo).GetMethod("timer1_Tick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { null, EventArgs.Empty });
        }

        private void ShowForm()
        {
            form = new FormTimetagDemo();
            form.Show();
            // The tests tick the timer themselves.
            Field<Timer>("timer1").Enabled = false;
        }

        private void Open(string pulses)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, pulses);
            // The variable is process-wide, so it stays set for any later test in the same process
            // until something clears it.
            Environment.SetEnvironmentVariable("TIMETAG_PULSES", file);
            ShowForm();
            Field<Button>("ButtonOpen").PerformClick();
        }

        public void Dispose()
        {
            if (form != null && !form.IsDisposed)
                form.Close();
        }

        [Fact]
        public void StartsWithOnlyOpenEnabled()
        {
            ShowForm();
            foreach (Control control in form.Controls)
                Assert.Equal(control.Name == "ButtonOpen", control.Enabled);
        }

        [Fact]
        public void OpenShowsStatusAndEnablesControls()
        {
            Open("1 1000 1.5\n");
            Assert.Contains("FPGA Version:\t" + 2.04 + "\n", Text);
            Assert.Contains("Resolution/ps:\t" + 5e-12 * 1e12 + "\n", Text);
            Assert.Contains("Errors:\t\tno errors\n", Text);
            foreach (Control control in form.Controls)
                Assert.Equal(control.Name != "ButtonOpen", control.Enabled);
        }

        [Fact]
        public void OpenWithoutDeviceThrows()
        {
            // Clearing the variable leaves OpenPCIe with no pulse source, so it throws.
            Environment.SetEnvironmentVariable("TIMETAG_PULSES", null);
            TTException error = Assert.Throws<TTException>(() => new TTInterface().OpenPCIe(1));
            Assert.Equal("no device connected", error.Message);
        }

        [Fact]
        public void ReadTagsListsTagsReachingOneVoltUntilStopped()
        {
            // Only the tags at or above 1.0 V are listed: 1000, 3000, 8000 and 9000. The 0.9 V
            // pulse is skipped. Each listed line gives the gap from the previous kept tag, so the
            // first tag has none: 3000−1000=2000, 8000−3000=5000 and 9000−8000=1000. Each gap is
            // scaled by the resolution to nanoseconds.
            Open("1 1000 1.5\n2 2000 0.9\n2 3000 1.0\n3 8000 2.0\n1 9000 1.2\n");
            CheckBox readTags = Field<CheckBox>("checkBoxReadTags");
            readTags.Checked = true;
            Tick();
            double resolution = Field<TTInterface>("ttInterface").GetResolution();
            Assert.EndsWith("Errors:\t\tno errors\n\n"
                + "Channel: 2  TimeDiff [ns]: " + 2000 * resolution * 1e9 + "\n"
                + "Channel: 3  TimeDiff [ns]: " + 5000 * resolution * 1e9 + "\n"
                + "Channel: 1  TimeDiff [ns]: " + 1000 * resolution * 1e9 + "\n", Text);

            readTags.Checked = false;
            byte[] channels;
            Int64[] timestamps;
            // After unchecking, the device must yield zero tags, which shows that reading was
            // stopped.
            Assert.Equal(0, Field<TTInterface>("ttInterface").ReadTags(out channels, out timestamps));
        }

        [Fact]
        public void ReadTagsSaysNoTagsBelowOneVolt()
        {
            // Even 0.99 V is below the threshold, so no tag is listed.
            Open("1 1000 0.99\n2 2000 0.5\n");
            Field<CheckBox>("checkBoxReadTags").Checked = true;
            Tick();
            Assert.EndsWith("No Tags\n", Text);
        }

        [Fact]
        public void Use10MHzShowsMissingReferenceUntilUnchecked()
        {
            Open("");
            CheckBox use10MHz = Field<CheckBox>("checkBoxUse10MHz");
            use10MHz.Checked = true;
            Tick();
            Assert.Contains("Errors:\t\tno 10 MHz reference\n", Text);
            use10MHz.Checked = false;
            Tick();
            Assert.Contains("Errors:\t\tno errors\n", Text);
        }

        [Fact]
        public void CalibrateStopsReadTagsAndReports()
        {
            Open("1 1000 1.5\n");
            CheckBox readTags = Field<CheckBox>("checkBoxReadTags");
            readTags.Checked = true;
            Field<Button>("buttonCalibrate").PerformClick();
            Assert.False(readTags.Checked);
            // Equal rather than Contains, so calibrating replaces all earlier text in the box.
            Assert.Equal("Calibration running\nCalibration completed", Text);
        }

        [Fact]
        public void ClosingTheWindowClosesTheDevice()
        {
            Open("");
            TTInterface device = Field<TTInterface>("ttInterface");
            form.Close();
            Assert.False(device.IsOpen());
        }
    }
}
