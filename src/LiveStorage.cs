/*
 * Persists the live-stream item list to list-items.json in the per-user application data folder,
 * with the version segment removed from the path. The constructor must run first: it creates the
 * folder and seeds the file before save or load touch it. save maps each LiveItem to a
 * LiveStorageStruct, converting AutoStartDT to UTC Unix seconds, and writes the array with
 * System.Text.Json. load reads the same file back with Newtonsoft.Json.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Text.Json;

namespace SydaRix
{
    /// <summary>
    /// One persisted row per live item. Newtonsoft.Json builds it through its only constructor,
    /// matching each parameter to a JSON property name case-insensitively. A parameter and its
    /// property must therefore keep matching names, or that value is lost on load.
    /// </summary>
    internal class LiveStorageStruct
    {
        public LiveStorageStruct(
            long no,
            string label,
            string streamKey,
            int ffmpegPid,
            string videoPath,
            bool customUrl,
            string customUrlText,
            bool autoStop,
            long autoStopMaxMinuteDuration,
            bool autoStart,
            long autoStartDTEpoch,
            bool loop,
            bool shuffle, 
            bool directLive,
            FPS fps    
        )
        {
            No = no;
            Label = label;
            StreamKey = streamKey;
            this.ffmpegPid = ffmpegPid;
            VideoPath = videoPath;
            this.customUrl = customUrl;
            this.customUrlText = customUrlText;
            this.autoStop = autoStop;
            this.autoStopMaxMinuteDuration = autoStopMaxMinuteDuration;
            this.autoStart = autoStart;
            this.autoStartDTEpoch = autoStartDTEpoch;
            this.loop = loop;
            this.shuffle = shuffle;
            this.directLive = directLive;
            this.fps = fps;
        }

        public long No { get; set; }
        public string Label { get; set; }
        public string StreamKey { get; set; }
        public int ffmpegPid { get; set; }
        public string VideoPath { get; set; }
        public bool customUrl { get; set; }
        public string customUrlText { get; set; }
        public bool autoStop { get; set; }
        public long autoStopMaxMinuteDuration { get; set; }
        public bool autoStart { get; set; }
        /// <summary>
        /// Whole seconds since the Unix epoch in UTC, produced from LiveItem.AutoStartDT by save.
        /// </summary>
        public long autoStartDTEpoch { get; set; }
        public bool shuffle { get; set; }
        public bool loop { get; set; }
        public bool directLive { get; set; }
        public FPS fps { get; set; }
    }

    internal class LiveStorage
    {
        string storageDirPath = Application.UserAppDataPath.Replace(Application.ProductVersion, "");
        string storageFilePath = "";
        public LiveStorage()
        {
            
            if (!Directory.Exists(storageDirPath))
            {
                Directory.CreateDirectory(storageDirPath);
            }
            
            Console.WriteLine(storageDirPath);

            storageFilePath = Path.Combine(storageDirPath, "list-items.json");

            Console.WriteLine(storageFilePath);

            // Seeding an empty JSON array lets load return an empty array on first run; an
            // existing file is never overwritten here.
            if (!File.Exists(storageFilePath))
            { 
                File.WriteAllText(storageFilePath, "[]");
            }
            
        }

        public void save( List<LiveItem> liveItems )
        {
            List<LiveStorageStruct> list = new List<LiveStorageStruct>();
            foreach(var liveItem in liveItems )
            {
                // ToUniversalTime treats an unspecified Kind as local time, so a local reading one
                // hour ahead of UTC is stored as the UTC instant one hour earlier. Sub-second
                // parts are dropped by ToUnixTimeSeconds.
                DateTimeOffset utcDateTimeOffset = new DateTimeOffset(liveItem.AutoStartDT.ToUniversalTime());
                var item = new LiveStorageStruct
                (
                    liveItem.No,
                    liveItem.Label,
                    liveItem.getStreamKey(),
                    liveItem.FfmpegPid,
                    liveItem.VideoPath,
                    liveItem.CustomUrl,
                    liveItem.CustomUrlText,
                    liveItem.AutoStop,
                    liveItem.AutoStopMinuteDuration,
                    liveItem.AutoStart,
                    utcDateTimeOffset.ToUnixTimeSeconds(),
                    liveItem.Loop,
                    liveItem.Shuffle,
                    liveItem.DirectLive,
                    liveItem.Fps
                );
                list.Add(item);
            }
            

            // System.Text.Json writes each property under its declared name, which load's
            // case-insensitive constructor binding maps back to the parameters.
            string serializedJson = System.Text.Json.JsonSerializer.Serialize(list); // Serialize to JSON

            
            // The whole file is replaced, so the list passed in becomes the complete stored set.
            File.WriteAllText(storageFilePath, serializedJson);
        }

        public LiveStorageStruct[] load()
        {
            // If the file was removed after construction, ReadAllText throws
            // FileNotFoundException.
            string sJson = File.ReadAllText(storageFilePath); // Read from file
            return JsonConvert.DeserializeObject<LiveStorageStruct[]>(sJson);
        }
    }
}
