using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SydaRix.Properties;
using Xunit;

namespace SydaRix.Tests
{
    public class StreamingTests
    {
        string folder = Stage.Folder();

        public StreamingTests()
        {
            Stage.Ready();
        }

        [Fact]
        public void DirectLiveStreamsTheClipsInTurnAndStopEndsFfmpeg()
        {
            // A 1 s clip streams twice (-stream_loop 1), then the watchdog plays the next one.
            LiveItem item = Stage.Item(Stage.Clip(folder, "first.mp4", 1), Stage.Clip(folder, "second.mp4", 60));
            Process ingest = Stage.Ingest(item.StreamKey, Path.Combine(folder, "first.flv"));

            item.Started = true;

            Process first = Stage.Get<Process>(item, "_process");
            // The ingest ending shows the first clip's stream has finished, within 15 s for two
            // one-second passes.
            Assert.True(ingest.WaitForExit(15000));
            Assert.Contains("video", Stage.Probe(Path.Combine(folder, "first.flv")));
            ingest = Stage.Ingest(item.StreamKey, Path.Combine(folder, "second.flv"));
            // The watchdog swaps in a new _process, so the test waits for a different instance
            // rather than for an exit.
            Assert.True(Stage.PumpUntil(() => Stage.Get<Process>(item, "_process") != first, 15));
            Assert.Equal("Current Video: second", Stage.Get<Label>(item, "videoPathLabel").Text);
            Process second = Stage.Get<Process>(item, "_process");
            // The second clip lasts 60 s, so after 3 s its ffmpeg must still be running.
            Thread.Sleep(3000);
            Assert.False(second.HasExited);

            item.Started = false;

            Assert.True(second.WaitForExit(5000));
            Assert.True(ingest.WaitForExit(5000));
            Assert.Contains("video", Stage.Probe(Path.Combine(folder, "second.flv")));
        }

        [Fact]
        public void MergeModeJoinsClipsAndAudioIntoOneFileAndStreamsIt()
        {
            LiveItem item = Stage.Item();
            item.DirectLive = false;
            // No FPS is picked where rendering is locked, so the merge runs at 30.
            Assert.Equal("30", item.Fps.value);
            Stage.Set(item, "videoFiles", new[] { Stage.Clip(folder, "a.mp4", 1), Stage.Clip(folder, "b.mp4", 1) });
            Stage.Set(item, "audioFiles", new[] { Stage.Mp3(folder, "a.mp3", 2), Stage.Mp3(folder, "b.mp3", 2) });
            Process ingest = Stage.Ingest(item.StreamKey, Path.Combine(folder, "merged.flv"));

            Stage.Call(item, "btnStartStop_Click", null, EventArgs.Empty);

            Assert.True(item.Started);
            string merged = Stage.Probe(item.VideoPath);
            Assert.Contains("video", merged);
            Assert.Contains("audio", merged);
            // The third probe line is the duration: 1 + 1 s of video against 2 + 2 s of audio
            // gives about 4 s.
            Assert.InRange(double.Parse(merged.Trim().Split('\n')[2]), 3.9, 4.2);
            Assert.True(ingest.WaitForExit(20000));
            Assert.Contains("video", Stage.Probe(Path.Combine(folder, "merged.flv")));
            item.Started = false;
        }

        [Fact]
        public void PingWatchdogKillsFfmpegWhenTheIngestCannotBeReached()
        {
            string clip = Stage.Clip(folder, "long.mp4", 60);
            LiveItem item = Stage.Item(clip, clip);
            Process ingest = Stage.Ingest(item.StreamKey, Path.Combine(folder, "long.flv"));
            item.Started = true;
            Process encoder = Stage.Get<Process>(item, "_process");
            try
            {
                Thread.Sleep(4000);
                Assert.False(item.Warning);
                Assert.False(encoder.HasExited);

                // A name under .invalid never resolves, so every ping fails from here on.
                Settings.Default["pingHost"] = "host.invalid";

                Assert.True(encoder.WaitForExit(10000));
                Assert.True(item.Warning);

                // The watchdog waits for the warning to clear, and a STOP meanwhile starts nothing
                // when it clears.
                Stage.Call(item, "stopBroker", null, EventArgs.Empty);
                item.Started = false;
                Stage.Call(item, "onPingElapsed", null, null);
                // The same instance means no new ffmpeg was launched after STOP.
                Assert.Same(encoder, Stage.Get<Process>(item, "_process"));
            }
            finally
            {
                // Settings.Default is shared, so the host is put back even when an assertion
                // fails.
                Settings.Default["pingHost"] = "127.0.0.1";
                item.Started = false;
                ingest.WaitForExit(5000);
            }
        }

        [Fact]
        public void StreamingRules()
        {
            // Past the last clip: without Loop the stream stops, with Loop it wraps to the first.
            string clip = Stage.Clip(folder, "clip.mp4", 1);
            LiveItem item = Stage.Item(clip, clip);
            // Index 2 is past both clips (0 and 1), so START finds nothing left to play.
            Stage.Set(item, "currentVideoIndex", 2);
            item.Started = true;
            Assert.False(item.Started);
            // That stop rewinds, so the next START plays again.
            item.Started = true;
            Assert.True(item.Started);
            item.Started = false;

            item.Loop = true;
            // The same out-of-range index as before, now with Loop on.
            Stage.Set(item, "currentVideoIndex", 2);
            item.Started = true;
            Assert.True(item.Started);
            Assert.Equal(1, Stage.Get<int>(item, "currentVideoIndex"));
            item.Started = false;

            // GetAudioDuration reads ffmpeg's "Duration:" line and drops the fraction; no line gives 0.
            Func<string, double> duration = file => ((Task<double>)Stage.Call(typeof(LiveItem), "GetAudioDuration", file)).Result;
            Assert.Equal(62, duration(Stage.Mp3(folder, "long.mp3", 62.5)));
            Assert.Equal(0, duration(Path.Combine(folder, "missing.mp3")));
        }
    }
}
