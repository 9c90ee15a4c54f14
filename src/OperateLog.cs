/*
 * Buffers log entries in two locked queues and writes them from a background thread to two daily
 * text files in a Log folder next to the executable. The constructor opens today's files and
 * starts the worker. If opening fails, no worker runs. Callers enqueue through Add, AddWithFormat
 * or AddCMDWithFormat. The worker drains both queues about every 10 ms and switches files when the
 * date changes. Stop raises a flag and waits until every remaining entry is written and the files
 * are closed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace UpperMonitor
{
    // 操作日志类
    public class OperateLog
    {
        private String path;                        // 日志文件路径  
        private String fileName;                    // 日志文件名
        private String cmdFileName;                 // 日志CMD文件名

        private FileStream fs;                     // 文本输出流
        private FileStream cmdFS;                  // 文本输出流
        private StreamWriter sw;                    // 文本流写    
        private StreamWriter cmdSW;                 // 文本流写
        private Queue<String> logQueue;            // 日志信息队列
        private Queue<String> cmdLogQueue;         // 日志CMD队列

        private Thread writeLogThread;             // 写日志操作独立线程
        /// <summary>
        /// Set only by Stop; the worker loop ends once this is true and both queues are empty.
        /// </summary>
        private Boolean writeLogThreadStopSig;     // 写日志线程停止信号

        private object queueRWLock;                // 日志信息队列读写锁
        private object cmdQueueRWLock;             // CMD日志信息队列读写锁
        public OperateLog()
        {
            logQueue = new Queue<string>();
            cmdLogQueue = new Queue<string>();
            queueRWLock = new object();
            cmdQueueRWLock = new object();
            this.Start();

        }

        /// <summary>
        /// Files are named by the yyyyMMdd date plus "_LOG.txt" or "_CMD.txt". Any exception shows
        /// a message box and returns false, so callers must check the result before writing.
        /// </summary>
        private Boolean CreateOrOpenFile()
        {
            try
            {
                string path = Application.StartupPath;
                // Adds a trailing backslash only when StartupPath lacks one, so "Log\\" is
                // appended as a subfolder.
                if (path.Substring(path.Length - 1, 1) != "\\")
                {
                    path += "\\";
                }
                path += "Log\\";

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }


                fileName = DateTime.Now.ToString("yyyyMMdd") + "_LOG.txt"; 
                cmdFileName = DateTime.Now.ToString("yyyyMMdd") + "_CMD.txt"; 

                fs = new FileStream(path + "\\" + fileName, FileMode.OpenOrCreate, FileAccess.Write);
                cmdFS = new FileStream(path + "\\" + cmdFileName, FileMode.OpenOrCreate, FileAccess.Write);

                sw = new StreamWriter(fs);
                cmdSW = new StreamWriter(cmdFS);

                // OpenOrCreate leaves the position at 0, so without this seek new lines would
                // overwrite the start of an existing file for the same day.
                sw.BaseStream.Seek(0, SeekOrigin.End);
                cmdSW.BaseStream.Seek(0, SeekOrigin.End);

                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Null checks let this run before the first successful open; each writer is flushed before
        /// its stream closes.
        /// </summary>
        private void Close()
        {
            if (sw != null)
            {
                sw.Flush();
                sw.Close();
            }
            if (fs != null)
            {
                fs.Close();
            }
            if (cmdSW != null)
            {
                cmdSW.Flush();
                cmdSW.Close();
            }
            if (cmdFS != null)
            {
                cmdFS.Close();
            }
        }

        /// <summary>
        /// Flushing after every line puts each entry on disk as soon as it is dequeued.
        /// </summary>
        private void Write(String str)
        {
            try
            {
                sw.WriteLine(str);
                sw.Flush();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        private void WriteCMD(String str)
        {
            try
            {
                cmdSW.WriteLine(str);
                cmdSW.Flush();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        // 写日志工作线程
        private void writeLogProgress()
        {
            // After Stop the loop keeps going until both queues are drained, so late entries are
            // not lost.
            while (writeLogThreadStopSig == false || logQueue.Count > 0 || cmdLogQueue.Count > 0)
            {
                String str;

                // Only the LOG file name is compared, but Close and CreateOrOpenFile reopen both
                // files with the new day's names. If reopening fails, the worker returns and
                // nothing more is written.
                if (fileName != DateTime.Now.ToString("yyyyMMdd") + "_LOG.txt")
                {
                    Close();
                    if (!CreateOrOpenFile())
                    {
                        return;
                    }
                }

                #region 写日志文本
                // Producers wait on this lock while the whole queue is written out.
                lock (queueRWLock)
                {
                    while (logQueue.Count > 0)
                    {
                        str = logQueue.Dequeue();
                        if (str != null && str != "")
                        {
                            Write(str);
                        }
                    }
                }
                #endregion
                #region 写CMD协议日志
                lock (cmdQueueRWLock)
                {
                    while (cmdLogQueue.Count > 0)
                    {
                        str = cmdLogQueue.Dequeue();
                        if (str != null && str != "")
                        {
                            WriteCMD(str);
                        }
                    }
                }
                #endregion

                // Short pause so an idle worker does not spin continuously.
                Thread.Sleep(10);
            }
            // Reached only after Stop, once both queues are empty.
            Close();
        }

        /// <summary>
        /// "abc" becomes a timestamp line "&lt;yyyy/MM/dd&gt;&lt;HH:mm:ss.fff&gt; " followed by
        /// "abc\r\n". WriteLine then adds another line break, leaving a blank line after each
        /// entry.
        /// </summary>
        public String Format(String str)
        {
            if (!str.EndsWith("\r\n"))
            {
                str += "\r\n";
            }
            str = System.DateTime.Now.ToString("<yyyy/MM/dd><HH:mm:ss.fff> \r\n") + str;
            return str;
        }

        /// <summary>
        /// Null or empty text is ignored; other text is queued without a timestamp.
        /// </summary>
        public void Add(String str)
        {
            if (str != null && str != "")
            {
                lock (queueRWLock)
                {
                    logQueue.Enqueue(str);
                }
            }
        }
        public void AddWithFormat(String str)
        {
            if (str != null && str != "")
            {
                lock (queueRWLock)
                {
                    str = Format(str);
                    logQueue.Enqueue(str);
                }
            }
        }
        /// <summary>
        /// A true recvSig gives "Recv&lt;&lt;" and false gives "Send&gt;&gt;", so "01 02" received
        /// becomes "Recv&lt;&lt;01 02" under a timestamp line.
        /// </summary>
        public void AddCMDWithFormat(Boolean recvSig, String str)
        {
            if (str != null && str != "")
            {
                lock (cmdQueueRWLock)
                {
                    if (recvSig)
                    {
                        str = "Recv<<" + str;
                    }
                    else
                    {
                        str = "Send>>" + str;
                    }

                    str = Format(str);
                    cmdLogQueue.Enqueue(str);
                }
            }
        }

        /// <summary>
        /// The null check stops a second worker from starting. A background thread does not keep
        /// the process alive on exit.
        /// </summary>
        private void Start()
        {
            if (writeLogThread == null && this.CreateOrOpenFile())
            {
                writeLogThreadStopSig = false;
                writeLogThread = new Thread(writeLogProgress);
                writeLogThread.IsBackground = true;
                writeLogThread.Start();
            }
        }

        /// <summary>
        /// Join blocks until the worker has flushed and closed both files. If no worker was
        /// started, this returns at once.
        /// </summary>
        public void Stop()
        {
            writeLogThreadStopSig = true;
            if (writeLogThread != null)
            {
                writeLogThread.Join();
            }
        }
    }
}
