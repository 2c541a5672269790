/*
 * Drives Main_Form through FormDriver to check the operator list, the dialog each operator opens,
 * and how program lines are added, inserted, edited, moved, removed, saved and loaded. Each test
 * queues its dialog answers with Then or ThenFile before the click that opens the dialog. The
 * driver's timer answers open dialogs in queue order, and Run fails if any answer is left over.
 * Assertions read the program list box's items, the Shown record of what each dialog held when it
 * opened, and the Messages record of message boxes that were closed.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Board_with_Encoder.Tests
{
    // Writing, editing, saving and loading a motion program through Main_Form.
    public class ProgramTests
    {
        [Fact]
        public void Start_ListsTheEightOperators()
        {
            FormDriver.Run(d =>
            {
                var operators = d.Get<System.Windows.Forms.ListBox>("listBox_Operators");
                // Run has already shown the form and pumped its messages once, so it is visible
                // before any step.
                Assert.True(d.Form.Visible);
                Assert.Equal(new object[] { "Set Velocity (#Velocity)", "Move Time(#Direction, #Time)", "Pause(#Time)",
                    "Destination(#Direction,#Position)", "Braking Distance(#Value)", "Repeat(#N)", "End Repeat()", "Home()" },
                    operators.Items.Cast<object>().ToArray());
                // No operator has been chosen yet, so Select starts disabled.
                Assert.False(d.Enabled("button_Select"));
            });
        }

        [Fact]
        public void Select_AddsEachOperatorThroughItsDialog()
        {
            FormDriver.Run(d =>
            {
                // The answer is queued before the click because Select opens a modal dialog and
                // only returns after a timer tick has answered it.
                d.Then("textBox_Velocity=12.5");
                d.Pick("Set Velocity (#Velocity)"); d.Click("button_Select");
                d.Then("-", "textBox_Time=300");
                d.Pick("Move Time(#Direction, #Time)"); d.Click("button_Select");
                d.Then("textBox_Time=250");
                d.Pick("Pause(#Time)"); d.Click("button_Select");
                d.Then("+", "textBox_Destination=5200");
                d.Pick("Destination(#Direction,#Position)"); d.Click("button_Select");
                // 0050 is typed with leading zeros so the test sees them dropped in the line,
                // which reads Braking Distance(50).
                d.Then("textBox_InputBrakeDistance=0050");
                d.Pick("Braking Distance(#Value)"); d.Click("button_Select");
                d.Then("textBox_N=3");
                d.Pick("Repeat(#N)"); d.Click("button_Select");
                // End Repeat() and Home() open no dialog on Select, so no answer is queued for
                // them; a spare answer would fail Run's empty-queue check.
                d.Pick("End Repeat()"); d.Click("button_Select");
                d.Pick("Home()"); d.Click("button_Select");

                Assert.Equal(new[] { "Set Velocity(12.5)", "Move Time(-, 300)", "Pause(250)", "Destination(+, 5200)",
                    "Braking Distance(50)", "Repeat(3)", "End Repeat()", "Home()" }, d.Lines());
                // Each Shown entry is a dialog's title followed by the text it opened with, so
                // this checks the defaults, such as 10 for velocity and + with 100 for Move Time.
                // There are only six entries because the last two operators opened no dialog.
                Assert.Equal(new[] { "Set Velocity 10", "Move Time + 100", "Pause 100", "Destination + 100",
                    "Braking Distance 500", "Repeat 2" }, d.Shown);
                Assert.Empty(d.Messages);
                // The selection follows the newest line, index 7 of the eight.
                Assert.Equal(7, d.Program.SelectedIndex);
            });
        }

        // Each dialog keeps a wrong entry: it shows why and stays open, and its Cancel then adds
        // nothing.
        [Theory]
        [InlineData("Move Time(#Direction, #Time)", "textBox_Time=", "Please, specify time")]
        [InlineData("Move Time(#Direction, #Time)", "textBox_Time=4294967296", "UInt32")]
        [InlineData("Pause(#Time)", "textBox_Time=", "Please, specify pause")]
        [InlineData("Pause(#Time)", "textBox_Time=12a", "format")]
        [InlineData("Set Velocity (#Velocity)", "textBox_Velocity=", "Please, specify velocity")]
        [InlineData("Set Velocity (#Velocity)", "textBox_Velocity=140.5", "Please, specify correcting velocity (0.014-140 mm/s)")]
        [InlineData("Set Velocity (#Velocity)", "textBox_Velocity=1.2.3", "format")]
        [InlineData("Repeat(#N)", "textBox_N=", "Please, specify number of repeats")]
        public void Dialog_WrongEntryIsRefusedAndCancelAddsNothing(string op, string entry, string message)
        {
            FormDriver.Run(d =>
            {
                // The first answer presses OK on the wrong text, for example 4294967296, one more
                // than UInt32.MaxValue. The refusal's message box is recorded and closed by a
                // later tick, and then the second answer presses Cancel on the dialog that stayed
                // open.
                d.Then(entry);
                d.Then("Cancel");
                d.Pick(op); d.Click("button_Select");

                Assert.Empty(d.Lines());
                // Exactly one message, the refusal; Cancel adds neither a message nor a line.
                Assert.Single(d.Messages);
                Assert.Contains(message, d.Messages[0]);
            });
        }

        [Fact]
        public void Insert_PutsTheOperatorBeforeTheSelectedLine()
        {
            FormDriver.Run(d =>
            {
                d.Then("textBox_Time=250");
                d.Pick("Pause(#Time)"); d.Click("button_Select");
                d.Pick("Home()"); d.Click("button_Select");

                d.Then("-", "textBox_Time=300");
                // After the two Selects, the last line, Home(), is selected, so Insert puts Move
                // Time before it.
                d.Pick("Move Time(#Direction, #Time)"); d.Click("button_Insert");
                d.Program.SelectedIndex = 0;
                d.Pick("End Repeat()"); d.Click("button_Insert");

                Assert.Equal(new[] { "End Repeat()", "Pause(250)", "Move Time(-, 300)", "Home()" }, d.Lines());
            });
        }

        // Select and Insert need an operator: neither a program line nor a click or double-click
        // below the operators enables or runs them while none is chosen.
        [Fact]
        public void Insert_StaysOffUntilAnOperatorIsChosen()
        {
            // A random name in the temp directory gives each run its own file, and finally deletes
            // it even when Run throws.
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pt");
            // The single line is written in the CRLF-ended format that Save produces.
            File.WriteAllText(path, "Pause(250)\r\n");
            try
            {
                FormDriver.Run(d =>
                {
                    // Loading fills the program without choosing an operator, so a program line
                    // can be selected while none is chosen.
                    d.ThenFile(path);
                    d.Click("button_Load");
                    d.Program.SelectedIndex = 0;
                    var operators = d.Get<System.Windows.Forms.ListBox>("listBox_Operators");
                    // A click on the operator list with no item selected must leave Insert and
                    // Select off.
                    FormDriver.Call(operators, "OnClick", System.EventArgs.Empty);
                    Assert.False(d.Enabled("button_Insert"));
                    Assert.False(d.Enabled("button_Select"));
                    // A double-click at y = 200, below the operators, must not add a line either.
                    FormDriver.Call(operators, "OnMouseDoubleClick",
                        new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 2, 20, 200, 0));
                    Assert.Equal(new[] { "Pause(250)" }, d.Lines());

                    // Pick selects an item before raising the click, and only that turns Insert
                    // on.
                    d.Pick("Home()");
                    Assert.True(d.Enabled("button_Insert"));
                });
            }
            finally { File.Delete(path); }
        }

        [Fact]
        public void Edit_ReopensTheLineWithItsValuesAndReplacesIt()
        {
            FormDriver.Run(d =>
            {
                d.Then("-", "textBox_Time=300");
                d.Pick("Move Time(#Direction, #Time)"); d.Click("button_Select");
                d.Pick("Home()"); d.Click("button_Select");
                // The comma form 2,5 is accepted and comes back as typed when this line's dialog
                // reopens, as the Shown entry "Set Velocity 2,5" records.
                d.Then("textBox_Velocity=2,5");
                d.Pick("Set Velocity (#Velocity)"); d.Click("button_Select");
                d.Then("+", "textBox_Destination=5200");
                d.Pick("Destination(#Direction,#Position)"); d.Click("button_Select");

                // Each Edit reopens the selected line's dialog filled with that line's values,
                // which the last four Shown entries record, and the answer replaces the line.
                d.Program.SelectedIndex = 0;
                d.Then("+", "textBox_Time=400");
                d.Click("button_Edit");
                d.Program.SelectedIndex = 1;
                // Home opens a dialog on Edit, opening with - checked; choosing + turns Home()
                // into Home(+).
                d.Then("+");
                d.Click("button_Edit");
                d.Program.SelectedIndex = 2;
                d.Then("textBox_Velocity=3");
                d.Click("button_Edit");
                d.Program.SelectedIndex = 3;
                // An empty answer only presses OK, so Destination(+, 5200) is written back
                // unchanged.
                d.Then();
                d.Click("button_Edit");

                Assert.Equal(new[] { "Move Time(+, 400)", "Home(+)", "Set Velocity(3)", "Destination(+, 5200)" }, d.Lines());
                Assert.Equal(new[] { "Move Time + 100", "Set Velocity 10", "Destination + 100", "Move Time - 300", "Home -", "Set Velocity 2,5",
                    "Destination + 5200" }, d.Shown);
                // The selection stays on the last edited line.
                Assert.Equal(3, d.Program.SelectedIndex);
            });
        }

        [Fact]
        public void RemoveUpDown_MoveLinesAndSetTheButtons()
        {
            FormDriver.Run(d =>
            {
                foreach (var n in new[] { "1", "2", "3" })
                {
                    d.Then("textBox_Time=" + n);
                    d.Pick("Pause(#Time)"); d.Click("button_Select");
                }
                // Select leaves the last line selected, so UP is enabled and DOWN is not.
                Assert.True(d.Enabled("button_UP"));
                Assert.False(d.Enabled("button_DOWN"));

                // UP swaps the selected line with the one above it, and the selection follows it
                // from index 2 to index 1.
                d.Click("button_UP");
                Assert.Equal(new[] { "Pause(1)", "Pause(3)", "Pause(2)" }, d.Lines());
                Assert.Equal(1, d.Program.SelectedIndex);
                Assert.True(d.Enabled("button_DOWN"));

                d.Click("button_DOWN");
                Assert.Equal(new[] { "Pause(1)", "Pause(2)", "Pause(3)" }, d.Lines());
                Assert.Equal(2, d.Program.SelectedIndex);

                // Removing the selected last line moves the selection to the new last line, index
                // 1.
                d.Click("button_Remove");
                Assert.Equal(new[] { "Pause(1)", "Pause(2)" }, d.Lines());
                Assert.Equal(1, d.Program.SelectedIndex);

                d.Program.SelectedIndex = 0;
                Assert.False(d.Enabled("button_UP"));
                d.Click("button_Remove");
                Assert.Equal(new[] { "Pause(2)" }, d.Lines());
                Assert.Equal(-1, d.Program.SelectedIndex);
                foreach (var button in new[] { "button_Edit", "button_Remove", "button_UP", "button_DOWN", "button_RUN" })
                    Assert.False(d.Enabled(button), button);
            });
        }

        [Fact]
        public void EndRepeat_CannotBeEdited()
        {
            FormDriver.Run(d =>
            {
                // End Repeat() has no values to edit, so Edit stays off while Remove still works
                // on the selected line.
                d.Pick("End Repeat()"); d.Click("button_Select");
                Assert.False(d.Enabled("button_Edit"));
                Assert.True(d.Enabled("button_Remove"));
            });
        }

        [Fact]
        public void SaveThenLoad_ReadsTheProgramBack()
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pt");
            try
            {
                FormDriver.Run(d =>
                {
                    d.Then("textBox_Time=250");
                    d.Pick("Pause(#Time)"); d.Click("button_Select");
                    d.Pick("End Repeat()"); d.Click("button_Select");
                    d.ThenFile(path);
                    // Save writes each line followed by CRLF, in list order.
                    d.Click("button_SAVE");
                    Assert.Equal("Pause(250)\r\nEnd Repeat()\r\n", File.ReadAllText(path));

                    d.ThenFile(path);
                    // Load appends the file's lines after the existing ones instead of replacing
                    // them, so the program now has four lines.
                    d.Click("button_Load");
                    Assert.Equal(new[] { "Pause(250)", "End Repeat()", "Pause(250)", "End Repeat()" }, d.Lines());
                    Assert.True(d.Enabled("button_RUN"));
                });
            }
            finally { File.Delete(path); }
        }

        [Fact]
        public void DoubleClickOnAnOperator_AddsItAsSelectDoes()
        {
            FormDriver.Run(d =>
            {
                d.Then("textBox_Time=250");
                d.Pick("Pause(#Time)");
                // y = 40 lies on the operator rows, unlike the 200 used above, so the double-click
                // opens the picked Pause dialog and takes the queued answer, as Select does.
                FormDriver.Call(d.Get<System.Windows.Forms.ListBox>("listBox_Operators"), "OnMouseDoubleClick",
                    new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 2, 20, 40, 0));
                Assert.Equal(new[] { "Pause(250)" }, d.Lines());
            });
        }
    }
}
