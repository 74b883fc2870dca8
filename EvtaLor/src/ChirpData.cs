/*
 * Stores transferred items, writes them to one file as a binary-serialized list and reads them
 * back, and pairs each item with a row in a list view. Building the manager subscribes its
 * UpdateData to HttpManager's finish callback. LoadData then fills the list from disk, or seeds
 * two entries if loading fails, and UpdateList rebuilds the rows. Each add and each rebuild runs
 * UpdateData, which downloads items with no type, uploads items with no id, and sets the row's
 * icon and caption. The non-serialized fields hold their defaults after loading and are rebuilt
 * during the session.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace EvtaLor
{
    // 元素
    [Serializable]
    public class ChirpData
    {
        // 状态
        public const int STATUS_NORMAL = 0;
        /// <summary>
        /// Any value other than STATUS_NORMAL keeps UpdateData from starting a second download or
        /// upload for the same item.
        /// </summary>
        public const int STATUS_UPLOADING = 1;
        public const int STATUS_DOWNLOADING = 2;

        // 可序列化成员
        public string dataId;
        /// <summary>
        /// A null type means the content has not arrived yet, and UpdateData requests a download;
        /// otherwise it is a prefix-matched type such as text/plain or image/png.
        /// </summary>
        public string dataType;
        /// <summary>
        /// Raw bytes: UTF-8 text for text types, encoded image data for image types.
        /// </summary>
        public byte[] dataContent;
        public string userId;
        public DateTime dataTime;

        // 临时变量
        [NonSerialized]
        public int imgId;
        [NonSerialized]
        public int status;
        [NonSerialized]
        public ListViewItem listViewItem;
    }

    // 反序列化类型限制
    sealed class ChirpDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // A name that does not resolve gives null, which matches none of the three allowed
            // types and so also throws.
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == typeof(List<ChirpData>) || type == typeof(ChirpData) || type == typeof(ChirpData[]))
            {
                return type;
            }
            // LoadData's catch turns this rejection into a reseed through InitData.
            throw new SerializationException("不允许的类型: " + typeName);
        }
    }

    // 管理
    public class ChirpDataManager
    {
        /// <summary>
        /// Stays null until LoadData or InitData runs; GetData checks for null, but the other
        /// members assume the list exists.
        /// </summary>
        private List<ChirpData> dataList;
        private string dataFilePath;
        private ListView dataListView;
        private ImageList imageList;

        // 构造
        public ChirpDataManager(string path, ListView listView)
        {
            dataFilePath = path;
            dataListView = listView;
            imageList = listView.SmallImageList;

            // Registered on a static callback and not removed in this class, so every finished
            // transfer refreshes its item's row.
            HttpManager.finishDelegate += UpdateData;
        }

        // 初始化
        public void InitData()
        {
            // Replaces any current list with two entries that have fixed ids and no type, so the
            // next UpdateList queues a download for each.
            dataList = new List<ChirpData>();
            ChirpData data = new ChirpData();
            data.dataId = "0000000158";
            data.dataTime = DateTime.Now;
            dataList.Add(data);
            data = new ChirpData();
            data.dataId = "0000002dc9";
            data.dataTime = DateTime.Now;
            dataList.Add(data);
        }

        // 加载
        public void LoadData()
        {
            FileStream fs = null;
            try
            {
                BinaryFormatter deserializer = new BinaryFormatter();
                deserializer.Binder = new ChirpDataBinder();
                fs = new FileStream(dataFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                dataList = (List<ChirpData>)deserializer.Deserialize(fs);
                fs.Close();
            }
            catch
            {
                if (fs != null)
                {
                    fs.Close();
                }
                // A missing file, unreadable data or a rejected type all end here and reseed the
                // list.
                InitData();
            }
        }

        // 保存
        public void SaveData()
        {
            FileStream fs = null;
            try
            {
                BinaryFormatter serializer = new BinaryFormatter();
                // FileMode.Create truncates any existing file; errors are swallowed, so callers
                // get no sign that saving failed.
                fs = new FileStream(dataFilePath, FileMode.Create, FileAccess.Write, FileShare.None);
                serializer.Serialize(fs, dataList);
                fs.Close();
            }
            catch
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        // 加数据
        public void AddData(ChirpData data)
        {
            dataList.Add(data);
            ListViewItem item = new ListViewItem();
            item.Tag = data;
            dataListView.Items.Add(item);
            // The link must be set before UpdateData, which writes the icon and caption through
            // it.
            data.listViewItem = item;
            UpdateData(data);
        }

        // 删除数据
        public void DelData(ChirpData data)
        {
            dataList.Remove(data);
            dataListView.Items.Remove(data.listViewItem);
        }

        // 查看数据
        public ChirpData GetData(string dataId)
        {
            if (dataList != null && dataList.Count > 0)
            {
                // A null id selects the first item, which is how FormMain picks a default
                // selection; an item whose own id is null therefore can't be found by id.
                if (dataId == null)
                {
                    return dataList[0];
                }
                foreach (ChirpData i in dataList)
                {
                    if (i.dataId == dataId)
                    {
                        return i;
                    }
                }
            }
            return null;
        }

        // 刷新列表
        public void UpdateList()
        {
            // Rows are recreated from the list, so each item is re-linked and refreshed, which may
            // start its download or upload.
            dataListView.Items.Clear();
            foreach (ChirpData i in dataList)
            {
                ListViewItem item = new ListViewItem();
                item.Tag = i;
                dataListView.Items.Add(item);
                i.listViewItem = item;
                UpdateData(i);
            }
        }

        // 刷新
        private void UpdateData(ChirpData data)
        {
            // 下载元素
            if (data.dataType == null)
            {
                // STATUS_NORMAL is the only state that starts a download, so another value stops a
                // repeat request.
                if (data.status == ChirpData.STATUS_NORMAL)
                {
                    // 下载
                    HttpManager.DownloadChirpData(data);
                }
            }
            else if (data.imgId == 0)
            {
                // The image index is assigned once, while imgId is still 0, so later refreshes
                // reuse it.
                if (data.dataType.StartsWith("text"))
                {
                    data.imgId = 1;
                }
                else if (data.dataType.StartsWith("image"))
                {
                    Bitmap img = new Bitmap(new MemoryStream(data.dataContent));
                    // The new image's index is the count before adding: with two images already
                    // present, the first picture gets index 2.
                    data.imgId = imageList.Images.Count;
                    imageList.Images.Add(img);
                }
            }
            // Items created locally have no id, so they are uploaded here; the status check
            // prevents repeated requests.
            if (data.dataId == null && data.status == ChirpData.STATUS_NORMAL)
            {
                HttpManager.UploadChirpData(data);
            }

            ListViewItem item = data.listViewItem;
            item.ImageIndex = data.imgId;
            // A known user means the content is present; otherwise the caption reports a download
            // in progress.
            if (data.userId != null)
            {
                item.Text = string.Format("{0}  from {1}", data.dataTime, data.userId);
            }
            else
            {
                item.Text = string.Format("{0}  正在下载...", data.dataTime);
            }
        }
    }

}
