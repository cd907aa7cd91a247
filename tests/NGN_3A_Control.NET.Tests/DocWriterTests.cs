/*
 * These tests check where DocWriter sends logged lines: to a temporary log named after the day, to
 * a saved copy, or to an opened .txt file. DocWriter is static, so the constructor closes any file
 * to start each test on a fresh temporary log. NewFolder supplies an empty directory for each
 * saved or opened file.
 */
using System;
using System.IO;
using Xunit;

namespace NGN_3A_Control.NET.Tests {
    public class DocWriterTests : TestBase {
        public DocWriterTests() {
            DocWriter.CloseFile();
        }

        [Fact]
        public void LinesGoToTheDaysTempLog() {
            string log = DocWriter.GetCurrentLoggingFile();
            DocWriter.WriteLine("first line");

            Assert.False(DocWriter.FileHasBeenSaved);
            Assert.Equal(DocWriter.TempLogFileDirectory, Path.GetDirectoryName(log));
            // The temporary log name is the fixed prefix, the date as MMddyy and then "(".
            Assert.StartsWith("Temp NGN-2A Log " + DateTime.Now.ToString("MMddyy") + "(", Path.GetFileName(log));
            Assert.Equal(new[] { "first line" }, File.ReadAllLines(log));
        }

        [Fact]
        public void SaveAsCopiesTheLogAndLaterLinesGoThere() {
            DocWriter.WriteLine("before save");
            string dir = NewFolder();
            string saved = Path.Combine(dir, "trial.txt");

            // Saving copies the lines logged so far, so "before save" is in the new file, and
            // later lines are appended there.
            DocWriter.SaveDocumentAs(saved);
            DocWriter.WriteLine("after save");
            // Saving again to the same file does not copy it onto itself.
            DocWriter.SaveDocumentAs(saved);

            Assert.True(DocWriter.FileHasBeenSaved);
            Assert.Equal(saved, DocWriter.GetCurrentLoggingFile());
            Assert.Equal(new[] { "before save", "after save" }, File.ReadAllLines(saved));
            Assert.Equal(dir, DocWriter.DefaultSaveFileDirectory);
        }

        [Fact]
        public void OpenedTxtFileGetsLaterLinesAtItsEnd() {
            string dir = NewFolder();
            string existing = Path.Combine(dir, "old.txt");
            File.WriteAllLines(existing, new[] { "old line" });
            // This line stays in the temporary log and must not appear in the opened file.
            DocWriter.WriteLine("stays in temp");

            DocWriter.OpenDataFile(existing);
            DocWriter.WriteLine("appended");

            Assert.Equal(new[] { "old line", "appended" }, File.ReadAllLines(existing));
            Assert.Equal(dir, DocWriter.DefaultSaveFileDirectory);
        }

        [Fact]
        public void OpeningAFileOfAnotherExtensionIsRefused() {
            string temp = DocWriter.GetCurrentLoggingFile();

            // Only .txt files can be opened; the refusal throws ApplicationException and leaves
            // the current log in place.
            Assert.Throws<ApplicationException>(() => DocWriter.OpenDataFile(Path.Combine(NewFolder(), "data.csv")));
            Assert.Equal(temp, DocWriter.GetCurrentLoggingFile());
        }

        [Fact]
        public void ClosingStartsAFreshTempLog() {
            DocWriter.SaveDocumentAs(Path.Combine(NewFolder(), "closed.txt"));
            string earlier = DocWriter.GetCurrentLoggingFile();

            DocWriter.CloseFile();
            // The write after CloseFile creates a new temporary log that holds only this line.
            DocWriter.WriteLine("fresh");

            string fresh = DocWriter.GetCurrentLoggingFile();
            Assert.NotEqual(earlier, fresh);
            Assert.False(DocWriter.FileHasBeenSaved);
            Assert.Equal(DocWriter.TempLogFileDirectory, Path.GetDirectoryName(fresh));
            Assert.Equal(new[] { "fresh" }, File.ReadAllLines(fresh));
        }
    }
}
