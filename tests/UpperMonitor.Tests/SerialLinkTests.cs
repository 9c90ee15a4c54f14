using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace UpperMonitor.Tests
{
    [Collection("App")]
    public class SerialLinkTests
    {
        private const string SerialNumbers = "sn 100 AB12345678\nsn 50 CD00000001\n";
        private readonly AppFixture app;

        public SerialLinkTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// Reads a text box's text on the UI thread.
        /// </summary>
        private string Text(string name)
        {
            return app.Ui(() => app.Find<TextBox>(name).Text);
        }

        /// <summary>
        /// Reads a log file through another process: Mono lets no other reader into a file that
        /// this process writes.
        /// </summary>
        private static string ReadLog(string kind)
        {
            // Log files sit under Log beside the program, named by the day followed by a kind such
            // as _CMD.txt or _LOG.txt.
            return AppFixture.Run("cat", Path.Combine(Application.StartupPath, "Log", DateTime.Now.ToString("yyyyMMdd") + kind));
        }

        [Fact]
        public void OpeningThePortRequestsTheCurrencyListAndShowsIt()
        {
            app.Count(MainFormTests.TwoCurrencies);
            DataGridView grid = app.Find<DataGridView>("dgvCountList");
            Assert.True(AppFixture.WaitFor(() => "Currency:CNY; ADD:ON; MIX" == Text("txtBxCurrency")));
            Assert.Equal("Success", Text("txtBxStateMsg"));
            // Takes the first three cells of rows 0, 1 and 2 and of the Total row 11, all in one
            // UI call.
            object[][] rows = app.Ui(() => new[] { 0, 1, 2, 11 }.Select(r => Enumerable.Range(0, 3).Select(c => grid.Rows[r].Cells[c].Value).ToArray()).ToArray());
            // Denominations and amounts are doubles and counts are unsigned integers, hence 100.0
            // and 3u; 100 x 3 = 300.
            Assert.Equal(new object[] { 100.0, 3u, 300.0 }, rows[0]);
            Assert.Equal(new object[] { 50.0, 2u, 100.0 }, rows[1]);
            Assert.Equal(new object[] { 0.5, 4u, 2.0 }, rows[2]);
            // Totals: 3+2+4 = 9 pieces and 300+100+2 = 402.
            Assert.Equal(new object[] { "Total:", 9u, 402.0 }, rows[3]);
            // The count's time is kept in Time.tim, which must not be empty and must match
            // TimeTbx.
            Assert.NotEqual("", Time.tim);
            Assert.Equal(Time.tim, Text("TimeTbx"));
        }

        /// <summary>
        /// A refusal must read Fail with no minimum wait; silence must read Time Out no sooner than
        /// 2000 ms after the count began. Count skips waiting for a save whenever the batch holds
        /// "answer".
        /// </summary>
        [Theory]
        [InlineData("answer refuse\n", "Fail", 0)]
        [InlineData("answer silent\n", "Time Out", 2000)]
        public void RefusalReadsFailAndSilenceReadsTimeOut(string batch, string status, int atLeast)
        {
            DateTime start = DateTime.Now;
            app.Count(batch);
            Assert.True(AppFixture.WaitFor(() => status == Text("txtBxStateMsg")));
            Assert.True((DateTime.Now - start).TotalMilliseconds >= atLeast);
        }

        [Fact]
        public void SerialNumbersSentAreListedInTheSNBox()
        {
            app.Count(MainFormTests.TwoCurrencies + SerialNumbers);
            // The SN box has a header line, then number, denomination and serial per line, split
            // by tabs, each line ending in CR LF.
            Assert.True(AppFixture.WaitFor(() => "NO. \tDeno \tSN\r\n1\t100\tAB12345678\r\n2\t50\tCD00000001\r\n" == Text("tbxSN")));
        }

        [Fact]
        public void RangeSummaryIsShownAndSavedAsCsv()
        {
            // Range CSV files go to Data/Range/<day> beside the program, not into the day's count
            // folder.
            string folder = Path.Combine(Application.StartupPath, "Data", "Range", DateTime.Now.ToString("yyyyMMdd"));
            string[] before = AppFixture.Files(folder);
            // The range line gives start, end and currency, and each day line gives a date, a
            // count and a value; the CSV repeats these after a Date,Count,Value header.
            app.Count(MainFormTests.TwoCurrencies + "range 2026-12-01 2026-12-02 EUR\nday 2026-12-01 12 1200\nday 2026-12-02 5 250\n");
            Assert.True(AppFixture.WaitFor(() => Text("tbxSN").StartsWith("Start:2026-12-01\r\nEnd:  2026-12-02\r\nCurrency:EUR\r\n")));
            Assert.Contains("2026-12-02\t5\t250\r\n", Text("tbxSN"));
            string csv = Directory.GetFiles(folder).Except(before).Single();
            Assert.Equal(new[] { "Start,2026-12-01", "End,2026-12-02", "Currency,EUR", "Date,Count,Value", "2026-12-01,12,1200", "2026-12-02,5,250" }, File.ReadAllLines(csv));
        }

        [Fact]
        public void CommandLogHoldsTheFramesSentAndReceived()
        {
            app.Count(MainFormTests.TwoCurrencies);
            // Waits for the received frame, after which the request sent before it must be in the
            // log too; its checksums are 02+09+01 = 0C and 02+09+04 = 0F.
            Assert.True(AppFixture.WaitFor(() => ReadLog("_CMD.txt").Contains("Recv<< AA 02 09 04 0F")));
            Assert.Contains("Send>> AA 02 09 01 0C", ReadLog("_CMD.txt"));
        }

        [Fact]
        public void StoppingTheLogWritesWhatIsStillQueued()
        {
            string line = "queued at " + DateTime.Now.Ticks;
            // Stop must write the queued line before it returns, because the log is read right
            // after; a new OperateLog is then put back for the tests that follow.
            GlobalObject.Log.AddCMDWithFormat(false, line);
            GlobalObject.Log.Stop();
            Assert.Contains(line, ReadLog("_CMD.txt"));
            GlobalObject.Log = new OperateLog();
        }

        [Fact]
        public void LogWhoseFilesCannotBeOpenedShowsNoBoxForEachLine()
        {
            OperateLog second = null;
            // The shared log already holds the day's files, so the second log's constructor shows
            // a box that blocks its thread; it is therefore built on another thread, which is
            // joined once the box is closed.
            Thread start = new Thread(() => second = new OperateLog());
            start.Start();
            app.TakeMessageBox();
            start.Join();
            second.AddWithFormat("not written");
            // Writing a line through that log must not open a box of its own; a box has one second
            // to appear.
            Assert.False(AppFixture.WaitFor(() => app.Ui(() => Application.OpenForms.Count) > 1, 1000), "a box for the line");
        }

        [Fact]
        public void NewCountWithFewerCurrenciesThanTheShownIndexShowsTheFirst()
        {
            app.Count(MainFormTests.TwoCurrencies);
            // One click moves the shown index to 1, USD; the next count has only EUR, so the
            // window must fall back to the first currency and not run past the list.
            app.Click("btnQuery");
            Assert.True(AppFixture.WaitFor(() => Text("txtBxCurrency").StartsWith("Currency:USD")));
            using (Counter counter = new Counter("currency EUR ON MIX 5x2\n"))
            {
                app.OpenPort(counter.Port);
                Assert.True(AppFixture.WaitFor(() => "Currency:EUR; ADD:ON; MIX" == Text("txtBxCurrency")));
                app.ClosePort();
            }
        }

        [Fact]
        public void OverLongCommandIsRefused()
        {
            // A 254-byte command must come back as SPWrBuffTooLong.
            Assert.Equal(SysErr.SPWrBuffTooLong, app.Form.serialPort.SendDataInAgreementFormat(new byte[254]));
        }

        [Fact]
        public void FrameSplitAcrossTwoReadsIsTaken()
        {
            using (Pty pty = new Pty(app.Form.serialPort))
            {
                // The 0B 01 frame, AA 02 0B 01 0E, goes ahead of the serial-number frame, as in
                // the checksum test below.
                pty.Write(Frame(0x0B, 0x01));
                byte[] sn = SerialNumberFrame("SPLIT1");
                // Only the first six bytes are sent; nothing may be taken in the next 200 ms,
                // until the rest arrives.
                pty.Write(sn.Take(6).ToArray());
                Thread.Sleep(200);
                Assert.Empty(SNList.Tab);
                pty.Write(sn.Skip(6).ToArray());
                Assert.True(AppFixture.WaitFor(() => SNList.Tab.Count == 1 && SNList.Tab[0].SN == "SPLIT1" && SNList.Tab[0].deno == 100));
            }
        }

        [Fact]
        public void FrameWithWrongChecksumIsDroppedAndTheNextTaken()
        {
            using (Pty pty = new Pty(app.Form.serialPort))
            {
                byte[] bad = SerialNumberFrame("BAD");
                // Raising the last byte puts the checksum off by one, so BAD must be dropped and
                // logged as SPDataErr, while GOOD, sent in the same write, is still taken.
                bad[bad.Length - 1]++;
                pty.Write(Frame(0x0B, 0x01).Concat(bad).Concat(SerialNumberFrame("GOOD")).ToArray());
                Assert.True(AppFixture.WaitFor(() => SNList.Tab.Count == 1 && SNList.Tab[0].SN == "GOOD"));
                Assert.True(AppFixture.WaitFor(() => ReadLog("_LOG.txt").Contains("SPDataErr")));
            }
        }

        private static byte[] SerialNumberFrame(string sn)
        {
            // The payload is 0B 02, then four fixed bytes, then the serial number in ASCII.
            return Frame(new byte[] { 0x0B, 0x02, 0, 0, 0x27, 0x10 }.Concat(Encoding.ASCII.GetBytes(sn)).ToArray());
        }

        private static byte[] Frame(params byte[] payload)
        {
            byte[] frame = new byte[payload.Length + 3];
            frame[0] = 0xAA;
            frame[1] = (byte)payload.Length;
            payload.CopyTo(frame, 2);
            // The checksum is the low byte of the sum of the length byte and the payload, without
            // 0xAA: Frame(0x0B, 0x01) gives AA 02 0B 01 0E, since 2+11+1 = 14.
            frame[frame.Length - 1] = (byte)frame.Skip(1).Take(payload.Length + 1).Sum(b => b);
            return frame;
        }

        /// <summary>
        /// A pseudo-terminal whose other end the program's port opens, for writing raw bytes to it.
        /// </summary>
        private sealed class Pty : IDisposable
        {
            [DllImport("libc")]
            private static extern int posix_openpt(int flags);

            [DllImport("libc")]
            private static extern int grantpt(int fd);

            [DllImport("libc")]
            private static extern int unlockpt(int fd);

            [DllImport("libc")]
            private static extern IntPtr ptsname(int fd);

            [DllImport("libc")]
            private static extern IntPtr write(int fd, byte[] buffer, IntPtr count);

            [DllImport("libc")]
            private static extern int close(int fd);

            private readonly int master;
            private readonly MySerialPort port;

            public Pty(MySerialPort port)
            {
                // Opens the master side for reading and writing; grantpt and unlockpt must run
                // before the port can open the slave named by ptsname at 9600 baud.
                master = posix_openpt(2 | 0x100);
                grantpt(master);
                unlockpt(master);
                this.port = port;
                port.Open(Marshal.PtrToStringAnsi(ptsname(master)), 9600);
            }

            public void Write(byte[] data)
            {
                // Bytes written to the master reach the program's port as if a device had sent
                // them.
                write(master, data, (IntPtr)data.Length);
            }

            public void Dispose()
            {
                port.Close();
                close(master);
            }
        }
    }
}
