using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace 電子文書回覧監視ツール
{
    /// <summary>
    /// 監視画面。ログインした利用者の回覧フォルダの文書を一覧し、届いたらビープ音を鳴らす。
    /// 共通パラメータの表示・編集・保存もここで行う。
    /// </summary>
    public class Form1 : Form
    {
        public string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        internal Folder folder;
        internal soundcontrol sound;
        private DataSet dataset1;

        private Label lbl入手先;
        private Label lblフォルダ;
        private Label label1;
        internal ListBox lst回覧;
        internal Button btn音の設定;
        internal DataGrid dataGrid1;
        internal Button btn保存;
        internal Button btnキャッシュ読込;
        private System.ComponentModel.IContainer components = null;

        public Form1()
        {
            InitializeComponent();
            dataset1 = Form2.dataset1;
            共通パラメータ表示();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            //回覧フォルダの監視と一覧
            string dir = Form2.user["回覧フォルダ"].ToString();
            folder = new Folder(this, dir);
            foreach (string file in Directory.GetFiles(dir))
            {
                lst回覧.Items.Add(Path.GetFileName(file));
            }
            sound = new soundcontrol(folder);
        }

        /// <summary>
        /// 利用者ごとの設定ファイル（プログラムのフォルダ）
        /// </summary>
        private string 設定ファイル
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Form2.user["氏名"] + "_設定.xml"); }
        }

        public DataTable getLoadData(string name)
        {
            if (!File.Exists(設定ファイル))
            {
                return null;
            }
            DataSet ds = new DataSet();
            ds.ReadXml(設定ファイル);
            return ds.Tables[name];
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            //ビープ音の設定を保存
            if (sound != null)
            {
                DataSet ds = new DataSet();
                ds.Tables.Add(soundcontrol.getSaveTable());
                ds.WriteXml(設定ファイル);
            }
        }

        public void created(object source, FileSystemEventArgs e)
        {
            lst回覧.Items.Add(e.Name);
            //到着音
            soundcontrol.beep();
        }

        public void deleted(object source, FileSystemEventArgs e)
        {
            lst回覧.Items.Remove(e.Name);
        }

        public void renamed(object source, RenamedEventArgs e)
        {
            lst回覧.Items.Remove(e.OldName);
            lst回覧.Items.Add(e.Name);
        }

        private void 共通パラメータ表示()
        {
            lbl入手先.Text = CommonParameter.message;
            lblフォルダ.Text = CommonParameter.folder;
            dataGrid1.SetDataBinding(dataset1, "");
        }

        private void btn音の設定_Click(object sender, EventArgs e)
        {
            sound.Show();
            sound.Activate();
        }

        private void btn保存_Click(object sender, EventArgs e)
        {
            CommonParameter.write(dataset1);
        }

        private void btnキャッシュ読込_Click(object sender, EventArgs e)
        {
            dataset1 = CommonParameter.readCache();
            共通パラメータ表示();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbl入手先 = new Label();
            this.lblフォルダ = new Label();
            this.label1 = new Label();
            this.lst回覧 = new ListBox();
            this.btn音の設定 = new Button();
            this.dataGrid1 = new DataGrid();
            this.btn保存 = new Button();
            this.btnキャッシュ読込 = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl入手先
            // 
            this.lbl入手先.AutoSize = true;
            this.lbl入手先.Location = new Point(12, 9);
            this.lbl入手先.Name = "lbl入手先";
            this.lbl入手先.Size = new Size(0, 12);
            this.lbl入手先.TabIndex = 0;
            // 
            // lblフォルダ
            // 
            this.lblフォルダ.AutoSize = true;
            this.lblフォルダ.Location = new Point(12, 27);
            this.lblフォルダ.Name = "lblフォルダ";
            this.lblフォルダ.Size = new Size(0, 12);
            this.lblフォルダ.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 52);
            this.label1.Name = "label1";
            this.label1.Size = new Size(101, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "回覧フォルダの文書";
            // 
            // lst回覧
            // 
            this.lst回覧.Location = new Point(12, 70);
            this.lst回覧.Name = "lst回覧";
            this.lst回覧.Size = new Size(240, 244);
            this.lst回覧.Sorted = true;
            this.lst回覧.TabIndex = 3;
            // 
            // btn音の設定
            // 
            this.btn音の設定.Location = new Point(12, 324);
            this.btn音の設定.Name = "btn音の設定";
            this.btn音の設定.Size = new Size(100, 30);
            this.btn音の設定.TabIndex = 4;
            this.btn音の設定.Text = "音の設定";
            this.btn音の設定.UseVisualStyleBackColor = true;
            this.btn音の設定.Click += new EventHandler(this.btn音の設定_Click);
            // 
            // dataGrid1
            // 
            this.dataGrid1.DataMember = "";
            this.dataGrid1.HeaderForeColor = SystemColors.ControlText;
            this.dataGrid1.Location = new Point(268, 52);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new Size(420, 262);
            this.dataGrid1.TabIndex = 5;
            // 
            // btn保存
            // 
            this.btn保存.Location = new Point(268, 324);
            this.btn保存.Name = "btn保存";
            this.btn保存.Size = new Size(100, 30);
            this.btn保存.TabIndex = 6;
            this.btn保存.Text = "保存";
            this.btn保存.UseVisualStyleBackColor = true;
            this.btn保存.Click += new EventHandler(this.btn保存_Click);
            // 
            // btnキャッシュ読込
            // 
            this.btnキャッシュ読込.Location = new Point(378, 324);
            this.btnキャッシュ読込.Name = "btnキャッシュ読込";
            this.btnキャッシュ読込.Size = new Size(100, 30);
            this.btnキャッシュ読込.TabIndex = 7;
            this.btnキャッシュ読込.Text = "キャッシュ読込";
            this.btnキャッシュ読込.UseVisualStyleBackColor = true;
            this.btnキャッシュ読込.Click += new EventHandler(this.btnキャッシュ読込_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(700, 366);
            this.Controls.Add(this.lbl入手先);
            this.Controls.Add(this.lblフォルダ);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lst回覧);
            this.Controls.Add(this.btn音の設定);
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.btn保存);
            this.Controls.Add(this.btnキャッシュ読込);
            this.Name = "Form1";
            this.Text = "監視ツール";
            this.Load += new EventHandler(this.Form1_Load);
            this.FormClosed += new FormClosedEventHandler(this.Form1_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
