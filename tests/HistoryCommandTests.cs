/*
 * Tests the history window's commands against the shared history data: search, deleting rows, the
 * player layout, importing tagged MP3s from a folder, exporting without overwriting, sending files
 * to the trash, and syncing records with a folder. Each test instance gets its own folder and a
 * fresh history file. The MP3s are made by sox and then tagged through EditCommentForm's
 * WriteId3Tags. Private form members are reached by name through reflection, so renaming them
 * breaks these tests.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using SkypeRecorder;
using SkypeRecorder.Core.Data;
using SkypeRecorder.Core.WinAPI;
using Xunit;

namespace CallRecorder.Tests
{
    public class HistoryCommandTests
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no dashes, so every test instance gets its own
        /// folder and files from other tests do not mix in.
        /// </summary>
        private readonly string _folder = Path.Combine(TestFolders.Root, "history-" + Guid.NewGuid().ToString("N"));

        public HistoryCommandTests()
        {
            TestFolders.Use();
            Directory.CreateDirectory(_folder);
            File.Delete(HistoryDataSet.FilePath);
            HistoryDataSet.Initialize();
        }

        /// <summary>A short MP3 made by sox, tagged as the program tags its recordings.</summary>
        private string Mp3(string name, string comment, DateTime start)
        {
            string path = Path.Combine(_folder, name);
            // sox makes one second of a 440 Hz sine at 22050 Hz in mono from no input, so sox must
            // be on the PATH; the wait keeps the file from being tagged before it is complete.
            using (var sox = Process.Start(new ProcessStartInfo("sox", "-q -n -r 22050 -c 1 \"" + path + "\" synth 1 sine 440") { UseShellExecute = false }))
                sox.WaitForExit();
            using (var details = new EditCommentForm { Comment = comment, Account = "alice", StartTime = start, RecordType = 0 })
                details.WriteId3Tags(path);
            return path;
        }

        private static HistoryDataSet.RecordsRow AddRow(string file, string comment)
        {
            var history = HistoryDataSet.GetInstance();
            var row = history.Records.NewRecordsRow();
            row.FullFileName = file;
            row.Comment = comment;
            history.Records.AddRecordsRow(row);
            return row;
        }

        [Fact]
        public void SearchShowsTheRecordsWhoseCommentOrAccountHoldsTheText()
        {
            AddRow("/a.mp3", "Budget call");
            AddRow("/b.mp3", "Weekly sync");
            using (var form = new RecordingHistoryForm())
            {
                var find = (System.Windows.Forms.ToolStripTextBox)typeof(RecordingHistoryForm).GetField("txtFind", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                find.Text = "budget";
                // TimerTick is invoked directly so the filter from txtFind is applied at once,
                // without waiting for the form's timer.
                typeof(RecordingHistoryForm).GetMethod("TimerTick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });

                var view = HistoryDataSet.GetInstance().Records.DefaultView;
                // "budget" finds "Budget call", so the search ignores case, and "Weekly sync" is
                // filtered out of the default view.
                Assert.Equal("Budget call", ((HistoryDataSet.RecordsRow)Assert.Single(view.Cast<System.Data.DataRowView>()).Row).Comment);
            }
        }

        [Fact]
        public void DeletedRecordsLeaveTheGridWhenTheHistoryIsSaved()
        {
            var rows = new[] { AddRow("/a.mp3", "one"), AddRow("/b.mp3", "two"), AddRow("/c.mp3", "three") };
            // The rows are saved before the form opens, so the delete later acts on saved rows.
            HistoryDataSet.GetInstance().SaveToDisk();
            using (var form = new RecordingHistoryForm())
            {
                var fields = BindingFlags.NonPublic | BindingFlags.Instance;
                var binding = (System.Windows.Forms.BindingSource)typeof(RecordingHistoryForm).GetField("bindingSource1", fields).GetValue(form);
                var grid = (System.Windows.Forms.DataGridView)typeof(RecordingHistoryForm).GetField("historyGridView", fields).GetValue(form);
                // The form is shown so that the grid builds its rows from the binding.
                form.Show();

                // As the form's delete does it: list changes held while the rows go, then the save.
                binding.RaiseListChangedEvents = false;
                rows[1].Delete();
                binding.RaiseListChangedEvents = true;
                HistoryDataSet.GetInstance().SaveToDisk();

                // After the save, the binding, the grid and the table all hold two rows, so the
                // deleted row is gone from every one of them.
                Assert.Equal(2, binding.Count);
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal(2, HistoryDataSet.GetInstance().Records.Rows.Count);
            }
        }

        [Fact]
        public void ThePlayersProgressBarSpansThePlayer()
        {
            using (var player = new SkypeRecorder.UI.AudioPlayer { Width = 1153 })
            {
                var bar = player.Controls.OfType<SkypeRecorder.UI.AudioPlayerProgressBar>().Single();
                // The bar's right edge must lie within 16 pixels of the player's width, here 1137
                // to 1153.
                Assert.InRange(bar.Right, player.Width - 16, player.Width);
            }
        }

        [Fact]
        public void ImportBringsTheFolderRecordingsWithTheirTagsOnce()
        {
            var start = new DateTime(2026, 5, 6, 7, 8, 9);
            Mp3("call.mp3", "Planning", start);
            // A text file named after the recording with a "_mic" suffix; it is expected to become
            // the record's FullFileNameMic and not a record of its own.
            File.WriteAllText(Path.Combine(_folder, "call_mic.mp3"), "per-device file");

            using (var import = new ImportRecordings())
            {
                Assert.Equal(1, import.ImportFolder(_folder));
                // A second import of the same folder adds nothing, because files already in the
                // history are not taken again.
                Assert.Equal(0, import.ImportFolder(_folder));
                Assert.True(import.IsRefreshIdStarted);
            }

            var row = HistoryDataSet.GetInstance().Records.Single();
            Assert.Equal("Planning", row.Comment);
            Assert.Equal("alice", row.Account);
            Assert.Equal(start, row.StartTime);
            // sox made one second of sound, so the rounded duration is 1.
            Assert.Equal(1, (int)Math.Round(row.Duration.TotalSeconds));
            Assert.Equal(Path.Combine(_folder, "call_mic.mp3"), row.FullFileNameMic);
        }

        [Fact]
        public void ExportCopiesEachRecordsFilesWithoutOverwriting()
        {
            // Two files with the same name in different folders, so the second one must get a new
            // name on export.
            string a = Path.Combine(_folder, "a.mp3"), b = Path.Combine(_folder, "sub", "a.mp3");
            Directory.CreateDirectory(Path.GetDirectoryName(b));
            File.WriteAllText(a, "first");
            File.WriteAllText(b, "second");
            // The third row points to a file that was never made; ExportTo returns 2, so missing
            // files are skipped.
            var rows = new[] { AddRow(a, ""), AddRow(b, ""), AddRow(Path.Combine(_folder, "gone.mp3"), "") };
            string target = Path.Combine(_folder, "export");

            using (var export = new ExportRecordingsToFolder(rows))
                Assert.Equal(2, export.ExportTo(target));

            Assert.Equal("first", File.ReadAllText(Path.Combine(target, "a.mp3")));
            // The second "a.mp3" gets " (2)" before its extension.
            Assert.Equal("second", File.ReadAllText(Path.Combine(target, "a (2).mp3")));
        }

        [Fact]
        public void DeletedFilesGoToTheTrashWithWhereTheyCameFrom()
        {
            string file = Path.Combine(_folder, "old call.mp3");
            File.WriteAllText(file, "one");

            RecycleBin.SendSilent(file);
            File.WriteAllText(file, "two");
            // A second file with the same name goes into the trash as "old call.2.mp3".
            RecycleBin.SendSilent(file);

            Assert.False(File.Exists(file));
            string trash = RecycleBin.TrashFolder;
            Assert.Equal("one", File.ReadAllText(Path.Combine(trash, "files", "old call.mp3")));
            Assert.Equal("two", File.ReadAllText(Path.Combine(trash, "files", "old call.2.mp3")));
            // The trash follows the freedesktop.org layout of files and info folders, and
            // Uri.EscapeUriString turns the space in the path into %20.
            Assert.Contains("Path=" + Uri.EscapeUriString(file), File.ReadAllText(Path.Combine(trash, "info", "old call.mp3.trashinfo")));
        }

        [Fact]
        public void SyncDropsRecordsWithoutFilesAndTakesTheTagsOfTheFolder()
        {
            // Three cases: a record with no file, a record whose comment differs from its file's
            // tags, and a tagged file with no record.
            AddRow(Path.Combine(_folder, "missing.mp3"), "gone");
            string kept = Mp3("kept.mp3", "From tags", new DateTime(2026, 1, 2, 3, 4, 5));
            AddRow(kept, "stale comment");
            Mp3("new.mp3", "New one", new DateTime(2026, 2, 3, 4, 5, 6));
            // The records as saved and loaded at start.
            HistoryDataSet.GetInstance().SaveToDisk();
            HistoryDataSet.Initialize();

            using (var sync = new SyncId3Data())
                Assert.Equal(new[] { 1, 1, 1 }, sync.Synchronize(_folder, Path.Combine(_folder, "no-video")));

            var records = HistoryDataSet.GetInstance().Records.OrderBy(r => r.StartTime).ToList();
            Assert.Equal(new[] { "From tags", "New one" }, records.Select(r => r.Comment));
            // The kept record keeps its path, but its stale comment is replaced by the tag.
            Assert.Equal(kept, records[0].FullFileName);
            // Loading again from disk still gives two rows, so the sync has saved its changes.
            HistoryDataSet.Initialize();
            Assert.Equal(2, HistoryDataSet.GetInstance().Records.Rows.Count);
        }
    }
}
