/*
 * Checks what a first start shows: the title, the two starting entries in order, each still
 * downloading with the first selected. It also checks the wave that timer_Tick draws from the
 * sound SDK's samples after a send.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EvtaLor.Tests
{
    [Collection("ui")]
    public class StartTests : FormTest
    {
        [Fact]
        public void FirstStartListsTheStartingEntries()
        {
            Open();

            Assert.Equal("蛐蛐儿", Form.Text);
            Assert.Equal(new[] { "0000000158", "0000002dc9" }, List.Items.Cast<ListViewItem>().Select(i => ((ChirpData)i.Tag).dataId));
            Assert.All(List.Items.Cast<ListViewItem>(), i => Assert.EndsWith("正在下载...", i.Text));
            Assert.Same(List.Items[0].Tag, Current);
            Assert.True(List.Items[0].Selected);
        }

        [Fact]
        public void TimerTickDrawsTheStandInsSamples()
        {
            Open();
            Click("butSend");
            short[] samples = ChirpSDK.Chirp.GetWaweData_CS();

            Ui.Call(Form, "timer_Tick", null, EventArgs.Empty);

            Bitmap wave = (Bitmap)Get<PictureBox>("pictureWave").Image;
            Assert.Contains(samples, s => s != 0);
            for (int x = 1; x < 239; x++)
            {
                // Each sample is shifted down by 10 bits and offset by 16. A sample of 4096 gives
                // 4096 >> 10 = 4, so y = 20, and -16384 gives -16, so y = 0.
                Assert.Equal(Color.Blue.ToArgb(), wave.GetPixel(x, (samples[x] >> 10) + 16).ToArgb());
            }
        }
    }
}
