/*
 * Each LiveItem is one stream entry. The user picks clips (and, outside Direct Live, audio files)
 * and a stream key, and setting Started runs RaiseStartChanged, which either launches ffmpeg to
 * push the current clip to an RTMP URL built from the key or terminates every ffmpeg.exe whose
 * command line contains that key. Outside Direct Live, a START click first renders the chosen
 * videos and audio into one mp4 under the user's Downloads folder, blocking until ffmpeg finishes,
 * and that file becomes VideoPath. Two timers then keep the stream going: a 10 s UI-thread
 * watchdog plays the next clip when no matching ffmpeg is found, and a 3 s thread-pool ping sets
 * Warning, whose setter kills and later restarts the encoder. The comma-joined videoPath,
 * currentVideoIndex, started and warning are the state these paths share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;

namespace SydaRix
{
    public partial class LiveItem : UserControl
    {
        /// <summary>
        /// Back color of the start/stop button while it reads START; colorStop is used while it
        /// reads STOP, as chosen in the Started setter.
        /// </summary>
        private Color colorRunning = ColorTranslator.FromHtml("#007ACC");
        private Color colorStop = ColorTranslator.FromHtml("#E00000");
        private ToolTip tooltip = new ToolTip();
        private ToolTip btnStartStopTooltip = new ToolTip();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so stopBroker may call startLive, which
        /// touches controls, without marshalling.
        /// </summary>
        private System.Windows.Forms.Timer unexpectedStopBrokerTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// A System.Timers timer raises Elapsed on a thread-pool thread, which is why the Warning
        /// setter has to Invoke onto the UI thread.
        /// </summary>
        private System.Timers.Timer pingTimer = new System.Timers.Timer();
        /// <summary>
        /// One Ping instance shared by all ticks; onPingElapsed uses it as its lock object so only
        /// one ping is out at a time.
        /// </summary>
        private System.Net.NetworkInformation.Ping ping = new Ping();
        private ToolTip warningTooltip = new ToolTip();
        private bool autoStop = false;
        /// <summary>
        /// The 690 default lives only in the field; the Max Minute text box stays empty until
        /// AutoStopMinuteDuration is assigned or the user types.
        /// </summary>
        private long autoStopMinuteDuration = 690;
        /// <summary>
        /// Files picked through the Add Audio menu; only the render step in btnStartStop_Click
        /// reads this array.
        /// </summary>
        private string[] audioFiles = new string[] { };
        /// <summary>
        /// Files picked through the Add Video menu, used as render input outside Direct Live;
        /// startLive itself reads the comma-joined VideoPath instead.
        /// </summary>
        private string[] videoFiles = new string[] { };
        public bool isOdd;
        /// <summary>
        /// Filled in the constructor; setupFPSList adds the titles in this order, so combo box
        /// index i always maps to fpses[i].
        /// </summary>
        private FPS[] fpses = new FPS[] { };
        /// <summary>
        /// Blue marks a button whose files are chosen; the red below marks one still missing them.
        /// </summary>
        private Color btnBlueColor = ColorTranslator.FromHtml("#007ACC");
        private Color btnRedColor = ColorTranslator.FromHtml("#B10C09");
        /// <summary>
        /// In Direct Live the video button turns blue as soon as any comma-separated entry of
        /// videoPath is non-blank, for example " ,clip.mp4"; the audio button is left alone because
        /// the DirectLive setter hides it. Otherwise each button is colored from the length of its
        /// own array.
        /// </summary>
        private void updateBtnColorEveryFileChange()
        {
            if (this.DirectLive)
            {
                // An empty path still yields one empty element after Split, so the loop runs once,
                // finds nothing and falls through to red.
                string[] filePaths = this.videoPath.Trim().Split(',');
                Console.WriteLine("videoPath: " + this.videoPath);
                foreach (string filePath in filePaths)
                {
                    if (filePath.Trim().Length > 0)
                    {
                        browserBtn.BackColor = btnBlueColor;
                        return;
                    }
                }
                browserBtn.BackColor = btnRedColor;
                return;
            }

            // Outside Direct Live videoPath is not consulted, because the render step builds it
            // from these arrays.
            browserBtn.BackColor = videoFiles.Length < 1 ? btnRedColor : btnBlueColor;
            btnBrowseAudio.BackColor = audioFiles.Length < 1 ? btnRedColor : btnBlueColor;
        }
        /// <summary>
        /// Presets whose title and value are set in the constructor; value is what
        /// MergeVideoAndAudio passes to ffmpeg as -r.
        /// </summary>
        private FPS _30fps = new FPS();
        private FPS _60fps = new FPS();

        /// <summary>
        /// Its enableRendering result decides in setupRendering whether the FPS combo box and the
        /// Direct Live checkbox are shown.
        /// </summary>
        private UnlockStatus unlockStatus = new UnlockStatus();

        private List<ColorStruct> colors = new List<ColorStruct>() {
                new ColorStruct("#b0d3f0"),
                 new ColorStruct("#d8a3b3"),
                 new ColorStruct("#9fbecc"),
                 new ColorStruct("#d3d9ba")
        };

        /// <summary>
        /// Static, so one generator serves randomString for every LiveItem instance.
        /// </summary>
        private static Random random = new Random();
        /// <summary>
        /// Holds the key alongside the text box; the StreamKey getter prefers this field and falls
        /// back to the text box only when it is null or empty.
        /// </summary>
        public string streamKey = "";

        /// <summary>
        /// Picks length characters independently and uniformly from the 36 upper-case letters and
        /// digits; editVideo calls it with 25 to name its temporary concat file.
        /// </summary>
        public string randomString(int length)
        {
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
            return new string(Enumerable.Repeat(chars, length)
                .Select(s => s[random.Next(s.Length)]).ToArray());
        }

        /// <summary>
        /// Only disables both timers, so neither the watchdog restart nor the ping-driven kill runs
        /// for this item afterwards; an encoder that is already running is not terminated here.
        /// </summary>
        public void removeStopBroker()
        {
            this.unexpectedStopBrokerTimer.Enabled = false;
            this.unexpectedStopBrokerTimer.Stop();
            this.pingTimer.Enabled = false;
            this.pingTimer.Stop();
        }
        /// <summary>
        /// Watchdog that runs every 10 s on the UI thread. While started and without a ping warning,
        /// if no ffmpeg.exe has this stream key in its command line, the current clip is taken to
        /// have ended and startLive plays the next one. With an empty key nothing matches, so every
        /// tick counts as stopped.
        /// </summary>
        private void stopBroker(object sender, EventArgs e)
        {
            // Any exception, including one from startLive, is written to the console so a failed
            // WMI query or process start does not escape the timer tick.
            try
            {
                if (!started || warning)
                {
                    return;
                }

                bool ffmpegRunning = false;

                // Check whether an ffmpeg process is still running for this stream key
                using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Process"))
                {
                    // Queries all processes on each tick; the loop does not stop at the first
                    // match, so every process is inspected.
                    foreach (var process in searcher.Get())
                    {
                        try
                        {
                            // Either property can be null for a process; such entries are skipped
                            // by the null check below.
                            string commandLine = process["CommandLine"]?.ToString();
                            string name = process["Name"]?.ToString();

                            if (commandLine != null && name != null)
                            {
                                if (name == "ffmpeg.exe" && this.StreamKey != "" && commandLine.Contains(this.StreamKey))
                                {
                                    ffmpegRunning = true;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Error accessing process information: " + ex.Message);
                        }
                    }
                }

                // Only reached when no process matched, including the empty-key case described in
                // the summary.
                if (!ffmpegRunning)
                {
                    // startLive plays videoFiles[currentVideoIndex], which the previous start
                    // already advanced, so this begins the next clip or ends the stream.
                    startLive();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Hooks painting only; the gradient itself is drawn in GradientForm_Paint on each Paint.
        /// </summary>
        private void setGradientBackground()
        {
            this.Paint += GradientForm_Paint;
        }

        /// <summary>
        /// Fills the whole control with a vertical gradient: LinearGradientBrush in Vertical mode
        /// puts its first color, colorEnd, at the top and colorStart at the bottom.
        /// </summary>
        public void GradientForm_Paint(object sender, PaintEventArgs e)
        {
            // Warna gradient
            Color colorStart = ColorTranslator.FromHtml("#44A08D"); // Warna awal
            Color colorEnd = ColorTranslator.FromHtml("#093637");   // Warna akhir

            // Membuat gradient brush
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            // The brush is created and disposed on each paint because its bounds come from the
            // current Width and Height.
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, colorEnd, colorStart, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, rect);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            // Base handling runs first so Resize subscribers still get the event.
            base.OnResize(e);
            // Without this the control would keep parts of the gradient drawn for the old size,
            // since the brush rectangle depends on the size.
            this.Invalidate(); // Memicu event Paint saat form di-resize
        }



        /// <summary>
        /// Relies on InitializeComponent having created comboBox1, so the constructor calls it
        /// afterwards.
        /// </summary>
        private void setupFPSList()
        {
            foreach (var fps in fpses)
            {
                comboBox1.Items.Add(fps.title);
            }
        }
        /// <summary>
        /// Order matters: fpses must exist before setupFPSList, and every step that touches a
        /// control, including the Fps and StreamKey setters, must follow InitializeComponent.
        /// </summary>
        public LiveItem()
        {
            _30fps.title = "30 FPS";
            _30fps.value = "30";

            _60fps.title = "60 FPS";
            _60fps.value = "60";

            this.fpses = new FPS[]
            {
                _30fps,
                _60fps
            };
            InitializeComponent();
            setGradientBackground();
            setupFPSList();
            // 30 FPS is what MergeVideoAndAudio uses until the combo box picks another entry.
            this.Fps = _30fps;
            updateBtnColorEveryFileChange();
            // The empty key makes the watchdog and killFfmpeg match nothing until a key is
            // entered.
            this.StreamKey = "";
            // The watchdog starts with the control and keeps ticking every 10 s until
            // removeStopBroker stops it.
            unexpectedStopBrokerTimer.Tick += stopBroker;
            unexpectedStopBrokerTimer.Enabled = true;
            unexpectedStopBrokerTimer.Interval = 10000;
            unexpectedStopBrokerTimer.Start();
            // onPingElapsed runs every 3 s on a pool thread from here on, whether or not the item
            // is started.
            pingTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.onPingElapsed);
            pingTimer.Interval = 3000;
            pingTimer.Enabled = true;
            pingTimer.Start();
            // warning is already false, so this assignment only stores the value; no ffmpeg is
            // killed or started here.
            this.Warning = false;
            this.WarningText = "";
            warningImage.Visible = false;
            // Later reset each time Started becomes true.
            this.startedAt = DateTime.Now;
            labelMaxMinute.Visible = false;
            textboxMaxMinute.Visible = false;


            setupRendering();
        }

        /// <summary>
        /// The render options are shown only when unlockStatus.enableRendering returns true;
        /// otherwise they stay hidden but keep their defaults.
        /// </summary>
        void setupRendering()
        {
            bool unlocked = unlockStatus.enableRendering();
            comboBox1.Visible = unlocked;
            checkBox2.Visible = unlocked;
        }

        FPS fps;
        [Category("Custom Props")]
        public FPS Fps
        {
            get { return fps; }
            set
            {
                // A null assignment is ignored and keeps the previous preset, so Fps stays
                // non-null for the -r argument built in MergeVideoAndAudio.
                if (value != null)
                {
                    this.comboBox1.Text = value.title;
                    fps = value;
                }
            }
        }

        [Category("Custom Props")]
        public DateTime AutoStartDT
        {
            get { return autoStartDT; }
            set
            {
                autoStartDT = value;
                // Only a time still to come arms Auto Start, once; STOP sets the flag again.
                stoppedAfterAutostart = value <= DateTime.Now;
                try
                {
                    // DateTimePicker throws when the value lies outside its MinDate..MaxDate
                    // range, for example default(DateTime); the exception is swallowed so the
                    // field above still keeps the value.
                    this.autoStartDatetimePicker.Value = value;
                }
                catch (Exception)
                {

                }
            }
        }


        /// <summary>
        /// true means no auto start is pending; the AutoStartDT setter clears it only for a time
        /// still to come.
        /// </summary>
        bool stoppedAfterAutostart = true;
        [Category("Custom Props")]
        public bool StoppedAfterAutoStart
        {
            get { return stoppedAfterAutostart; }
            set
            {
                stoppedAfterAutostart = value;
            }
        }

        bool autoStart = false;

        [Category("Custom Props")]
        public bool AutoStart
        {
            get { return autoStart; }
            set
            {
                autoStart = value;

                // Writing Checked back is harmless when the change came from the checkbox itself,
                // since an unchanged Checked raises no CheckedChanged.
                checkboxAutoStart.Checked = value;
                autoStartDatetimePicker.Visible = value;
                setTimeBtn.Visible = value;
                // Toggling Auto Start rewinds playback so the next start begins with the first
                // clip.
                currentVideoIndex = 0;
            }
        }

        /// <summary>
        /// Identifier handed out as the sender of OnDeleted and as the part before "|" in
        /// onKeyStreamUpdated.
        /// </summary>
        long no;
        [Category("Custom Props")]
        public long No
        {
            get { return no; }
            set
            {
                no = value;
            }
        }

        string label;
        [Category("Custom Props")]
        public string Label
        {
            get { return label; }
            set
            {
                this.label = value;
                // Setting the text fires textboxLabel_TextChanged, which stores the same value in
                // the field again.
                this.textboxLabel.Text = value;
            }
        }



        [Category("Custom Props")]
        public string StreamKey
        {
            get
            {
                // Count() here is the LINQ character count, so any non-empty field wins over the
                // text box.
                if (this.streamKey != null && streamKey.Count() >= 1)
                {
                    return streamKey;
                }
                else
                {
                    return this.textboxKeyStream.Text;
                }
            }
            set
            {
                this.streamKey = value;
                // Writing the text raises textboxKeyStream_TextChanged when it differs, which in
                // turn raises onKeyStreamUpdated; the nested StreamKey assignment there writes the
                // same text, so the chain stops.
                this.textboxKeyStream.Text = value;
            }
        }
        /// <summary>
        /// Comma-joined list of clip paths; startLive splits it on ',' and plays the entries one by
        /// one.
        /// </summary>
        string videoPath = "";
        [Category("Custom Props")]
        public string VideoPath
        {
            get { return videoPath; }
            set
            {
                videoPath = value;
                // One path per tooltip line: "a.mp4,b.mp4" becomes "a.mp4" and "b.mp4" on two
                // lines.
                string tooltipText = string.Join("\n", value.Split(','));
                tooltip.SetToolTip(videoPathLabel, tooltipText);
                // An empty path puts a hint on the START button; any other value clears that hint.
                btnStartStopTooltip.SetToolTip(btnStartStop, value.Length < 1 ? "Please select the video file first!" : "");

                updateBtnColorEveryFileChange();


            }
        }



        bool directLive;
        [Category("Custom Props")]
        public bool DirectLive
        {
            get { return directLive; }
            set
            {
                directLive = value;
                // Audio is only used by the render step, which Direct Live skips, so its button is
                // hidden.
                btnBrowseAudio.Visible = !value;
                checkBox2.Checked = value;

                updateBtnColorEveryFileChange();
            }
        }

        bool started;
        DateTime startedAt;
        int ffmpegPid = 0;
        /// <summary>
        /// The Process object of the last ffmpeg started by startLive; the watchdog and killFfmpeg
        /// find encoders through WMI rather than through this object.
        /// </summary>
        Process _process;
        [Category("Custom Props")]
        public bool Started
        {
            get { return started; }

            // There is no equality check: every assignment, including Started = false in
            // LiveItem_Load, raises StartChanged and starts or kills ffmpeg again.
            set
            {
                this.started = value;
                this.btnStartStop.Text = value ? "STOP" : "START";
                // Runs after the flag and button text are updated, so StartChanged handlers and
                // startLive already see the new state.
                this.RaiseStartChanged();
                this.textboxKeyStream.ReadOnly = value;
                this.textboxLabel.ReadOnly = value;
                this.btnDelete.Enabled = !value;
                this.browserBtn.Enabled = !value;
                // Reads Started, which already holds value, so a running stream shows colorStop.
                btnStartStop.BackColor = !this.Started ? colorRunning : colorStop;
                if (value)
                {
                    this.startedAt = DateTime.Now;
                }
                // Auto Stop and Auto Start settings are locked while streaming and unlocked when
                // the stream stops.
                textboxMaxMinute.Enabled = !value;
                checkboxAutoStop.Enabled = !value;
                autoStartDatetimePicker.Enabled = !value;
                checkboxAutoStart.Enabled = !value;
                setTimeBtn.Enabled = !value;
                // The "Current Video" label that startLive writes is shown only while streaming.
                this.videoPathLabel.Visible = value;

            }
        }

        [Category("Custom Props")]
        public int FfmpegPid
        {
            get { return ffmpegPid; }
            set
            {
                this.ffmpegPid = value;
            }
        }

        bool warning = false;
        string warningText;
        [Category("Custom Props")]
        public bool Warning
        {
            get
            {
                return warning;
            }

            set
            {
                // Only changes act. false→true kills the encoder, and true→false kills any
                // leftover and starts again while started. Setting the same value twice does
                // nothing. A change from the ping timer's thread is made on the UI thread, where
                // startLive and Started change the controls.
                if (this.warning != value && this.InvokeRequired)
                {
                    this.Invoke((Action)(() => this.Warning = value));
                    return;
                }
                if (!this.warning && value)
                {
                    killFfmpeg();
                }
                else if (this.warning && !value)
                {
                    killFfmpeg();
                    if (this.Started) startLive();
                }

                this.warning = value;
            }
        }
        /// <summary>
        /// Read by startLive when the index passes the last clip, to wrap around or stop.
        /// </summary>
        bool loop;
        [Category("Custom Props")]
        public bool Loop
        {
            get
            {
                return loop;
            }

            set
            {
                loop = value;
                loopCheck.Checked = value;
            }
        }


        bool shuffle;
        /// <summary>
        /// shuffleCheck_CheckedChanged writes the field directly, so this setter runs only when
        /// code assigns Shuffle.
        /// </summary>
        public bool Shuffle
        {
            get
            {
                return shuffle;
            }

            set
            {
                shuffle = value;
                shuffleCheck.Checked = value;
            }
        }



        [Category("Custom Props")]
        public string WarningText
        {
            get
            {
                return warningText;
            }

            set
            {
                // Plain store; onPingElapsed writes the ping status or exception message here.
                warningText = value;
            }
        }

        string customUrlText = "";

        /// <summary>
        /// Used only when CustomUrl is true; startLive splits it at '?' and inserts the key between
        /// the base URL and the query.
        /// </summary>
        public string CustomUrlText
        {
            get
            {
                return customUrlText;
            }

            set
            {
                customUrlText = value;
            }
        }

        bool customUrl = false;
        public bool CustomUrl
        {

            get
            {
                return customUrl;
            }

            set
            {

                customUrl = value;
            }
        }

        /// <summary>
        /// Last time Started became true, or construction time if it never has.
        /// </summary>
        public DateTime StartedAt
        {
            get { return startedAt; }
            set
            { this.startedAt = value; }
        }

        public bool AutoStop
        {
            get
            {
                return autoStop;
            }

            set
            {
                // The Max Minute label and box are shown only while Auto Stop is on.
                autoStop = value;
                checkboxAutoStop.Checked = value;
                labelMaxMinute.Visible = value;
                textboxMaxMinute.Visible = value;
            }

        }
        public long AutoStopMinuteDuration
        {
            get
            {
                return autoStopMinuteDuration;
            }

            set
            {
                // Writing the text raises textboxMaxMinute_TextChanged, which parses it back to
                // the same number, so the round trip ends there.
                autoStopMinuteDuration = value;
                textboxMaxMinute.Text = value.ToString();
            }
        }

        private void PaintBorderlessGroupBox(object sender, PaintEventArgs p)
        {
        }

        /// <summary>
        /// Same lookup as the StreamKey getter: a non-empty field first, otherwise the text box.
        /// </summary>
        public string getStreamKey()
        {
            if (this.streamKey != null && streamKey.Count() >= 1)
            {
                return streamKey;
            }
            else
            {
                return this.textboxKeyStream.Text;
            }
        }

        private void LiveItem_Load(object sender, EventArgs e)
        {
            groupboxItem.Paint += new PaintEventHandler(PaintBorderlessGroupBox);
            // The group box caption is set from the key only here; editing the key later does not
            // update it.
            this.groupboxItem.Text = this.StreamKey;
            // Resets the button and editing state and, through RaiseStartChanged, terminates any
            // ffmpeg already carrying this key.
            this.Started = false;
        }
        /// <summary>
        /// Raised on every Started assignment, before ffmpeg is started or killed.
        /// </summary>
        public event EventHandler StartChanged;
        /// <summary>
        /// Raised by btnDelete_Click with the item's No, boxed as the sender, rather than the
        /// control.
        /// </summary>
        public event EventHandler OnDeleted;
        /// <summary>
        /// The sender is a string "No|key", for example "3|abc123".
        /// </summary>
        public event EventHandler onKeyStreamUpdated;

        private void textboxLabel_TextChanged(object sender, EventArgs e)
        {
            // Stores into the field without touching the text box, so no further TextChanged is
            // raised.
            this.label = this.textboxLabel.Text;
        }

        private void textboxKeyStream_TextChanged(object sender, EventArgs e)
        {
            // The field is written first, so the StreamKey getter returns the typed text even when
            // the box is cleared, in which case it falls back to the box anyway.
            this.streamKey = this.textboxKeyStream.Text;
            this.StreamKey = this.textboxKeyStream.Text;
            this.onKeyStreamUpdated?.Invoke($"{this.No}|{this.textboxKeyStream.Text}", EventArgs.Empty);
        }

        private void onPingElapsed(Object sender, ElapsedEventArgs e)
        {
            // A tick that comes while the last ping is still out is skipped, since one Ping sends
            // one at a time.
            if (!Monitor.TryEnter(ping))
            {
                return;
            }
            try
            {
                // While stopped, each tick clears the warning and terminates any ffmpeg carrying
                // this key, so a stopped item does not leave an encoder running for more than
                // about 3 s.
                if (!this.Started)
                {
                    this.Warning = false;
                    this.WarningText = "";
                    killFfmpeg();
                    return;
                }
                try
                {
                    // Host comes from application settings; the ping waits up to 5000 ms and sends
                    // a 32-byte zero buffer.
                    string serverAddress = Properties.Settings.Default.pingHost;
                    PingReply reply = ping.Send(serverAddress, 5000, new byte[32]);
                    // A success clears the warning, which restarts ffmpeg if it was set; any other
                    // status, such as a timeout, sets it and kills the encoder.
                    if (reply.Status == IPStatus.Success)
                    {
                        this.Warning = false;
                        this.WarningText = "";
                    }
                    else
                    {
                        this.Warning = true;
                        this.WarningText = $"Ping failed: {reply.Status}";
                    }
                }
                catch (Exception ex)
                {
                    // An exception from Send, for example an unresolvable host, is treated the
                    // same way as a failed reply.
                    this.Warning = true;
                    this.WarningText = $"Ping failed: {ex.Message}";
                }
            }
            finally
            {
                // Released in finally so an exception cannot leave later ticks skipping forever.
                Monitor.Exit(ping);
            }
        }

        /// <summary>
        /// Builds the RTMP URL, checks the clip at currentVideoIndex, launches ffmpeg for it and
        /// advances the index; it does not wait for ffmpeg, so the watchdog notices when the clip
        /// ends.
        /// </summary>
        private void startLive()
        {
            string ffmpegPath = "ffmpeg\\ffmpeg.exe"; // Update the path to the FFmpeg executable
            // Without a custom URL the fixed ingest base is used; with one, only the part before
            // the first '?' serves as the base.
            string rtmpUrl = CustomUrl ? CustomUrlText.Split('?')[0] : "rtmp://a.rtmp.youtube.com/live2";
            if (CustomUrl)
            {
                if (!CustomUrlText.Split('?')[0].EndsWith("/")) rtmpUrl = rtmpUrl + "/";
                rtmpUrl += StreamKey;
                if (CustomUrlText.Contains('?')) rtmpUrl = rtmpUrl + '?' + CustomUrlText.Split('?')[1];
            }
            else
            {
                // Default form is the fixed base, then "/", then the key.
                rtmpUrl = rtmpUrl + '/' + StreamKey;
            }

            // This local array shadows the videoFiles field; playback reads only VideoPath.
            var videoFiles = VideoPath.Split(',');

            if (videoFiles.Length < 1)
            {
                MessageBox.Show("You haven't enough video to start this live stream!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Started = false;
                return;
            }

            // Past the last clip, the stream stops without loop, rewound for the next START, and
            // wraps to the first clip with loop.
            if (this.currentVideoIndex > videoFiles.Length - 1)
            {
                if (!loop)
                {
                    currentVideoIndex = 0;
                    Started = false;
                    return;
                }
                else
                {
                    currentVideoIndex = 0;
                }
            }



            // A blank entry, such as from an empty VideoPath, also fails File.Exists and stops the
            // stream with this message.
            if (!File.Exists(videoFiles[currentVideoIndex]))
            {
                MessageBox.Show($"Maaf, Video {this.videoPath} tidak ditemukan", "Whoops", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                killFfmpeg();
                // Started = false runs RaiseStartChanged, which calls killFfmpeg a second time.
                Started = false;

                return;
            }
            // -re reads at native rate, and -stream_loop 1 reads the input twice, so a 10-minute
            // clip streams for about 20 minutes before ffmpeg exits and the watchdog moves on. The
            // bitrate comes from settings in kbit/s.
            string arguments = $"{ffmpegPath} -re -stream_loop 1 -i \"{videoFiles[currentVideoIndex]}\" -c:v libx264 -b:v {Properties.Settings.Default.defaultBitrate}K -c:a aac -b:a 128k -preset ultrafast -f flv {rtmpUrl}";
            // The key is masked in the log only when non-empty, because string.Replace throws on
            // an empty search string.
            Console.WriteLine("ffmpeg command: ffmpeg " + (StreamKey.Length > 0 ? arguments.Replace(StreamKey, "****") : arguments));
            string fileName = Path.GetFileNameWithoutExtension(videoFiles[currentVideoIndex]);
            // Shows the clip's file name without folder or extension.
            videoPathLabel.Text = $"Current Video: {fileName}";
            ProcessStartInfo startInfo = new ProcessStartInfo
            {
                FileName = ffmpegPath,
                Arguments = arguments.Replace(ffmpegPath, "").Trim(),
                RedirectStandardOutput = true,
                UseShellExecute = false,
                CreateNoWindow = true,
            };

            Process process = new Process();
            process.StartInfo = startInfo;
            process.Start();
            // Advanced only after a successful start; a restart after a ping warning clears also
            // passes here, so it continues with the following clip rather than repeating the
            // interrupted one.
            currentVideoIndex++;
            // Disposing only releases the previous Process object; that ffmpeg keeps running until
            // it exits or is terminated.
            _process?.Dispose();
            _process = process;
        }
        /// <summary>
        /// Terminates, through WMI, every ffmpeg.exe whose command line contains this key; with an
        /// empty key nothing matches and nothing is killed. Errors for a single process are logged
        /// and the scan continues.
        /// </summary>
        public void killFfmpeg()
        {
            try
            {
                // Kill any remaining ffmpeg processes
                using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Process"))
                {
                    foreach (ManagementObject process in searcher.Get())
                    {
                        try
                        {
                            string commandLine = process["CommandLine"]?.ToString();
                            string name = process["Name"]?.ToString();

                            if (commandLine != null && name != null)
                            {
                                if (name == "ffmpeg.exe" && this.StreamKey != "" && commandLine.Contains(this.StreamKey))
                                {

                                    Console.WriteLine("Killing streamkey: \"****\"");

                                    Console.WriteLine("Ffmepg program found and has killed!");
                                    // Calls the Win32_Process Terminate method on the matched
                                    // process.
                                    process.InvokeMethod("Terminate", null);


                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Error accessing process information: " + ex.Message);
                        }
                    }


                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Subscribers run before ffmpeg is started or killed, so an exception thrown by a handler
        /// skips that step.
        /// </summary>
        private void RaiseStartChanged()
        {
            if (StartChanged != null)
                StartChanged(this, EventArgs.Empty);

            if (this.Started)
            {
                startLive();
            }
            else
            {
                this.killFfmpeg();
            }

        }

        /// <summary>
        /// Fisher–Yates shuffle on a copy, so the input array is left untouched. For n = 3 it swaps
        /// index 2 with a random j in 0..2, then index 1 with j in 0..1.
        /// </summary>
        public string[] shuffleArray(string[] array)
        {
            Random rng = new Random();
            int n = array.Length;

            string[] output = new string[n];
            Array.Copy(array, output, n);

            for (int i = n - 1; i > 0; i--)
            {
                int j = rng.Next(0, i + 1);

                // Swap elements
                string temp = output[i];
                output[i] = output[j];
                output[j] = temp;
            }

            return output;
        }

        /// <summary>
        /// On START outside Direct Live, the chosen arrays are rendered into one mp4 that becomes
        /// VideoPath before the toggle; in Direct Live, or when stopping, the click only toggles.
        /// </summary>
        private void btnStartStop_Click(object sender, EventArgs e)
        {

            if (!this.DirectLive && !this.Started)
            {
                if (this.Shuffle)
                {
                    this.videoFiles = shuffleArray(this.videoFiles);
                    this.audioFiles = shuffleArray(this.audioFiles);
                    updateBtnColorEveryFileChange();
                }

                try
                {
                    // DateTime.ToString follows the current culture; replacing ':' and '/' removes
                    // the characters that cannot appear in a file name, so "h:mm" becomes "h.mm".
                    string dateString = DateTime.Now.ToString().Replace(":", ".").Replace("/", "_");
                    // Output goes to a fixed folder under the user's Downloads, created on first
                    // use.
                    string finalOutput = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads", "MIRIVEX YT STREAMER VIDEOS") + Path.DirectorySeparatorChar;

                    if (!Directory.Exists(finalOutput))
                    {
                        Directory.CreateDirectory(finalOutput);
                    }

                    if (this.videoFiles.Length < 1) throw new Exception("You must provide the video file more than 1");
                    // Named after the first video, which after a shuffle is the first shuffled
                    // one, followed by the timestamp.
                    finalOutput += $"{Path.GetFileNameWithoutExtension(this.videoFiles[0])} - {dateString}.mp4";

                    // editVideo runs through Task.Run so its awaits do not resume on the UI
                    // thread, which lets the blocking Wait below finish without deadlocking; the
                    // form stays unresponsive until ffmpeg is done.
                    Task t = Task.Run(async () =>
                    {
                        await editVideo(this.audioFiles, this.videoFiles, finalOutput);
                    });

                    t.Wait();
                    Console.WriteLine(t.Status);

                    this.VideoPath = finalOutput;
                    updateBtnColorEveryFileChange();

                }
                catch (AggregateException errors)
                {
                    foreach (var item in errors.InnerExceptions)
                    {
                        MessageBox.Show(item.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }

                    return;
                }
                catch (Exception error)
                {
                    MessageBox.Show(error.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }

            // Reorders the videoPath entries directly, without the setter's tooltip update; this
            // also runs on STOP clicks, and outside Direct Live the path holds only the rendered
            // file.
            if (this.Shuffle)
            {
                List<string> randomizedOrder = videoPath.Split(',').ToList();
                Random rnd = new Random();
                randomizedOrder = randomizedOrder.OrderBy(item => rnd.Next()).ToList();
                videoPath = String.Join(",", randomizedOrder);
            }
            // With no path the click does nothing, and the START button's tooltip already asks for
            // a video.
            if (this.VideoPath.Length > 0) Started = !Started;
            if (!Started) StoppedAfterAutoStart = true;
        }

        private void browseVideoFile()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "MP4 files (*.mp4)|*.mp4"; // Set the file filter to MP4 files only
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.VideoPath = openFileDialog.FileName;
            }
            else
            {
                this.VideoPath = "";
            }
        }

        /// <summary>
        /// Both menu items route here and are told apart by Name; "folder" takes every .mp3 in the
        /// chosen folder, any other name opens a multi-select file dialog.
        /// </summary>
        private void onBrowseAudioStripItemClick(object sender, EventArgs e)
        {
            ToolStripMenuItem option = sender as ToolStripMenuItem;

            if (option != null)
            {
                if (option.Name == "folder")
                {
                    using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
                    {
                        folderBrowserDialog.Description = "Select a videos folder";

                        if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                        {
                            // EnumerateFiles without a search option lists only the top level of
                            // the folder; the extension check ignores case.
                            var audioFiles = Directory.EnumerateFiles(folderBrowserDialog.SelectedPath)
                               .Where(file => file.EndsWith(".mp3", StringComparison.OrdinalIgnoreCase))
                               .ToArray();

                            // An empty result still replaces the previous selection, which turns
                            // the button red before the message appears.
                            this.audioFiles = audioFiles;
                            updateBtnColorEveryFileChange();
                            if (this.audioFiles.Length < 1)
                            {
                                MessageBox.Show("The folder you choosed has no contains any audio files!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                    }
                }
                else
                {
                    using (OpenFileDialog op = new OpenFileDialog())
                    {
                        op.Filter = "MP3 Files|*.mp3";
                        op.Multiselect = true;
                        op.Title = "Select multiple mp3 files";
                        if (op.ShowDialog() == DialogResult.OK)
                        {
                            this.audioFiles = op.FileNames;
                            updateBtnColorEveryFileChange();

                            if (this.audioFiles.Length < 1)
                            {
                                MessageBox.Show("Please select atleast 1 audio file", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Folder mode stores the .mp4 files it finds and, only when there is at least one, joins
        /// them into VideoPath; an empty folder clears videoFiles but leaves VideoPath unchanged.
        /// </summary>
        private void onBrowseFileStripItemClick(object sender, EventArgs e)
        {
            ToolStripMenuItem option = sender as ToolStripMenuItem;

            if (option != null)
            {
                if (option.Name == "folder")
                {
                    using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
                    {
                        folderBrowserDialog.Description = "Select a videos folder";

                        if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                        {
                            // Get all mp4 files in the selected directory
                            var videoFiles = Directory.EnumerateFiles(folderBrowserDialog.SelectedPath)
                                .Where(file => file.EndsWith(".mp4", StringComparison.OrdinalIgnoreCase))
                                .ToArray();

                            this.videoFiles = videoFiles;
                            updateBtnColorEveryFileChange();
                            if (videoFiles.Length < 1)
                            {
                                MessageBox.Show("No video files found on this directory", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return;
                            }

                            // Entries keep the enumeration order, which is the order startLive
                            // plays them in.
                            string finalValue = String.Join(",", videoFiles);
                            this.VideoPath = finalValue;
                            updateBtnColorEveryFileChange();



                        }
                    }
                }
                else
                {
                    using (OpenFileDialog open = new OpenFileDialog())
                    {
                        open.Filter = "MP4 Files|*.mp4";
                        open.Multiselect = true;
                        open.Title = "Select Multiple Mp4 File";

                        if (open.ShowDialog() == DialogResult.OK)
                        {
                            string[] selectedFileNames = open.FileNames;

                            if (selectedFileNames.Length < 1)
                            {
                                MessageBox.Show("No video files selected!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return;
                            }

                            // The array and the joined VideoPath are set together, so the render
                            // input and playback list agree.
                            this.videoFiles = selectedFileNames;
                            string finalValue = String.Join(",", selectedFileNames);
                            this.VideoPath = finalValue;
                            updateBtnColorEveryFileChange();
                        }
                    }
                }
            }
            // Runs on every path, including a cancelled dialog, so the color always reflects the
            // current arrays.
            updateBtnColorEveryFileChange();
        }
        private void browserBtn_Click(object sender, EventArgs e)
        {
            // A new menu is built on each click and shown just below the button; both items share
            // one handler that checks their Name.
            ContextMenuStrip contextMenuStrip = new ContextMenuStrip();
            ToolStripMenuItem folderToolStripMenuItem = new ToolStripMenuItem("Select Folder");
            ToolStripMenuItem filesToolStripMenuItem = new ToolStripMenuItem("Select Files");

            folderToolStripMenuItem.Name = "folder";
            filesToolStripMenuItem.Name = "files";


            folderToolStripMenuItem.Click += onBrowseFileStripItemClick;
            filesToolStripMenuItem.Click += onBrowseFileStripItemClick;


            contextMenuStrip.Items.Add(folderToolStripMenuItem);
            contextMenuStrip.Items.Add(filesToolStripMenuItem);

            contextMenuStrip.Show(this.browserBtn, new Point(0, this.browserBtn.Height));
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Timers are stopped before OnDeleted is raised, so this item's watchdog and ping no
            // longer act once its owner handles the deletion.
            removeStopBroker();
            OnDeleted?.Invoke(this.No, EventArgs.Empty);
        }

        /// <summary>
        /// Index into the VideoPath entries of the clip startLive plays next; the AutoStart setter
        /// and the end of a non-looping list reset it to 0.
        /// </summary>
        int currentVideoIndex = 0;

        private void groupboxItem_Enter(object sender, EventArgs e)
        {

        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void inputCustomUrl_TextChanged(object sender, EventArgs e)
        {

        }

        private void labelMaxMinute_Click(object sender, EventArgs e)
        {

        }

        private void checkboxAutoStop_CheckedChanged(object sender, EventArgs e)
        {
            // Goes through the property so the Max Minute controls show or hide with the box.
            this.AutoStop = checkboxAutoStop.Checked;
        }

        private void textboxMaxMinute_TextChanged(object sender, EventArgs e)
        {

            if (Int64.TryParse(this.textboxMaxMinute.Text, out long result))
            {
                this.AutoStopMinuteDuration = result;
            }
            else
            {
                // Any unparseable text, including an empty box, becomes 1, and the setter writes
                // "1" back into the box.
                this.AutoStopMinuteDuration = 1;
            }
        }

        DateTime autoStartDT;

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void checkboxAutoStart_CheckedChanged(object sender, EventArgs e)
        {
            this.AutoStart = checkboxAutoStart.Checked;
        }

        private void autoStartDatetimePicker_ValueChanged(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// The only place the picker value reaches AutoStartDT, since the ValueChanged handler does
        /// nothing; a time already past leaves no auto start pending.
        /// </summary>
        private void setTimeBtn_Click(object sender, EventArgs e)
        {
            this.AutoStartDT = autoStartDatetimePicker.Value;
            MessageBox.Show("Time has been set successfully!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        private void videoPathLabel_Click(object sender, EventArgs e)
        {
        }

        private void loopCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Sets the field and writes the same Checked back, which raises no second event.
            this.Loop = loopCheck.Checked;
        }
        private void shuffleCheck_CheckedChanged(object sender, EventArgs e)
        {
            this.shuffle = shuffleCheck.Checked;
        }

        /// <summary>
        /// Validates both lists, concatenates the videos into a temporary mp4 under the user's
        /// Documents folder, merges the combined audio onto it into finalOutput and then deletes
        /// the temporary file.
        /// </summary>
        private async Task editVideo(string[] audios, string[] videos, string finalOutput)
        {
            if (audios.Length < 1) throw new Exception("You must provide the audio file more than 1");
            if (videos.Length < 1) throw new Exception("You must provide the video file more than 1");

            string parentDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // Specify the folder name to create and check
            string newFolderName = "mirivex_video_path";
            string folderPath = Path.Combine(parentDirectory, newFolderName);

            // Check if the folder exists, and create it if it does not
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }


            // A random 25-character name keeps renders from separate items from writing the same
            // temporary file.
            string concatVideoPath = Path.Combine(folderPath, randomString(25) + ".mp4");
            await ConcatenateVideos(videos, concatVideoPath);
            await AddAudioTracks(concatVideoPath, audios, finalOutput);
            File.Delete(concatVideoPath);
            Console.WriteLine("Process finished");

        }

        /// <summary>
        /// Builds one -i per file and a concat filter with v=1:a=0, so only video is joined and
        /// source audio is dropped; three files give concat=n=3. -crf 0 keeps the intermediate
        /// lossless.
        /// </summary>
        private async Task ConcatenateVideos(string[] videoFiles, string outputFilePath)
        {
            // Build the input file arguments
            string inputArgs = string.Join(" ", Array.ConvertAll(videoFiles, file => $"-i \"{file}\""));

            // Build the filter_complex part to concatenate the video files
            string filterComplex = $"-filter_complex \"concat=n={videoFiles.Length}:v=1:a=0\" -c:v libx264 -crf 0 -preset ultrafast -threads 0 \"{outputFilePath}\"";

            // Combine the arguments
            string arguments = $"{inputArgs} {filterComplex}";

            // Use FFmpeg to concatenate the videos
            await RunFFmpegProcess(arguments);
        }


        private async void button1_Click(object sender, EventArgs e)
        {
            string dateString = DateTime.Now.ToString().Replace(":", ".").Replace("/", "_");

            string finalOutput = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\\\Downloads\\\\MIRIVEX YT STREAMER VIDEOS\\\\";

            if (!Directory.Exists(finalOutput))
            {
                Directory.CreateDirectory(finalOutput);
            }
            finalOutput += $"{dateString}.mp4";

            try
            {
                await editVideo(this.audioFiles, this.videoFiles, finalOutput);
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }


        }

        /// <summary>
        /// Runs ffmpeg with only an input, so ffmpeg prints stream information to stderr, and reads
        /// the Duration field from it; "Duration: 00:01:05.50" gives 0*3600 + 1*60 + 5.5 = 65.5 s.
        /// When nothing matches it throws, which aborts the render.
        /// </summary>
        static async Task<double> GetVideoDuration(string videoFilePath)
        {
            string arguments = $"-i \"{videoFilePath}\"";
            string output = await RunFFmpegProcessAndGetOutput(arguments, captureOutput: true);

            // Regular expression for matching video duration in seconds
            var regex = new Regex(@"Duration:\s*(\d+):(\d+):(\d+\.\d+)");
            // Only the first Duration match is used, and the seconds part must have a fractional
            // part to match.
            var match = regex.Match(output);

            if (match.Success)
            {
                // Parse the hours, minutes, and seconds
                double hours = double.Parse(match.Groups[1].Value);
                double minutes = double.Parse(match.Groups[2].Value);
                double seconds = double.Parse(match.Groups[3].Value);

                // Convert time to total seconds
                double totalDurationSeconds = hours * 3600 + minutes * 60 + seconds;
                return totalDurationSeconds;
            }
            else
            {
                throw new Exception($"Could not determine video duration.: {output}");
            }
        }

        static double ParseDuration(string ffmpegOutput)
        {
            string durationLine = ffmpegOutput
                                    .Split(new[] { Environment.NewLine }, StringSplitOptions.None)
                                    .FirstOrDefault(line => line.Contains("Duration:"));

            if (durationLine != null)
            {
                var parts = durationLine.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length > 1)
                {
                    TimeSpan duration = TimeSpan.Parse(parts[1]);
                    return duration.TotalSeconds;
                }
            }

            return 0;
        }



        /// <summary>
        /// Contains no await, so it runs synchronously on the caller's thread and returns a
        /// completed task. The returned text is ffmpeg's stderr, which carries the Duration line.
        /// </summary>
        static async Task<string> RunFFmpegProcessAndGetOutput(string arguments, bool captureOutput = false)
        {
            using (Process p = new Process())
            {
                p.StartInfo.FileName = "ffmpeg\\ffmpeg.exe"; // FFmpeg executable
                p.StartInfo.Arguments = arguments;
                p.StartInfo.RedirectStandardOutput = captureOutput; // Capture output only if requested
                p.StartInfo.RedirectStandardError = true; // Always redirect the error to capture duration info
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.CreateNoWindow = true;

                StringBuilder outputBuilder = new StringBuilder();
                p.ErrorDataReceived += (sender, e) =>
                {
                    if (e.Data != null)
                    {
                        outputBuilder.AppendLine(e.Data);
                    }
                };

                p.Start();
                // Stderr is drained asynchronously before waiting, so ffmpeg cannot block on a
                // full pipe.
                p.BeginErrorReadLine();
                // The parameterless WaitForExit also waits for the redirected stream's async
                // events to finish, so outputBuilder is complete when it is returned.
                p.WaitForExit();

                return outputBuilder.ToString();
            }
        }


        /// <summary>
        /// ffprobe with these options prints only the bare duration, for example "183.240000",
        /// which parses to 183.24 s.
        /// </summary>
        public static async Task<double> GetAudioDurationAsync(string audioFilePath)
        {
            if (string.IsNullOrWhiteSpace(audioFilePath))
                throw new ArgumentException("Audio file path cannot be null or empty.", nameof(audioFilePath));

            // Paths might need adjustment based on the actual location of the ffmpeg and ffprobe executables
            string ffprobePath = @"ffmpeg\ffprobe.exe";
            string arguments = $"-v error -show_entries format=duration -of default=noprint_wrappers=1:nokey=1 \"{audioFilePath}\"";

            ProcessStartInfo startInfo = new ProcessStartInfo
            {
                FileName = ffprobePath,
                Arguments = arguments,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                CreateNoWindow = true
            };

            using (Process process = new Process { StartInfo = startInfo })
            {
                process.Start();
                string output = await process.StandardOutput.ReadToEndAsync();
                string error = await process.StandardError.ReadToEndAsync();
                process.WaitForExit();

                // A non-zero exit throws with ffprobe's stderr text as the message.
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException("ffprobe failed: " + error);
                }

                if (double.TryParse(output.Trim(), out double durationInSeconds))
                {
                    return durationInSeconds;
                }
                else
                {
                    // Output that is not a plain number, for example empty output, is reported as
                    // a parse failure.
                    throw new InvalidOperationException("Could not parse duration from ffprobe output.");
                }
            }
        }

        /// <summary>
        /// Audio is input 0, and the video at input 1 loops without end (-stream_loop -1), so -t
        /// alone fixes the length. 205.6 s of audio gives -t 206. Fps, 30 until another is chosen in
        /// the combo box, sets -r.
        /// </summary>
        public async Task MergeVideoAndAudio(string videoFile, string audioFile, string outputFilePath, double targetDurationInSeconds)
        {
            if (string.IsNullOrWhiteSpace(videoFile) || string.IsNullOrWhiteSpace(audioFile))
                throw new ArgumentException("Both video and audio files are required for merging.");

            Console.WriteLine("Processing for merging audio and video");
            Console.WriteLine("Source video: " + videoFile);
            Console.WriteLine("Source audio: " + audioFile);
            Console.WriteLine("Target: " + outputFilePath);
            Console.WriteLine("Target Duration: " + Math.Round(targetDurationInSeconds) + " seconds");

            // Setting video codec to H.264 and audio codec to AAC
            string arguments = $"-i \"{audioFile}\" -stream_loop -1 -i \"{videoFile}\" " +
                               $"-c:v libx264 -preset ultrafast -b:v {Properties.Settings.Default.defaultBitrate}k -r {this.Fps.value} " +
                               $"-c:a aac -b:a 192k -t {(int)Math.Round(targetDurationInSeconds)} -threads 0 \"{outputFilePath}\"";

            await RunFFmpegProcess(arguments);
        }


        /// <summary>
        /// Joins the files without re-encoding using ffmpeg's concat demuxer and a temporary list
        /// file. Through AddAudioTracks this means a render needs at least two audio files; with
        /// one, the ArgumentException reaches the START click handler and is shown.
        /// </summary>
        private static async Task CombineAudioFiles(string[] audioFiles, string outputFile)
        {
            if (audioFiles == null || audioFiles.Length < 2)
                throw new ArgumentException("At least two audio files are required for merging.");

            // Construct a list of inputs in the file to be used with the concat demuxer
            string listFilePath = Path.Combine(Path.GetTempPath(), "audio_list.txt");
            // Each line reads file 'path', and a single quote is written as '\'' so the path stays
            // one quoted token: "it's.mp3" becomes file 'it'\''s.mp3'.
            using (StreamWriter writer = new StreamWriter(listFilePath))
            {
                foreach (string audioFile in audioFiles)
                {
                    await writer.WriteLineAsync($"file '{audioFile.Replace("'", "'\\''")}'");
                }
            }

            // Run the FFmpeg command to concatenate the files
            await RunFFmpegProcess($"-f concat -safe 0 -i \"{listFilePath}\" -c copy \"{outputFile}\"");


            Console.WriteLine("REsult of combine audio: " + outputFile);

            // Delete temporary file
            File.Delete(listFilePath);
        }

        /// <summary>
        /// Reads the Duration line from ffmpeg's stderr and keeps whole seconds only: "00:03:25.64"
        /// gives 0, 3 and 25, so 205. Without a Duration line it returns 0.
        /// </summary>
        private static async Task<double> GetAudioDuration(string audioFile)
        {

            // Use FFmpeg to get the duration of the audio file
            string output = await RunFFmpegProcessAndGetOutput($"-i \"{audioFile}\"", captureOutput: true);

            // Parse the output to find the duration
            string durationLine = output.Split('\n').FirstOrDefault(line => line.Contains("Duration:"));
            if (durationLine != null)
            {
                // Takes the text after "Duration:" up to the first comma, then splits it into
                // hours, minutes and seconds.
                string time = durationLine.Split(new[] { "Duration:" }, StringSplitOptions.None)[1].Trim().Split(',')[0].Trim();
                var times = time.Trim().Split(':');
                Console.WriteLine("Duration line: " + durationLine);
                double h = Double.Parse(times[0].Split('.')[0]);
                double m = Double.Parse(times[1].Split('.')[0]);
                double s = Double.Parse(times[2].Split('.')[0]);

                return (h * 3600) + (m * 60) + s;
            }

            return 0.0; // Return 0 if the duration couldn't be determined
        }

        private async Task LoopVideoToMatchAudio(string videoFile, double targetDuration, string audioFile, string outputFilePath)
        {
            // Use FFmpeg to loop the video until it matches the target duration
            await RunFFmpegProcess($"-stream_loop -1 -i \"{videoFile}\" -i \"{audioFile}\" " +
                                   $"-t {targetDuration} -vf scale=1280:-2 -c:v libx264 -b:v 1500k " + // Set the scaling to 720p
                                   $"-c:a aac -b:a 192k -r {Fps.value} " +
                                   $"-shortest -preset ultrafast -threads 0 \"{outputFilePath}\"");
        }

        private static async Task TrimVideoToMatchAudio(string videoFile, double targetDuration, string outputFilePath)
        {
            // Use FFmpeg to trim the video to match the target duration
            await RunFFmpegProcess($"-i \"{videoFile}\" " + // Scale the video to 720p
                                   $"-t {targetDuration} -filter_complex \"[0:v]scale=1280:-2[v];[1:a]anull[a]\" " + // Audio is passthrough
                                   $"-map \"[v]\" -map \"[a]\" -c:v libx264 -b:v 1500k -c:a aac -b:a 192k -r 30 -threads 0 -preset ultrafast \"{outputFilePath}\""); // Use H.264 for video
        }

        /// <summary>
        /// Probes every audio file and the video, concatenates the audio into a temporary mp3 and
        /// merges it onto the looped video; the output length is the combined audio length in whole
        /// seconds.
        /// </summary>
        private async Task AddAudioTracks(string videoFile, string[] audioFiles, string outputFilePath)
        {
            double totalDuration = 0.0;
            foreach (string audioFile in audioFiles)
            {
                totalDuration = totalDuration + await GetAudioDuration(audioFile);
            }

            // Get the video duration using FFmpeg
            double videoDuration = await GetVideoDuration(videoFile);


            string tempAudioFile = Path.Combine(Path.GetTempPath(), "combined_audio.mp3");
            // Removed first because RunFFmpegProcess answers ffmpeg's overwrite prompt with N, so
            // an old file here would not be replaced.
            if (File.Exists(tempAudioFile))
            {
                File.Delete(tempAudioFile);
            }
            await CombineAudioFiles(audioFiles, tempAudioFile);

            // Get the duration of the combined audio file
            double audioDuration = await GetAudioDuration(tempAudioFile);

            Console.WriteLine("Target duration boolean parsed:" + audioDuration.ToString("0.0"));

            // The combined file is probed again here, and that result sets -t in
            // MergeVideoAndAudio.
            await MergeVideoAndAudio(videoFile, tempAudioFile, outputFilePath, await GetAudioDuration(tempAudioFile));
        }

        /// <summary>
        /// Runs ffmpeg in its own console window and blocks until it exits; it contains no await,
        /// so the caller's thread waits for the whole encode.
        /// </summary>
        private static async Task RunFFmpegProcess(string arguments)
        {
            using (Process process = new Process())
            {
                Console.WriteLine(arguments);
                process.StartInfo.FileName = "ffmpeg\\ffmpeg.exe";
                process.StartInfo.Arguments = arguments;
                process.StartInfo.RedirectStandardOutput = false;
                process.StartInfo.RedirectStandardError = false;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.CreateNoWindow = false;
                process.StartInfo.RedirectStandardInput = true;

                process.Start();

                // Automatically answer the prompt by writing 'N' to the standard input
                process.StandardInput.WriteLine('N');

                process.WaitForExit();
            }
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            // Goes through the property so the audio button's visibility and the button colors
            // follow the checkbox.
            this.DirectLive = checkBox2.Checked;
        }

        /// <summary>
        /// Builds the same Select Folder / Select Files menu as the video button, but routes both
        /// items to the audio handler.
        /// </summary>
        private void btnBrowseAudio_Click(object sender, EventArgs e)
        {
            var contextMenuStrip = new ContextMenuStrip();
            var folderToolStripMenuItem = new ToolStripMenuItem();
            var filesToolStripMenuItem = new ToolStripMenuItem();

            folderToolStripMenuItem.Text = "Select Folder";
            folderToolStripMenuItem.Name = "folder";
            filesToolStripMenuItem.Text = "Select Files";
            filesToolStripMenuItem.Name = "files";

            folderToolStripMenuItem.Click += onBrowseAudioStripItemClick;
            filesToolStripMenuItem.Click += onBrowseAudioStripItemClick;

            contextMenuStrip.Items.Add(folderToolStripMenuItem);
            contextMenuStrip.Items.Add(filesToolStripMenuItem);

            contextMenuStrip.Show(this.btnBrowseAudio, new Point(0, this.btnBrowseAudio.Height));
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index maps to fpses because setupFPSList added the titles in array order.
            this.Fps = fpses[this.comboBox1.SelectedIndex];
        }
    }
}
