/*
 * Lets the user tune a three-tone arrival beep with six sliders. The top three sliders set pitch
 * in hertz and the bottom three set length in milliseconds. Each slider copies its value into a
 * matching label, and those label texts, not the sliders, are what getSaveTable saves and
 * playBeeps plays. All shared state is held in static fields that the constructor fills, so beep
 * and getSaveTable rely on an instance having been built first. Closing the window or pressing 戻る
 * hides it instead of disposing it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace 電子文書回覧監視ツール
{
    public class soundcontrol : Form
    {
        private static Folder folder;
        private static soundcontrol instance;
        private static System.Threading.ThreadStart beepStart;
        /// <summary>
        /// Index i of lbls shows bars[i]. Indexes 0–2 are pitches and 3–5 are lengths, so playBeeps
        /// pairs lbls[k] with lbls[k+3].
        /// </summary>
        private static Label[] lbls;
        private static TrackBar[] bars;
        private static System.Threading.Thread th;

        private TrackBar trackBar1;
        private TrackBar trackBar2;
        private TrackBar trackBar3;
        private TrackBar trackBar4;
        private TrackBar trackBar5;
        private TrackBar trackBar6;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Button btnテスト;
        private Button btn戻る;
        private Label label6;
        private Label lbl_1;
        private Label lbl_2;
        private Label lbl_3;
        private Label lbl_4;
        private Label lbl_5;
        private Label lbl_6;
        private TextBox textBox1;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Label label7;
        private System.ComponentModel.IContainer components = null;

        public soundcontrol(Folder folder)
        {
            InitializeComponent();
            instance = this;
            soundcontrol.folder = folder;
            // One delegate is built here and reused for every beep thread.
            beepStart = new System.Threading.ThreadStart(playBeeps);
            init();
        }

        void init()
        {
            lbls = new Label[6] { this.lbl_1, this.lbl_2, this.lbl_3, this.lbl_4, this.lbl_5, this.lbl_6 };
            bars = new TrackBar[6] { this.trackBar1, this.trackBar2, this.trackBar3, this.trackBar4, this.trackBar5, this.trackBar6 };
            // Row 0, columns 0–5, map to the sliders in order. A non-numeric cell makes int.Parse
            // throw, and a value outside the slider's Minimum..Maximum makes TrackBar throw.
            if (folder.form1.getLoadData("beepSounds") != null)
            {
                for (int t = 0; t < bars.Length; t++)
                {
                    bars[t].Value = int.Parse(folder.form1.getLoadData("beepSounds").Rows[0][t].ToString());
                }
            }
            // Runs even when nothing was loaded, so the designer's placeholder label texts are
            // replaced by the current slider values.
            for (int i = 0; i < bars.Length; i++)
            {
                lbls[i].Text = bars[i].Value.ToString();
            }
        }

        public static DataTable getSaveTable()
        {
            // The name matches the key init loads, and the unnamed columns become Column1 to
            // Column6.
            DataTable tb = new DataTable("beepSounds");
            for (int i = 0; i < lbls.Length; i++) {
                tb.Columns.Add();
            }
            // A single row of strings in slider order, the same layout that init reads back.
            tb.Rows.Add(new Object[] { lbls[0].Text, lbls[1].Text, lbls[2].Text, lbls[3].Text, lbls[4].Text, lbls[5].Text }); 
            return tb;
        }

        public static void beep()
        {
            // Each call starts a new thread so Console.Beep does not block the caller. th is
            // overwritten, so overlapping calls can sound at the same time.
            th = new System.Threading.Thread(beepStart);
            th.Start();
        }

        private void soundcontrol_Load(object sender, EventArgs e)
        {

        }

        private void trackBar_Scroll(object sender, EventArgs e)
        {
            for (int i = 0; i < bars.Length; i++)
            {
                // All six sliders share this handler, so the sender is matched to find which label
                // to update.
                if (bars[i].Equals(sender))
                {
                    lbls[i].Text = bars[i].Value.ToString();
                }
            }
        }

        private void btn戻る_Click(object sender, EventArgs e)
        {
            Hide();
        }

        private void soundcontrol_FormClosing(object sender, FormClosingEventArgs e)
        {
            // ×ボタンで閉じても破棄せず、戻ると同じく隠す
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Only a user close is cancelled, and other close reasons go ahead.
                e.Cancel = true;
                Hide();
            }
        }

        private void btnテスト_Click(object sender, EventArgs e)
        {
            th = new System.Threading.Thread(beepStart);
            th.Start();
        }

        private static void playBeeps()
        {
            // The tones play one after another, so the total time is the sum of the three lengths:
            // with the designer values that is 1+1+1 = 3 ms, starting at 37 Hz.
            Console.Beep(int.Parse(lbls[0].Text), int.Parse(lbls[3].Text));
            Console.Beep(int.Parse(lbls[1].Text), int.Parse(lbls[4].Text));
            Console.Beep(int.Parse(lbls[2].Text), int.Parse(lbls[5].Text));

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Pitch sliders range from 37 to 1500 and length sliders from 1 to 500, and all six Scroll
        /// events go to trackBar_Scroll.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(soundcontrol));
            this.trackBar1 = new TrackBar();
            this.trackBar2 = new TrackBar();
            this.trackBar3 = new TrackBar();
            this.trackBar4 = new TrackBar();
            this.trackBar5 = new TrackBar();
            this.trackBar6 = new TrackBar();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.btnテスト = new Button();
            this.btn戻る = new Button();
            this.label6 = new Label();
            this.lbl_1 = new Label();
            this.lbl_2 = new Label();
            this.lbl_3 = new Label();
            this.lbl_4 = new Label();
            this.lbl_5 = new Label();
            this.lbl_6 = new Label();
            this.textBox1 = new TextBox();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.panel3 = new Panel();
            this.panel4 = new Panel();
            this.label7 = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar6)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // trackBar1
            // 
            this.trackBar1.LargeChange = 1;
            this.trackBar1.Location = new Point(5, 9);
            this.trackBar1.Maximum = 1500;
            this.trackBar1.Minimum = 37;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new Size(104, 45);
            this.trackBar1.TabIndex = 0;
            this.trackBar1.TickStyle = TickStyle.None;
            this.trackBar1.Value = 37;
            this.trackBar1.Scroll += new EventHandler(this.trackBar_Scroll);
            // 
            // trackBar2
            // 
            this.trackBar2.LargeChange = 1;
            this.trackBar2.Location = new Point(7, 9);
            this.trackBar2.Maximum = 1500;
            this.trackBar2.Minimum = 37;
            this.trackBar2.Name = "trackBar2";
            this.trackBar2.Size = new Size(104, 45);
            this.trackBar2.TabIndex = 1;
            this.trackBar2.TickStyle = TickStyle.None;
            this.trackBar2.Value = 40;
            this.trackBar2.Scroll += new EventHandler(this.trackBar_Scroll);
            // 
            // trackBar3
            // 
            this.trackBar3.LargeChange = 1;
            this.trackBar3.Location = new Point(7, 9);
            this.trackBar3.Maximum = 1500;
            this.trackBar3.Minimum = 37;
            this.trackBar3.Name = "trackBar3";
            this.trackBar3.Size = new Size(104, 45);
            this.trackBar3.TabIndex = 2;
            this.trackBar3.TickStyle = TickStyle.None;
            this.trackBar3.Value = 43;
            this.trackBar3.Scroll += new EventHandler(this.trackBar_Scroll);
            // 
            // trackBar4
            // 
            this.trackBar4.LargeChange = 1;
            this.trackBar4.Location = new Point(5, 60);
            this.trackBar4.Maximum = 500;
            this.trackBar4.Minimum = 1;
            this.trackBar4.Name = "trackBar4";
            this.trackBar4.Size = new Size(104, 45);
            this.trackBar4.TabIndex = 3;
            this.trackBar4.TickStyle = TickStyle.None;
            this.trackBar4.Value = 1;
            this.trackBar4.Scroll += new EventHandler(this.trackBar_Scroll);
            // 
            // trackBar5
            // 
            this.trackBar5.LargeChange = 1;
            this.trackBar5.Location = new Point(7, 60);
            this.trackBar5.Maximum = 500;
            this.trackBar5.Minimum = 1;
            this.trackBar5.Name = "trackBar5";
            this.trackBar5.Size = new Size(104, 45);
            this.trackBar5.TabIndex = 4;
            this.trackBar5.TickStyle = TickStyle.None;
            this.trackBar5.Value = 1;
            this.trackBar5.Scroll += new EventHandler(this.trackBar_Scroll);
            // 
            // trackBar6
            // 
            this.trackBar6.LargeChange = 1;
            this.trackBar6.Location = new Point(7, 60);
            this.trackBar6.Maximum = 500;
            this.trackBar6.Minimum = 1;
            this.trackBar6.Name = "trackBar6";
            this.trackBar6.Size = new Size(104, 45);
            this.trackBar6.TabIndex = 5;
            this.trackBar6.TickStyle = TickStyle.None;
            this.trackBar6.Value = 1;
            this.trackBar6.Scroll += new EventHandler(this.trackBar_Scroll);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("MS UI Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new Point(143, 60);
            this.label1.Name = "label1";
            this.label1.Size = new Size(40, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "１音目";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("MS UI Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new Point(274, 59);
            this.label2.Name = "label2";
            this.label2.Size = new Size(38, 12);
            this.label2.TabIndex = 7;
            this.label2.Text = "2音目";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("MS UI Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new Point(395, 60);
            this.label3.Name = "label3";
            this.label3.Size = new Size(38, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "3音目";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(483, 90);
            this.label4.Name = "label4";
            this.label4.Size = new Size(70, 12);
            this.label4.TabIndex = 9;
            this.label4.Text = "音程（ヘルツ）";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(483, 140);
            this.label5.Name = "label5";
            this.label5.Size = new Size(85, 12);
            this.label5.TabIndex = 10;
            this.label5.Text = "音の長さ（ミリ秒）";
            // 
            // btnテスト
            // 
            this.btnテスト.BackColor = SystemColors.InactiveCaption;
            this.btnテスト.Location = new Point(108, 202);
            this.btnテスト.Name = "btnテスト";
            this.btnテスト.Size = new Size(369, 37);
            this.btnテスト.TabIndex = 11;
            this.btnテスト.Text = "発音テスト";
            this.btnテスト.UseVisualStyleBackColor = false;
            this.btnテスト.Click += new EventHandler(this.btnテスト_Click);
            // 
            // btn戻る
            // 
            this.btn戻る.BackColor = SystemColors.InactiveCaption;
            this.btn戻る.Location = new Point(477, 248);
            this.btn戻る.Name = "btn戻る";
            this.btn戻る.Size = new Size(83, 44);
            this.btn戻る.TabIndex = 12;
            this.btn戻る.Text = "戻る";
            this.btn戻る.UseVisualStyleBackColor = false;
            this.btn戻る.Click += new EventHandler(this.btn戻る_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label6.Location = new Point(105, 24);
            this.label6.Name = "label6";
            this.label6.Size = new Size(314, 16);
            this.label6.TabIndex = 13;
            this.label6.Text = "到着時ビープ音（スピーカは使用しません）の調整";
            // 
            // lbl_1
            // 
            this.lbl_1.AutoSize = true;
            this.lbl_1.Location = new Point(41, 32);
            this.lbl_1.Name = "lbl_1";
            this.lbl_1.Size = new Size(35, 12);
            this.lbl_1.TabIndex = 14;
            this.lbl_1.Text = "label7";
            // 
            // lbl_2
            // 
            this.lbl_2.AutoSize = true;
            this.lbl_2.Location = new Point(40, 32);
            this.lbl_2.Name = "lbl_2";
            this.lbl_2.Size = new Size(35, 12);
            this.lbl_2.TabIndex = 15;
            this.lbl_2.Text = "label8";
            // 
            // lbl_3
            // 
            this.lbl_3.AutoSize = true;
            this.lbl_3.Location = new Point(39, 32);
            this.lbl_3.Name = "lbl_3";
            this.lbl_3.Size = new Size(35, 12);
            this.lbl_3.TabIndex = 16;
            this.lbl_3.Text = "label9";
            // 
            // lbl_4
            // 
            this.lbl_4.AutoSize = true;
            this.lbl_4.Location = new Point(41, 83);
            this.lbl_4.Name = "lbl_4";
            this.lbl_4.Size = new Size(41, 12);
            this.lbl_4.TabIndex = 17;
            this.lbl_4.Text = "label10";
            // 
            // lbl_5
            // 
            this.lbl_5.AutoSize = true;
            this.lbl_5.Location = new Point(40, 83);
            this.lbl_5.Name = "lbl_5";
            this.lbl_5.Size = new Size(41, 12);
            this.lbl_5.TabIndex = 18;
            this.lbl_5.Text = "label11";
            // 
            // lbl_6
            // 
            this.lbl_6.AutoSize = true;
            this.lbl_6.Location = new Point(36, 83);
            this.lbl_6.Name = "lbl_6";
            this.lbl_6.Size = new Size(41, 12);
            this.lbl_6.TabIndex = 19;
            this.lbl_6.Text = "label12";
            // 
            // textBox1
            // 
            this.textBox1.BackColor = SystemColors.GradientActiveCaption;
            this.textBox1.BorderStyle = BorderStyle.None;
            this.textBox1.Location = new Point(18, 23);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new Size(73, 282);
            this.textBox1.TabIndex = 20;
            this.textBox1.TabStop = false;
            this.textBox1.Text = resources.GetString("textBox1.Text");
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.lbl_4);
            this.panel1.Controls.Add(this.trackBar4);
            this.panel1.Controls.Add(this.lbl_1);
            this.panel1.Controls.Add(this.trackBar1);
            this.panel1.Location = new Point(108, 74);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(117, 116);
            this.panel1.TabIndex = 21;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.lbl_2);
            this.panel2.Controls.Add(this.lbl_5);
            this.panel2.Controls.Add(this.trackBar2);
            this.panel2.Controls.Add(this.trackBar5);
            this.panel2.Location = new Point(237, 74);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(117, 116);
            this.panel2.TabIndex = 21;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.lbl_6);
            this.panel3.Controls.Add(this.lbl_3);
            this.panel3.Controls.Add(this.trackBar3);
            this.panel3.Controls.Add(this.trackBar6);
            this.panel3.Location = new Point(360, 74);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(117, 116);
            this.panel3.TabIndex = 21;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label7);
            this.panel4.Controls.Add(this.btn戻る);
            this.panel4.Location = new Point(8, 13);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(570, 301);
            this.panel4.TabIndex = 22;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(104, 239);
            this.label7.Name = "label7";
            this.label7.Size = new Size(201, 12);
            this.label7.TabIndex = 13;
            this.label7.Text = "音は低く短くすると目立たない音になります";
            // 
            // soundcontrol
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.InactiveCaptionText;
            this.ClientSize = new Size(586, 321);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnテスト);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel4);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "soundcontrol";
            this.Text = "SoundControl";
            this.Load += new EventHandler(this.soundcontrol_Load);
            this.FormClosing += new FormClosingEventHandler(this.soundcontrol_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar6)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
