namespace EvtaLor
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.listFiles = new System.Windows.Forms.ListView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.textBox = new System.Windows.Forms.TextBox();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.pictureWave = new System.Windows.Forms.PictureBox();
            this.butAddText = new System.Windows.Forms.Button();
            this.butAddFile = new System.Windows.Forms.Button();
            this.pictureTop = new System.Windows.Forms.PictureBox();
            this.butDelete = new System.Windows.Forms.Button();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.butSend = new System.Windows.Forms.Button();
            this.butSave = new System.Windows.Forms.Button();
            this.linkHomePage = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureWave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // listFiles
            // 
            this.listFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listFiles.BackColor = System.Drawing.SystemColors.Control;
            this.listFiles.HideSelection = false;
            this.listFiles.LargeImageList = this.imageList;
            this.listFiles.Location = new System.Drawing.Point(13, 59);
            this.listFiles.MultiSelect = false;
            this.listFiles.Name = "listFiles";
            this.listFiles.Size = new System.Drawing.Size(240, 333);
            this.listFiles.SmallImageList = this.imageList;
            this.listFiles.TabIndex = 0;
            this.listFiles.UseCompatibleStateImageBehavior = false;
            this.listFiles.View = System.Windows.Forms.View.Tile;
            this.listFiles.SelectedIndexChanged += new System.EventHandler(this.listFiles_SelectedIndexChanged);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            // 
            // textBox
            // 
            this.textBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox.Location = new System.Drawing.Point(260, 59);
            this.textBox.Multiline = true;
            this.textBox.Name = "textBox";
            this.textBox.ReadOnly = true;
            this.textBox.Size = new System.Drawing.Size(432, 333);
            this.textBox.TabIndex = 1;
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // pictureWave
            // 
            this.pictureWave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureWave.Location = new System.Drawing.Point(12, 398);
            this.pictureWave.Name = "pictureWave";
            this.pictureWave.Size = new System.Drawing.Size(240, 32);
            this.pictureWave.TabIndex = 12;
            this.pictureWave.TabStop = false;
            // 
            // butAddText
            // 
            this.butAddText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.butAddText.BackgroundImage = global::EvtaLor.Properties.Resources.but_text;
            this.butAddText.FlatAppearance.BorderSize = 0;
            this.butAddText.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butAddText.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butAddText.ForeColor = System.Drawing.Color.White;
            this.butAddText.Location = new System.Drawing.Point(246, 19);
            this.butAddText.Name = "butAddText";
            this.butAddText.Size = new System.Drawing.Size(100, 28);
            this.butAddText.TabIndex = 11;
            this.butAddText.Text = "   添加文本";
            this.butAddText.UseVisualStyleBackColor = false;
            this.butAddText.Click += new System.EventHandler(this.butAddText_Click);
            // 
            // butAddFile
            // 
            this.butAddFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.butAddFile.BackgroundImage = global::EvtaLor.Properties.Resources.but_file;
            this.butAddFile.FlatAppearance.BorderSize = 0;
            this.butAddFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butAddFile.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butAddFile.ForeColor = System.Drawing.Color.White;
            this.butAddFile.Location = new System.Drawing.Point(140, 19);
            this.butAddFile.Name = "butAddFile";
            this.butAddFile.Size = new System.Drawing.Size(100, 28);
            this.butAddFile.TabIndex = 10;
            this.butAddFile.Text = "   添加文件";
            this.butAddFile.UseVisualStyleBackColor = false;
            this.butAddFile.Click += new System.EventHandler(this.butAddFile_Click);
            // 
            // pictureTop
            // 
            this.pictureTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.pictureTop.Image = global::EvtaLor.Properties.Resources.logo;
            this.pictureTop.Location = new System.Drawing.Point(13, 13);
            this.pictureTop.Name = "pictureTop";
            this.pictureTop.Size = new System.Drawing.Size(679, 40);
            this.pictureTop.TabIndex = 9;
            this.pictureTop.TabStop = false;
            // 
            // butDelete
            // 
            this.butDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butDelete.BackgroundImage = global::EvtaLor.Properties.Resources.but_white;
            this.butDelete.FlatAppearance.BorderSize = 0;
            this.butDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butDelete.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butDelete.Location = new System.Drawing.Point(258, 402);
            this.butDelete.Name = "butDelete";
            this.butDelete.Size = new System.Drawing.Size(100, 28);
            this.butDelete.TabIndex = 8;
            this.butDelete.Text = "删除";
            this.butDelete.UseVisualStyleBackColor = true;
            this.butDelete.Click += new System.EventHandler(this.butDelete_Click);
            // 
            // pictureBox
            // 
            this.pictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox.Location = new System.Drawing.Point(258, 59);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(434, 333);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox.TabIndex = 6;
            this.pictureBox.TabStop = false;
            // 
            // butSend
            // 
            this.butSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butSend.BackgroundImage = global::EvtaLor.Properties.Resources.but_yellow;
            this.butSend.FlatAppearance.BorderSize = 0;
            this.butSend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butSend.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butSend.ForeColor = System.Drawing.Color.White;
            this.butSend.Location = new System.Drawing.Point(592, 402);
            this.butSend.Name = "butSend";
            this.butSend.Size = new System.Drawing.Size(100, 28);
            this.butSend.TabIndex = 4;
            this.butSend.Text = "发送";
            this.butSend.UseVisualStyleBackColor = false;
            this.butSend.Click += new System.EventHandler(this.butSend_Click);
            // 
            // butSave
            // 
            this.butSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butSave.BackgroundImage = global::EvtaLor.Properties.Resources.but_white;
            this.butSave.FlatAppearance.BorderSize = 0;
            this.butSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butSave.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butSave.Location = new System.Drawing.Point(364, 402);
            this.butSave.Name = "butSave";
            this.butSave.Size = new System.Drawing.Size(100, 28);
            this.butSave.TabIndex = 3;
            this.butSave.Text = "另存";
            this.butSave.UseVisualStyleBackColor = true;
            this.butSave.Click += new System.EventHandler(this.butSave_Click);
            // 
            // linkHomePage
            // 
            this.linkHomePage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkHomePage.AutoSize = true;
            this.linkHomePage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.linkHomePage.LinkColor = System.Drawing.Color.White;
            this.linkHomePage.Location = new System.Drawing.Point(590, 27);
            this.linkHomePage.Name = "linkHomePage";
            this.linkHomePage.Size = new System.Drawing.Size(89, 12);
            this.linkHomePage.TabIndex = 13;
            this.linkHomePage.TabStop = true;
            this.linkHomePage.Text = "更多帮助与支持";
            this.linkHomePage.VisitedLinkColor = System.Drawing.Color.White;
            this.linkHomePage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkHomePage_LinkClicked);
            // 
            // FormMain
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(704, 442);
            this.Controls.Add(this.linkHomePage);
            this.Controls.Add(this.pictureWave);
            this.Controls.Add(this.butAddText);
            this.Controls.Add(this.butAddFile);
            this.Controls.Add(this.pictureTop);
            this.Controls.Add(this.butDelete);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.butSend);
            this.Controls.Add(this.butSave);
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.listFiles);
            this.MinimumSize = new System.Drawing.Size(720, 480);
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "蛐蛐儿";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormMain_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormMain_DragEnter);
            ((System.ComponentModel.ISupportInitialize)(this.pictureWave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListView listFiles;
        private System.Windows.Forms.TextBox textBox;
        private System.Windows.Forms.Button butSave;
        private System.Windows.Forms.Button butSend;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Button butDelete;
        private System.Windows.Forms.PictureBox pictureTop;
        private System.Windows.Forms.Button butAddText;
        private System.Windows.Forms.Button butAddFile;
        private System.Windows.Forms.PictureBox pictureWave;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.LinkLabel linkHomePage;
    }
}
