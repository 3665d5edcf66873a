/*
 * Checks the serial side of the main window: the idle move sent at startup, how stage replies
 * become temperature, battery and signal readings, and how joystick frames drive the lock, the
 * speed and the moves. Text is written into the other end of a port. The receiving handler is then
 * called directly, because DataReceived is not raised. App.Sent waits until the stage's last whole
 * line matches.
 */
using System.Diagnostics;
using System.Windows.Forms;
using Xunit;

namespace MiraRex.Tests
{
    public class SerialTests
    {
        /// <summary>
        /// The three characters after M depend on the stage id, and the rest is 100100 while idle.
        /// The speed from config only sets the speed box.
        /// </summary>
        [Theory]
        [InlineData("M2215", 1, "M250100100")]
        [InlineData("X123", 0, "M123100100")]
        public void Start_with_dongle_sends_idle_moves_with_the_box_code(string stage, int speed, string idle)
        {
            using (var app = new App(stage: stage, speed: speed))
            {
                App.Sent(idle);
                Assert.Equal(speed == 1, app.Do(() => app.Control<CheckBox>("speed_checkBox").Checked));
                Assert.True(app.Do(() => app.Control<CheckBox>("lock_checkBox").Checked));
            }
        }

        [Fact]
        public void Replies_set_signal_and_battery_and_silence_degrades_the_signal()
        {
            using (var app = new App())
            {
                // data holds the last ReceivedData that SerialComm passed on.
                ReceivedData data = null;
                SerialComm.DataReceived += received => data = received;
                // A read may end a reply and begin the next.
                App.Reply("T:2400;B:3000\rT:23");
                // The first reply is complete, so its temperature of 2400 becomes 24. The trailing
                // "T:23" must be kept until the next read completes it.
                Assert.Equal(24f, data.Temperature);
                // This fragment completes "T:2350;B:3300", giving a temperature of 23.5 and a
                // battery of 3300.
                App.Reply("50;B:3300\r");
                Assert.Equal(23.5f, data.Temperature);
                Assert.Equal(3300f, data.Battery);
                Assert.Equal("signalok", app.Image("signal_label"));
                Assert.Equal("bat_normal", app.Image("battery_label"));

                // A rounded temperature of 100 drops the sample; a line of the wrong shape or with
                // no temperature number is not passed on at all.
                App.Reply("T:10000;B:2000\r");
                // data is cleared after the dropped sample, so the next two replies are checked on
                // their own.
                data = null;
                App.Reply("T:abc;B:2000\r");
                App.Reply("T:2350;B:2000;x;y\r");
                Assert.Null(data);
                // None of the three replies reached the battery image, which still reflects the
                // 3300 reading.
                Assert.Equal("bat_normal", app.Image("battery_label"));

                // A reopened link still counts one signal tick every 500 ms.
                SerialComm.Close();
                SerialComm.Open();
                // Poor signal must come only after more than 2.5 s of silence, which is more than
                // 5 ticks at 500 ms each. No signal must come only after more than 7 s, which is
                // more than 14 ticks.
                var silence = Stopwatch.StartNew();
                App.Until(() => app.Image("signal_label") == "signal_poor");
                Assert.True(silence.ElapsedMilliseconds > 2500);
                App.Until(() => app.Image("signal_label") == "signalnok");
                Assert.True(silence.ElapsedMilliseconds > 7000);
                // Losing the signal also returns the battery image to its default.
                Assert.Equal("battery_default", app.Image("battery_label"));
            }
        }

        [Fact]
        public void Joystick_frames_lock_pick_the_speed_and_move_the_furthest_axis()
        {
            using (var app = new App(joystick: "/dev/ttyUSB1"))
            {
                // The fields, as the asserts show, are X, Y, a lock flag and a speed value, with
                // 512 as the centre. This centred frame sends the idle line.
                app.Frame("[512;512;1;500]\r\n");
                App.Sent("M250100100");
                // X at 100 is 412 from the centre while Y at 600 is only 88 from it, so only X
                // moves: 199 at fast speed.
                app.Frame("[100;600;1;200]\r\n");
                App.Sent("M250199100");
                app.Frame("[650;530;1;200]\r\n");
                App.Sent("M250100100");
                // A frame with only two fields leaves the speed box as the last full frame set it.
                app.Frame("[1;2]\r\n");
                Assert.True(app.Do(() => app.Control<CheckBox>("speed_checkBox").Checked));

                // Only the first frame of a buffer is taken: Y down, slow, and not Y up.
                app.Frame("[512;100;1;1500]\r\n[512;900;1;500]\r\n");
                // Y at 100 with 1500 in the last field gives 060 on Y and slow speed. The second
                // frame's Y of 900 is ignored.
                App.Sent("M250100060");
                Assert.False(app.Do(() => app.Control<CheckBox>("speed_checkBox").Checked));

                // A lock flag of 0 stops the stage, locks the window and disables the direction
                // buttons.
                app.Frame("[512;900;0;500]\r\n");
                App.Sent("M250100100");
                Assert.Equal("locked", app.Image("lock_checkBox"));
                Assert.False(app.Do(() => app.Control<Button>("y_pos_button").Enabled));
            }
        }
    }
}
