using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SydaRix.Tests
{
    public class MainFormTests
    {
        public MainFormTests()
        {
            Stage.Ready();
            // Each test starts from an empty saved list, so broadcasts saved by an earlier test
            // never reappear when the form opens.
            new LiveStorage().save(new List<LiveItem>());
        }

        static MainForm Open()
        {
            MainForm form = new MainForm();
            form.Show();
            return form;
        }

        static LiveItem Add(MainForm form)
        {
            Stage.Call(form, "btnAdd_Click", null, EventArgs.Empty);
            // The newly added broadcast is taken as the last entry in the form's list.
            return Stage.Get<List<LiveItem>>(form, "liveItems").Last();
        }

        [Fact]
        public void BroadcastsAreSavedOnCloseAndShownAgain()
        {
            DateTime autoStartDT = new DateTime(2030, 1, 2, 3, 4, 5);
            MainForm form = Open();
            LiveItem first = Add(form);
            first.Label = "first";
            first.StreamKey = "first-key";
            first.VideoPath = "a.mp4,b.mp4";
            first.CustomUrl = true;
            first.CustomUrlText = Stage.IngestUrl;
            first.AutoStop = true;
            first.AutoStopMinuteDuration = 45;
            first.Loop = true;
            first.DirectLive = true;
            LiveItem second = Add(form);
            second.Label = "second";
            second.AutoStart = true;
            second.AutoStartDT = autoStartDT;
            second.Shuffle = true;
            second.Fps = new FPS { title = "60 FPS", value = "60" };
            // Closing is the save step under test, and the reopened form must load every field
            // back unchanged.
            form.Close();

            form = Open();
            LiveItem[] items = Stage.Get<List<LiveItem>>(form, "liveItems").ToArray();
            // Numbers are expected to run 1, 2 in the order the broadcasts were added.
            Assert.Equal(new long[] { 1, 2 }, items.Select(item => item.No));
            Assert.Equal(new[] { "first", "second" }, items.Select(item => item.Label));
            Assert.Equal("first-key", items[0].StreamKey);
            Assert.Equal("a.mp4,b.mp4", items[0].VideoPath);
            Assert.True(items[0].CustomUrl);
            Assert.Equal(Stage.IngestUrl, items[0].CustomUrlText);
            Assert.True(items[0].AutoStop);
            Assert.Equal(45, items[0].AutoStopMinuteDuration);
            Assert.True(items[0].Loop);
            Assert.True(items[0].DirectLive);
            Assert.True(items[1].AutoStart);
            Assert.Equal(autoStartDT, items[1].AutoStartDT);
            Assert.True(items[1].Shuffle);
            Assert.Equal("60", items[1].Fps.value);
            form.Close();
        }

        [Fact]
        public void AddedBroadcastIsSavedAndItsDeleteRemovesIt()
        {
            MainForm form = Open();
            LiveItem item = Add(form);
            // Adding alone already saves, without the form being closed.
            Assert.Single(new LiveStorage().load());

            Stage.Call(item, "btnDelete_Click", null, EventArgs.Empty);

            Assert.Empty(Stage.Get<List<LiveItem>>(form, "liveItems"));
            Assert.Empty(Stage.Get<FlowLayoutPanel>(form, "listPanel").Controls);
            Assert.Empty(new LiveStorage().load());
            form.Close();
        }

        [Fact]
        public void EditsInABroadcastFollowItsRules()
        {
            MainForm form = Open();
            LiveItem item = Add(form);

            // Title and key are typed in their boxes; a key is saved as it is typed.
            Stage.Get<TextBox>(item, "textboxLabel").Text = "typed";
            Stage.Get<TextBox>(item, "textboxKeyStream").Text = "typed-key";
            Assert.Equal("typed", item.Label);
            Assert.Equal("typed-key", new LiveStorage().load()[0].StreamKey);

            // Max Minute text that is no whole number becomes 1.
            Stage.Get<TextBox>(item, "textboxMaxMinute").Text = "ten";
            Assert.Equal(1, item.AutoStopMinuteDuration);

            // Add Video is red without clips and blue with them; Add Audio hides in Direct Live.
            Button video = Stage.Get<Button>(item, "browserBtn");
            Button audio = Stage.Get<Button>(item, "btnBrowseAudio");
            Assert.Equal(ColorTranslator.FromHtml("#B10C09"), video.BackColor);
            Assert.True(audio.Visible);
            // Direct Live is set first so the Add Audio check below sees it, whatever the clip
            // list holds.
            item.DirectLive = true;
            // Only one real clip sits among the blank entries, and that is enough to turn the
            // button blue.
            item.VideoPath = "a.mp4, ,";
            Assert.Equal(ColorTranslator.FromHtml("#007ACC"), video.BackColor);
            Assert.False(audio.Visible);
            form.Close();
        }

        [Fact]
        public void SchedulerStopsStartsAndFlagsBroadcasts()
        {
            // A one-second clip is enough here, since only the Started flags are checked.
            string clip = Stage.Clip(Stage.Folder(), "clip.mp4", 1);
            MainForm form = Open();
            Action tick = () => Stage.Call(form, "schedulerTimer_Tick", null, EventArgs.Empty);
            Func<LiveItem> addStreaming = () =>
            {
                LiveItem item = Add(form);
                item.CustomUrl = true;
                item.CustomUrlText = Stage.IngestUrl;
                item.VideoPath = clip;
                return item;
            };

            // Auto Stop: started further back than its minutes.
            LiveItem stopping = addStreaming();
            stopping.Started = true;
            stopping.AutoStop = true;
            stopping.AutoStopMinuteDuration = 1;
            // Two minutes back against a one-minute limit, so a single tick must stop it.
            stopping.StartedAt = DateTime.Now.AddMinutes(-2);
            tick();
            Assert.False(stopping.Started);

            // Auto Start: once its time has come, and not again after STOP.
            LiveItem starting = addStreaming();
            starting.Loop = true;
            starting.AutoStart = true;
            // One second ahead, so the first tick is too early and the 1100 ms sleep carries the
            // second tick past it.
            starting.AutoStartDT = DateTime.Now.AddSeconds(1);
            tick();
            Assert.False(starting.Started);
            System.Threading.Thread.Sleep(1100);
            tick();
            Assert.True(starting.Started);
            Stage.Call(starting, "btnStartStop_Click", null, EventArgs.Empty);
            // The start time has still passed, so this tick checks that Auto Start does not fire a
            // second time.
            tick();
            Assert.False(starting.Started);

            // Warning icon follows Warning.
            starting.Warning = true;
            // Each change to Warning needs a tick before the icon follows it.
            tick();
            Assert.True(starting.warningImage.Visible);
            starting.Warning = false;
            tick();
            Assert.False(starting.warningImage.Visible);
            form.Close();
        }
    }
}
