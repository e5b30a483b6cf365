/*
 * Checks that the history file is saved and loaded back, that an unreadable file is handled, and
 * how contact rules are looked up by id and direction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Calrinix.Cloud;
using SkypeRecorder.Core;
using SkypeRecorder.Core.Data;
using Xunit;

namespace CallRecorder.Tests
{
    /// <summary>
    /// The class joins the xUnit collection "History file", whose members are not run in parallel
    /// with each other.
    /// </summary>
    [Collection("History file")]
    public class HistoryTests
    {
        public HistoryTests() => TestFolders.Use();

        [Fact]
        public void HistoryIsSavedAndLoadedBack()
        {
            // The history file is removed first, so Initialize starts from an empty history.
            File.Delete(HistoryDataSet.FilePath);
            HistoryDataSet.Initialize();
            var history = HistoryDataSet.GetInstance();
            var row = history.Records.NewRecordsRow();
            row.Comment = "weekly call";
            row.Duration = TimeSpan.FromSeconds(95);
            row.Size = 123456;
            row.FullFileName = "/tmp/a.mp3";
            history.Records.AddRecordsRow(row);
            history.SaveToDisk();

            // Initialize reads the saved file back, so the checks below see what was written to
            // disk.
            HistoryDataSet.Initialize();

            Assert.False(HistoryDataSet.IsBroken);
            var loaded = Assert.Single(HistoryDataSet.GetInstance().Records);
            Assert.Equal("weekly call", loaded.Comment);
            Assert.Equal(TimeSpan.FromSeconds(95), loaded.Duration);
            Assert.Equal(123456, loaded.Size);
            Assert.False(loaded.InProgress);
            // InProgress comes back false, and the record type column reads "Audio" for a row
            // whose type was never set.
            Assert.Equal("Audio", loaded["StrRecordType"]);
        }

        [Fact]
        public void UnreadableHistoryIsKeptAsideAndMarkedBroken()
        {
            // XML that is cut off partway and cannot be parsed.
            File.WriteAllText(HistoryDataSet.FilePath, "<HistoryDataSet><Records><Comment>cut off");

            // Initialize does not throw here: it marks the history broken, starts empty, and keeps
            // the unreadable text under the file name plus ".broken".
            HistoryDataSet.Initialize();

            Assert.True(HistoryDataSet.IsBroken);
            Assert.Empty(HistoryDataSet.GetInstance().Records);
            Assert.True(File.Exists(HistoryDataSet.FilePath + ".broken"));
            File.Delete(HistoryDataSet.FilePath);
        }

        [Fact]
        public void ContactRulesAreFoundByContactIdAndDirection()
        {
            // A fresh HistoryDataSet built directly, apart from the shared one from GetInstance.
            var history = new HistoryDataSet();
            var rule = history.RecordingRules.NewRecordingRulesRow();
            rule.ContactId = "live:alice";
            rule.RuleForIncoming = RuleForRecording.DoNothing;
            history.RecordingRules.AddRecordingRulesRow(rule);

            // The ids are given with their "8:" prefix and still match the rule's "live:alice",
            // and one matching contact is enough to decide the rule.
            Assert.Equal(RuleForRecording.DoNothing, history.GetRuleForList(CallDirection.In, new List<string> { "8:bob", "8:live:alice" }));
            // The rule has no outgoing setting, so an outgoing call gives UseDefault.
            Assert.Equal(RuleForRecording.UseDefault, history.GetRuleForList(CallDirection.Out, new List<string> { "8:live:alice" }));
            Assert.Equal(RuleForRecording.UseDefault, history.GetRuleForList(CallDirection.In, new List<string> { "8:bob" }));
        }
    }
}
