/*
 * Covers moving entries to and from the item server: adding text, files and dropped files,
 * downloading an entry known only by its id, and retrying after a refused connection. Entries are
 * created through the form's buttons or drag handlers. AssertUploaded then polls until the
 * server's id arrives, butSend is enabled again and the bytes are in the data file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace EvtaLor.Tests
{
    [Collection("ui")]
    public class TransferTests : FormTest
    {
        /// <summary>
        /// Encodes a blank 4 by 3 bitmap as PNG. The download test compares the bytes from two
        /// separate calls, so it relies on the encoding giving the same bytes each time.
        /// </summary>
        static byte[] Png()
        {
            MemoryStream png = new MemoryStream();
            new Bitmap(4, 3).Save(png, ImageFormat.Png);
            return png.ToArray();
        }

        string NewFile(string name, byte[] content)
        {
            // A fresh folder for each file keeps names from clashing within or across tests.
            string file = Path.Combine(NewFolder(), name);
            File.WriteAllBytes(file, content);
            return file;
        }

        void AssertUploaded(ChirpData data)
        {
            Ui.WaitFor(() => data.dataId != null);
            Assert.Matches("^[0-9a-f]{10}$", data.dataId);
            Ui.WaitFor(() => Get<Button>("butSend").Enabled);
            Assert.Equal("发送", Get<Button>("butSend").Text);
            // Compares against a reload of the data file, so the uploaded entry must have been
            // saved together with its content.
            Assert.Equal(data.dataContent, Saved().GetData(data.dataId).dataContent);
        }

        [Fact]
        public void AddTextWarnsOnEmptyThenUploadsTheText()
        {
            Open();

            // Three dialogs in order: the input box submitted empty, the warning answered with OK,
            // then the input box again with real text.
            Ui.Answer(Ui.Type(""), Ui.Reply(DialogResult.OK), Ui.Type("你好 chirp"));
            Click("butAddText");

            Assert.Equal(new[] { "内容不能为空" }, Ui.Said);
            Assert.Equal(3, List.Items.Count);
            Assert.Equal("你好 chirp", Get<TextBox>("textBox").Text);
            AssertUploaded(Current);
        }

        [Fact]
        public void AddFileTakesAnImageAndWarnsOnOtherTypes()
        {
            Open();

            // The upper-case extension must still map to image/png.
            Ui.Answer(Ui.Choose(NewFile("photo.PNG", Png())));
            Click("butAddFile");

            Assert.Equal("image/png", Current.dataType);
            Assert.Equal(2, List.Items[2].ImageIndex);
            Assert.True(Get<PictureBox>("pictureBox").Visible);
            AssertUploaded(Current);

            // The second step answers the warning box that follows the file dialog.
            Ui.Answer(Ui.Choose(NewFile("notes.doc", new byte[] { 1 })), Ui.Reply(DialogResult.OK));
            Click("butAddFile");

            Assert.Equal(new[] { "暂时不支持该类型的文件" }, Ui.Said);
            Assert.Equal(3, List.Items.Count);
        }

        [Fact]
        public void DroppedFilesAreAddedAndTheLastAcceptedIsSelected()
        {
            Open();
            string text = NewFile("a.txt", Encoding.UTF8.GetBytes("dropped")), other = NewFile("b.doc", new byte[] { 1 });
            DataObject drop = new DataObject(DataFormats.FileDrop, new[] { text, NewFile("c.png", Png()), other });

            // DragEnter gets None as its effect and must set Link on this same args object, which
            // is checked afterwards.
            DragEventArgs enter = new DragEventArgs(drop, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
            Ui.Call(Form, "OnDragEnter", enter);
            Ui.Call(Form, "OnDragDrop", new DragEventArgs(drop, 0, 0, 0, DragDropEffects.All, DragDropEffects.Link));

            Assert.Equal(DragDropEffects.Link, enter.Effect);
            // The two starting entries have no type yet. The .doc in the drop adds no row, and the
            // text and image keep the drop's order.
            Assert.Equal(new[] { null, null, "text/plain", "image/png" }, List.Items.Cast<ListViewItem>().Select(i => ((ChirpData)i.Tag).dataType));
            Assert.Same(List.Items[3].Tag, Current);
            AssertUploaded(Current);

            Ui.Answer(Ui.Reply(DialogResult.OK));
            // A drop holding only the unsupported file must warn, so the message box is answered
            // before the call.
            Ui.Call(Form, "OnDragDrop", new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { other }), 0, 0, 0, DragDropEffects.All, DragDropEffects.Link));

            Assert.Equal(new[] { "暂时不支持该类型的文件" }, Ui.Said);
            Assert.Equal(4, List.Items.Count);
        }

        [Fact]
        public void AnEntryWithOnlyAnIdIsDownloadedShownAndSaved()
        {
            string id = Put("image/png", "peer host", Png());
            // The file is written before Open so that the form starts from an entry that carries
            // nothing but the id.
            using (FileStream file = File.Create(DataFile))
            {
                new BinaryFormatter().Serialize(file, new List<ChirpData> { new ChirpData { dataId = id } });
            }

            Open();

            Ui.WaitFor(() => List.Items[0].Text.EndsWith("from peer host"));
            Assert.Equal(2, List.Items[0].ImageIndex);
            Assert.True(Get<PictureBox>("pictureBox").Visible);
            Assert.Equal(Png(), Saved().GetData(id).dataContent);
        }

        [Fact]
        public void AFailedTransferLeavesTheItemFreeToTryAgain()
        {
            string id = Put("text/plain", "peer host", new byte[] { 65 });
            // Each upload and download start is tried once against a refused connection, then
            // again on the same object with the earlier proxy restored.
            Action<ChirpData>[] starts = { HttpManager.UploadChirpData, HttpUploadManager.UploadChirpData, HttpManager.DownloadChirpData, HttpDownloadManager.DownloadChirpData };
            IWebProxy server = WebRequest.DefaultWebProxy;
            foreach (Action<ChirpData> start in starts)
            {
                ChirpData data = new ChirpData { dataId = id, dataContent = new byte[] { 65 } };
                try
                {
                    // Nothing listens there, so the connection is refused.
                    WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
                    start(data);
                    Ui.WaitFor(() => data.status == ChirpData.STATUS_NORMAL);
                }
                finally
                {
                    WebRequest.DefaultWebProxy = server;
                }
                start(data);
                // An upload succeeds by giving the item an id other than the one put. A download
                // succeeds by filling in the user name the server stored.
                Ui.WaitFor(() => data.status == ChirpData.STATUS_NORMAL && (data.dataId != id || data.userId == "peer host"));
            }
        }
    }
}
