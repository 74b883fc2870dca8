/*
 * Collects text in a dialog. Submit copies the text box into the public text field, then sets
 * DialogResult to OK and closes, but only when that text is not empty. Mouse handlers on the
 * button swap its image to show a pressed state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvtaLor
{
    public partial class FormAddText : Form
    {
        /// <summary>
        /// Set on every submit click, including a rejected empty one, so it only holds accepted
        /// text once DialogResult is OK.
        /// </summary>
        public String text;

        public FormAddText()
        {
            InitializeComponent();
        }

        private void FormAddText_Load(object sender, EventArgs e)
        {
            Icon = EvtaLor.Properties.Resources.icon;

            AddBtnEvent();
        }

        private void AddBtnEvent() {
            butSubmit.MouseUp += (sender, e) => {
                ((Button)sender).BackgroundImage = EvtaLor.Properties.Resources.but_white;
            };

            butSubmit.MouseDown += (sender, e) => {
                ((Button)sender).BackgroundImage = EvtaLor.Properties.Resources.but_white_down;
            };
        }

        private void butSubmit_Click(object sender, EventArgs e)
        {
            text = textBox.Text;
            // Whitespace-only input has a nonzero length and is accepted; only a completely empty
            // box is refused.
            if (text.Length == 0)
            {
                MessageBox.Show("内容不能为空", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
