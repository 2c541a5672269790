namespace Board_with_Encoder
{
    partial class Main_Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox_Coordinate = new System.Windows.Forms.GroupBox();
            this.button_Zero = new System.Windows.Forms.Button();
            this.label_Coordinate = new System.Windows.Forms.Label();
            this.groupBox_Manual = new System.Windows.Forms.GroupBox();
            this.textBox_Speed = new System.Windows.Forms.TextBox();
            this.label_Speed = new System.Windows.Forms.Label();
            this.button_Minus = new System.Windows.Forms.Button();
            this.button_Plus = new System.Windows.Forms.Button();
            this.groupBox_Program = new System.Windows.Forms.GroupBox();
            this.groupBox_ProgramText = new System.Windows.Forms.GroupBox();
            this.listBox_ProgramText = new System.Windows.Forms.ListBox();
            this.button_DOWN = new System.Windows.Forms.Button();
            this.button_UP = new System.Windows.Forms.Button();
            this.button_Remove = new System.Windows.Forms.Button();
            this.button_Edit = new System.Windows.Forms.Button();
            this.button_Insert = new System.Windows.Forms.Button();
            this.button_Select = new System.Windows.Forms.Button();
            this.groupBox_Operators = new System.Windows.Forms.GroupBox();
            this.listBox_Operators = new System.Windows.Forms.ListBox();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.button_RUN = new System.Windows.Forms.Button();
            this.button_Load = new System.Windows.Forms.Button();
            this.button_SAVE = new System.Windows.Forms.Button();
            this.button_STOP = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.comboBox_COM = new System.Windows.Forms.ComboBox();
            this.button_Connect = new System.Windows.Forms.Button();
            this.groupBox_Coordinate.SuspendLayout();
            this.groupBox_Manual.SuspendLayout();
            this.groupBox_Program.SuspendLayout();
            this.groupBox_ProgramText.SuspendLayout();
            this.groupBox_Operators.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_Coordinate
            // 
            this.groupBox_Coordinate.Controls.Add(this.button_Zero);
            this.groupBox_Coordinate.Controls.Add(this.label_Coordinate);
            this.groupBox_Coordinate.Location = new System.Drawing.Point(12, 12);
            this.groupBox_Coordinate.Name = "groupBox_Coordinate";
            this.groupBox_Coordinate.Size = new System.Drawing.Size(134, 94);
            this.groupBox_Coordinate.TabIndex = 0;
            this.groupBox_Coordinate.TabStop = false;
            this.groupBox_Coordinate.Text = "Coordinate (um)";
            // 
            // button_Zero
            // 
            this.button_Zero.Location = new System.Drawing.Point(6, 60);
            this.button_Zero.Name = "button_Zero";
            this.button_Zero.Size = new System.Drawing.Size(122, 29);
            this.button_Zero.TabIndex = 1;
            this.button_Zero.Text = "Home";
            this.button_Zero.UseVisualStyleBackColor = true;
            this.button_Zero.Click += new System.EventHandler(this.button_Zero_Click);
            // 
            // label_Coordinate
            // 
            this.label_Coordinate.AutoSize = true;
            this.label_Coordinate.Location = new System.Drawing.Point(56, 32);
            this.label_Coordinate.Name = "label_Coordinate";
            this.label_Coordinate.Size = new System.Drawing.Size(13, 13);
            this.label_Coordinate.TabIndex = 0;
            this.label_Coordinate.Text = "0";
            this.label_Coordinate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox_Manual
            // 
            this.groupBox_Manual.Controls.Add(this.textBox_Speed);
            this.groupBox_Manual.Controls.Add(this.label_Speed);
            this.groupBox_Manual.Controls.Add(this.button_Minus);
            this.groupBox_Manual.Controls.Add(this.button_Plus);
            this.groupBox_Manual.Location = new System.Drawing.Point(152, 16);
            this.groupBox_Manual.Name = "groupBox_Manual";
            this.groupBox_Manual.Size = new System.Drawing.Size(379, 90);
            this.groupBox_Manual.TabIndex = 1;
            this.groupBox_Manual.TabStop = false;
            this.groupBox_Manual.Text = "Manual";
            // 
            // textBox_Speed
            // 
            this.textBox_Speed.Location = new System.Drawing.Point(313, 34);
            this.textBox_Speed.Name = "textBox_Speed";
            this.textBox_Speed.Size = new System.Drawing.Size(60, 20);
            this.textBox_Speed.TabIndex = 3;
            this.textBox_Speed.Text = "28";
            this.textBox_Speed.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_Speed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_Speed_KeyPress);
            // 
            // label_Speed
            // 
            this.label_Speed.AutoSize = true;
            this.label_Speed.Location = new System.Drawing.Point(191, 37);
            this.label_Speed.Name = "label_Speed";
            this.label_Speed.Size = new System.Drawing.Size(124, 13);
            this.label_Speed.TabIndex = 2;
            this.label_Speed.Text = "Speed (0.014-140 mm/s)";
            // 
            // button_Minus
            // 
            this.button_Minus.Location = new System.Drawing.Point(99, 28);
            this.button_Minus.Name = "button_Minus";
            this.button_Minus.Size = new System.Drawing.Size(86, 30);
            this.button_Minus.TabIndex = 1;
            this.button_Minus.Text = "-";
            this.button_Minus.UseVisualStyleBackColor = true;
            this.button_Minus.Click += new System.EventHandler(this.button_Minus_Click);
            this.button_Minus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_Minus_MouseDown);
            // 
            // button_Plus
            // 
            this.button_Plus.Location = new System.Drawing.Point(7, 28);
            this.button_Plus.Name = "button_Plus";
            this.button_Plus.Size = new System.Drawing.Size(86, 30);
            this.button_Plus.TabIndex = 0;
            this.button_Plus.Text = "+";
            this.button_Plus.UseVisualStyleBackColor = true;
            this.button_Plus.Click += new System.EventHandler(this.button_Plus_Click);
            this.button_Plus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_Plus_MouseDown);
            // 
            // groupBox_Program
            // 
            this.groupBox_Program.Controls.Add(this.groupBox_ProgramText);
            this.groupBox_Program.Controls.Add(this.button_DOWN);
            this.groupBox_Program.Controls.Add(this.button_UP);
            this.groupBox_Program.Controls.Add(this.button_Remove);
            this.groupBox_Program.Controls.Add(this.button_Edit);
            this.groupBox_Program.Controls.Add(this.button_Insert);
            this.groupBox_Program.Controls.Add(this.button_Select);
            this.groupBox_Program.Controls.Add(this.groupBox_Operators);
            this.groupBox_Program.Location = new System.Drawing.Point(12, 122);
            this.groupBox_Program.Name = "groupBox_Program";
            this.groupBox_Program.Size = new System.Drawing.Size(516, 276);
            this.groupBox_Program.TabIndex = 2;
            this.groupBox_Program.TabStop = false;
            this.groupBox_Program.Text = "Program";
            // 
            // groupBox_ProgramText
            // 
            this.groupBox_ProgramText.Controls.Add(this.listBox_ProgramText);
            this.groupBox_ProgramText.Location = new System.Drawing.Point(290, 19);
            this.groupBox_ProgramText.Name = "groupBox_ProgramText";
            this.groupBox_ProgramText.Size = new System.Drawing.Size(220, 252);
            this.groupBox_ProgramText.TabIndex = 7;
            this.groupBox_ProgramText.TabStop = false;
            this.groupBox_ProgramText.Text = "Program Text";
            // 
            // listBox_ProgramText
            // 
            this.listBox_ProgramText.FormattingEnabled = true;
            this.listBox_ProgramText.Location = new System.Drawing.Point(6, 19);
            this.listBox_ProgramText.Name = "listBox_ProgramText";
            this.listBox_ProgramText.Size = new System.Drawing.Size(208, 225);
            this.listBox_ProgramText.TabIndex = 0;
            this.listBox_ProgramText.SelectedIndexChanged += new System.EventHandler(this.listBox_ProgramText_SelectedIndexChanged);
            // 
            // button_DOWN
            // 
            this.button_DOWN.Enabled = false;
            this.button_DOWN.Location = new System.Drawing.Point(210, 236);
            this.button_DOWN.Name = "button_DOWN";
            this.button_DOWN.Size = new System.Drawing.Size(74, 27);
            this.button_DOWN.TabIndex = 6;
            this.button_DOWN.Text = "DOWN";
            this.button_DOWN.UseVisualStyleBackColor = true;
            this.button_DOWN.Click += new System.EventHandler(this.button_DOWN_Click);
            // 
            // button_UP
            // 
            this.button_UP.Enabled = false;
            this.button_UP.Location = new System.Drawing.Point(210, 203);
            this.button_UP.Name = "button_UP";
            this.button_UP.Size = new System.Drawing.Size(74, 27);
            this.button_UP.TabIndex = 5;
            this.button_UP.Text = "UP";
            this.button_UP.UseVisualStyleBackColor = true;
            this.button_UP.Click += new System.EventHandler(this.button_UP_Click);
            // 
            // button_Remove
            // 
            this.button_Remove.Enabled = false;
            this.button_Remove.Location = new System.Drawing.Point(210, 170);
            this.button_Remove.Name = "button_Remove";
            this.button_Remove.Size = new System.Drawing.Size(74, 27);
            this.button_Remove.TabIndex = 4;
            this.button_Remove.Text = "Remove";
            this.button_Remove.UseVisualStyleBackColor = true;
            this.button_Remove.Click += new System.EventHandler(this.button_Remove_Click);
            // 
            // button_Edit
            // 
            this.button_Edit.Enabled = false;
            this.button_Edit.Location = new System.Drawing.Point(210, 137);
            this.button_Edit.Name = "button_Edit";
            this.button_Edit.Size = new System.Drawing.Size(74, 27);
            this.button_Edit.TabIndex = 3;
            this.button_Edit.Text = "Edit";
            this.button_Edit.UseVisualStyleBackColor = true;
            this.button_Edit.Click += new System.EventHandler(this.button_Edit_Click);
            // 
            // button_Insert
            // 
            this.button_Insert.Enabled = false;
            this.button_Insert.Location = new System.Drawing.Point(210, 71);
            this.button_Insert.Name = "button_Insert";
            this.button_Insert.Size = new System.Drawing.Size(74, 27);
            this.button_Insert.TabIndex = 2;
            this.button_Insert.Text = "Insert";
            this.button_Insert.UseVisualStyleBackColor = true;
            this.button_Insert.Click += new System.EventHandler(this.button_Insert_Click);
            // 
            // button_Select
            // 
            this.button_Select.Enabled = false;
            this.button_Select.Location = new System.Drawing.Point(210, 38);
            this.button_Select.Name = "button_Select";
            this.button_Select.Size = new System.Drawing.Size(74, 27);
            this.button_Select.TabIndex = 1;
            this.button_Select.Text = "Select";
            this.button_Select.UseVisualStyleBackColor = true;
            this.button_Select.Click += new System.EventHandler(this.button_Select_Click);
            // 
            // groupBox_Operators
            // 
            this.groupBox_Operators.Controls.Add(this.listBox_Operators);
            this.groupBox_Operators.Location = new System.Drawing.Point(6, 19);
            this.groupBox_Operators.Name = "groupBox_Operators";
            this.groupBox_Operators.Size = new System.Drawing.Size(198, 252);
            this.groupBox_Operators.TabIndex = 0;
            this.groupBox_Operators.TabStop = false;
            this.groupBox_Operators.Text = "Operators";
            // 
            // listBox_Operators
            // 
            this.listBox_Operators.FormattingEnabled = true;
            this.listBox_Operators.HorizontalScrollbar = true;
            this.listBox_Operators.Items.AddRange(new object[] {
            "Set Velocity (#Velocity)",
            "Move Time(#Direction, #Time)",
            "Pause(#Time)",
            "Destination(#Direction,#Position)",
            "Braking Distance(#Value)",
            "Repeat(#N)",
            "End Repeat()",
            "Home()"});
            this.listBox_Operators.Location = new System.Drawing.Point(6, 19);
            this.listBox_Operators.Name = "listBox_Operators";
            this.listBox_Operators.Size = new System.Drawing.Size(186, 225);
            this.listBox_Operators.TabIndex = 0;
            this.listBox_Operators.Click += new System.EventHandler(this.listBox_Operators_Click);
            this.listBox_Operators.SelectedIndexChanged += new System.EventHandler(this.listBox_Operators_SelectedIndexChanged);
            this.listBox_Operators.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBox_Operators_MouseDoubleClick);
            // 
            // serialPort1
            // 
            this.serialPort1.PortName = "COM6";
            // 
            // button_RUN
            // 
            this.button_RUN.Enabled = false;
            this.button_RUN.Location = new System.Drawing.Point(222, 407);
            this.button_RUN.Name = "button_RUN";
            this.button_RUN.Size = new System.Drawing.Size(74, 27);
            this.button_RUN.TabIndex = 6;
            this.button_RUN.Text = "RUN";
            this.button_RUN.UseVisualStyleBackColor = true;
            this.button_RUN.Click += new System.EventHandler(this.button_RUN_Click);
            // 
            // button_Load
            // 
            this.button_Load.Location = new System.Drawing.Point(382, 407);
            this.button_Load.Name = "button_Load";
            this.button_Load.Size = new System.Drawing.Size(74, 27);
            this.button_Load.TabIndex = 7;
            this.button_Load.Text = "LOAD";
            this.button_Load.UseVisualStyleBackColor = true;
            this.button_Load.Click += new System.EventHandler(this.button_Load_Click);
            // 
            // button_SAVE
            // 
            this.button_SAVE.Enabled = false;
            this.button_SAVE.Location = new System.Drawing.Point(462, 407);
            this.button_SAVE.Name = "button_SAVE";
            this.button_SAVE.Size = new System.Drawing.Size(74, 27);
            this.button_SAVE.TabIndex = 8;
            this.button_SAVE.Text = "SAVE";
            this.button_SAVE.UseVisualStyleBackColor = true;
            this.button_SAVE.Click += new System.EventHandler(this.button_SAVE_Click);
            // 
            // button_STOP
            // 
            this.button_STOP.Location = new System.Drawing.Point(302, 407);
            this.button_STOP.Name = "button_STOP";
            this.button_STOP.Size = new System.Drawing.Size(74, 27);
            this.button_STOP.TabIndex = 9;
            this.button_STOP.Text = "STOP";
            this.button_STOP.UseVisualStyleBackColor = true;
            this.button_STOP.Click += new System.EventHandler(this.button_STOP_Click);
            // 
            // comboBox_COM
            // 
            this.comboBox_COM.FormattingEnabled = true;
            this.comboBox_COM.Location = new System.Drawing.Point(12, 411);
            this.comboBox_COM.Name = "comboBox_COM";
            this.comboBox_COM.Size = new System.Drawing.Size(81, 21);
            this.comboBox_COM.TabIndex = 11;
            this.comboBox_COM.MouseClick += new System.Windows.Forms.MouseEventHandler(this.comboBox_COM_MouseClick);
            // 
            // button_Connect
            // 
            this.button_Connect.Location = new System.Drawing.Point(99, 407);
            this.button_Connect.Name = "button_Connect";
            this.button_Connect.Size = new System.Drawing.Size(117, 27);
            this.button_Connect.TabIndex = 12;
            this.button_Connect.Text = "CONNECT";
            this.button_Connect.UseVisualStyleBackColor = true;
            this.button_Connect.Click += new System.EventHandler(this.button_Connect_Click);
            // 
            // Main_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(540, 437);
            this.Controls.Add(this.button_Connect);
            this.Controls.Add(this.comboBox_COM);
            this.Controls.Add(this.button_STOP);
            this.Controls.Add(this.button_SAVE);
            this.Controls.Add(this.button_Load);
            this.Controls.Add(this.button_RUN);
            this.Controls.Add(this.groupBox_Program);
            this.Controls.Add(this.groupBox_Manual);
            this.Controls.Add(this.groupBox_Coordinate);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(556, 475);
            this.MinimumSize = new System.Drawing.Size(556, 475);
            this.Name = "Main_Form";
            this.Text = "SOFTWARE DRARITEC LINEAR MOTOR";
            this.Load += new System.EventHandler(this.Main_Form_Load);
            this.groupBox_Coordinate.ResumeLayout(false);
            this.groupBox_Coordinate.PerformLayout();
            this.groupBox_Manual.ResumeLayout(false);
            this.groupBox_Manual.PerformLayout();
            this.groupBox_Program.ResumeLayout(false);
            this.groupBox_ProgramText.ResumeLayout(false);
            this.groupBox_Operators.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox_Coordinate;
        private System.Windows.Forms.Button button_Zero;
        private System.Windows.Forms.Label label_Coordinate;
        private System.Windows.Forms.GroupBox groupBox_Manual;
        private System.Windows.Forms.TextBox textBox_Speed;
        private System.Windows.Forms.Label label_Speed;
        private System.Windows.Forms.Button button_Minus;
        private System.Windows.Forms.Button button_Plus;
        private System.Windows.Forms.GroupBox groupBox_Program;
        private System.Windows.Forms.GroupBox groupBox_Operators;
        private System.Windows.Forms.ListBox listBox_Operators;
        private System.Windows.Forms.GroupBox groupBox_ProgramText;
        private System.Windows.Forms.ListBox listBox_ProgramText;
        private System.Windows.Forms.Button button_DOWN;
        private System.Windows.Forms.Button button_UP;
        private System.Windows.Forms.Button button_Remove;
        private System.Windows.Forms.Button button_Edit;
        private System.Windows.Forms.Button button_Insert;
        private System.Windows.Forms.Button button_Select;
        private System.IO.Ports.SerialPort serialPort1;
        private System.Windows.Forms.Button button_RUN;
        private System.Windows.Forms.Button button_Load;
        private System.Windows.Forms.Button button_SAVE;
        private System.Windows.Forms.Button button_STOP;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ComboBox comboBox_COM;
        private System.Windows.Forms.Button button_Connect;
    }
}
