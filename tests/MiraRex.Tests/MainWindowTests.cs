/*
 * Checks how the main window reacts to startup config, keys and mouse: the lock and speed toggles,
 * moves sent while a direction is held, the home confirmation and the caption's help button. Each
 * test writes config.ini through App and drives the window with real X input. It then reads back
 * controls, image tags, config.ini or the stage log. App.Sent waits until the last whole line the
 * stage received matches. In those move lines, the last six characters carry a three-digit X value
 * and a three-digit Y value, and both are 100 while nothing moves.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MiraRex.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void Start_without_dongle_alerts_then_opens_unlocked()
        {
            // COM9 is not one of the ports available here, so startup shows an Alert that must be
            // answered before the window appears.
            using (var app = new App(serial: "COM9"))
            {
                App.Answer("Alert", "OK");
                Assert.Equal("Arizona (1.9)", app.Do(() => app.Form.Text));
                // A checked lock box means unlocked, so the direction buttons and the speed box
                // stay enabled.
                Assert.True(app.Do(() => app.Control<CheckBox>("lock_checkBox").Checked));
                Assert.True(app.Do(() => app.Control<Button>("x_pos_button").Enabled && app.Control<CheckBox>("speed_checkBox").Enabled));
                // A speed of 0 in config.ini shows the slow image.
                Assert.Equal("slow", app.Image("speed_checkBox"));
            }
        }

        [Fact]
        public void Speed_button_and_space_toggle_speed_and_rewrite_config()
        {
            using (var app = new App())
            {
                // Space toggles the speed. The config file being rewritten with Speed=1 is the
                // sign that the toggle happened.
                app.Key("space");
                App.Until(() => new IniReader("config.ini").Speed == 1);
                Assert.Equal("fast", app.Image("speed_checkBox"));
                var ini = new IniReader("config.ini");
                // The other settings must come through the rewrite unchanged.
                Assert.Equal(new[] { "/dev/ttyUSB0", "M2215", "NONE" }, new[] { ini.COM, ini.StageID, ini.JoyStick });
                // The rewritten file begins with a comment header that App's own file did not
                // have.
                Assert.StartsWith("# ====", File.ReadAllText("config.ini"));

                app.Mouse("speed_checkBox");
                App.Until(() => new IniReader("config.ini").Speed == 0);
                Assert.Equal("slow", app.Image("speed_checkBox"));
            }
        }

        [Fact]
        public void Lock_disables_buttons_and_ignores_arrows_and_space()
        {
            using (var app = new App())
            {
                // Control pressed on its own toggles the lock off.
                app.Key("ctrl");
                App.Until(() => !app.Do(() => app.Control<CheckBox>("lock_checkBox").Checked));
                Assert.Equal("locked", app.Image("lock_checkBox"));
                Assert.False(app.Do(() => new[] { "x_pos_button", "x_neg_button", "y_pos_button", "y_neg_button", "speed_checkBox" }
                    .Any(name => app.Control<Control>(name).Enabled)));

                // Input is taken in order, so once the lock button has unlocked, Left and Space
                // have already been seen while locked.
                app.Key("Left", "keydown");
                app.Key("space");
                app.Mouse("lock_checkBox");
                App.Until(() => app.Do(() => app.Control<CheckBox>("lock_checkBox").Checked));
                // _X is still 100, the idle value, so Left moved nothing while the window was
                // locked.
                Assert.Equal(100, App.Get(typeof(SerialComm), "_X"));
                // Space was ignored as well, so the speed stayed 0.
                Assert.Equal(0, new IniReader("config.ini").Speed);
                app.Key("Left", "keyup");
                // Unlocking enables the direction buttons again.
                Assert.True(app.Do(() => app.Control<Button>("x_pos_button").Enabled));
            }
        }

        [Fact]
        public void Direction_buttons_move_while_held_at_the_chosen_speed()
        {
            using (var app = new App(stage: "M2215", speed: 0))
            {
                app.Mouse("x_pos_button", "mousedown");
                // Holding x_pos at slow speed puts 140 in the X value. Releasing the button
                // returns both values to 100.
                App.Sent("M250140100");
                app.Mouse("x_pos_button", "mouseup");
                App.Sent("M250100100");

                app.Mouse("speed_checkBox");
                App.Until(() => app.Do(() => app.Control<CheckBox>("speed_checkBox").Checked));
                app.Mouse("y_neg_button", "mousedown");
                // At fast speed, y_neg puts 001 in the Y value.
                App.Sent("M250100001");
                app.Mouse("y_neg_button", "mouseup");
                App.Sent("M250100100");
            }
        }

        [Fact]
        public void Arrow_keys_move_and_any_release_stops()
        {
            using (var app = new App(speed: 1))
            {
                app.Key("Up", "keydown");
                // At fast speed, Up gives 199 on Y, and Right below gives 199 on X. Each key
                // release brings back the idle line.
                App.Sent("M250100199");
                app.Key("Up", "keyup");
                App.Sent("M250100100");
                app.Key("Right", "keydown");
                App.Sent("M250199100");
                app.Key("Right", "keyup");
                App.Sent("M250100100");
            }
        }
    
        [Fact]
        public void Home_asks_first_and_sends_HOME_only_on_yes()
        {
            using (var app = new App())
            {
                app.Mouse("home_button");
                // Home first asks for confirmation, and HOME is sent only after Yes.
                App.Answer("Confirm move", "Yes");
                App.Until(() => App.Received().Contains("HOME"));

                int homes = App.Received().Count(line => line == "HOME");
                app.Mouse("home_button");
                App.Answer("Confirm move", "No");
                int lines = App.Received().Length;
                // Waiting until more than two further lines arrive gives any HOME sent after No
                // time to reach the log before the count is compared.
                App.Until(() => App.Received().Length > lines + 2);
                Assert.Equal(homes, App.Received().Count(line => line == "HOME"));
            }
        }

        [Fact]
        public void Caption_help_button_opens_the_help_page()
        {
            string viewer = Path.Combine(App.StageDir, "help-viewer");
            // The help viewer here is a script that writes its arguments to a .url file next to
            // itself. The environment variable below points page opening at that script.
            File.WriteAllText(viewer, "#!/bin/sh\necho \"$@\" > \"$0.url\"\n");
            Process.Start("chmod", "+x " + viewer).WaitForExit();
            // The old .url file is deleted so the wait cannot pass on output from an earlier run.
            File.Delete(viewer + ".url");
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
            using (var app = new App())
            {
                // The caption's help button, as the framework raises it.
                app.Do(() => App.Call(app.Form, "OnHelpButtonClicked", new CancelEventArgs()));
                // The wait also checks that the file is non-empty, because the file can exist
                // before the script's output has been written to it.
                App.Until(() => File.Exists(viewer + ".url") && File.ReadAllText(viewer + ".url").Length > 0);
                // The script echoes exactly the help page address, followed by a newline.
                Assert.Equal("http://stagevendor.example/driver/version.php\n", File.ReadAllText(viewer + ".url"));
            }
        }
    }
}
