/*
 * Tests PDFConverterInfo's blank-page and merge helpers, counting pages with PdfSharp. Also covers
 * NLogconfig's debug switch and stack-trace helper, and the _DBJCAPdfSealEvents interface. Merges
 * are chained, so a three-page result shows that the pages of every input are kept. Failures are
 * checked for a missing input, an empty list and a missing target folder. The log test flushes
 * NLog before reading the day's log file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using NLog;
using NorvaRix;
using PdfSharp.Pdf.IO;
using WelroLor;
using Xunit;

namespace Security.Tests
{
    public class PdfAndLogTests
    {
        static int PageCount(string file)
        {
            return PdfReader.Open(file, PdfDocumentOpenMode.Import).PageCount;
        }

        [Fact]
        public void BlankPdfAndMerge()
        {
            string dir = Ui.NewFolder();
            string blank = Path.Combine(dir, "blank.pdf"), two = Path.Combine(dir, "two.pdf"), three = Path.Combine(dir, "three.pdf");

            Assert.True(PDFConverterInfo.CreateblankPdf(blank));
            Assert.Equal(1, PageCount(blank));
            // Two one-page blanks give two pages; merging that result with another blank gives
            // three.
            Assert.True(PDFConverterInfo.MergePdfForFiles(new List<string> { blank, blank }, two));
            Assert.True(PDFConverterInfo.MergePdfForFiles(new List<string> { two, blank }, three));
            Assert.Equal(3, PageCount(three));

            Assert.False(PDFConverterInfo.MergePdfForFiles(new List<string> { blank, Path.Combine(dir, "missing.pdf") }, Path.Combine(dir, "out.pdf")));
            // An empty input list is a failure, not an empty PDF.
            Assert.False(PDFConverterInfo.MergePdfForFiles(new List<string>(), Path.Combine(dir, "empty.pdf")));
            Assert.False(PDFConverterInfo.CreateblankPdf(Path.Combine(dir, "missing", "blank.pdf")));
        }

        [Fact]
        public void DebugMethodWritesOnlyInDebugMode()
        {
            // The test expects the log at logs/yyyy-MM-dd.log under the base directory, named by
            // today's date.
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs", DateTime.Now.ToString("yyyy-MM-dd") + ".log");
            // Fresh GUIDs mean a match cannot come from earlier runs or other entries.
            string on = Guid.NewGuid().ToString(), off = Guid.NewGuid().ToString();
            try
            {
                NLogconfig._DebugMode = true;
                NLogconfig.DebugMethod(on);
            }
            finally
            {
                // _DebugMode is static, so it is switched off in finally even if logging throws.
                NLogconfig._DebugMode = false;
            }
            NLogconfig.DebugMethod(off);
            // Flushing first makes buffered entries reach the file before it is read.
            LogManager.Flush();

            string text;
            // Sharing read and write access lets the file be opened even if the logger still holds
            // it open.
            using (StreamReader reader = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                text = reader.ReadToEnd();
            Assert.Contains(on, text);
            Assert.DoesNotContain(off, text);
        }

        [Fact]
        public void GetErrorlineKeepsTheFirstFrame()
        {
            try
            {
                ThrowFromHere();
            }
            catch (Exception ex)
            {
                string line = NLogconfig.GetErrorline(ex);
                // The returned line must be a prefix of the stack trace with no carriage return,
                // that is, its first frame only.
                Assert.StartsWith(line, ex.StackTrace);
                Assert.DoesNotContain("\r", line);
                Assert.Contains("ThrowFromHere", line);
            }
        }

        /// <summary>
        /// NoInlining keeps ThrowFromHere as its own frame, so its name shows up in the first line
        /// of the trace.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void ThrowFromHere()
        {
            throw new InvalidOperationException("x");
        }

        /// <summary>
        /// Implements the event interface in managed code and records each call as a string, so the
        /// calls can be checked directly.
        /// </summary>
        class SealEvents : _DBJCAPdfSealEvents
        {
            public string Calls = "";
            public void PdfSignedEvent(int signResult) { Calls += "signed" + signResult; }
            public void PdfRemovedEvent(int removeResult) { Calls += "removed" + removeResult; }
            public void PdfVerifyEvent(int verifyResult) { Calls += "verify" + verifyResult; }
            public void PdfParallelSignedEvent(string signInfoJsonResult) { Calls += signInfoJsonResult; }
        }

        [Fact]
        public void SealEventsKeepTheirDispIds()
        {
            SealEvents sink = new SealEvents();
            _DBJCAPdfSealEvents events = sink;
            events.PdfSignedEvent(1);
            events.PdfParallelSignedEvent("{\"ok\":true}");
            Assert.Equal("signed1{\"ok\":true}", sink.Calls);

            string[] order = { "PdfSignedEvent", "PdfRemovedEvent", "PdfVerifyEvent", "PdfParallelSignedEvent" };
            // The DispIds must be 1 to 4 in the order listed; COM callers dispatch events by these
            // numbers, so a reordering would send events to the wrong handler.
            for (int i = 0; i < order.Length; i++)
                Assert.Equal(i + 1, ((DispIdAttribute)typeof(_DBJCAPdfSealEvents).GetMethod(order[i]).GetCustomAttributes(typeof(DispIdAttribute), false)[0]).Value);
        }
    }
}
