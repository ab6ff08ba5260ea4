/*
 * Drives a serial-port user control through its direct-receive path and checks what it reports
 * back. Each test feeds text lines into the control's receiving component. The constructor's
 * handlers record every DataReceived event as "id|data" and every ShowSmily index. The tests check
 * that the data format decides how a line splits into ID and value, that the feedback index or a
 * tolerance band picks the smiley, and that a configuration request is answered once. They also
 * check that added transmitters are polled in turn while polling is on. xUnit builds a new
 * instance per test, so each test starts with a fresh control and empty lists.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using FendeLin;
using Xunit;

namespace Tests
{
    public class SerialPortsTests
    {
        readonly UserControlSerialPorts control = new UserControlSerialPorts();
        readonly List<string> received = new List<string>();
        readonly List<int> smilies = new List<int>();

        public SerialPortsTests()
        {
            // Joining ID and data with '|' lets one string assertion check both fields, and an
            // empty ID shows as a leading '|'.
            control.DataReceived += (index, raw, data, id) => received.Add(id + "|" + data);
            control.ShowSmily += index => smilies.Add(index);
        }

        void Receive(string text)
        {
            control.ucFTDIDirekt.Receive(text);
        }

        [Fact]
        public void FormatsAreDetectedAndApplied()
        {
            control.DataformatIndex = 0;
            // With format 0 the expected results show automatic detection: "123456+12.5" yields ID
            // "3456" and value "+12.5", while "abc" passes through whole with an empty ID.
            foreach (string line in new[] { "+12,1234", "A0121000 +12,1234", "123456+12.5", "01 +12,1234", "11A+12.5", "18.901", "abc" })
                Receive(line + "\r\n");
            Assert.Equal(new[] { "|+12,1234", "A0121000|+12,1234", "3456|+12.5", "01|+12,1234", "11|+12.5", "|18.901", "|abc" }, received);

            received.Clear();
            string[][] cases = {
                new[] { "A0121000 +1.5", "|A0121000 +1.5" }, new[] { "A0121000 +1.5", "A0121000|+1.5" }, new[] { "@+AA02+1.5", "AA02|+1.5" },
                new[] { "07 +1.5", "07|+1.5" }, new[] { "1100+1.5", "11|0+1.5" }, new[] { "5,5", "|5,5" } };
            // Formats 1 to 6 each get their own input line. Format 1 keeps the whole line as data,
            // and format 5 splits "1100+1.5" after two characters into "11" and "0+1.5".
            for (int format = 1; format <= 6; format++)
            {
                control.DataformatIndex = format;
                Receive(cases[format - 1][0] + "\r");
            }
            Assert.Equal(cases.Select(c => c[1]), received);

            // A line too short for its ID leaves both fields empty; a line without CR waits.
            received.Clear();
            control.DataformatIndex = 2;
            Receive("A01 1.0\r");
            Receive("A0121000 +2");
            Assert.Equal(new[] { "|" }, received);
            // The buffered "A0121000 +2" and ".0\r" form one line, so the event carries ID
            // A0121000 and value +2.0.
            Receive(".0\r");
            Assert.Equal("A0121000|+2.0", received.Last());
        }

        [Fact]
        public void FeedbackFollowsIndexOrTolerance()
        {
            control.DataformatIndex = 1;
            // Feedback 0 raises no smiley, so the four lines yield only 1, 2 and 3, the smiley
            // index equal to the feedback index.
            for (int feedback = 0; feedback <= 3; feedback++)
            {
                control.FeddbackIndex = feedback;
                Receive("+1.0\r");
            }
            Assert.Equal(new[] { 1, 2, 3 }, smilies);

            smilies.Clear();
            control.FeddbackIndex = 1;
            // With SetTolerance(12, 10, true), the expected indices show that +12.0 gives 1,
            // +12.01 and +9.99 just outside give 3, and the comma value and the non-number "x"
            // give 2.
            control.SetTolerance(12, 10, true);
            foreach (string value in new[] { "+12.0", "+12.01", "+9.99", "+12,5", "x" })
                Receive(value + "\r");
            Assert.Equal(new[] { 1, 3, 3, 2, 2 }, smilies);

            // Special strings are answered but not passed on.
            received.Clear();
            Receive("@+A1000.0.\r");
            Assert.Empty(received);
            // The tolerance loop raised five smilies, so the answer to the special string is the
            // sixth.
            Assert.Equal(6, smilies.Count);
        }

        [Fact]
        public void KonfigIsAnsweredWithOkOnce()
        {
            control.DataformatIndex = 1;
            control.FeddbackIndex = 0;
            Receive("KONFIG\r");
            // The answer appears as a smiley whose index is the difference of the character codes
            // of 'O' and '0', and ConfigState then reads 2.
            Assert.Equal(new[] { 'O' - '0' }, smilies);
            Assert.Equal(2, control.ConfigState);
            Receive("+1.0\r");
            // One smiley after a second line shows the answer comes once and feedback 0 adds none.
            // Two entries in received show that KONFIG itself was passed on as data too.
            Assert.Single(smilies);
            Assert.Equal(2, received.Count);
        }

        [Fact]
        public void TransmittersArePolledInTurn()
        {
            var polled = new List<string>();
            // Each poll event is turned into the ID of the transmitter flagged as last polled plus
            // its status, for example "T1:0".
            control.CheckDataReceived += list => polled.Add(string.Join("", list.Select(t => t.boolLastPoll ? t.strID : "")) + ":" + list.First(t => t.boolLastPoll).intStatus);
            for (int i = 1; i <= 3; i++)
                Assert.Equal(i, control.AddTransmitter("T" + i, "?" + i + "\r", "", "", 0, 0, 0, false, false, false, 0));

            control.Polling = true;
            Stopwatch watch = Stopwatch.StartNew();
            // Application.DoEvents pumps the message loop so timer-driven polling can run on this
            // thread, and the 10 second limit ends the wait if events stop.
            while (polled.Count < 4 && watch.ElapsedMilliseconds < 10000)
                Application.DoEvents();
            control.Polling = false;
            Assert.Equal(new[] { "T1:0", "T2:0", "T3:0", "T1:0" }, polled.Take(4));
            // Substring(2) drops the two-character ID, so the last event, such as "T2:1", must end
            // with status 1.
            Assert.Equal(":1", polled.Last().Substring(2));
        }
    }
}
