using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace UpperMonitor.Tests
{
    [Collection("App")]
    public class MainFormTests
    {
        /// <summary>
        /// Each line gives a currency, two flags and denomination x quantity pairs: CNY is 100x3,
        /// 50x2, 0.5x4 (9 pieces, 402) and USD is 20x5 (5 pieces, 100).
        /// </summary>
        public const string TwoCurrencies = "currency CNY ON MIX 100x3 50x2 0.5x4\ncurrency USD OFF MIX 20x5\n";
        private readonly AppFixture app;

        public MainFormTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public void WindowOpensWithElevenRowsTotalRowAndBaudRates()
        {
            Assert.Equal("Currency List", app.Ui(() => app.Form.Text));
            DataGridView grid = app.Find<DataGridView>("dgvCountList");
            // Row 11 is the twelfth row, the Total row under the eleven count rows.
            Assert.Equal(12, app.Ui(() => grid.Rows.Count));
            Assert.Equal("Total:", app.Ui(() => grid.Rows[11].Cells[0].Value));
            ComboBox baud = app.Find<ComboBox>("cboBaudRate");
            Assert.Equal(new[] { "115200", "9600" }, app.Ui(() => baud.Items.Cast<string>().ToArray()));
        }

        [Fact]
        public void ClickOnPortListsTheSerialPorts()
        {
            using (new Counter("", "/dev/ttyUSB9"))
            {
                app.Click("cboPort");
                ComboBox port = app.Find<ComboBox>("cboPort");
                Assert.True(AppFixture.WaitFor(() => app.Ui(() => port.Items.Contains("/dev/ttyUSB9"))));
            }
        }

        [Fact]
        public void OpenWithNoPortOrBaudChosenShowsFailureAndStaysClosed()
        {
            // Leaves no port in the list and no baud rate chosen, so opening must fail.
            app.Ui(() =>
            {
                app.Find<ComboBox>("cboPort").Items.Clear();
                app.Find<ComboBox>("cboBaudRate").SelectedIndex = -1;
            });
            app.Click("btnPortSwitch");
            Assert.StartsWith("Failed to open the serial port", app.TakeMessageBox());
            Assert.False(app.Form.serialPort.IsOpen);
            // The button still reads Open because the port stayed closed.
            Assert.Equal("Open", app.Ui(() => app.Find<Button>("btnPortSwitch").Text));
        }

        [Fact]
        public void NextCyclesThroughTheCurrenciesAndWraps()
        {
            // After a count the first currency, CNY, is shown; each query click moves to the next
            // one, and from the last, USD, back to the first.
            app.Count(TwoCurrencies);
            DataGridView grid = app.Find<DataGridView>("dgvCountList");
            Assert.True(AppFixture.WaitFor(() => "Currency:CNY; ADD:ON; MIX" == app.Ui(() => app.Find<TextBox>("txtBxCurrency").Text)));
            app.Click("btnQuery");
            // USD's only denomination is 20 and CNY's first is 100, so the top-left cell tells
            // which currency is shown; the grid holds doubles, hence 20.0.Equals.
            Assert.True(AppFixture.WaitFor(() => 20.0.Equals(app.Ui(() => grid.Rows[0].Cells[0].Value))));
            app.Click("btnQuery");
            Assert.True(AppFixture.WaitFor(() => 100.0.Equals(app.Ui(() => grid.Rows[0].Cells[0].Value))));
        }

        [Fact]
        public void ClearEmptiesTheListsTheGridAndTheSNBox()
        {
            app.Count(TwoCurrencies + "sn 100 AB12345678\n");
            Assert.True(AppFixture.WaitFor(() => app.Ui(() => app.Find<TextBox>("tbxSN").Text).Contains("AB12345678")));
            app.Click("btnClear");
            DataGridView grid = app.Find<DataGridView>("dgvCountList");
            Assert.True(AppFixture.WaitFor(() => "" == app.Ui(() => app.Find<TextBox>("tbxSN").Text)));
            // Clearing empties the shared currency list as well as the views; the grid keeps its
            // rows, blank, with the Total label.
            Assert.Empty(MultiCurrencyList.SubCurrencyList);
            Assert.Equal("", app.Ui(() => grid.Rows[0].Cells[0].Value));
            Assert.Equal("Total:", app.Ui(() => grid.Rows[11].Cells[0].Value));
        }

        [DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(string name);

        [DllImport("libX11.so.6")]
        private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);

        [DllImport("libX11.so.6")]
        private static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, ref XClientMessageEvent message);

        [DllImport("libX11.so.6")]
        private static extern int XCloseDisplay(IntPtr display);

        /// <summary>
        /// Mirrors Xlib's XClientMessageEvent up to its first data item; Size pads the struct so
        /// XSendEvent can copy a whole event from it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 192)]
        private struct XClientMessageEvent
        {
            public int type;
            public IntPtr serial;
            public bool send_event;
            public IntPtr display;
            public IntPtr window;
            public IntPtr message_type;
            public int format;
            public IntPtr data0;
        }

        /// <summary>
        /// xdotool prints one window id per line for each window titled Currency List, which is the
        /// main window's caption.
        /// </summary>
        private static string[] Windows()
        {
            return AppFixture.Run("xdotool", "search --name \"Currency List\"").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Runs the program as its own process and closes its window as a window manager does.
        /// </summary>
        [Fact]
        public void ClosingTheWindowEndsTheProcess()
        {
            // Windows already open, such as the fixture's, are set aside so that the new process's
            // window can be found.
            string[] before = Windows();
            Process program = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppFixture.Bin, "UpperMonitor.exe") + "\"") { UseShellExecute = false });
            string window = null;
            Assert.True(AppFixture.WaitFor(() => (window = Windows().Except(before).FirstOrDefault()) != null, 30000), "no window");

            // Sends WM_DELETE_WINDOW inside a WM_PROTOCOLS client message with 32-bit data
            // straight to the window, the way a window manager asks a window to close.
            IntPtr display = XOpenDisplay(null);
            XClientMessageEvent message = new XClientMessageEvent();
            message.type = 33;
            message.display = display;
            message.window = (IntPtr)long.Parse(window);
            message.message_type = XInternAtom(display, "WM_PROTOCOLS", false);
            message.format = 32;
            message.data0 = XInternAtom(display, "WM_DELETE_WINDOW", false);
            XSendEvent(display, message.window, false, IntPtr.Zero, ref message);
            XCloseDisplay(display);

            // Closing the window must end the process cleanly, with exit code 0.
            Assert.True(program.WaitForExit(15000), "the process did not end");
            Assert.Equal(0, program.ExitCode);
        }
    }
}
