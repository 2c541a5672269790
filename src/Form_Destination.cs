/*
 * Modal dialog that collects a move direction and a destination distance. The constructor
 * preselects a radio button from the direction string and fills the text box. OK accepts only
 * values between 2.6 and 15000 before setting DialogResult.OK. Afterwards, ReturnData and
 * ReturnDirection expose the text and the chosen sign.
 */
using System;
using System.Windows.Forms;

namespace Board_with_Encoder
{
    public partial class Form_Destination : Form
    {
        public Form_Destination(string Direction, string Destination)
        {
            InitializeComponent();
            // Any string other than exactly "+" selects minus.
            if (Direction == "+")
            {
                radio_Plus.Checked = true;
                radio_Minus.Checked = false;
            }
            else
            {
                radio_Plus.Checked = false;
                radio_Minus.Checked = true;
            }
            textBox_Destination.Text = Destination;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            try
            {
                if (textBox_Destination.Text != "")
                {
                    // A parse exception goes to the catch below, which shows the message and keeps
                    // the dialog open.
                    double Destination = Convert.ToDouble(textBox_Destination.Text);
                    // Typed values are whole numbers, so 2 is rejected while 3 and 15000 are
                    // accepted.
                    if ((Destination >= 2.6) && (Destination <= 15000))
                    {
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    { MessageBox.Show("Please, specify correcting destination (up to 15000 um)"); }
                }
                else
                { MessageBox.Show("Please, specify destination"); }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message);
            }
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        public string ReturnData()
        {
            return textBox_Destination.Text;
        }

        private bool Direction = false;
        /// <summary>
        /// The result is recomputed from the radio state on each call; true means "+" is selected.
        /// </summary>
        public bool ReturnDirection()
        {
            if (radio_Plus.Checked) Direction = true; else Direction = false;
            return Direction;
        }

        private void textBox_Destination_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyChar 8 is backspace; all other characters are discarded, so signs and decimal
            // points cannot be typed.
            if (((e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar == 8)))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
    }
}
