/*
 * Modal dialog that picks a travel direction. The constructor preselects a radio button from the
 * caller's string, and OK closes it with DialogResult.OK. The caller then reads the choice through
 * ReturnDirection.
 */
using System;
using System.Windows.Forms;

namespace Board_with_Encoder
{
    public partial class Form_Home : Form
    {
        public Form_Home(string Direction)
        {
            InitializeComponent();
            // Anything other than "+", including "" from "Home()", selects minus.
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
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private bool Direction = false;
        /// <summary>
        /// Returns true for plus and false for minus, read from the radio button on each call.
        /// </summary>
        public bool ReturnDirection()
        {
            if (radio_Plus.Checked) Direction = true; else Direction = false;
            return Direction;
        }
    }
}
