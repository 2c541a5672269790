using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Board_with_Encoder.Tests
{
    // The board stand-in (stubs/board.py) on a fresh /dev/ttyUSB<n> link, and what it received.
    sealed class BoardStandIn : IDisposable
    {
        static int next = 40 + Process.GetCurrentProcess().Id % 50;
        public readonly string Link;
        readonly Process process;
        readonly List<string> lines = new List<string>();

        public BoardStandIn(string link = null)
        {
            // A link name passed in is reused as given, which lets PortWatchTests bring back a
            // port that went away.
            Link = link ?? "/dev/ttyUSB" + next++;
            // Walks up from the test binaries' directory until stubs/board.py is found, and the
            // script then runs with that directory as its working directory.
            var root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "stubs", "board.py"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
            // Python's -u flag turns off output buffering, so each printed line reaches
            // OutputDataReceived as soon as the script writes it.
            process = Process.Start(new ProcessStartInfo("python3", "-u stubs/board.py " + Link)
            { WorkingDirectory = root, UseShellExecute = false, RedirectStandardOutput = true });
            // OutputDataReceived runs off the test thread, so lines is locked both here and in
            // Received.
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
            process.BeginOutputReadLine();
            // Waits up to 100 × 50 ms = 5 s for the first line, which names the link; the
            // constructor returns either way.
            for (int i = 0; i < 100 && Received().Length == 0; i++) Thread.Sleep(50);
        }

        // The lines it printed: the first names its link, then one a message.
        public string[] Received()
        {
            lock (lines) return lines.ToArray();
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
            // The link file is deleted if it still exists after the script has exited.
            if (File.Exists(Link)) File.Delete(Link);
        }
    }

    // Connecting, jogging, Home, STOP and RUN, through Main_Form and the board stand-in.
    public class SerialTests
    {
        static void Connect(FormDriver d, string port)
        {
            d.Get<ComboBox>("comboBox_COM").Text = port;
            d.Click("button_Connect");
        }

        // Under Mono, SerialPort never raises DataReceived: raise it as .NET does once the reply
        // is in, then let the form's BeginInvoke land.
        static void Reply(FormDriver d, int bytes)
        {
            var port = d.Get<SerialPort>("serialPort1");
            // Waits until the reply's bytes are in the port's buffer: 10 for a jog, 1 for RUN.
            Assert.True(d.PumpUntil(() => port.BytesToRead >= bytes), "no reply from the board");
            // SerialDataReceivedEventArgs has no public constructor, so it is built by reflection
            // with SerialData.Chars.
            var args = Activator.CreateInstance(typeof(SerialDataReceivedEventArgs),
                BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { SerialData.Chars }, null);
            FormDriver.Call(port, "OnDataReceived", args);
            // Pumps 200 ms so the handler's BeginInvoke runs on the form's thread before the test
            // reads the result.
            d.PumpUntil(() => false, 200);
        }

        // Presses a button with the real left mouse button, as a person does.
        static void Press(FormDriver d, string button, Func<bool> pressed)
        {
            var control = d.Get<Button>(button);
            // The button's centre in screen coordinates, where xdotool moves the pointer before
            // pressing.
            var p = control.PointToScreen(new Point(control.Width / 2, control.Height / 2));
            Process.Start("xdotool", "mousemove " + p.X + " " + p.Y + " mousedown 1").WaitForExit();
            // Keeps the button held until pressed() is true or 3 s pass, then releases it.
            d.PumpUntil(pressed, 3000);
            Process.Start("xdotool", "mouseup 1").WaitForExit();
            // Another 300 ms lets the form handle the release and anything it sends on it.
            d.PumpUntil(() => false, 300);
        }

        /// <summary>
        /// Received()[0] only names the link, so a length above count means count messages have
        /// arrived.
        /// </summary>
        static bool Got(BoardStandIn board, int count) => board.Received().Length > count;

        [Fact]
        public void Connect_OpensAndClosesThePort()
        {
            using (var board = new BoardStandIn())
                FormDriver.Run(d =>
                {
                    Connect(d, board.Link);
                    // While the port is open, the same button reads DISCONNECT and a second click
                    // closes the port.
                    Assert.Equal("DISCONNECT", d.Get<Button>("button_Connect").Text);
                    Assert.True(d.Get<SerialPort>("serialPort1").IsOpen);

                    d.Click("button_Connect");
                    Assert.Equal("CONNECT", d.Get<Button>("button_Connect").Text);
                    Assert.False(d.Get<SerialPort>("serialPort1").IsOpen);
                });
        }

        [Fact]
        public void Connect_ToAnAbsentPortShowsTheErrorAndStays()
        {
            FormDriver.Run(d =>
            {
                // A device that does not exist brings one message box, and the button keeps its
                // CONNECT caption.
                Connect(d, "/dev/ttyUSB_absent");
                Assert.Single(d.Messages);
                Assert.Equal("CONNECT", d.Get<Button>("button_Connect").Text);
            });
        }

        // The reply handler adds the counts for + and takes them away for -, also when the next
        // jog's reply is already queued behind them.
        [Theory]
        [InlineData("button_Plus", "01", 1)]
        [InlineData("button_Minus", "00", -1)]
        public void Jog_SendsSpeedAndRunThenMovesTheCoordinateByTheReply(string button, string direction, int sign)
        {
            using (var board = new BoardStandIn())
                FormDriver.Run(d =>
                {
                    Connect(d, board.Link);
                    Press(d, button, () => Got(board, 1));
                    Assert.True(d.PumpUntil(() => Got(board, 2)));
                    var lines = board.Received();
                    Assert.StartsWith("05 05 03 d0 07 04 " + direction + " ", lines[1]);
                    Assert.StartsWith("05 01 05 ", lines[2]);
                    // A second press sends two more messages, so their reply is already queued
                    // behind the first when Reply raises the handler.
                    Press(d, button, () => Got(board, 3));
                    Assert.True(d.PumpUntil(() => Got(board, 4)));

                    Reply(d, 10);
                    var counts = int.Parse(System.Text.RegularExpressions.Regex.Match(lines[2], @"\((\d+) counts").Groups[1].Value);
                    Assert.True(counts > 0, lines[2]);
                    // The coordinate is the count times 2.6, signed by direction and rounded to
                    // one decimal: 100 counts on button_Minus gives -260.
                    Assert.Equal(Math.Round(sign * counts * 2.6, 1).ToString(), d.Get<Label>("label_Coordinate").Text);
                });
        }

        // Speed rules: the rounding tiers, the 1000/14 scale, and the refused speeds.
        [Theory]
        [InlineData("139.6", "140", "05 05 03 10 27 04 01", null)]
        [InlineData("1.234", "1.2", "05 05 03 55 00 04 01", null)]
        [InlineData("0.0456", "0.05", "05 05 03 03 00 04 01", null)]
        [InlineData("", "", null, "Please, specify speed")]
        [InlineData("140.6", "140.6", null, "Please, specify correcting speed")]
        public void Jog_SpeedIsRoundedAndScaledOrRefused(string speed, string shown, string frame, string message)
        {
            using (var board = new BoardStandIn())
                FormDriver.Run(d =>
                {
                    Connect(d, board.Link);
                    d.Get<TextBox>("textBox_Speed").Text = speed;
                    // Waits for either the first message or a refusal message box, whichever comes
                    // first.
                    Press(d, "button_Plus", () => Got(board, 1) || d.Messages.Count > 0);
                    d.PumpUntil(() => false, 300);
                    // The box is rewritten with the rounded speed: 139.6 becomes 140, 1.234
                    // becomes 1.2 and 0.0456 becomes 0.05, while a refused speed stays as typed.
                    Assert.Equal(shown, d.Get<TextBox>("textBox_Speed").Text);
                    var lines = board.Received();
                    if (frame == null)
                    {
                        Assert.Equal(new[] { message }, d.Messages);
                        // A refused speed sends no message beginning with the speed frame's first
                        // bytes.
                        Assert.DoesNotContain(lines, l => l.StartsWith("05 05 03"));
                    }
                    else
                        Assert.StartsWith(frame + " ", lines[1]);
                });
        }

        [Fact]
        public void Home_SendsHomeAndZeroesTheCoordinate()
        {
            using (var board = new BoardStandIn())
                FormDriver.Run(d =>
                {
                    Connect(d, board.Link);
                    // A nonzero coordinate is set first so the test can see Home reset it to 0.
                    d.Get<Label>("label_Coordinate").Text = "260";
                    d.Click("button_Zero");
                    Assert.True(d.PumpUntil(() => Got(board, 1)));
                    Assert.StartsWith("05 02 0b 00 ", board.Received()[1]);
                    Assert.Equal("0", d.Get<Label>("label_Coordinate").Text);
                });
        }

        [Fact]
        public void Stop_SendsStop()
        {
            using (var board = new BoardStandIn())
                FormDriver.Run(d =>
                {
                    Connect(d, board.Link);
                    d.Click("button_STOP");
                    Assert.True(d.PumpUntil(() => Got(board, 1)));
                    Assert.Equal("0a  STOP", board.Received()[1]);
                });
        }

        // Each record as button_RUN_Click lays it out, and the board's 7 when it has the program.
        [Fact]
        public void Run_SendsEveryOperatorAsOneFrame()
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pt");
            // One line of each of the eight operators, in the CRLF format that Save writes.
            File.WriteAllText(path, "Set Velocity(12.5)\r\nMove Time(-, 300)\r\nPause(70000)\r\nDestination(+, 15000)\r\n"
                + "Braking Distance(500)\r\nRepeat(3)\r\nEnd Repeat()\r\nHome(+)\r\n");
            try
            {
                using (var board = new BoardStandIn())
                    FormDriver.Run(d =>
                    {
                        Connect(d, board.Link);
                        d.ThenFile(path);
                        d.Click("button_Load");
                        // RUN sends the whole loaded program as one message.
                        d.Click("button_RUN");
                        Assert.True(d.PumpUntil(() => Got(board, 1)));
                        Assert.StartsWith("05 1b 03 7c 03 01 00 2c 01 00 00 02 70 11 01 00 06 01 89 16 00 09 c0 00 07 03 08 0b 01 ",
                            board.Received()[1]);

                        // A one-byte reply is enough for the form to report the program as
                        // executed.
                        Reply(d, 1);
                        Assert.Equal(new[] { "The program is executed." }, d.Messages);
                    });
            }
            finally { File.Delete(path); }
        }

        // A program too long for the frame's length byte, or a repeat count too big for its
        // byte, is refused and nothing is sent.
        [Theory]
        [InlineData(70, "Move Time(+, 300)", "The program is too long to send.")]
        [InlineData(1, "Repeat(300)", "Serial port is CLOSED. Value was either too large or too small for an unsigned byte.")]
        public void Run_RefusesWhatTheFrameCannotHold(int count, string line, string message)
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pt");
            // Seventy copies of one Move Time line are more than the length byte can count, and
            // Repeat(300) needs a count above 255, which one byte cannot hold.
            File.WriteAllText(path, string.Concat(Enumerable.Repeat(line + "\r\n", count)));
            try
            {
                using (var board = new BoardStandIn())
                    FormDriver.Run(d =>
                    {
                        Connect(d, board.Link);
                        d.ThenFile(path);
                        d.Click("button_Load");
                        d.Click("button_RUN");
                        // No dialog ends this wait, so it pumps a fixed 500 ms for the refusal to
                        // show.
                        d.PumpUntil(() => false, 500);
                        Assert.Equal(new[] { message }, d.Messages);
                        Assert.Single(board.Received());
                    });
            }
            finally { File.Delete(path); }
        }
    }

    // The port watch: a port that turns up is named over the port box.
    public class PortWatchTests
    {
        /// <summary>
        /// Reads the ToolTip's tooltip_window field so that its Visible and Text can be checked.
        /// </summary>
        static Control Tip(FormDriver d) => (Control)FormDriver.Field(d.Get<ToolTip>("toolTip1"), "tooltip_window");

        [Fact]
        public void NewPort_IsNamedOverThePortBox()
        {
            FormDriver.Run(d =>
            {
                // Gives the port watch 1.5 s before checking that no tooltip is up while no new
                // port has appeared.
                d.PumpUntil(() => false, 1500);
                Assert.False(Tip(d).Visible);
                using (var board = new BoardStandIn())
                {
                    Assert.True(d.PumpUntil(() => Tip(d).Visible, 3000));
                    Assert.Equal(board.Link, Tip(d).Text);
                }
            });
        }

        [Fact]
        public void PortThatWentAway_IsNamedAgainWhenItReturns()
        {
            FormDriver.Run(d =>
            {
                string link;
                using (var board = new BoardStandIn())
                {
                    link = board.Link;
                    Assert.True(d.PumpUntil(() => Tip(d).Visible, 3000));
                    // The tooltip is hidden by hand so that its showing again later can be seen.
                    d.Get<ToolTip>("toolTip1").Hide(d.Get<ComboBox>("comboBox_COM"));
                }
                d.PumpUntil(() => false, 1500);
                Assert.False(Tip(d).Visible);
                // The same link name comes back, and the watch must name it again as a new port.
                using (new BoardStandIn(link))
                {
                    Assert.True(d.PumpUntil(() => Tip(d).Visible, 3000));
                    Assert.Equal(link, Tip(d).Text);
                }
            });
        }
    }
}
