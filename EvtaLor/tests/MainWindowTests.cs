/*
 * Drives the main form through hearing an id from another process, sending, saving to a file,
 * deleting after a confirmation, and reloading the data file. Each test queues answers for any
 * dialog before the click that opens it, then polls with Ui.WaitFor until background transfers
 * show in the list or the data file.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace EvtaLor.Tests
{
    [Collection("ui")]
    public class MainWindowTests : FormTest
    {
        /// <summary>
        /// Types the text into the dialog the add button opens, waits until butSend is enabled
        /// again after the upload, and returns curData, the new entry.
        /// </summary>
        ChirpData AddText(string text)
        {
            Ui.Answer(Ui.Type(text));
            Click("butAddText");
            Ui.WaitFor(() => Get<Button>("butSend").Enabled);
            return Current;
        }

        [Fact]
        public void AHeardIdIsDownloadedAndSendChirpsTheSelectedId()
        {
            Open();
            string id = Put("text/plain", "peer host", Encoding.UTF8.GetBytes("来自远方"));

            Chirp(id);

            // Three items means the two starting entries plus the heard one, and the suffix shows
            // the download brought back the user name the server stored.
            Ui.WaitFor(() => List.Items.Count == 3 && List.Items[2].Text.EndsWith("from peer host"));
            Assert.Equal(id, Current.dataId);
            Assert.Equal("来自远方", Get<TextBox>("textBox").Text);

            Chirp("0000000158");

            // Hearing the id of an entry already listed selects it without adding a row, so the
            // count stays at three.
            Ui.WaitFor(() => Current.dataId == "0000000158");
            Assert.Equal(3, List.Items.Count);

            List.Items[2].Selected = true;
            Click("butSend");

            // The form writes the sent chirp to the same air file that Chirp writes. The first
            // field is the form's own process id instead of the 1 that Chirp uses.
            string[] air = File.ReadAllText(Ui.Air).Split(' ');
            Assert.Equal(Process.GetCurrentProcess().Id.ToString(), air[0]);
            Assert.Equal(id + "\n", air[2]);

            // A heard item of a type that can't be shown leaves nothing to send.
            Chirp(Put("application/pdf", "peer host", new byte[] { 1 }));

            Ui.WaitFor(() => List.Items.Count == 4 && List.Items[3].Text.EndsWith("from peer host"));
            Assert.Null(Current);
            Assert.False(Get<Button>("butSend").Enabled);
        }

        [Fact]
        public void SaveAsWritesTheEntrysBytesAsTxt()
        {
            Open();
            ChirpData data = AddText("存一下");
            // No extension is given here; the assertion below expects the form to append .txt.
            string file = Path.Combine(NewFolder(), "saved");

            Ui.Answer(Ui.Choose(file));
            Click("butSave");

            Assert.Equal(data.dataContent, File.ReadAllBytes(file + ".txt"));
        }

        [Fact]
        public void DeleteAsksThenRemovesTheEntryAndShowsTheFirst()
        {
            Open();
            ChirpData data = AddText("删掉");

            Ui.Answer(Ui.Reply(DialogResult.No));
            Click("butDelete");
            Assert.Equal(new[] { "确定要删除该项？" }, Ui.Said);
            Assert.Equal(3, List.Items.Count);

            Ui.Answer(Ui.Reply(DialogResult.Yes));
            Click("butDelete");

            Assert.Equal(2, List.Items.Count);
            Assert.Equal("0000000158", Current.dataId);
            // Saved reads the data file afresh, so a null shows the deletion was written to disk.
            Assert.Null(Saved().GetData(data.dataId));
        }

        [Fact]
        public void TheListIsKeptAndAFileOfAnotherTypeFallsBack()
        {
            string file = Path.Combine(NewFolder(), "EvtaLor.dat");
            ChirpDataManager manager = Saved(file);
            manager.AddData(new ChirpData { dataId = "00000000aa", dataType = "text/plain", userId = "me", dataContent = new byte[] { 65 } });
            manager.SaveData();

            Assert.Equal(new byte[] { 65 }, Saved(file).GetData("00000000aa").dataContent);

            using (FileStream stream = File.Create(file))
            {
                // A serialized list of strings is a readable object but not a list of entries, and
                // the assertions require loading to fall back to the starting entries.
                new BinaryFormatter().Serialize(stream, new List<string> { "00000000aa" });
            }
            Assert.Null(Saved(file).GetData("00000000aa"));
            Assert.NotNull(Saved(file).GetData("0000000158"));
        }
    }
}
