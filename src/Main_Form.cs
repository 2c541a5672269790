/*
 * Controls a motor board over a serial port: manual jogging and homing, plus an editor for a
 * program of motion commands that can be sent to the board. Program lines are plain text such as
 * "Pause(100)" in listBox_ProgramText. The Select, Insert and Edit handlers build these lines from
 * small dialog forms, and Edit and RUN parse them back by splitting at '(' , ',' and ')'. Replies
 * from the board arrive on the serial port's own thread in MyDataReceivedHandler, which adds or
 * subtracts the reported travel according to the ClickPlus/ClickMinus flags set by the last jog or
 * home click. It passes the label update to the UI thread. The port must be opened with CONNECT
 * first, because every sending handler silently does nothing while it is closed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;

namespace Board_with_Encoder
{
    public partial class Main_Form : Form
    {

        /// <summary>
        /// Dialog for the Move Time command. A new instance is created by each Select, Insert or
        /// Edit that needs it.
        /// </summary>
        Form_MoveTime MoveTimeForm;
        /// <summary>
        /// Manual speed in mm/s as typed, after range checking and rounding in the MouseDown
        /// handlers.
        /// </summary>
        double SPEED_Double = 10;
        /// <summary>
        /// Manual speed in board units: SPEED_Double * 1000 / 14, so 28 mm/s gives 2000.
        /// </summary>
        uint SPEED = 0;
        /// <summary>
        /// Write cursor into SEND_DATA while RUN encodes a program. It is the index of the last
        /// byte written and, at the end, the payload length.
        /// </summary>
        uint k = 0;
        /// <summary>
        /// ClickPlus and ClickMinus record the direction of the last click. The next movement reply
        /// is added or subtracted accordingly, then both are cleared.
        /// </summary>
        bool ClickPlus = false;
        bool ClickMinus = false;
        /// <summary>
        /// Direction from the last dialog (true means "+"), and its sign text used when the program
        /// line is built.
        /// </summary>
        bool DIRECTION = false;
        string DIRECTION_;
        /// <summary>
        /// Value text returned by the last dialog, copied into the program line.
        /// </summary>
        string INPUT_DATA;
        /// <summary>
        /// Number of bytes waiting in the port when a movement reply was seen.
        /// </summary>
        int count = 0;
        /// <summary>
        /// Accumulated position in board counts. It is shown multiplied by 2.6 in label_Coordinate.
        /// </summary>
        int COORDINATE = 0;

        /// <summary>
        /// Port names found at this tick and at the previous one. They are compared to detect newly
        /// attached ports.
        /// </summary>
        string[] ports;
        string[] last_ports;
        /// <summary>
        /// Index of the program line being encoded in button_RUN_Click.
        /// </summary>
        int j = 0;
        int Count_PORTS = 0;
        int Last_Count_PORTS = 0;

        /// <summary>
        /// Shows the names of newly found ports over the port combo box.
        /// </summary>
        ToolTip toolTip1 = new ToolTip();

        /// <summary>
        /// Holds up to four new port names per timer tick; any beyond four are not shown.
        /// </summary>
        string[] diff_ports = new string[4];

        /// <summary>
        /// Program packet: byte 0 is the payload length, and command bytes start at index 1.
        /// </summary>
        byte[] SEND_DATA = new byte[370];


        public Main_Form()
        {
            // Builds the controls only. The port lists and timer are set up later in
            // Main_Form_Load.
            InitializeComponent();
        }

        /// <summary>
        /// Called once from Main_Form_Load. Calling it again would attach a second Tick handler, so
        /// each tick would run twice.
        /// </summary>
        private void InitializeTimer()
        {
            // One tick per second.
            timer1.Interval = 1000;
            timer1.Tick += new EventHandler(timer1_Tick);
            timer1.Start();
        }

        /// <summary>
        /// Polls the system's serial port names and reports any that were not present at the
        /// previous tick.
        /// </summary>
        private void timer1_Tick(Object Sender, EventArgs e)
        {
            // A fresh snapshot of names is taken each tick.
            ports = SerialPort.GetPortNames();
            Count_PORTS = ports.Length;

            // A port that was not there at the last look is named over the port box.
            if (Count_PORTS > Last_Count_PORTS)
            {
                // n counts the new names stored so far in diff_ports.
                int n = 0;
                foreach (string port in ports)
                {
                    // A name counts as new only if it is absent from the previous snapshot; the n
                    // bound keeps the writes within the four slots.
                    if (Array.IndexOf(last_ports, port) == -1 && n < diff_ports.Length)
                    {
                        diff_ports[n++] = port;
                    }
                }
                // Example: COM1 last time and COM1, COM3 now shows "COM3". The check runs only
                // when the count grows, so if one port is swapped for another, nothing is shown.
                toolTip1.Show(String.Join(" ", diff_ports, 0, n), comboBox_COM);
            }

            // The snapshot becomes the baseline for the next tick.
            last_ports = ports;
            Last_Count_PORTS = Count_PORTS;
        }

        /// <summary>
        /// Both snapshots start equal, so ports already present at start-up are not reported as
        /// new.
        /// </summary>
        private void Main_Form_Load(object sender, EventArgs e)
        {
            
            // The timer is a Forms timer whose Tick runs on the UI thread, so it cannot fire
            // before this method has also set last_ports.
            InitializeTimer();
            ports = SerialPort.GetPortNames();
            last_ports = SerialPort.GetPortNames();

            Count_PORTS = ports.Length;
            Last_Count_PORTS = ports.Length;
        }

        /// <summary>
        /// Signature used to marshal the coordinate update from the serial thread to the UI thread.
        /// </summary>
        delegate void SetTextDeleg(Byte[] Arr);
        /// <summary>
        /// Runs on the SerialPort event thread. The first byte is a reply code: 5 is followed by a
        /// 4-byte signed travel, and 7 means the board finished a program. Any other code is
        /// consumed and ignored.
        /// </summary>
        private void MyDataReceivedHandler(object sender, SerialDataReceivedEventArgs e)
        {

            try
            {

                // Exactly one byte is read for the code, so bytes after it remain in the port
                // buffer.
                byte[] Arr = new byte[1];
                serialPort1.Read(Arr, 0, 1);
                uint Answer = Arr[0];

                // Перемещение
                if (Answer == 5)
                {

                    while (serialPort1.BytesToRead < 4) ;

                    // Reached only after at least four bytes are waiting, because of the busy wait
                    // above.
                    count = serialPort1.BytesToRead;

                    // The four payload bytes are read even when more are already queued; the rest
                    // stay for the next read.
                    if (count >= 4)
                    {

                        // The four bytes are decoded with BitConverter.ToInt32, in the machine's
                        // byte order.
                        Byte[] X = new byte[4];

                        serialPort1.Read(X, 0, 4);

                        // The sign depends on which click came last. If neither flag is set,
                        // COORDINATE is left unchanged, but the label is still refreshed.
                        if (ClickPlus == true)
                        {
                            COORDINATE = COORDINATE + BitConverter.ToInt32(X, 0);
                        }
                        else
                            if (ClickMinus == true)
                            {
                                COORDINATE = COORDINATE - BitConverter.ToInt32(X, 0);
                            }
                            else { }


                        // Clearing both flags means only the first reply after a click is applied;
                        // later replies are ignored until the next click.
                        ClickMinus = false;
                        ClickPlus = false;

                        // BeginInvoke queues SetCoordinateText on the UI thread without waiting,
                        // because the label cannot be touched from this thread. X is passed but
                        // not used there.
                        SetTextDeleg si = SetCoordinateText;
                        this.BeginInvoke(si, new Object[] { X });
                    }

                }

                // Выполнение
                if (Answer == 7)
                {
                    // Reply 7 is shown as a message box from this thread.
                    System.Windows.Forms.MessageBox.Show("The program is executed.");
                }

            }
            catch (Exception exp)
            {
                // Any exception here, including a failed Read, is reported with this text.
                System.Windows.Forms.MessageBox.Show("Serial port is CLOSED. " + exp.Message);
            }



        }


        /// <summary>
        /// Shows COORDINATE * 2.6 rounded to one decimal, matching the "(um)" caption of the group
        /// box. For example, 125 counts gives 325 and 3 counts gives 7.8.
        /// </summary>
        private void SetCoordinateText(Byte[] Array)
        {

            label_Coordinate.Text = Math.Round((COORDINATE * 2.6),1).ToString();
            
        }




        #region Manual

        /// <summary>
        /// For a left press, MouseDown has already sent speed and run, and this runs on release. It
        /// sends bytes 5, 1, 5 and marks the next movement reply as positive travel.
        /// </summary>
        private void button_Plus_Click(object sender, EventArgs e)
        {
            try
            {
                    if (serialPort1.IsOpen == true)
                {

                    // Set "Moving" = 5
                    byte[] Command = BitConverter.GetBytes((short)5);
                    // Only the first byte of the two-byte short is written. On a little-endian
                    // machine that is the value 5 itself.
                    serialPort1.Write(Command, 0, 1);

                    // Send "Direction" = 1
                    byte[] DIR = BitConverter.GetBytes((short)1);
                    serialPort1.Write(DIR, 0, 1);

                    // Run motor
                    byte[] Command_ = BitConverter.GetBytes((short)5);
                    serialPort1.Write(Command_, 0, 1);

                    // The flags are set here, after MouseDown has cleared them, so the reply that
                    // follows is added.
                    ClickPlus = true;
                    ClickMinus = false;


                }
                    
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message);

            }
        }

        /// <summary>
        /// Starts a positive jog: it validates and rounds the speed box, then sends 5, 5, 3, a
        /// two-byte speed, 4, and direction byte 1.
        /// </summary>
        private void button_Plus_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {

                // This reads the static Control.MouseButtons state, not e.Button.
                if (MouseButtons == MouseButtons.Left)
                {
                    if (serialPort1.IsOpen == true)
                    {

                        if (textBox_Speed.Text != "")
                        {

                            SPEED_Double = Convert.ToDouble(textBox_Speed.Text);

                            // Speeds outside 0.014 to 140 mm/s are refused with a message, and
                            // nothing is sent.
                            if (SPEED_Double >= 0.014 & SPEED_Double <= 140)
                            {

                                // Округление до целых
                                if (SPEED_Double >= 3 & SPEED_Double <= 140)
                                {

                                    // Rounding tiers: 3 to 140 becomes whole numbers, 0.28 to
                                    // below 3 keeps tenths, and 0.014 to below 0.28 keeps
                                    // hundredths. For example, 2.345 becomes 2.3 and 57.6 becomes
                                    // 58.
                                    SPEED_Double = Math.Round(SPEED_Double, 0);

                                }
                                else
                                    // Округление до десятых
                                    if (SPEED_Double >= 0.28 & SPEED_Double < 3)
                                    {

                                        SPEED_Double = Math.Round(SPEED_Double, 1);

                                    }
                                    else
                                        // Округление до сотых
                                        if (SPEED_Double >= 0.014 & SPEED_Double < 0.28)
                                        {

                                            SPEED_Double = Math.Round(SPEED_Double, 2);

                                        }

                                // The rounded value is written back so the user sees what was
                                // sent.
                                textBox_Speed.Text = SPEED_Double.ToString();
                                // The cast truncates: 28 gives 2000, 140 gives 10000, and 0.02
                                // gives 1.43, which becomes 1.
                                SPEED = (uint)(SPEED_Double * 1000.0 / 14.0);

                                byte[] Command = BitConverter.GetBytes((short)5);
                                serialPort1.Write(Command, 0, 1);

                                byte[] SET = BitConverter.GetBytes((short)5);
                                serialPort1.Write(SET, 0, 1);

                                byte[] VEL = BitConverter.GetBytes((short)3);
                                serialPort1.Write(VEL, 0, 1);

                                byte[] SPEED_ = BitConverter.GetBytes(SPEED);
                                // Only the two low bytes are sent. The largest accepted speed
                                // gives 10000, which fits.
                                serialPort1.Write(SPEED_, 0, 2);

                                byte[] RUN = BitConverter.GetBytes((short)4);
                                serialPort1.Write(RUN, 0, 1);

                                // Direction byte 1 marks the positive jog; button_Minus_MouseDown
                                // sends 0 here.
                                byte[] ON = BitConverter.GetBytes((short)1);
                                serialPort1.Write(ON, 0, 1);

                                // Cleared so the Click handler that follows on release decides the
                                // sign of the reply.
                                ClickPlus = false;
                                ClickMinus = false;
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show("Please, specify correcting speed");
                            }
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("Please, specify speed");
                        }


                    }

                }

            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message);

            }
        }

        /// <summary>
        /// Same sequence as button_Plus_MouseDown, but the final direction byte is 0.
        /// </summary>
        private void button_Minus_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {

                if (MouseButtons == MouseButtons.Left)
                {
                    if (serialPort1.IsOpen == true)
                    {

                        if (textBox_Speed.Text != "")
                        {

                            SPEED_Double = Convert.ToDouble(textBox_Speed.Text);

                            if (SPEED_Double >= 0.014 & SPEED_Double <= 140)
                            {

                                // Округление до целых
                                if (SPEED_Double >= 3 & SPEED_Double <= 140)
                                {

                                    SPEED_Double = Math.Round(SPEED_Double, 0);

                                }
                                else
                                    // Округление до десятых
                                    if (SPEED_Double >= 0.28 & SPEED_Double < 3)
                                    {

                                        SPEED_Double = Math.Round(SPEED_Double, 1);

                                    }
                                    else
                                        // Округление до сотых
                                        if (SPEED_Double >= 0.014 & SPEED_Double < 0.28)
                                        {

                                            SPEED_Double = Math.Round(SPEED_Double, 2);

                                        }


                                textBox_Speed.Text = SPEED_Double.ToString();

                                // Same 1000/14 scaling and truncation as the positive jog.
                                SPEED = (uint)(SPEED_Double * 1000.0 / 14.0);

                                textBox_Speed.Text = SPEED_Double.ToString();

                                byte[] Command = BitConverter.GetBytes((short)5);
                                serialPort1.Write(Command, 0, 1);

                                byte[] SET = BitConverter.GetBytes((short)5);
                                serialPort1.Write(SET, 0, 1);

                                byte[] VEL = BitConverter.GetBytes((short)3);
                                serialPort1.Write(VEL, 0, 1);

                                byte[] SPEED_ = BitConverter.GetBytes(SPEED);
                                serialPort1.Write(SPEED_, 0, 2);

                                byte[] RUN = BitConverter.GetBytes((short)4);
                                serialPort1.Write(RUN, 0, 1);

                                // Direction byte 0 selects the negative jog.
                                byte[] ON = BitConverter.GetBytes((short)0);
                                serialPort1.Write(ON, 0, 1);

                                ClickPlus = false;
                                ClickMinus = false;
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show("Please, specify correcting speed");
                            }
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("Please, specify speed");
                        }


                    }

                }

            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message);

            }
        }

        /// <summary>
        /// Runs on release after button_Minus_MouseDown. It writes the same three bytes as
        /// button_Plus_Click, and only the flag it sets differs.
        /// </summary>
        private void button_Minus_Click(object sender, EventArgs e)
        {

            try
            {
                if (serialPort1.IsOpen == true)
                {


                    // Set "Moving" = 5
                    byte[] Command = BitConverter.GetBytes((short)5);
                    serialPort1.Write(Command, 0, 1);

                    // Send "Direction" = 1
                    byte[] DIR = BitConverter.GetBytes((short)1);
                    serialPort1.Write(DIR, 0, 1);

                    // Run motor
                    byte[] Command_ = BitConverter.GetBytes((short)5);
                    serialPort1.Write(Command_, 0, 1);

                    ClickPlus = false;
                    // The next movement reply is subtracted from COORDINATE.
                    ClickMinus = true;

                }
                    
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message);

            }


        }

        #endregion


        #region Manual_2


        /// <summary>
        /// Lets through digits, Delete (127), Backspace (8), ',' and '.'; every other typed key is
        /// dropped. Repeated separators and pasted text are not filtered here.
        /// </summary>
        private void textBox_Speed_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == (char)127 || e.KeyChar == (char)8 || e.KeyChar == ',' || e.KeyChar == '.')
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Sends home: 5, 2, 11, 0. It also sets ClickPlus, so the travel reported afterwards is
        /// added to the freshly zeroed coordinate.
        /// </summary>
        private void button_Zero_Click(object sender, EventArgs e)
        {
            try
            {
                if (serialPort1.IsOpen == true)
                {

                    // Set "Moving" = 5
                    byte[] Command = BitConverter.GetBytes((short)5);
                    serialPort1.Write(Command, 0, 1);

                    // Set "Home" = 2
                    byte[] HOME = BitConverter.GetBytes((short)2);
                    serialPort1.Write(HOME, 0, 1);

                    // Начало отсчета = 11
                    byte[] ORIGIN = BitConverter.GetBytes((short)11);
                    serialPort1.Write(ORIGIN, 0, 1);

                    // Send "Direction" = 0
                    byte[] DIR = BitConverter.GetBytes((short)0);
                    serialPort1.Write(DIR, 0, 1);


                    ClickPlus = true;
                    ClickMinus = false;

                }


                    
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message);

            }

            // The reset runs after the try block, so the display shows 0 even when the port is
            // closed or a write failed.
            COORDINATE = 0;
            label_Coordinate.Text = COORDINATE.ToString();
        }

        #endregion

        #region Program


        /// <summary>
        /// A double-click on an operator acts like Select, but only when an operator is actually
        /// selected.
        /// </summary>
        private void listBox_Operators_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (listBox_Operators.SelectedIndex != -1) button_Select_Click(sender, e);
        }

        private void listBox_Operators_Click(object sender, EventArgs e)
        {
            // A click below the operators, with none chosen, must not enable Select or Insert.
            if (listBox_Operators.SelectedIndex == -1) return;
            // Insert is enabled here even without a program line selected; button_Insert_Click
            // then checks the selection itself.
            button_Select.Enabled = true;
            button_Insert.Enabled = true;
        }

        /// <summary>
        /// Appends one program line for the chosen operator and selects it, so
        /// listBox_ProgramText_SelectedIndexChanged updates the buttons. The line formats built
        /// here must match what button_Edit_Click and button_RUN_Click parse.
        /// </summary>
        private void button_Select_Click(object sender, EventArgs e)
        {
            if (listBox_Operators.SelectedItem.ToString() == "Move Time(#Direction, #Time)")
            {

                // The dialog opens with "+" and 100 as defaults.
                MoveTimeForm = new Form_MoveTime("+", "100");
                MoveTimeForm.ShowDialog();

                if (MoveTimeForm.DialogResult == DialogResult.OK)
                {
                    // ReturnData is read only after OK; on Cancel, no line is added.
                    INPUT_DATA = MoveTimeForm.ReturnData();
                    DIRECTION = MoveTimeForm.ReturnDirection();

                    if (DIRECTION == true) DIRECTION_ = "+"; else DIRECTION_ = "-";


                    // Example result: "Move Time(+, 100)", with a comma and a space between the
                    // two values.
                    listBox_ProgramText.Items.Add("Move Time(" + DIRECTION_ + ", " + INPUT_DATA + ")");


                    // Selecting the new last line makes it the target for later Insert, Edit and
                    // move steps.
                    listBox_ProgramText.SelectedIndex = listBox_ProgramText.Items.Count - 1;

                }
            }
            else
                if (listBox_Operators.SelectedItem.ToString() == "Pause(#Time)")
                {

                // Pause defaults to 100 and is written as "Pause(100)".
                Form_Pause PauseForm = new Form_Pause("100");
                PauseForm.ShowDialog();

                if (PauseForm.DialogResult == DialogResult.OK)
                    {
                        INPUT_DATA = PauseForm.ReturnData();

                        listBox_ProgramText.Items.Add("Pause(" + INPUT_DATA + ")");

                        listBox_ProgramText.SelectedIndex = listBox_ProgramText.Items.Count - 1;
                    }

                }
                else
                    if (listBox_Operators.SelectedItem.ToString() == "Set Velocity (#Velocity)")
                    {

                        // Velocity defaults to 10 and is written as "Set Velocity(10)", without
                        // the space that appears in the operator's name.
                        Form_SetVelocity SetVelocityForm = new Form_SetVelocity("10");
                        SetVelocityForm.ShowDialog();

                        if (SetVelocityForm.DialogResult == DialogResult.OK)
                        {
                            INPUT_DATA = SetVelocityForm.ReturnData();

                            listBox_ProgramText.Items.Add("Set Velocity(" + INPUT_DATA + ")");

                            listBox_ProgramText.SelectedIndex = listBox_ProgramText.Items.Count - 1;

                        }
                    }
                    else
                        if (listBox_Operators.SelectedItem.ToString() == "Braking Distance(#Value)")
                        {

                            // Braking distance defaults to 500.
                            Form_BrakeDistance BDistanceForm = new Form_BrakeDistance("500");
                            BDistanceForm.ShowDialog();

                            if (BDistanceForm.DialogResult == DialogResult.OK)
                            {
                                INPUT_DATA = BDistanceForm.ReturnData();

                                listBox_ProgramText.Items.Add("Braking Distance(" + INPUT_DATA + ")");

                                listBox_ProgramText.SelectedIndex = listBox_ProgramText.Items.Count - 1;

                            }
                        }
                        else
                        if (listBox_Operators.SelectedItem.ToString() == "Destination(#Direction,#Position)")
                        {

                            // Same "Name(sign, value)" layout as Move Time, so Edit and RUN split
                            // both alike.
                            Form_Destination DestinationForm = new Form_Destination("+", "100");
                            DestinationForm.ShowDialog();

                            if (DestinationForm.DialogResult == DialogResult.OK)
                            {
                                INPUT_DATA = DestinationForm.ReturnData();
                            DIRECTION = DestinationForm.ReturnDirection();

                            if (DIRECTION == true) DIRECTION_ = "+"; else DIRECTION_ = "-";


                            listBox_ProgramText.Items.Add("Destination(" + DIRECTION_ + ", " + INPUT_DATA + ")");

                            listBox_ProgramText.SelectedIndex = listBox_ProgramText.Items.Count - 1;

                        }
                        }
                        else
                        if (listBox_Operators.SelectedItem.ToString() == "Repeat(#N)")
                        {

                            // Repeat count defaults to 2.
                            Form_Repeat REPEAT = new Form_Repeat("2");
                            REPEAT.ShowDialog();

                            if (REPEAT.DialogResult == DialogResult.OK)
                            {

                                INPUT_DATA = REPEAT.ReturnData();

                                listBox_ProgramText.Items.Add("Repeat(" + INPUT_DATA + ")");

                                listBox_ProgramText.SelectedIndex = listBox_ProgramText.Items.Count - 1;
                            }

                        }
                        else
                        if (listBox_Operators.SelectedItem.ToString() == "End Repeat()")
                        {

                        // End Repeat has no parameters, so no dialog is shown.
                        listBox_ProgramText.Items.Add("End Repeat()");

                        listBox_ProgramText.SelectedIndex = listBox_ProgramText.Items.Count - 1;

                     }
                        else
                        if (listBox_Operators.SelectedItem.ToString() == "Home()")
                        {

                            // Home is added without a sign. RUN then sends direction 0, since the
                            // line holds no '+'.
                            listBox_ProgramText.Items.Add("Home()");

                            listBox_ProgramText.SelectedIndex = listBox_ProgramText.Items.Count - 1;

                        }
        }

        /// <summary>
        /// Puts the new line before the selected program line rather than at the end. The dialog is
        /// still shown when no line is selected, but its result is then discarded.
        /// </summary>
        private void button_Insert_Click(object sender, EventArgs e)
        {
            if (listBox_Operators.SelectedItem.ToString() == "Move Time(#Direction, #Time)")
            {

                MoveTimeForm = new Form_MoveTime("+", "100");
                MoveTimeForm.ShowDialog();

                if (MoveTimeForm.DialogResult == DialogResult.OK)
                {
                    INPUT_DATA = MoveTimeForm.ReturnData();
                    DIRECTION = MoveTimeForm.ReturnDirection();

                    if (DIRECTION == true) DIRECTION_ = "+"; else DIRECTION_ = "-";


                    if (listBox_ProgramText.SelectedIndex != -1)
                    {
                        listBox_ProgramText.Items.Insert(listBox_ProgramText.SelectedIndex, "Move Time(" + DIRECTION_ + ", " + INPUT_DATA + ")");

                        listBox_ProgramText.SelectedIndex = listBox_ProgramText.SelectedIndex - 1;
                    }
                }
            }
            else
                if (listBox_Operators.SelectedItem.ToString() == "Pause(#Time)")
                {

                    Form_Pause PauseForm = new Form_Pause("100");
                    PauseForm.ShowDialog();

                    if (PauseForm.DialogResult == DialogResult.OK)
                    {
                        INPUT_DATA = PauseForm.ReturnData();

                        if (listBox_ProgramText.SelectedIndex != -1)
                        {
                            // Same before-selection insert as Move Time.
                            listBox_ProgramText.Items.Insert(listBox_ProgramText.SelectedIndex, "Pause(" + INPUT_DATA + ")");

                            listBox_ProgramText.SelectedIndex = listBox_ProgramText.SelectedIndex - 1;
                        }
                    }

                }
                else
                    if (listBox_Operators.SelectedItem.ToString() == "Set Velocity (#Velocity)")
                    {

                        Form_SetVelocity SetVelocityForm = new Form_SetVelocity("10");
                        SetVelocityForm.ShowDialog();

                        if (SetVelocityForm.DialogResult == DialogResult.OK)
                        {
                            INPUT_DATA = SetVelocityForm.ReturnData();

                            if (listBox_ProgramText.SelectedIndex != -1)
                            {
                                // Uses the same "Set Velocity(" text as Select, so RUN recognizes
                                // it.
                                listBox_ProgramText.Items.Insert(listBox_ProgramText.SelectedIndex, "Set Velocity(" + INPUT_DATA + ")");

                                listBox_ProgramText.SelectedIndex = listBox_ProgramText.SelectedIndex - 1;
                            }
                        }

                    }
                    else
                        if (listBox_Operators.SelectedItem.ToString() == "Braking Distance(#Value)")
                        {

                            Form_BrakeDistance BDistanceForm = new Form_BrakeDistance("500");
                            BDistanceForm.ShowDialog();

                            if (BDistanceForm.DialogResult == DialogResult.OK)
                            {
                                INPUT_DATA = BDistanceForm.ReturnData();

                                if (listBox_ProgramText.SelectedIndex != -1)
                                {
                                    // Braking Distance line, inserted before the selection.
                                    listBox_ProgramText.Items.Insert(listBox_ProgramText.SelectedIndex, "Braking Distance(" + INPUT_DATA + ")");

                                    listBox_ProgramText.SelectedIndex = listBox_ProgramText.SelectedIndex - 1;
                                }

                            }

                        }
                        else
                            if (listBox_Operators.SelectedItem.ToString() == "Destination(#Direction,#Position)")
                            {

                                Form_Destination DestinationForm = new Form_Destination("+", "100");
                                DestinationForm.ShowDialog();

                                if (DestinationForm.DialogResult == DialogResult.OK)
                                {
                                    INPUT_DATA = DestinationForm.ReturnData();
                                    DIRECTION = DestinationForm.ReturnDirection();

                                    if (DIRECTION == true) DIRECTION_ = "+"; else DIRECTION_ = "-";


                                    if (listBox_ProgramText.SelectedIndex != -1)
                                    {
                                        // Keeps the "Destination(sign, value)" layout used by
                                        // Select.
                                        listBox_ProgramText.Items.Insert(listBox_ProgramText.SelectedIndex, "Destination(" + DIRECTION_ + ", " + INPUT_DATA + ")");

                                        listBox_ProgramText.SelectedIndex = listBox_ProgramText.SelectedIndex - 1;
                                    }
                                }
                            }
                            else
                                if (listBox_Operators.SelectedItem.ToString() == "Repeat(#N)")
                                {

                                    Form_Repeat REPEAT = new Form_Repeat("2");
                                    REPEAT.ShowDialog();

                                    if (REPEAT.DialogResult == DialogResult.OK)
                                    {

                                        INPUT_DATA = REPEAT.ReturnData();

                                        if (listBox_ProgramText.SelectedIndex != -1)
                                        {
                                            // Repeat line; a matching End Repeat is not added
                                            // automatically.
                                            listBox_ProgramText.Items.Insert(listBox_ProgramText.SelectedIndex, "Repeat(" + INPUT_DATA + ")");

                                            listBox_ProgramText.SelectedIndex = listBox_ProgramText.SelectedIndex - 1;
                                        }
                                    }

                                }
                                else
                                    if (listBox_Operators.SelectedItem.ToString() == "End Repeat()")
                                    {

                                        if (listBox_ProgramText.SelectedIndex != -1)
                                        {
                                            // Inserted without a dialog, like in Select.
                                            listBox_ProgramText.Items.Insert(listBox_ProgramText.SelectedIndex, "End Repeat()");

                                            listBox_ProgramText.SelectedIndex = listBox_ProgramText.SelectedIndex - 1;
                                        }

                                    }
                                    else
                                    if (listBox_Operators.SelectedItem.ToString() == "Home()")
                                    {

                                        if (listBox_ProgramText.SelectedIndex != -1)
                                        {
                                            // Inserted as "Home()" with no sign.
                                            listBox_ProgramText.Items.Insert(listBox_ProgramText.SelectedIndex, "Home()");

                                            listBox_ProgramText.SelectedIndex = listBox_ProgramText.SelectedIndex - 1;
                                        }

                                    }

        }

        /// <summary>
        /// Removes the selected line and selects the one above it.
        /// </summary>
        private void button_Remove_Click(object sender, EventArgs e)
        {

            int count = 0;
            if (listBox_ProgramText.SelectedIndex != -1)
            {
                count = listBox_ProgramText.SelectedIndex - 1;

                listBox_ProgramText.Items.RemoveAt(listBox_ProgramText.SelectedIndex);

            }

            // Items.Count is never negative, so this always assigns the selection.
            if (listBox_ProgramText.Items.Count != -1)
            {
                listBox_ProgramText.SelectedIndex = count;
            }

            // With no selection left, the line buttons are disabled here as well, in case the
            // selection change did not already do it.
            if (listBox_ProgramText.SelectedIndex == -1)
            {
                button_Edit.Enabled = false;
                button_Remove.Enabled = false;
                button_UP.Enabled = false;
                button_DOWN.Enabled = false;
            }
        }

        /// <summary>
        /// Parses the selected line back into its values, reopens the matching dialog pre-filled,
        /// and on OK replaces the line at the same index. The branches are tested with Contains in
        /// a fixed order, so a line is handled by the first name it contains.
        /// </summary>
        private void button_Edit_Click(object sender, EventArgs e)
        {
            string INIT_DATA;
            int index1, index2;
            string DIRECTION_SIGN;
            int count;
            string VALUE;

            // The Edit button is disabled for "End Repeat()", so this chain never has to handle
            // it.
            if (listBox_ProgramText.SelectedItem.ToString().Contains("Move Time"))
            {
                INIT_DATA = listBox_ProgramText.SelectedItem.ToString();
                index1 = INIT_DATA.IndexOf('(');
                index2 = INIT_DATA.IndexOf(',');
                // The text between '(' and the first ',' holds the direction sign. The text after
                // the comma up to ')' is passed without its leading space.
                DIRECTION_SIGN = INIT_DATA.Substring(index1 + 1, index2 - index1 - 1);

                // For "Move Time(+, 100)", '(' is at 9 and ',' at 11, so the sign is "+". Between
                // ',' at 11 and ')' at 16 lies " 100", which is trimmed to "100".
                index1 = INIT_DATA.IndexOf(',');
                index2 = INIT_DATA.IndexOf(')');
                VALUE = INIT_DATA.Substring(index1 + 1, index2 - index1 - 1).Trim();

                MoveTimeForm = new Form_MoveTime(DIRECTION_SIGN, VALUE);
                MoveTimeForm.ShowDialog();


                if (MoveTimeForm.DialogResult == DialogResult.OK)
                {
                    INPUT_DATA = MoveTimeForm.ReturnData();
                    DIRECTION = MoveTimeForm.ReturnDirection();

                    if (DIRECTION == true) DIRECTION_ = "+"; else DIRECTION_ = "-";

                    count = listBox_ProgramText.SelectedIndex;
                    // Remove then insert at the same index replaces the line in place, and the
                    // selection is restored to it.
                    listBox_ProgramText.Items.RemoveAt(count);
                    listBox_ProgramText.Items.Insert(count, "Move Time(" + DIRECTION_ + ", " + INPUT_DATA + ")");
                    listBox_ProgramText.SelectedIndex = count;
                }
            }
            else
                if (listBox_ProgramText.SelectedItem.ToString().Contains("Pause"))
                {
                    INIT_DATA = listBox_ProgramText.SelectedItem.ToString();
                    index1 = INIT_DATA.IndexOf('(');
                    index2 = INIT_DATA.IndexOf(')');
                    // For "Pause(100)", the text between '(' at 5 and ')' at 9 is "100".
                    VALUE = INIT_DATA.Substring(index1 + 1, index2 - index1 - 1);

                    Form_Pause Pause = new Form_Pause(VALUE);
                    Pause.ShowDialog();

                    if (Pause.DialogResult == DialogResult.OK)
                    {
                        INPUT_DATA = Pause.ReturnData();

                        count = listBox_ProgramText.SelectedIndex;
                        listBox_ProgramText.Items.RemoveAt(count);
                        listBox_ProgramText.Items.Insert(count, "Pause(" + INPUT_DATA + ")");
                        listBox_ProgramText.SelectedIndex = count;
                    }

                }
                else
                    if (listBox_ProgramText.SelectedItem.ToString().Contains("Set Velocity"))
                    {
                        INIT_DATA = listBox_ProgramText.SelectedItem.ToString();
                        index1 = INIT_DATA.IndexOf('(');
                        index2 = INIT_DATA.IndexOf(')');
                        // The velocity text is passed back unchanged, including any decimal part.
                        VALUE = INIT_DATA.Substring(index1 + 1, index2 - index1 - 1);

                        Form_SetVelocity SetVelocityForm= new Form_SetVelocity(VALUE);
                        SetVelocityForm.ShowDialog();

                        if (SetVelocityForm.DialogResult == DialogResult.OK)
                        {
                            INPUT_DATA = SetVelocityForm.ReturnData();

                            count = listBox_ProgramText.SelectedIndex;
                            listBox_ProgramText.Items.RemoveAt(count);
                            listBox_ProgramText.Items.Insert(count, "Set Velocity(" + INPUT_DATA + ")");
                            listBox_ProgramText.SelectedIndex = count;
                        }
                    }
                    else
                        if (listBox_ProgramText.SelectedItem.ToString().Contains("Braking"))
                        {
                            INIT_DATA = listBox_ProgramText.SelectedItem.ToString();
                            index1 = INIT_DATA.IndexOf('(');
                            index2 = INIT_DATA.IndexOf(')');
                            // Matched by "Braking", which only Braking Distance lines contain.
                            VALUE = INIT_DATA.Substring(index1 + 1, index2 - index1 - 1);

                            Form_BrakeDistance BrakeDistance = new Form_BrakeDistance(VALUE);
                            BrakeDistance.ShowDialog();

                            if (BrakeDistance.DialogResult == DialogResult.OK)
                            {
                                INPUT_DATA = BrakeDistance.ReturnData();

                                count = listBox_ProgramText.SelectedIndex;
                                listBox_ProgramText.Items.RemoveAt(count);
                                listBox_ProgramText.Items.Insert(count, "Braking Distance(" + INPUT_DATA + ")");
                                listBox_ProgramText.SelectedIndex = count;
                            }
                        }
                        else
                            if (listBox_ProgramText.SelectedItem.ToString().Contains("Destination"))
                            {
                            INIT_DATA = listBox_ProgramText.SelectedItem.ToString();
                            index1 = INIT_DATA.IndexOf('(');
                            index2 = INIT_DATA.IndexOf(',');
                            DIRECTION_SIGN = INIT_DATA.Substring(index1 + 1, index2 - index1 - 1);

                            index1 = INIT_DATA.IndexOf(',');
                            index2 = INIT_DATA.IndexOf(')');
                            // The trimmed value and the sign are split exactly as for Move Time.
                            VALUE = INIT_DATA.Substring(index1 + 1, index2 - index1 - 1).Trim();

                            Form_Destination Destination = new Form_Destination(DIRECTION_SIGN, VALUE);
                            Destination.ShowDialog();


                            if (Destination.DialogResult == DialogResult.OK)
                            {
                                INPUT_DATA = Destination.ReturnData();
                                DIRECTION = Destination.ReturnDirection();

                                if (DIRECTION == true) DIRECTION_ = "+"; else DIRECTION_ = "-";

                                count = listBox_ProgramText.SelectedIndex;
                                listBox_ProgramText.Items.RemoveAt(count);
                                listBox_ProgramText.Items.Insert(count, "Destination(" + DIRECTION_ + ", " + INPUT_DATA + ")");
                                listBox_ProgramText.SelectedIndex = count;
                            }
                        }
                        else
                            if (listBox_ProgramText.SelectedItem.ToString().Contains("Repeat("))
                            {
                                // The test includes '(' so that the text "Repeat(" is required.
                                // This branch comes after the others because "End Repeat()" also
                                // contains "Repeat(".
                                INIT_DATA = listBox_ProgramText.SelectedItem.ToString();
                                index1 = INIT_DATA.IndexOf('(');
                                index2 = INIT_DATA.IndexOf(')');
                                VALUE = INIT_DATA.Substring(index1 + 1, index2 - index1 - 1);

                                Form_Repeat REPEAT= new Form_Repeat(VALUE);
                                REPEAT.ShowDialog();


                                if (REPEAT.DialogResult == DialogResult.OK)
                                {
                                    INPUT_DATA = REPEAT.ReturnData();

                                    count = listBox_ProgramText.SelectedIndex;
                                    listBox_ProgramText.Items.RemoveAt(count);
                                    listBox_ProgramText.Items.Insert(count, "Repeat(" + INPUT_DATA + ")");
                                    listBox_ProgramText.SelectedIndex = count;
                                }
                            }
                            else
                                if (listBox_ProgramText.SelectedItem.ToString().Contains("Home"))
                                {
                                    // "Home()" gives an empty VALUE and "Home(+)" gives "+";
                                    // Form_Home receives that text.
                                    INIT_DATA = listBox_ProgramText.SelectedItem.ToString();
                                    index1 = INIT_DATA.IndexOf('(');
                                    index2 = INIT_DATA.IndexOf(')');
                                    VALUE = INIT_DATA.Substring(index1 + 1, index2 - index1 - 1);

                                    Form_Home HomeForm = new Form_Home(VALUE);
                                    HomeForm.ShowDialog();


                                    if (HomeForm.DialogResult == DialogResult.OK)
                                    {

                                        DIRECTION = HomeForm.ReturnDirection();

                                        if (DIRECTION == true) DIRECTION_ = "+"; else DIRECTION_ = "-";

                                        count = listBox_ProgramText.SelectedIndex;
                                        listBox_ProgramText.Items.RemoveAt(count);
                                        // After an edit, the line carries an explicit sign, for
                                        // example "Home(-)".
                                        listBox_ProgramText.Items.Insert(count, "Home(" + DIRECTION_ + ")");
                                        listBox_ProgramText.SelectedIndex = count;
                                    }

                                }
        }

        /// <summary>
        /// Swaps the selected line with the one above it and keeps the moved line selected.
        /// </summary>
        private void button_UP_Click(object sender, EventArgs e)
        {
            if (listBox_ProgramText.SelectedIndex >= 1)
            {
                listBox_ProgramText.SelectedIndex = listBox_ProgramText.SelectedIndex - 1;

                int count = listBox_ProgramText.SelectedIndex;
                string Buf = listBox_ProgramText.SelectedItem.ToString();
                listBox_ProgramText.Items.RemoveAt(count);
                count++;
                listBox_ProgramText.Items.Insert(count, Buf);

                // count - 1 is the moved line's new index (2 in the example).
                listBox_ProgramText.SelectedIndex = count-1;

            }
        }

        /// <summary>
        /// Swaps the selected line with the one below it. This depends on button_DOWN being
        /// disabled on the last line, since SelectedIndex + 1 must exist.
        /// </summary>
        private void button_DOWN_Click(object sender, EventArgs e)
        {
            if (listBox_ProgramText.SelectedIndex != -1 & listBox_ProgramText.SelectedIndex < listBox_ProgramText.Items.Count)
            {
                listBox_ProgramText.SelectedIndex = listBox_ProgramText.SelectedIndex + 1;

                int count = listBox_ProgramText.SelectedIndex;
                string Buf = listBox_ProgramText.SelectedItem.ToString();
                listBox_ProgramText.Items.RemoveAt(count);
                count--;
                listBox_ProgramText.Items.Insert(count, Buf);

                listBox_ProgramText.SelectedIndex = count + 1;
            }
        }

        /// <summary>
        /// Insert needs both an operator and a target program line.
        /// </summary>
        private void listBox_Operators_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBox_Operators.SelectedIndex != -1 && listBox_ProgramText.SelectedIndex != -1)
            {
                button_Insert.Enabled = true;
            }
            else
            {
                button_Insert.Enabled = false;
            }
        }

        /// <summary>
        /// Recomputes which program buttons are usable after any change of selection, including the
        /// changes made by Select, Insert, Edit, Remove and the move buttons.
        /// </summary>
        private void listBox_ProgramText_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (listBox_ProgramText.SelectedIndex != -1)
            {

                // End Repeat has no value to edit.
                if (listBox_ProgramText.SelectedItem.ToString() == "End Repeat()")
                {
                    button_Edit.Enabled = false;
                }
                else
                {
                    button_Edit.Enabled = true;
                }

                button_Remove.Enabled = true;
                button_UP.Enabled = true;
                button_DOWN.Enabled = true;
                // RUN becomes available once any program line is selected.
                button_RUN.Enabled = true;

            }
            else
            {
                button_Edit.Enabled = false;
                button_Remove.Enabled = false;
                button_UP.Enabled = false;
                button_DOWN.Enabled = false;
                button_RUN.Enabled = false;
            }

            // On the last line DOWN is disabled; this also holds for an empty list, where -1
            // equals Count - 1.
            if (listBox_ProgramText.SelectedIndex >= listBox_ProgramText.Items.Count - 1)
            {
                button_DOWN.Enabled = false;
            }
            else
            {
                button_DOWN.Enabled = true;
            }


            // UP is disabled on the first line and when nothing is selected.
            if (listBox_ProgramText.SelectedIndex < 1)
            {
                button_UP.Enabled = false;
            }
            else
            {
                button_UP.Enabled = true;
            }

            // Same rule as listBox_Operators_SelectedIndexChanged, checked from this side.
            if (listBox_Operators.SelectedIndex != -1 && listBox_ProgramText.SelectedIndex != -1 )
            {
                button_Insert.Enabled = true;
            }
            else
            {
                button_Insert.Enabled = false;
            }

            // SAVE reads Items[0], so it stays off for an empty list.
            if (listBox_ProgramText.Items.Count == 0)
            {
                button_SAVE.Enabled = false;
            }
            else
            {
                button_SAVE.Enabled = true;
            }

        }


        /// <summary>
        /// Encodes every program line into SEND_DATA, then writes command byte 5 followed by the
        /// length byte and payload. Per line: Move Time is 1, a direction byte, and a 4-byte time.
        /// Pause is 2 and 4 bytes. Velocity is 3 and 2 bytes. Braking is 9 and 2 bytes. Destination
        /// is 6, a direction byte, and 3 bytes. End Repeat is 8. Repeat is 7 and 1 byte. Home is 11
        /// and a direction byte.
        /// </summary>
        private void button_RUN_Click(object sender, EventArgs e)
        {

            try
            {

                string INIT_DATA;
                int index1, index2;
                uint Value;
                byte[] myBytes;
                uint Arr_UInt;

                if (serialPort1.IsOpen == true)
                {


                // k restarts at 0 so that the first ++k writes index 1, leaving byte 0 for the
                // length.
                k = 0;
                    j = 0;
                    // Worked example: "Set Velocity(28)" followed by "Move Time(+, 100)" fills
                    // indices 1 to 9 (3, 2000 in two bytes, 1, 1, 100 in four bytes), so k = 9.
                    while (j < listBox_ProgramText.Items.Count && k <= byte.MaxValue)
                    {

                        // move time
                        if (listBox_ProgramText.Items[j].ToString().Contains("Move Time"))
                        {

                            INIT_DATA = listBox_ProgramText.Items[j].ToString();
                            index1 = INIT_DATA.IndexOf('(');
                            index2 = INIT_DATA.IndexOf(',');
                            string DIRECTION_SIGN = INIT_DATA.Substring(index1 + 1, index2 - index1 - 1);

                            index1 = INIT_DATA.IndexOf(',');
                            index2 = INIT_DATA.IndexOf(')');
                            // MT keeps its leading space. Convert.ToUInt32 accepts surrounding
                            // white space, so " 100" parses as 100.
                            string MT = INIT_DATA.Substring(index1 + 1, index2 - index1 - 1);

                            // MOVE TIME
                            SEND_DATA[++k] = 1;

                            // DIRECTION +
                            if (DIRECTION_SIGN == "+")
                            {
                                SEND_DATA[++k] = 1;
                            }
                            else // DIRECTION -
                            {
                                SEND_DATA[++k] = 0;
                            }

                            // TIME
                            Value = Convert.ToUInt32(MT);
                            myBytes = BitConverter.GetBytes(Value);
                            // The time goes out as all four bytes in machine byte order.
                            // Array.Copy starts at the incremented k, and k + 3 moves to the last
                            // byte copied.
                            Array.Copy(myBytes, 0, SEND_DATA, ++k, 4);
                            // After this, k is the index of the last time byte, ready for the next
                            // ++k.
                            k = k + 3;
                        }

                        else
                            // Pause
                            if (listBox_ProgramText.Items[j].ToString().Contains("Pause"))
                            {

                                INIT_DATA = listBox_ProgramText.Items[j].ToString();
                                index1 = INIT_DATA.IndexOf('(');
                                index2 = INIT_DATA.IndexOf(')');
                                string Pause = INIT_DATA.Substring(index1 + 1, index2 - index1 - 1);

                                SEND_DATA[++k] = 2;
                                // A negative or non-numeric pause makes Convert.ToUInt32 throw,
                                // and nothing is sent.
                                Value = Convert.ToUInt32(Pause);
                                myBytes = BitConverter.GetBytes(Value);
                                Array.Copy(myBytes, 0, SEND_DATA, ++k, 4);
                                k = k + 3;
                            }
                            else
                                // Velocity
                                if (listBox_ProgramText.Items[j].ToString().Contains("Set Velocity"))
                                {

                                    INIT_DATA = listBox_ProgramText.Items[j].ToString();
                                    index1 = INIT_DATA.IndexOf('(');
                                    index2 = INIT_DATA.IndexOf(')');
                                    string my_Velocity = INIT_DATA.Substring(index1 + 1, index2 - index1 - 1);

                                    SEND_DATA[++k] = 3;
                                    // Same mm/s scaling as manual speed: 28 gives 2000, and the
                                    // cast truncates toward zero.
                                    Arr_UInt = (uint)(1000 * Convert.ToDouble(my_Velocity) / 14);
                                    myBytes = BitConverter.GetBytes(Arr_UInt);
                                    // Two bytes are copied, so only the low 16 bits of the scaled
                                    // value are kept.
                                    Array.Copy(myBytes, 0, SEND_DATA, ++k, 2);
                                    // k + 1 points at the second velocity byte.
                                    k = k + 1;
                                }
                                else
                                    // BDistance
                                    if (listBox_ProgramText.Items[j].ToString().Contains("Braking Distance"))
                                    {

                                        INIT_DATA = listBox_ProgramText.Items[j].ToString();
                                        index1 = INIT_DATA.IndexOf('(');
                                        index2 = INIT_DATA.IndexOf(')');
                                        string BDistance = INIT_DATA.Substring(index1 + 1, index2 - index1 - 1);

                                    SEND_DATA[++k] = 9;

                                    // The distance is divided by 2.6 and truncated: 500 gives
                                    // 192.3, which becomes 192.
                                    Arr_UInt = (uint)(Convert.ToSingle(BDistance) / 2.6);
                                    myBytes = BitConverter.GetBytes(Arr_UInt);
                                    Array.Copy(myBytes, 0, SEND_DATA, ++k, 2);
                                    k = k + 1;
                                }
                                else
                                    // DESTINATION
                                    if (listBox_ProgramText.Items[j].ToString().Contains("Destination"))
                                {

                                    INIT_DATA = listBox_ProgramText.Items[j].ToString();
                                    index1 = INIT_DATA.IndexOf('(');
                                    index2 = INIT_DATA.IndexOf(',');
                                    string DIRECTION_SIGN = INIT_DATA.Substring(index1 + 1, index2 - index1 - 1);

                                    index1 = INIT_DATA.IndexOf(',');
                                    index2 = INIT_DATA.IndexOf(')');
                                    string POS = INIT_DATA.Substring(index1 + 1, index2 - index1 - 1);

                                    SEND_DATA[++k] = 6;

                                    // DIRECTION +
                                    if (DIRECTION_SIGN == "+")
                                    {
                                        SEND_DATA[++k] = 1;
                                    }
                                    else // DIRECTION -
                                    {
                                        SEND_DATA[++k] = 0;
                                    }

                                    // 100 / 2.6 = 38.46 is truncated to 38. Only the three low
                                    // bytes are copied below.
                                    Arr_UInt = (uint)(Convert.ToDouble(POS) / 2.6);
                                    myBytes = BitConverter.GetBytes(Arr_UInt);
                                    Array.Copy(myBytes, 0, SEND_DATA, ++k, 3);
                                    // k + 2 points at the third position byte.
                                    k = k + 2;
                                }
                                else
                                    // End Repeat
                                    if (listBox_ProgramText.Items[j].ToString().Contains("End Repeat()"))
                                {
                                    // End Repeat is a single byte with no argument.
                                    SEND_DATA[++k] = 8;
                                }
                                else
                                    // Repeat
                                    if (listBox_ProgramText.Items[j].ToString().Contains("Repeat("))
                                {

                                    INIT_DATA = listBox_ProgramText.Items[j].ToString();
                                    index1 = INIT_DATA.IndexOf('(');
                                    index2 = INIT_DATA.IndexOf(')');
                                    string Repeat = INIT_DATA.Substring(index1 + 1, index2 - index1 - 1);

                                    SEND_DATA[++k] = 7;

                                    // The repeat count is sent as one byte. Convert.ToByte throws
                                    // above 255, which the catch reports as a closed port, and
                                    // nothing is sent.
                                    Arr_UInt = Convert.ToByte(Repeat);
                                    // Only the first byte of the value goes into the packet.
                                    myBytes = BitConverter.GetBytes(Arr_UInt);
                                    Array.Copy(myBytes, 0, SEND_DATA, ++k, 1);

                                }

                            else
                                    // Home
                                    if (listBox_ProgramText.Items[j].ToString().Contains("Home"))
                                {

                                    // The byte after 11 is 1 for Home(+), else 0.
                                    SEND_DATA[++k] = 11;
                                    SEND_DATA[++k] = (byte)(listBox_ProgramText.Items[j].ToString().Contains("+") ? 1 : 0);

                                }


                        // Lines are encoded in list order, which is the order the board receives
                        // them.
                        j++;
                    }

                    // The first byte holds the payload length k, and the write sends k+1 bytes so
                    // the header goes with the payload. Because it is one byte, a program longer
                    // than 255 bytes is not sent; the loop stops there, inside the 370-byte
                    // buffer. Payload bytes begin at index 1, since every write uses ++k starting
                    // from k = 0.
                    if (k > byte.MaxValue)
                    {
                        System.Windows.Forms.MessageBox.Show("The program is too long to send.");
                        return;
                    }
                    // For example, k = 9 stores 9 here, and the write below sends indices 0 to 9.
                    SEND_DATA[0] = (byte)k;

                    // The command byte 5 is written separately, ahead of the packet.
                    byte[] Command = BitConverter.GetBytes((short)5);
                    serialPort1.Write(Command, 0, 1);

                    // Send buffer size
                    serialPort1.Write(SEND_DATA, 0, SEND_DATA[0] + 1);
                    
                }

            }
            catch (Exception exp)
            {
                // Parse errors from any line also land here. Because the writes come after the
                // loop, such an error sends nothing.
                System.Windows.Forms.MessageBox.Show("Serial port is CLOSED. " + exp.Message);
            }


        }

        /// <summary>
        /// Writes each program line followed by CRLF to a .pt file, in list order. This is the
        /// format that button_Load_Click splits by ')'.
        /// </summary>
        private void button_SAVE_Click(object sender, EventArgs e)
        {

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Program Text File|*.pt";
            sfd.Title = "Save an Program Text File";

            // Cancel leaves any existing file untouched.
            if (sfd.ShowDialog() == DialogResult.Cancel)
                return;

            string fileName = sfd.FileName;

            // The first write replaces the whole file; the lines that follow are appended one by
            // one.
            File.WriteAllText(fileName, listBox_ProgramText.Items[0].ToString() + "\r\n");

            for (int i = 1; i < listBox_ProgramText.Items.Count; i++)
            {
                File.AppendAllText(fileName, listBox_ProgramText.Items[i].ToString() + "\r\n");
            }

        }

        /// <summary>
        /// Reads a .pt file and appends its commands to the current program list; existing lines
        /// are kept.
        /// </summary>
        private void button_Load_Click(object sender, EventArgs e)
        {
            Stream myStream = null;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.InitialDirectory = "c:\\";
            openFileDialog1.Filter = "Program Text File (*.pt)|*.pt";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The stream is only opened and then disposed by the using block; the text
                    // itself is read again by file name.
                    if ((myStream = openFileDialog1.OpenFile()) != null)
                    {
                        using (myStream)
                        {

                            string FileName = openFileDialog1.FileName;
                            string FileText = File.ReadAllText(FileName);

                            int start = -1;
                            // The file is split into chunks that each end at ')', and each chunk
                            // is trimmed of the newline before its command. Reading stops
                            // when fewer than three characters are left after the last ')', or
                            // after 300 chunks.
                            int end = FileText.IndexOf(')', start + 1);
                            int length = FileText.Length;

                            // Example: "Pause(100)\r\nHome()\r\n" has length 20. The first chunk
                            // is 0 to 9, "Pause(100)". The next chunk is 10 to 17, "\r\nHome()",
                            // trimmed to "Home()". Then start = 17 is not below 17, so reading
                            // stops.
                            for (uint count = 0; count != 300; count++)
                            {
                                if (start < length - 3)
                                {

                                    // Each chunk runs from just after the previous ')' up to and
                                    // including the next one.
                                    string SubString = FileText.Substring(start + 1, end - start);
                                    start = end;
                                    end = FileText.IndexOf(')', start + 1);

                                    // Trim removes the CRLF that sits in front of every command
                                    // after the first.
                                    listBox_ProgramText.Items.Add(SubString.Trim());
                                }
                                else { break; }
                            }
                        }

                    }

                    // RUN is enabled even if the file added no lines.
                    button_RUN.Enabled = true;

                }
                catch (Exception exp)
                {
                    System.Windows.Forms.MessageBox.Show("Error: Could not read file from disk. Original error: " + exp.Message);
                }
            }

        }

        /// <summary>
        /// Sends the single stop byte 10. It does nothing when the port is closed.
        /// </summary>
        private void button_STOP_Click(object sender, EventArgs e)
        {

            try
            {
                if (serialPort1.IsOpen == true)
                {

                    // As with the other one-byte commands, only the low byte of the short is
                    // written.
                    byte[] Command = BitConverter.GetBytes((short)10);
                    serialPort1.Write(Command, 0, 1);

                }

            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show("Serial port is CLOSED. " + exp.Message);
            }


        }


        #endregion

        /// <summary>
        /// Toggles the connection and the button caption. The port name comes from the combo box
        /// text, so a name that is typed in is used as well.
        /// </summary>
        private void button_Connect_Click(object sender, EventArgs e)
        {

            try
            {
                if (serialPort1.IsOpen == false)
                {

                   
                    serialPort1.PortName = comboBox_COM.Text;
                    // The handler is removed before it is added, so reconnecting several times
                    // never leaves it attached more than once.
                    serialPort1.DataReceived -= new SerialDataReceivedEventHandler(MyDataReceivedHandler);
                    serialPort1.DataReceived += new SerialDataReceivedEventHandler(MyDataReceivedHandler);
                    // Open throws for an unknown or busy port name; the catch shows the message,
                    // and the caption stays CONNECT.
                    serialPort1.Open();

                    button_Connect.Text = "DISCONNECT";
                
                }
                else
                {
                    // Closing stops DataReceived events, and the sending handlers then skip their
                    // writes.
                    serialPort1.Close();
                    
                    button_Connect.Text = "CONNECT";
                }
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message);
            }

        }


        /// <summary>
        /// Each click rebuilds the drop-down from the system's current port names, replacing the
        /// previous list.
        /// </summary>
        private void comboBox_COM_MouseClick(object sender, MouseEventArgs e)
        {
            String[] ArrayComPortsNames = SerialPort.GetPortNames();
            comboBox_COM.Items.Clear();
            comboBox_COM.Items.AddRange(ArrayComPortsNames);
        }

    }
}
