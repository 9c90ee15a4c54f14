/*
 * MySerialPort is the serial link to the counter. Every frame, both ways, is
 *     AA LEN CMD SUB DATA... SUM
 * AA starts it, LEN counts the bytes from CMD to the end of DATA, and SUM is the low byte of the
 * sum of LEN and those bytes. Numbers are 4 bytes, high byte first; a denomination is sent in
 * hundredths (0.5 as 50); texts are ASCII and dates yyyy-MM-dd.
 *   PC to counter   09 01                                 ask for the currency list
 *   counter to PC   09 02 time                            head of a count, with its time
 *                   09 03 code(3) add(1) n mode(n) (deno count)...   one currency
 *                   09 04                                 tail of a count
 *                   09 FF                                 the request is refused
 *                   0B 01                                 start of the serial numbers
 *                   0B 02 deno SN                         one serial number
 *                   0C 01 start end code                  head of a date-range summary
 *                   0C 02 date count value                one day of it
 *                   0C 03                                 tail of the summary
 * The counter sends a count's frames unasked too, after each new count. The serial numbers have
 * no end frame, so a count is saved once its frames have stopped for SaveDelay ms.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;

namespace UpperMonitor
{
    public class MySerialPort : SerialPort
    {
        private const byte FrameStart = 0xAA;
        private const int WrBuffLen = 256;
        private const int SaveDelay = 500;

        private readonly MainForm form;
        private readonly List<byte> rdBuff = new List<byte>();

        public MySerialPort(MainForm form)
        {
            this.form = form;
        }

        public void Open(string portName, int baudRate)
        {
            PortName = portName;
            BaudRate = baudRate;
            Open();
        }

        /// <summary>
        /// Wraps a command (command byte, sub-code, data) in a frame and writes it; a frame longer
        /// than the write buffer is refused.
        /// </summary>
        public SysErr SendDataInAgreementFormat(byte[] cmdArr)
        {
            if (cmdArr.Length + 3 > WrBuffLen)
            {
                GlobalObject.Log.AddWithFormat("SPWrBuffTooLong: a command of " + cmdArr.Length + " bytes was not sent");
                return SysErr.SPWrBuffTooLong;
            }
            byte[] frame = new byte[cmdArr.Length + 3];
            frame[0] = FrameStart;
            frame[1] = (byte)cmdArr.Length;
            cmdArr.CopyTo(frame, 2);
            frame[frame.Length - 1] = CheckSum(frame);
            Write(frame, 0, frame.Length);
            GlobalObject.Log.AddCMDWithFormat(false, form.byteToString(frame));
            return SysErr.NoErr;
        }

        /// <summary>
        /// Takes what has arrived, hands on each whole frame and keeps a partial one for the next
        /// pass; then saves a finished count once its frames have stopped.
        /// </summary>
        public SysErr SPBuffProcess()
        {
            SysErr err = SysErr.NoErr;
            if (IsOpen)
            {
                try
                {
                    // Read waits for a byte when none has come, so it runs only once some has.
                    int len = BytesToRead;
                    if (len > 0)
                    {
                        byte[] data = new byte[len];
                        len = Read(data, 0, len);
                        for (int i = 0; i < len; i++)
                        {
                            rdBuff.Add(data[i]);
                        }
                    }
                }
                catch (Exception ex)
                {
                    GlobalObject.Log.AddWithFormat("SPRdErr: " + ex.Message);
                    return SysErr.SPRdErr;
                }
            }
            while (rdBuff.Count > 1)
            {
                // A frame holds at least CMD and SUB; anything else is no frame start.
                if (rdBuff[0] != FrameStart || rdBuff[1] < 2)
                {
                    rdBuff.RemoveAt(0);
                    continue;
                }
                int frameLen = rdBuff[1] + 3;
                if (rdBuff.Count < frameLen)
                {
                    break;
                }
                byte[] frame = rdBuff.GetRange(0, frameLen).ToArray();
                rdBuff.RemoveRange(0, frameLen);
                GlobalObject.Log.AddCMDWithFormat(true, form.byteToString(frame));
                if (frame[frameLen - 1] != CheckSum(frame))
                {
                    GlobalObject.Log.AddWithFormat("SPDataErr: checksum wrong in" + form.byteToString(frame));
                    err = SysErr.SPDataErr;
                    continue;
                }
                FrameProcess(frame);
            }
            if (CommStateIndex.GetCurrencyTail == CommState.Succeed && !MultiCurrencyList.SavedMark && MultiCurrencyList.DelayCnt == 0)
            {
                SaveCount();
                MultiCurrencyList.SavedMark = true;
            }
            return err;
        }

        /// <summary>
        /// The low byte of the sum of a frame's bytes from LEN to the end of DATA.
        /// </summary>
        private static byte CheckSum(byte[] frame)
        {
            int sum = 0;
            for (int i = 1; i < frame.Length - 1; i++)
            {
                sum += frame[i];
            }
            return (byte)sum;
        }

        private static uint ToUInt32(byte[] frame, int index)
        {
            return (uint)(frame[index] << 24 | frame[index + 1] << 16 | frame[index + 2] << 8 | frame[index + 3]);
        }

        /// <summary>
        /// Reads one checked frame into the lists and states that MainForm shows.
        /// </summary>
        private void FrameProcess(byte[] frame)
        {
            int end = frame.Length - 1;
            switch (frame[2] << 8 | frame[3])
            {
                case 0x0902:
                    Time.tim = Encoding.ASCII.GetString(frame, 4, end - 4);
                    MultiCurrencyList.Clear();
                    CommStateIndex.GetCurrencyHead = CommState.Succeed;
                    CommStateIndex.GetCurrencyTail = CommState.NoState;
                    CommStateIndex.GetSNList = CommState.NoState;
                    break;
                case 0x0903:
                    CurrencyList list = new CurrencyList();
                    list.CurrencyCode = Encoding.ASCII.GetString(frame, 4, 3);
                    list.Add = frame[7] != 0;
                    list.Mode = Encoding.ASCII.GetString(frame, 9, frame[8]);
                    list.Time = Time.tim;
                    for (int i = 9 + frame[8]; i + 8 <= end; i += 8)
                    {
                        list.List.Add(new CurrencyCnt(ToUInt32(frame, i) / 100.0, ToUInt32(frame, i + 4)));
                    }
                    MultiCurrencyList.SubCurrencyList.Add(list);
                    CurrencyInfo.code = list.CurrencyCode;
                    break;
                case 0x0904:
                    CommStateIndex.GetCurrencyTail = CommState.Succeed;
                    MultiCurrencyList.SavedMark = false;
                    MultiCurrencyList.DelayCnt = SaveDelay;
                    CommStateIndex.GetCurrencyList = CommState.Succeed;
                    FormRefreshEnable.DgvCountList = true;
                    break;
                case 0x09FF:
                    CommStateIndex.GetCurrencyList = CommState.Failed;
                    break;
                case 0x0B01:
                    SNList.Clear();
                    SNDisplyaList.Clear();
                    CommStateIndex.GetSNListStart = CommState.Succeed;
                    MultiCurrencyList.DelayCnt = SaveDelay;
                    break;
                case 0x0B02:
                    SNInfo sn = new SNInfo();
                    sn.index = (UInt16)(SNList.Tab.Count + 1);
                    sn.deno = ToUInt32(frame, 4) / 100.0;
                    sn.SN = Encoding.ASCII.GetString(frame, 8, end - 8);
                    SNList.Tab.Add(sn);
                    SNDisplyaList.Tab.Add(sn);
                    CommStateIndex.GetSNList = CommState.Succeed;
                    MultiCurrencyList.DelayCnt = SaveDelay;
                    FormRefreshEnable.SNBox = true;
                    break;
                case 0x0C01:
                    RangeData.Clear();
                    RangeData.StartDate = Encoding.ASCII.GetString(frame, 4, 10);
                    RangeData.EndDate = Encoding.ASCII.GetString(frame, 14, 10);
                    CurrencyInfo.code = Encoding.ASCII.GetString(frame, 24, end - 24);
                    CommStateIndex.GetRangeDataHead = CommState.Succeed;
                    CommStateIndex.GetRangeDataTail = CommState.NoState;
                    break;
                case 0x0C02:
                    RangeDataInfo day = new RangeDataInfo();
                    day.time = Encoding.ASCII.GetString(frame, 4, 10);
                    day.totalCount = ToUInt32(frame, 14);
                    day.totalValue = ToUInt32(frame, 18);
                    RangeData.Data.Add(day);
                    break;
                case 0x0C03:
                    CommStateIndex.GetRangeDataTail = CommState.Succeed;
                    CommStateIndex.GetRangeData = CommState.Succeed;
                    FormRefreshEnable.RangeData = true;
                    break;
            }
        }

        /// <summary>
        /// Saves the finished count to a new workbook, with its serial numbers where they came,
        /// and, while the PDF box is ticked, to the PDF reports that Print prints.
        /// </summary>
        private void SaveCount()
        {
            bool withSN = CommStateIndex.GetSNList == CommState.Succeed;
            CountData.Save(false, (byte)(withSN ? 0x03 : 0x01));
            if (MainForm.IsNeedToSavePDF)
            {
                string detailName;
                CountData.SaveAsPDF(false, out MainForm.DetailListPdfName, out MainForm.SnListPdfName);
                if (withSN)
                {
                    CountData.SaveAsPDF(true, out detailName, out MainForm.SnListPdfName);
                }
            }
        }
    }
}
