/*
 * Modal dialog that collects a velocity in mm/s, prefilled from the caller's string. OK parses the
 * text as a double and closes with DialogResult.OK only when the value is in range; otherwise a
 * message keeps the dialog open. The caller reads the raw text through ReturnData.
 */
using System;
using System.Windows.Forms;

namespace Board_with_Encoder
{
    public partial class Form_SetVelocity : Form
    {
        /// <summary>
        /// Used only by the range check in OK; ReturnData returns the text, not this value.
        /// </summary>
        double Velocity;
        public Form_SetVelocity(string VELOCITY)
        {
            InitializeComponent();
            textBox_Velocity.Text = VELOCITY;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            try
            {
                if (textBox_Velocity.Text != "")
                {
                    // Inclusive range 0.014 to 140 mm/s, as the manual speed; parse errors are
                    // shown by the catch and the dialog stays open.
                    Velocity = Convert.ToDouble(textBox_Velocity.Text);
                    // The text was parsed with the current culture. Under a culture with '.' as
                    // decimal point, "1,5" reads as 15 and passes this check.
                    if ((Velocity >= 0.014) && (Velocity <= 140))
                    {
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    { MessageBox.Show("Please, specify correcting velocity (0.014-140 mm/s)"); }
                }
                else
                { MessageBox.Show("Please, specify velocity"); }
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
            return textBox_Velocity.Text;
        }

        private void textBox_Velocity_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits, both decimal separators and backspace (8) pass, as in the speed box.
            if (e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == (char)8 || e.KeyChar == ',' || e.KeyChar == '.')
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
