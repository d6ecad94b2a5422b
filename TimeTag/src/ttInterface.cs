/*
 * Exposes a native time-tagger driver to .NET through P/Invoke, so callers see methods and
 * exceptions rather than raw return codes. Each TTInterface method calls one driver function and
 * routes its integer result through Check, which turns a negative value into a TTException
 * carrying the driver's last error text and passes any other value back unchanged. The class keeps
 * no state of its own; whether a device is open is held by the driver and read back through
 * IsOpen.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace TimeTag
{
    /// <summary>
    /// Receives status messages as plain text.
    /// </summary>
    public interface IStatusPrinter
    {
        void PrintStatus(string text);
    }

    /// <summary>
    /// Derives from ApplicationException, so handlers catching that base also catch this.
    /// </summary>
    public class TTException : System.ApplicationException
    {
        public TTException(string text)
            : base(text)
        {
        }
    }

    /// <summary>
    /// .NET interface to the time tagger's native driver; a failure the driver reports is thrown
    /// as TTException with the driver's message.
    /// </summary>
    public class TTInterface
    {
        /// <summary>
        /// DllImport resolves this name through the platform's library search, e.g. timetag.dll on
        /// Windows.
        /// </summary>
        private const string Driver = "timetag";
        /// <summary>
        /// Length of each buffer ReadTags allocates, and so the most tags one call can return.
        /// </summary>
        private const int MaxTags = 65536;

        [DllImport(Driver)] private static extern IntPtr tt_last_error();
        [DllImport(Driver)] private static extern int tt_open(int id);
        [DllImport(Driver)] private static extern int tt_is_open();
        [DllImport(Driver)] private static extern int tt_close();
        [DllImport(Driver)] private static extern int tt_inputs();
        [DllImport(Driver)] private static extern int tt_set_threshold(int input, double volts);
        [DllImport(Driver)] private static extern int tt_fpga_version();
        /// <summary>
        /// The out parameter is marshalled as a pointer that the driver writes the tick length
        /// through.
        /// </summary>
        [DllImport(Driver)] private static extern int tt_resolution(out double seconds);
        [DllImport(Driver)] private static extern int tt_error_flags();
        [DllImport(Driver)] private static extern IntPtr tt_error_text(int flags);
        [DllImport(Driver)] private static extern int tt_use_10mhz(int on);
        [DllImport(Driver)] private static extern int tt_calibrate();
        [DllImport(Driver)] private static extern int tt_start();
        [DllImport(Driver)] private static extern int tt_stop();
        /// <summary>
        /// Arrays are passed as pointers to their first elements; max tells the driver how many
        /// entries it may fill.
        /// </summary>
        [DllImport(Driver)] private static extern int tt_read_tags(byte[] channels, Int64[] ticks, int max);

        /// <summary>
        /// For example, tt_inputs returning 16 yields 16, while -1 throws with the text from
        /// tt_last_error.
        /// </summary>
        private static int Check(int result)
        {
            if (result < 0)
                throw new TTException(Marshal.PtrToStringAnsi(tt_last_error()));
            return result;
        }

        public void OpenPCIe(int id)
        {
            Check(tt_open(id));
        }

        public bool IsOpen()
        {
            // This bypasses Check, so any nonzero result, including a negative one, reads as open.
            return tt_is_open() != 0;
        }

        public void Close()
        {
            Check(tt_close());
        }

        public int GetNoInputs()
        {
            return Check(tt_inputs());
        }

        public void SetInputThreshold(int input, double volts)
        {
            Check(tt_set_threshold(input, volts));
        }

        /// <summary>
        /// The raw version number: 123 stands for 1.23.
        /// </summary>
        public int GetFpgaVersion()
        {
            return Check(tt_fpga_version());
        }

        /// <summary>
        /// Seconds a tick.
        /// </summary>
        public double GetResolution()
        {
            double seconds;
            Check(tt_resolution(out seconds));
            return seconds;
        }

        public int ReadErrorFlags()
        {
            return Check(tt_error_flags());
        }

        public string GetErrorText(int flags)
        {
            // This bypasses Check; the returned pointer is read directly as ANSI text.
            return Marshal.PtrToStringAnsi(tt_error_text(flags));
        }

        public void Use10MHz(bool use)
        {
            // The driver takes the switch as an int, 1 for on and 0 for off.
            Check(tt_use_10mhz(use ? 1 : 0));
        }

        public void Calibrate()
        {
            Check(tt_calibrate());
        }

        public void StartTimetags()
        {
            Check(tt_start());
        }

        public void StopTimetags()
        {
            Check(tt_stop());
        }

        /// <summary>
        /// Returns how many tags were read; timestamps are in ticks.
        /// </summary>
        public int ReadTags(out byte[] channels, out Int64[] timestamps)
        {
            // Fresh arrays are allocated on every call, and only the first entries, up to the
            // returned count, hold tags.
            channels = new byte[MaxTags];
            timestamps = new Int64[MaxTags];
            return Check(tt_read_tags(channels, timestamps, MaxTags));
        }
    }
}
