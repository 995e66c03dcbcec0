using System.ComponentModel;
using System.Windows.Forms;

namespace SydaRix;

partial class LiveItem
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.textboxLabel = new System.Windows.Forms.TextBox();
        this.label1 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.textboxKeyStream = new System.Windows.Forms.TextBox();
        this.browserBtn = new System.Windows.Forms.Button();
        this.btnStartStop = new System.Windows.Forms.Button();
        this.btnDelete = new System.Windows.Forms.Button();
        this.groupboxItem = new System.Windows.Forms.GroupBox();
        this.comboBox1 = new System.Windows.Forms.ComboBox();
        this.btnBrowseAudio = new System.Windows.Forms.Button();
        this.checkBox2 = new System.Windows.Forms.CheckBox();
        this.loopCheck = new System.Windows.Forms.CheckBox();
        this.shuffleCheck = new System.Windows.Forms.CheckBox();
        this.setTimeBtn = new System.Windows.Forms.Button();
        this.autoStartDatetimePicker = new System.Windows.Forms.DateTimePicker();
        this.checkboxAutoStart = new System.Windows.Forms.CheckBox();
        this.labelMaxMinute = new System.Windows.Forms.Label();
        this.textboxMaxMinute = new System.Windows.Forms.TextBox();
        this.checkboxAutoStop = new System.Windows.Forms.CheckBox();
        this.warningImage = new System.Windows.Forms.FlowLayoutPanel();
        this.videoPathLabel = new System.Windows.Forms.Label();
        this.groupboxItem.SuspendLayout();
        this.SuspendLayout();
        // 
        // textboxLabel
        // 
        this.textboxLabel.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.textboxLabel.Location = new System.Drawing.Point(8, 46);
        this.textboxLabel.Margin = new System.Windows.Forms.Padding(4);
        this.textboxLabel.Name = "textboxLabel";
        this.textboxLabel.Size = new System.Drawing.Size(195, 26);
        this.textboxLabel.TabIndex = 0;
        this.textboxLabel.TextChanged += new System.EventHandler(this.textboxLabel_TextChanged);
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.ForeColor = System.Drawing.Color.White;
        this.label1.Location = new System.Drawing.Point(8, 26);
        this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(33, 16);
        this.label1.TabIndex = 1;
        this.label1.Text = "Title";
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.ForeColor = System.Drawing.Color.White;
        this.label2.Location = new System.Drawing.Point(208, 26);
        this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(84, 16);
        this.label2.TabIndex = 2;
        this.label2.Text = "Key Stream *";
        // 
        // textboxKeyStream
        // 
        this.textboxKeyStream.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.textboxKeyStream.Location = new System.Drawing.Point(212, 46);
        this.textboxKeyStream.Margin = new System.Windows.Forms.Padding(4);
        this.textboxKeyStream.Name = "textboxKeyStream";
        this.textboxKeyStream.Size = new System.Drawing.Size(195, 26);
        this.textboxKeyStream.TabIndex = 3;
        this.textboxKeyStream.TextChanged += new System.EventHandler(this.textboxKeyStream_TextChanged);
        // 
        // browserBtn
        // 
        this.browserBtn.BackColor = System.Drawing.Color.FromArgb(0, 122, 204);
        this.browserBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.browserBtn.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.browserBtn.ForeColor = System.Drawing.Color.White;
        this.browserBtn.Location = new System.Drawing.Point(462, 96);
        this.browserBtn.Margin = new System.Windows.Forms.Padding(4);
        this.browserBtn.Name = "browserBtn";
        this.browserBtn.Size = new System.Drawing.Size(97, 30);
        this.browserBtn.TabIndex = 4;
        this.browserBtn.Text = "Add Video";
        this.browserBtn.UseVisualStyleBackColor = false;
        this.browserBtn.Click += new System.EventHandler(this.browserBtn_Click);
        // 
        // btnStartStop
        // 
        this.btnStartStop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnStartStop.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnStartStop.ForeColor = System.Drawing.Color.White;
        this.btnStartStop.Location = new System.Drawing.Point(416, 20);
        this.btnStartStop.Margin = new System.Windows.Forms.Padding(4);
        this.btnStartStop.Name = "btnStartStop";
        this.btnStartStop.Size = new System.Drawing.Size(77, 53);
        this.btnStartStop.TabIndex = 5;
        this.btnStartStop.Text = "START";
        this.btnStartStop.UseVisualStyleBackColor = false;
        this.btnStartStop.Click += new System.EventHandler(this.btnStartStop_Click);
        // 
        // btnDelete
        // 
        this.btnDelete.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnDelete.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        this.btnDelete.Location = new System.Drawing.Point(529, 15);
        this.btnDelete.Margin = new System.Windows.Forms.Padding(4);
        this.btnDelete.Name = "btnDelete";
        this.btnDelete.Size = new System.Drawing.Size(29, 27);
        this.btnDelete.TabIndex = 6;
        this.btnDelete.Text = "X";
        this.btnDelete.UseVisualStyleBackColor = true;
        this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
        // 
        // groupboxItem
        // 
        this.groupboxItem.BackColor = System.Drawing.Color.Transparent;
        this.groupboxItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        this.groupboxItem.Controls.Add(this.comboBox1);
        this.groupboxItem.Controls.Add(this.btnBrowseAudio);
        this.groupboxItem.Controls.Add(this.checkBox2);
        this.groupboxItem.Controls.Add(this.loopCheck);
        this.groupboxItem.Controls.Add(this.shuffleCheck);
        this.groupboxItem.Controls.Add(this.setTimeBtn);
        this.groupboxItem.Controls.Add(this.autoStartDatetimePicker);
        this.groupboxItem.Controls.Add(this.checkboxAutoStart);
        this.groupboxItem.Controls.Add(this.labelMaxMinute);
        this.groupboxItem.Controls.Add(this.textboxMaxMinute);
        this.groupboxItem.Controls.Add(this.checkboxAutoStop);
        this.groupboxItem.Controls.Add(this.warningImage);
        this.groupboxItem.Controls.Add(this.videoPathLabel);
        this.groupboxItem.Controls.Add(this.btnDelete);
        this.groupboxItem.Controls.Add(this.textboxLabel);
        this.groupboxItem.Controls.Add(this.btnStartStop);
        this.groupboxItem.Controls.Add(this.label1);
        this.groupboxItem.Controls.Add(this.browserBtn);
        this.groupboxItem.Controls.Add(this.label2);
        this.groupboxItem.Controls.Add(this.textboxKeyStream);
        this.groupboxItem.Cursor = System.Windows.Forms.Cursors.Default;
        this.groupboxItem.ForeColor = System.Drawing.Color.White;
        this.groupboxItem.Location = new System.Drawing.Point(9, 4);
        this.groupboxItem.Margin = new System.Windows.Forms.Padding(4);
        this.groupboxItem.Name = "groupboxItem";
        this.groupboxItem.Padding = new System.Windows.Forms.Padding(4);
        this.groupboxItem.Size = new System.Drawing.Size(567, 192);
        this.groupboxItem.TabIndex = 7;
        this.groupboxItem.TabStop = false;
        this.groupboxItem.Enter += new System.EventHandler(this.groupboxItem_Enter);
        // 
        // comboBox1
        // 
        this.comboBox1.FormattingEnabled = true;
        this.comboBox1.Location = new System.Drawing.Point(437, 161);
        this.comboBox1.Name = "comboBox1";
        this.comboBox1.Size = new System.Drawing.Size(121, 24);
        this.comboBox1.TabIndex = 22;
        this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
        // 
        // btnBrowseAudio
        // 
        this.btnBrowseAudio.BackColor = System.Drawing.Color.FromArgb(0, 122, 204);
        this.btnBrowseAudio.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnBrowseAudio.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnBrowseAudio.ForeColor = System.Drawing.Color.White;
        this.btnBrowseAudio.Location = new System.Drawing.Point(359, 96);
        this.btnBrowseAudio.Margin = new System.Windows.Forms.Padding(4);
        this.btnBrowseAudio.Name = "btnBrowseAudio";
        this.btnBrowseAudio.Size = new System.Drawing.Size(97, 30);
        this.btnBrowseAudio.TabIndex = 21;
        this.btnBrowseAudio.Text = "Add Audio";
        this.btnBrowseAudio.UseVisualStyleBackColor = false;
        this.btnBrowseAudio.Visible = false;
        this.btnBrowseAudio.Click += new System.EventHandler(this.btnBrowseAudio_Click);
        // 
        // checkBox2
        // 
        this.checkBox2.AutoSize = true;
        this.checkBox2.ForeColor = System.Drawing.Color.White;
        this.checkBox2.Location = new System.Drawing.Point(154, 166);
        this.checkBox2.Margin = new System.Windows.Forms.Padding(4);
        this.checkBox2.Name = "checkBox2";
        this.checkBox2.Size = new System.Drawing.Size(92, 20);
        this.checkBox2.TabIndex = 20;
        this.checkBox2.Text = "Direct Live";
        this.checkBox2.UseVisualStyleBackColor = true;
        this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
        // 
        // loopCheck
        // 
        this.loopCheck.AutoSize = true;
        this.loopCheck.ForeColor = System.Drawing.Color.White;
        this.loopCheck.Location = new System.Drawing.Point(10, 165);
        this.loopCheck.Margin = new System.Windows.Forms.Padding(4);
        this.loopCheck.Name = "loopCheck";
        this.loopCheck.Size = new System.Drawing.Size(60, 20);
        this.loopCheck.TabIndex = 18;
        this.loopCheck.Text = "Loop";
        this.loopCheck.UseVisualStyleBackColor = true;
        this.loopCheck.CheckedChanged += new System.EventHandler(this.loopCheck_CheckedChanged);
        // 
        // shuffleCheck
        // 
        this.shuffleCheck.AutoSize = true;
        this.shuffleCheck.ForeColor = System.Drawing.Color.White;
        this.shuffleCheck.Location = new System.Drawing.Point(77, 166);
        this.shuffleCheck.Margin = new System.Windows.Forms.Padding(4);
        this.shuffleCheck.Name = "shuffleCheck";
        this.shuffleCheck.Size = new System.Drawing.Size(69, 20);
        this.shuffleCheck.TabIndex = 17;
        this.shuffleCheck.Text = "Shuffle";
        this.shuffleCheck.UseVisualStyleBackColor = true;
        this.shuffleCheck.CheckedChanged += new System.EventHandler(this.shuffleCheck_CheckedChanged);
        // 
        // setTimeBtn
        // 
        this.setTimeBtn.Location = new System.Drawing.Point(306, 131);
        this.setTimeBtn.Margin = new System.Windows.Forms.Padding(4);
        this.setTimeBtn.Name = "setTimeBtn";
        this.setTimeBtn.Size = new System.Drawing.Size(84, 28);
        this.setTimeBtn.TabIndex = 16;
        this.setTimeBtn.Text = "Set Time";
        this.setTimeBtn.UseVisualStyleBackColor = true;
        this.setTimeBtn.Visible = false;
        this.setTimeBtn.Click += new System.EventHandler(this.setTimeBtn_Click);
        // 
        // autoStartDatetimePicker
        // 
        this.autoStartDatetimePicker.CustomFormat = "MM/dd/yyyy hh:mm tt";
        this.autoStartDatetimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
        this.autoStartDatetimePicker.Location = new System.Drawing.Point(105, 134);
        this.autoStartDatetimePicker.Margin = new System.Windows.Forms.Padding(4);
        this.autoStartDatetimePicker.Name = "autoStartDatetimePicker";
        this.autoStartDatetimePicker.Size = new System.Drawing.Size(193, 22);
        this.autoStartDatetimePicker.TabIndex = 15;
        this.autoStartDatetimePicker.Visible = false;
        this.autoStartDatetimePicker.ValueChanged += new System.EventHandler(this.autoStartDatetimePicker_ValueChanged);
        // 
        // checkboxAutoStart
        // 
        this.checkboxAutoStart.AutoSize = true;
        this.checkboxAutoStart.ForeColor = System.Drawing.Color.White;
        this.checkboxAutoStart.Location = new System.Drawing.Point(10, 136);
        this.checkboxAutoStart.Margin = new System.Windows.Forms.Padding(4);
        this.checkboxAutoStart.Name = "checkboxAutoStart";
        this.checkboxAutoStart.Size = new System.Drawing.Size(86, 20);
        this.checkboxAutoStart.TabIndex = 14;
        this.checkboxAutoStart.Text = "Auto Start";
        this.checkboxAutoStart.UseVisualStyleBackColor = true;
        this.checkboxAutoStart.CheckedChanged += new System.EventHandler(this.checkboxAutoStart_CheckedChanged);
        // 
        // labelMaxMinute
        // 
        this.labelMaxMinute.AutoSize = true;
        this.labelMaxMinute.ForeColor = System.Drawing.Color.White;
        this.labelMaxMinute.Location = new System.Drawing.Point(102, 104);
        this.labelMaxMinute.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.labelMaxMinute.Name = "labelMaxMinute";
        this.labelMaxMinute.Size = new System.Drawing.Size(77, 16);
        this.labelMaxMinute.TabIndex = 13;
        this.labelMaxMinute.Text = "Max Minute:";
        this.labelMaxMinute.Click += new System.EventHandler(this.labelMaxMinute_Click);
        // 
        // textboxMaxMinute
        // 
        this.textboxMaxMinute.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.textboxMaxMinute.Location = new System.Drawing.Point(190, 100);
        this.textboxMaxMinute.Margin = new System.Windows.Forms.Padding(4);
        this.textboxMaxMinute.Name = "textboxMaxMinute";
        this.textboxMaxMinute.Size = new System.Drawing.Size(89, 26);
        this.textboxMaxMinute.TabIndex = 12;
        this.textboxMaxMinute.TextChanged += new System.EventHandler(this.textboxMaxMinute_TextChanged);
        // 
        // checkboxAutoStop
        // 
        this.checkboxAutoStop.AutoSize = true;
        this.checkboxAutoStop.ForeColor = System.Drawing.Color.White;
        this.checkboxAutoStop.Location = new System.Drawing.Point(10, 103);
        this.checkboxAutoStop.Margin = new System.Windows.Forms.Padding(4);
        this.checkboxAutoStop.Name = "checkboxAutoStop";
        this.checkboxAutoStop.Size = new System.Drawing.Size(87, 20);
        this.checkboxAutoStop.TabIndex = 11;
        this.checkboxAutoStop.Text = "Auto Stop";
        this.checkboxAutoStop.UseVisualStyleBackColor = true;
        this.checkboxAutoStop.CheckedChanged += new System.EventHandler(this.checkboxAutoStop_CheckedChanged);
        // 
        // warningImage
        // 
        this.warningImage.BackgroundImage = global::SydaRix.Properties.Resources.icons8_warning_48;
        this.warningImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
        this.warningImage.Location = new System.Drawing.Point(529, 49);
        this.warningImage.Margin = new System.Windows.Forms.Padding(4);
        this.warningImage.Name = "warningImage";
        this.warningImage.Size = new System.Drawing.Size(27, 25);
        this.warningImage.TabIndex = 8;
        // 
        // videoPathLabel
        // 
        this.videoPathLabel.AutoEllipsis = true;
        this.videoPathLabel.ForeColor = System.Drawing.Color.White;
        this.videoPathLabel.Location = new System.Drawing.Point(9, 80);
        this.videoPathLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.videoPathLabel.Name = "videoPathLabel";
        this.videoPathLabel.Size = new System.Drawing.Size(468, 16);
        this.videoPathLabel.TabIndex = 7;
        this.videoPathLabel.Text = "Title";
        this.videoPathLabel.Click += new System.EventHandler(this.videoPathLabel_Click);
        // 
        // LiveItem
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.ControlDark;
        this.Controls.Add(this.groupboxItem);
        this.Margin = new System.Windows.Forms.Padding(4);
        this.Name = "LiveItem";
        this.Size = new System.Drawing.Size(584, 205);
        this.Load += new System.EventHandler(this.LiveItem_Load);
        this.groupboxItem.ResumeLayout(false);
        this.groupboxItem.PerformLayout();
        this.ResumeLayout(false);

    }

    #endregion

    private TextBox textboxLabel;
    private Label label1;
    private Label label2;
    private TextBox textboxKeyStream;
    private Button browserBtn;
    private Button btnStartStop;
    private Button btnDelete;
    private GroupBox groupboxItem;
    private Label videoPathLabel;
    public FlowLayoutPanel warningImage;
    private CheckBox checkboxAutoStop;
    private Label labelMaxMinute;
    private TextBox textboxMaxMinute;
    private CheckBox checkboxAutoStart;
    private DateTimePicker autoStartDatetimePicker;
    private Button setTimeBtn;
    private CheckBox shuffleCheck;
    private CheckBox loopCheck;
    private CheckBox checkBox2;
    private Button btnBrowseAudio;
    private ComboBox comboBox1;
}
