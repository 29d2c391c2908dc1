/*
 * Runs the SpoolerPlus processor end to end through SpoolerRun. Label messages are queued, the run
 * starts with setting overrides given as name and value pairs, and WaitFor polls until the posted
 * status lines, the cache and the folders reach the expected state. The tests cover printing to a
 * PDF printer, dropping a label that cannot be printed, saving payloads, consuming without
 * printing, rejecting bad messages and a failed start with an unknown printer. Each run is
 * disposed at the end of its using block.
 */
using System;
using System.IO;
using System.Linq;
using SpoolerPlus;
using Xunit;

namespace Tests.SpoolerPlus
{
    public class ProcessorTests
    {
        [Fact]
        public void PrintLabelMessageIsCachedPrintedOnThePrinterAndRemoved()
        {
            // The PDF output folder must exist before anything is printed.
            Directory.CreateDirectory(SpoolerRun.PdfFolder);
            // cups-pdf names the file after the job title, so a new print may overwrite an older one
            DateTime started = DateTime.Now.AddSeconds(-1);
            using (var run = new SpoolerRun("PrinterName", "PDF", "PrintImageRotate", "90C"))
            {
                SpoolerRun.SendLabel("A-001.png");
                run.Start();

                // On failure, all posts are shown to help diagnosis.
                Assert.True(run.WaitFor(() => run.Posts.Contains("Info: Spooling [A-001.png] to printer [PDF]") && SpoolerRun.CachedFiles.Length == 0), string.Join("\n", run.Posts));
                Assert.Contains("Info: Listening to [labels]: polling every 200ms, cache processing after 1s", run.Posts);
                Assert.Contains("Info: Spooling to [PDF]. [SavePayloads] is [False]", run.Posts);
                // Only a non-empty PDF written since the start counts as this run's output.
                Func<string> printed = () => new DirectoryInfo(SpoolerRun.PdfFolder).GetFiles("*.pdf").FirstOrDefault(f => f.LastWriteTime >= started && f.Length > 0)?.FullName;
                Assert.True(run.WaitFor(() => printed() != null), "no PDF was printed");
                string pdf = printed();
                // The file must begin with the PDF header bytes.
                Assert.StartsWith("%PDF", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(pdf), 0, 4));
            }
        }

        [Fact]
        public void ALabelThatCannotBePrintedIsDroppedAndTheNextOneStillPrints()
        {
            using (var run = new SpoolerRun("PrinterName", "PDF"))
            {
                // This message claims to be a PNG label, but its body is plain text, so spooling
                // it fails.
                SpoolerRun.Send(System.Text.Encoding.ASCII.GetBytes("not an image"), "MessageType", "Print_Label", "BodyFormat", "PNGFile", "FileName", "A-000.png");
                SpoolerRun.SendLabel("B-001.png");
                run.Start();

                // A longer wait is passed because the failing label is handled first.
                Assert.True(run.WaitFor(() => run.Posts.Contains("Info: Spooling [B-001.png] to printer [PDF]") && SpoolerRun.CachedFiles.Length == 0, 15), string.Join("\n", run.Posts));
                Assert.Contains("Error: Problem spooling [A-000.png], it is removed from the cache, see the logs for details.", run.Posts);
            }
        }

        [Fact]
        public void SavePayloadsKeepsATickStampedCopy()
        {
            using (var run = new SpoolerRun("SavePayloads", "true", "ConsumeButDontPrint", "true"))
            {
                SpoolerRun.SendLabel("B-002.png");
                run.Start();

                // SavePayloads copies each payload into DonePath, while ConsumeButDontPrint keeps
                // it off the printer.
                Assert.True(run.WaitFor(() => Directory.Exists(Processor.DonePath) && Directory.GetFiles(Processor.DonePath).Length == 1), string.Join("\n", run.Posts));
                string saved = Path.GetFileName(Directory.GetFiles(Processor.DonePath).Single());
                // The saved name is a run of digits, a hyphen and the original file name.
                Assert.Matches(@"^\d+-B-002\.png$", saved);
                // The copy holds exactly the bytes of the label sent.
                Assert.Equal(SpoolerRun.Png("B-002.png"), File.ReadAllBytes(Path.Combine(Processor.DonePath, saved)));
                Assert.Contains("Info: Labels will not be printed. [SavePayloads] is [True]", run.Posts);
            }
        }

        [Fact]
        public void ConsumeButDontPrintEmptiesTheCacheWithoutPrinting()
        {
            using (var run = new SpoolerRun("ConsumeButDontPrint", "true"))
            {
                SpoolerRun.SendLabel("C-003.png");
                run.Start();

                // The message was received, and both the cache and the queue folder are now empty.
                Assert.True(run.WaitFor(() => run.Posts.Any(p => p.StartsWith("Info: Received: [C-003.png]")) && SpoolerRun.CachedFiles.Length == 0 && !Directory.EnumerateFileSystemEntries(SpoolerRun.QueueFolder).Any()));
                // At least four Listening posts show that the loop kept cycling after the message.
                Assert.True(run.WaitFor(() => run.Posts.Count(p => p == "Status: Listening") >= 4));
                Assert.DoesNotContain(run.Posts, p => p.StartsWith("Info: Spooling ["));
                // Without SavePayloads no done folder is created.
                Assert.False(Directory.Exists(Processor.DonePath));
            }
        }

        [Fact]
        public void MessagesThatAreNotPngLabelsOrLeaveTheCacheAreRejected()
        {
            // Cache processing is put off far beyond the test, so an empty cache below means the
            // messages were never cached.
            using (var run = new SpoolerRun("ProcessFilesAfterXSeconds", "600"))
            {
                SpoolerRun.Send(SpoolerRun.Png("x"), "MessageType", "Unknown", "BodyFormat", "PNGFile", "FileName", "D-1.png");
                SpoolerRun.Send(SpoolerRun.Png("x"), "MessageType", "Print_Label", "BodyFormat", "PDFFile", "FileName", "D-2.png");
                // This file name points outside the cache folder.
                SpoolerRun.Send(SpoolerRun.Png("x"), "MessageType", "Print_Label", "BodyFormat", "PNGFile", "FileName", @"..\x.png");
                run.Start();

                Assert.True(run.WaitFor(() => run.Posts.Count(p => p == "Error: Problem caching messages from the Service Bus, see the logs for details.") == 3), string.Join("\n", run.Posts));
                Assert.Contains(run.Posts, p => p.StartsWith("Info: Received: [D-1.png]"));
                Assert.Contains(run.Posts, p => p.StartsWith("Info: Received: [D-2.png]") && p.EndsWith("Format=[PDFFile]"));
                Assert.Contains(run.Posts, p => p.StartsWith(@"Info: Received: [..\x.png]"));
                Assert.Empty(SpoolerRun.CachedFiles);
                // Nothing was written into the parent folder.
                Assert.False(File.Exists(Path.Combine(Processor.ExePath, "x.png")));
            }
        }

        [Fact]
        public void UnknownPrinterAsksForARestartAndTheLoopDoesNotRun()
        {
            using (var run = new SpoolerRun("PrinterName", "NoSuchPrinter"))
            {
                SpoolerRun.SendLabel("E-005.png");
                run.Start();

                // A printer that does not exist fails initialisation, and a restart is requested.
                Assert.True(run.WaitFor(() => run.Posts.Contains("Status: Restart Required")));
                Assert.Contains("Error: Exception on initialisation of main processor - please check the logs.", run.Posts);
                // The pause gives a started loop time to post Listening.
                System.Threading.Thread.Sleep(1000);
                Assert.DoesNotContain("Status: Listening", run.Posts);
                // The queued label is left unconsumed.
                Assert.Single(Directory.GetFiles(SpoolerRun.QueueFolder, "*.properties"));
            }
        }
    }
}
