/*
 * Modal dialog that edits a braking distance as text. The constructor preloads the current value,
 * and the key filter limits typing to digits and backspace. OK accepts only a parsed value from 0
 * to 10000, then sets DialogResult.OK, after which ReturnData yields the normalised text.
 */
using System;
using System.Windows.Forms;

namespace Board_with_Encoder
{
    public partial class Form_BrakeDistance : Form
    {
        double BrakeDistance;
        public Form_BrakeDistance(string BRAKE_DISTANCE)
        {
            InitializeComponent();
            textBox_InputBrakeDistance.Text = BRAKE_DISTANCE;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            try
            {
                if (textBox_InputBrakeDistance.Text != "")
                {
                    // The text is parsed as a float and widened to double. Any parse exception
                    // lands in the catch below, which shows its message and leaves the dialog
                    // open.
                    BrakeDistance = Convert.ToSingle(textBox_InputBrakeDistance.Text);
                    if ((BrakeDistance >= 0) && (BrakeDistance <= 10000))
                    {
                        // Writing the parsed value back makes ReturnData return its canonical
                        // form, e.g. "0050" becomes "50".
                        textBox_InputBrakeDistance.Text = BrakeDistance.ToString();
                        this.DialogResult = DialogResult.OK;

                    }
                    else
                    { MessageBox.Show("Please, specify correcting Braking Distance"); }
                }
                else
                { MessageBox.Show("Please, specify Braking Distance"); }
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
            return textBox_InputBrakeDistance.Text;
        }
        private void textBox_InputBrakeDistance_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyChar 8 is backspace. Every other character, including '.' and '-', is swallowed,
            // so only whole non-negative numbers can be typed.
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
