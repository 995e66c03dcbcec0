using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SydaRix.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SydaRix.Tests
{
    /// <summary>
    /// What the tests share: the settings that point at this machine, media made by ffmpeg, the
    /// local ingest, and reach into the members the program's own dialogs and buttons use.
    /// </summary>
    internal static class Stage
    {
        public const string IngestUrl = "rtmp://127.0.0.1:1935/live2";

        /// <summary>
        /// Points the licence service and the ping target at this machine; every test class
        /// calls it before a Device or a LiveItem asks them.
        /// </summary>
        public static void Ready()
        {
            Settings.Default["licenceServer"] = "http://127.0.0.1:8765";
            Settings.Default["pingHost"] = "127.0.0.1";
        }

        /// <summary>
        /// A broadcast in Direct Live that streams to the local ingest under a key of its own.
        /// </summary>
        public static LiveItem Item(params string[] clips)
        {
            LiveItem item = new LiveItem();
            item.StreamKey = "key" + Guid.NewGuid().ToString("N");
            item.CustomUrl = true;
            item.CustomUrlText = IngestUrl;
            item.VideoPath = string.Join(",", clips);
            item.DirectLive = true;
            return item;
        }

        public static string Folder()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        public static string Clip(string folder, string name, int seconds)
        {
            return Ffmpeg(Path.Combine(folder, name), $"-f lavfi -i testsrc=size=320x240:rate=30 -t {seconds} -pix_fmt yuv420p");
        }

        public static string Mp3(string folder, string name, double seconds)
        {
            return Ffmpeg(Path.Combine(folder, name), $"-f lavfi -i sine=frequency=440 -t {seconds}");
        }

        static string Ffmpeg(string output, string arguments)
        {
            Process.Start(new ProcessStartInfo("ffmpeg", $"-y -loglevel error {arguments} \"{output}\"") { UseShellExecute = false }).WaitForExit();
            return output;
        }

        /// <summary>
        /// Debian's ffmpeg as the ingest server: it takes one stream for the key and writes it out.
        /// </summary>
        public static Process Ingest(string key, string output)
        {
            Process ingest = Process.Start(new ProcessStartInfo("ffmpeg", $"-y -loglevel error -listen 1 -i {IngestUrl}/{key} -c copy \"{output}\"") { UseShellExecute = false });
            Thread.Sleep(1500);
            return ingest;
        }

        /// <summary>
        /// The stream types (video, audio) and the duration ffprobe finds in a file.
        /// </summary>
        public static string Probe(string file)
        {
            Process probe = Process.Start(new ProcessStartInfo("ffprobe", $"-v error -show_entries stream=codec_type:format=duration -of csv=p=0 \"{file}\"") { UseShellExecute = false, RedirectStandardOutput = true });
            string output = probe.StandardOutput.ReadToEnd();
            probe.WaitForExit();
            return output;
        }

        /// <summary>
        /// Runs the message loop, as the program does, until the condition holds.
        /// </summary>
        public static bool PumpUntil(Func<bool> condition, int seconds)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > until)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return true;
        }

        public static object Call(object target, string method, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            return type.GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(target is Type ? null : target, args);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }
    }
}
