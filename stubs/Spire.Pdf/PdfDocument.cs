/*
 * Stand-in for Spire.PDF, which is not served here: PdfDocument with only the members that
 * MainForm calls. It loads a PDF file and hands it to the system's print queue through lp.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Spire.Pdf
{
    public class PdfDocument : IDisposable
    {
        private byte[] content;
        private string title;

        public void LoadFromFile(string filename)
        {
            content = File.ReadAllBytes(filename);
            title = Path.GetFileNameWithoutExtension(filename.Replace('\\', '/'));
        }

        /// <summary>
        /// Sends the loaded document to the default printer, titled with its file name.
        /// </summary>
        public void Print()
        {
            ProcessStartInfo info = new ProcessStartInfo("lp", "-t \"" + title + "\"");
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            using (Process lp = Process.Start(info))
            {
                lp.StandardInput.BaseStream.Write(content, 0, content.Length);
                lp.StandardInput.Close();
                lp.WaitForExit();
                if (lp.ExitCode != 0)
                {
                    throw new IOException("lp failed with exit code " + lp.ExitCode);
                }
            }
        }

        public void Close()
        {
            content = null;
            title = null;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
