using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

namespace Obrotro.XaAdminMobile.Util
{
    /// <summary>
    /// Trace listener writing timestamped lines to a text file.
    /// </summary>
    internal class TimestampTextFileTraceListener : TraceListener
    {
        private string userSuppliedFileName;
        private TextWriter writer;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fileName">
        /// May be full path or partial path, interpretted rel. to cur dir.
        /// </param>
        public TimestampTextFileTraceListener(string fileName)
        {
            userSuppliedFileName = fileName;
        }

        /// <summary>
        /// Close runs in a try block so the base Dispose still runs if Close throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                Close();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        public override void Close()
        {
            if (writer != null)
            {
                try
                {
                    writer.Close();
                }
                catch (ObjectDisposedException) { }
            }
            // The writer is nulled even if it was already disposed, so the next write opens the
            // file again.
            writer = null;
        }

        public override void Flush()
        {
            if (EnsureWriter())
            {
                try
                {
                    writer.Flush();
                }
                catch (ObjectDisposedException) { }
            }
        }

        public override void Write(string message)
        {
            if (EnsureWriter())
            {
                if (NeedIndent)
                {
                    WriteIndent();
                }
                try
                {
                    writer.Write(message);
                }
                catch (ObjectDisposedException) { }
            }
        }

        public override void WriteLine(string message)
        {
            if (EnsureWriter())
            {
                if (NeedIndent)
                {
                    WriteIndent();
                }
                try
                {
                    // Each line gets a UTC time of day with milliseconds and a thread id padded to
                    // three digits, e.g. "14:05:09:042:[007]: text". Write adds no timestamp.
                    writer.WriteLine(string.Format(
                        "{0}:[{1:D3}]: {2}", //D3 means format as decimal, 3 digits, with leading zeros
                        DateTime.UtcNow.ToString(@"HH:mm:ss:fff"),
                        Thread.CurrentThread.ManagedThreadId,
                        message
                        ));
                    // The next write begins a new line, so the indent is written before it.
                    NeedIndent = true;
                }
                catch (ObjectDisposedException) { }
            }
        }

        /// <summary>
        /// Opens the file lazily on first use. It returns false when no writer could be opened, and
        /// after one failed attempt it never tries again.
        /// </summary>
        private bool EnsureWriter()
        {
            bool ret = true;
            if (writer == null)
            {
                ret = false;
                // If opening the file failed before, UserSuppliedFileName has been nulled out
                if (userSuppliedFileName == null)
                {
                    return ret;
                }

                // Try to open the file; if it is in use, retry once with a unique file name.
                Encoding fileEncoding = GetEncodingWithFallback(new UTF8Encoding(false));
                string fullPath = Path.GetFullPath(userSuppliedFileName);
                string directory = Path.GetDirectoryName(fullPath);
                string fileNameWithoutDir = Path.GetFileName(fullPath);
                // At most two attempts. An IOException, such as the file being in use, prefixes a
                // new GUID to the file name and retries once in the same directory. Any other
                // failure stops at once.
                for (int i = 0; i < 2; ++i)
                {
                    try
                    {
                        writer = new StreamWriter(
                            fullPath,
                            true /*append*/,
                            fileEncoding,
                            4096 /*bufferSize*/
                            );
                        ret = true;
                    }
                    catch (IOException) // e.g., in use by another process.
                    {
                        fileNameWithoutDir = Guid.NewGuid().ToString()
                            + fileNameWithoutDir;
                        fullPath = Path.Combine(
                            directory, fileNameWithoutDir);
                        continue;
                    }
                    catch (UnauthorizedAccessException) // e.g., because it's read-only
                    {
                        // for lack of anything sensible to do in tracing code, ignore
                    }
                    catch (Exception) 
                    {
                        // for lack of anything sensible to do in tracing code, ignore
                    }
                    break;
                }
                // Clearing the name makes every later call return false straight away instead of
                // retrying the open on each trace write.
                if (!ret)
                {
                    userSuppliedFileName = null; // don't try to open again
                }
            }
            return ret;
        }

        /// <summary>
        /// Works on a clone so the encoding passed in keeps its own fallbacks. Characters that
        /// cannot be encoded are replaced instead of throwing during tracing.
        /// </summary>
        private static Encoding GetEncodingWithFallback(Encoding encoding) 
        {
            Encoding fallbackEncoding = (Encoding)encoding.Clone();
            fallbackEncoding.EncoderFallback = EncoderFallback.ReplacementFallback;
            fallbackEncoding.DecoderFallback = DecoderFallback.ReplacementFallback;
            return fallbackEncoding;
        }

    }
}
