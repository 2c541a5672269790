/*
 * Modal dialog that collects a pause length in milliseconds, prefilled from the caller's string.
 * OK closes it with DialogResult.OK only when the box is non-empty and its text converts to an
 * unsigned 32-bit value. Otherwise a message is shown and the dialog stays open. The caller then
 * reads the raw text through ReturnData.
 */
using System;
using System.Windows.Forms;

namespace Board_with_Encoder
{
    public partial class Form_Pause : Form
    {
        public Form_Pause(string Time)
        {
            InitializeComponent();
            textBox_Time.Text = Time;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            try
            {
                if (textBox_Time.Text != "")
                {
                    // Parsed as button_RUN_Click parses it; a value that does not fit lands in
                    // the catch and the dialog stays open.
                    Convert.ToUInt32(textBox_Time.Text);
                    this.DialogResult = DialogResult.OK;
                }
                else
                { MessageBox.Show("Please, specify pause"); }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message);
            }
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            // This Cancel button sets no DialogResult of its own; closing a modal form reports
            // Cancel.
            this.Close();
        }

        public string ReturnData()
        {
            return textBox_Time.Text;
        }

        private void textBox_Time_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace (8) pass.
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
