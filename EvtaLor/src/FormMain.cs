/*
 * Runs the main window: it loads stored items into the list and starts the Chirp engine on this
 * window's handle. It then reacts to the window messages that engine sends back. A received id is
 * looked up, or added as a placeholder that the data manager downloads; local text and files
 * become items that the manager uploads. HttpManager's finish callback reaches refresh, which
 * redisplays the shown item and saves the list. setCurData decides what the display area and the
 * buttons show, and a timer draws the engine's wave samples.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using ChirpSDK;

namespace EvtaLor
{
    public partial class FormMain : Form
    {
        public FormMain()
        {
            InitializeComponent();
            // The static field keeps the latest constructed form; a second instance would replace
            // it.
            handler = this;
        }

        static public Form handler;
        //私有变量
        private ChirpDataManager dataManager;
        /// <summary>
        /// Item in the display area; null when nothing valid is selected. The send, save and delete
        /// handlers read it without checking for null.
        /// </summary>
        private ChirpData curData;

        // override 
        protected override void WndProc(ref Message m)
        {
            // Chirp reports its results as window messages, which are handled here and not passed
            // on; all other messages go to the default procedure.
            switch (m.Msg)
            {
            case Chirp.WM_CHIRP_RECVSUCCESS:
                onRecv(Chirp.GetDataId(ref m));
                break;
            case Chirp.WM_CHIRP_SENDSUCCESS:
                onSend();
                break;
            default:
                base.WndProc(ref m);
                break;
            }
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            // refresh is added before the data manager's constructor adds its own UpdateData, so a
            // finished transfer reaches both handlers.
            HttpManager.finishDelegate += refresh;
            this.Icon = Properties.Resources.icon;
            AddBtnEvent();

            string file = Application.UserAppDataPath + "/EvtaLor.dat";

            dataManager = new ChirpDataManager(file, listFiles);
            dataManager.LoadData();
            // Rows must exist before setCurData, which selects the chosen item's row.
            dataManager.UpdateList();
            setCurData(dataManager.GetData(null));

            // The engine gets this window's handle so that it can post its messages back to
            // WndProc; it is stopped when the form closes.
            Chirp.Start(this.Handle);
            timer.Enabled = true;
        }

        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            Chirp.Stop();
        }

        /// <summary>
        /// Swaps each button's background between its pressed and normal images on mouse down and
        /// up.
        /// </summary>
        private void AddBtnEvent()
        {
            butSend.MouseUp += (sender, e) =>
            {
                ((Button)sender).BackgroundImage = Properties.Resources.but_yellow;
            };
            butSend.MouseDown += (sender, e) =>
            {
                ((Button)sender).BackgroundImage = Properties.Resources.but_yellow_down;
            };
            butAddFile.MouseUp += (sender, e) =>
            {
                ((Button)sender).BackgroundImage = Properties.Resources.but_file;
            };
            butAddFile.MouseDown += (sender, e) =>
            {
                ((Button)sender).BackgroundImage = Properties.Resources.but_file_down;
            };
            butAddText.MouseUp += (sender, e) =>
            {
                ((Button)sender).BackgroundImage = Properties.Resources.but_text;
            };
            butAddText.MouseDown += (sender, e) =>
            {
                ((Button)sender).BackgroundImage = Properties.Resources.but_text_down;
            };
            butSave.MouseUp += (sender, e) =>
            {
                ((Button)sender).BackgroundImage = Properties.Resources.but_white;
            };
            butSave.MouseDown += (sender, e) =>
            {
                ((Button)sender).BackgroundImage = Properties.Resources.but_white_down;
            };
            butDelete.MouseUp += (sender, e) =>
            {
                ((Button)sender).BackgroundImage = Properties.Resources.but_white;
            };
            butDelete.MouseDown += (sender, e) =>
            {
                ((Button)sender).BackgroundImage = Properties.Resources.but_white_down;
            };
        }

        // 发送完毕
        private void onSend()
        {
        }

        // 接收完毕
        private void onRecv(string dataId)
        {
            // An unknown id becomes a placeholder with no type or user; AddData then starts its
            // download, and saving at once keeps the placeholder across restarts.
            ChirpData data = dataManager.GetData(dataId);
            if (data == null)
            {
                data = new ChirpData();
                data.dataId = dataId;
                data.dataTime = DateTime.Now;
                dataManager.AddData(data);
                dataManager.SaveData();
            }
            setCurData(data);

            //播放提示音
            System.Media.SoundPlayer player = new System.Media.SoundPlayer(Properties.Resources.entendu);
            player.Play();
            player.Dispose();
        }

        // 选择改变
        private void listFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listFiles.SelectedItems.Count == 0)
            {
                return;
            }
            ChirpData data = (ChirpData)listFiles.SelectedItems[0].Tag;
            // Skipping the current item also ends the event raised when setCurData selects the row
            // itself.
            if (data == curData)
            {
                return;
            }
            setCurData(data);
        }

        // 发送
        private void butSend_Click(object sender, EventArgs e)
        {
            // Send is enabled only for an item with an id and a recognised type, which implies
            // that curData is non-null here.
            Chirp.Send(curData.dataId);
        }

        // 拖放
        private void FormMain_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Link;
            }
        }

        // 拖放
        private void FormMain_DragDrop(object sender, DragEventArgs e)
        {
            // Each dropped path is tried in turn, and unsupported ones are skipped silently. The
            // last accepted file becomes the selection and the list is saved once; the warning
            // appears only when no file was accepted.
            Array arr = (Array)e.Data.GetData(DataFormats.FileDrop);
            ChirpData lastData = null;
            foreach (string fileName in arr)
            {
                ChirpData data = addFile(fileName);
                if (data != null)
                {
                    lastData = data;
                }
            }
            if (lastData != null)
            {
                setCurData(lastData);
                dataManager.SaveData();
            }
            else
            {
                MessageBox.Show("暂时不支持该类型的文件", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // 选中数据
        private void setCurData(ChirpData data)
        {
            // 清空状态
            curData = data;
            // Everything is hidden and disabled first, so each branch below only turns on what
            // applies.
            pictureBox.Visible = false;
            textBox.Visible = false;
            butSave.Enabled = false;
            butDelete.Enabled = false;
            butSend.Enabled = false;

            if (data == null)
            {
                return;
            }
            // 设置展示区
            if (data.dataType != null)
            {
                if (data.dataType.StartsWith("text"))
                {
                    textBox.Visible = true;
                    // Text is decoded as UTF-8, the same encoding butAddText_Click uses when
                    // storing it.
                    textBox.Text = System.Text.Encoding.UTF8.GetString(data.dataContent);
                    butSave.Enabled = true;
                    butDelete.Enabled = true;
                }
                else if (data.dataType.StartsWith("image"))
                {
                    pictureBox.Visible = true;
                    // The previous bitmap is disposed only after the new one is assigned, so the
                    // box never holds a disposed image.
                    Image oldImage = pictureBox.Image;
                    pictureBox.Image = new Bitmap(new MemoryStream(data.dataContent));
                    if (oldImage != null)
                    {
                        oldImage.Dispose();
                    }
                    butSave.Enabled = true;
                    butDelete.Enabled = true;
                }
                else
                {
                    // Unknown types show nothing and clear curData, so the send button below
                    // stays off.
                    curData = null;
                }
            }

            // 设置发送区
            if (data.dataId != null)
            {
                butSend.Text = "发送";
                butSend.Enabled = curData != null;
            }
            else
            {
                // Locally added items have no id until their upload completes, so sending stays
                // off.
                butSend.Text = "正在上传...";
                butSend.Enabled = false;
            }

            data.listViewItem.Selected = true;
        }

        // 更新那一项
        private void refresh(ChirpData data)
        {
            // Only the shown item is redisplayed and announced, matched by id; the list is saved
            // after every finished transfer.
            if (curData != null && data.dataId == curData.dataId)
            {
                setCurData(data);
                //播放提示音
                System.Media.SoundPlayer player = new System.Media.SoundPlayer(Properties.Resources.telecharge);
                player.Play();
                player.Dispose();
            }
            dataManager.SaveData();
        }

        // 添加文件
        private ChirpData addFile(string fileName)
        {
            // The extension is lower-cased without its dot, so "Photo.JPG" becomes "jpg" and maps
            // to image/jpg.
            string ext = System.IO.Path.GetExtension(fileName).TrimStart('.').ToLower();
            string type;
            // 类型支持
            switch (ext)
            {
            case "txt":
                type = "text/plain";
                break;
            case "bmp":
            case "png":
            case "jpg":
            case "jpeg":
            case "gif":
                type = "image/" + ext;
                break;
            default:
                return null;
            }

            // 同步实现
            ChirpData data = new ChirpData();
            // Local items carry the host name as user and no id, so AddData's refresh starts an
            // upload.
            data.userId = System.Net.Dns.GetHostName();
            data.dataType = type;
            data.dataTime = DateTime.Now;
            FileStream fs = null;
            try
            {
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                int len = (int)fs.Length;
                data.dataContent = new byte[len];
                fs.Read(data.dataContent, 0, len);
                fs.Close();
            }
            catch
            {
                if (fs != null)
                {
                    fs.Close();
                }
                // An unreadable file gives null, which callers report as an unsupported type.
                return null;
            }

            // Added only after the file has been read, so a failed read never leaves an empty item
            // in the list.
            dataManager.AddData(data);
            return data;
        }

        // 加文件按钮
        private void butAddFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            ChirpData data = addFile(dlg.FileName);
            if (data != null)
            {
                setCurData(data);
                dataManager.SaveData();
            }
            else
            {
                MessageBox.Show("暂时不支持该类型的文件", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // 加文本按钮
        private void butAddText_Click(object sender, EventArgs e)
        {
            FormAddText dlg = new FormAddText();
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                dlg.Dispose();
                return;
            }
            ChirpData data = new ChirpData();
            data.userId = System.Net.Dns.GetHostName();
            data.dataType = "text/plain";
            data.dataTime = DateTime.Now;
            data.dataContent = System.Text.Encoding.UTF8.GetBytes(dlg.text);
            dlg.Dispose();

            dataManager.AddData(data);
            setCurData(data);
            dataManager.SaveData();
        }

        // 删除
        private void butDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定要删除该项？", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            // After deletion the first remaining item, or nothing if the list is empty, becomes
            // the selection.
            dataManager.DelData(curData);
            setCurData(dataManager.GetData(null));
            dataManager.SaveData();
        }

        // 另存
        private void butSave_Click(object sender, EventArgs e)
        {
            string ext = null, filter = null;
            if (curData.dataType.StartsWith("text"))
            {
                ext = "txt";
                filter = "文本文件(*.txt)|*.txt";
            }
            else if (curData.dataType.StartsWith("image"))
            {
                // The part after the slash becomes the extension: image/png gives "png".
                ext = curData.dataType.Split('/')[1];
                filter = "图片(*." + ext + ")|*." + ext;
            }
            else
            {
                return;
            }

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.DefaultExt = ext;
            dlg.Filter = filter;
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            try
            {
                FileStream fs = new FileStream(dlg.FileName, FileMode.Create, FileAccess.Write, FileShare.None);
                fs.Write(curData.dataContent, 0, curData.dataContent.Length);
                fs.Close();
            }
            catch
            {
                MessageBox.Show("保存失败", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // 更新波形
        private void timer_Tick(object sender, EventArgs e)
        {
            short[] waveData = Chirp.GetWaweData_CS();
            if (waveData == null)
            {
                return;
            }
            // The 240x32 bitmap matches pictureWave, and the loop reads the first 240 samples.
            // Each sample is shifted right by 10 and centred on 16, so 8192 plots at y=24 and
            // -8192 at y=8.
            Bitmap bmp = new Bitmap(240, 32);
            Graphics gph = Graphics.FromImage(bmp);
            Point[] points = new Point[240];
            for (int i = 0; i < 240; i++)
            {
                points[i].X = i;
                points[i].Y = (waveData[i] >> 10) + 16;
            }
            gph.DrawLines(Pens.Blue, points);
            gph.Dispose();
            Image oldWave = pictureWave.Image;
            pictureWave.Image = bmp;
            if (oldWave != null)
            {
                oldWave.Dispose();
            }
        }

        // 连接首页
        private void linkHomePage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.homepage.example");
        }
    }
}
