/*
 * Modal dialog that collects a repeat count, prefilled from the caller's string. Unlike the time
 * dialogs, OK only checks that the box is non-empty and does no numeric conversion, so "0" or a
 * long digit string is accepted here.
 */
using System;
using System.Windows.Forms;

namespace Board_with_Encoder
{
    public partial class Form_Repeat : Form
    {
        public Form_Repeat(string N)
        {
            InitializeComponent();
            textBox_N.Text = N;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // The count is parsed only by button_RUN_Click.
            if (textBox_N.Text != "")
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            { MessageBox.Show("Please, specify number of repeats"); }
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Returns the count as raw text; after OK it is never empty.
        /// </summary>
        public string ReturnData()
        {
            return textBox_N.Text;
        }

        private void textBox_N_KeyPress(object sender, KeyPressEventArgs e)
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
