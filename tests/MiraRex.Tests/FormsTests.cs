/*
 * Checks the Settings, About and driver console dialogs that the main window opens, and what each
 * one shows or writes back. Each test starts a fresh App and opens the dialog with real key or
 * mouse input: Control+S for Settings, button1 for About, and Control held while clicking button1
 * for the console. Dialog text is read through Invoke on the App's UI thread. Each dialog is
 * closed again before the App is disposed.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MiraRex.Tests
{
    public class FormsTests
    {
        /// <summary>
        /// The dialog lives on the App's UI thread rather than the test thread, so its control text
        /// is read inside Invoke.
        /// </summary>
        static string Text(Form form, string control) => (string)form.Invoke((System.Func<string>)(() => form.Controls[control].Text));

        [Fact]
        public void Settings_save_writes_config_and_keeps_the_speed()
        {
            using (var app = new App(speed: 1))
            {
                // Control is held until the window is there: the modifier is read when S is taken.
                app.Key("ctrl", "keydown");
                app.Key("s");
                App.Until(() => App.OpenForm("Settings") != null);
                app.Key("ctrl", "keyup");
                Form settings = App.OpenForm("Settings");
                // While Settings is open, the main window is not topmost. It becomes topmost again
                // after Save, and the wait below uses that as the sign that the dialog has
                // finished.
                Assert.False(app.Do(() => app.Form.TopMost));
                Assert.Equal("M2215", Text(settings, "stage_textBox"));
                settings.Invoke((MethodInvoker)(() =>
                {
                    settings.Controls["com_comboBox"].Text = "/dev/ttyUSB1";
                    settings.Controls["stage_textBox"].Text = "M1900";
                    settings.Controls["joystick_comboBox"].Text = "/dev/ttyUSB0";
                }));
                // Save writes config.ini from the three edited controls and closes the dialog.
                App.Answer("Settings", "Save");
                App.Until(() => app.Do(() => app.Form.TopMost));

                var ini = new IniReader("config.ini");
                Assert.Equal(new[] { "/dev/ttyUSB1", "M1900", "/dev/ttyUSB0" }, new[] { ini.COM, ini.StageID, ini.JoyStick });
                // The speed of 1 came only from the config the App wrote, since the form has no
                // control for it, and it must survive the rewrite.
                Assert.Equal(1, ini.Speed);
            }
        }

        [Fact]
        public void About_reports_the_update_check_and_opens_again()
        {
            using (var app = new App())
            {
                // With v2.0 set and the program at 1.9, the check reports a newer version.
                versionChecker.Version = "v2.0";
                app.Mouse("button1");
                App.Until(() => App.OpenForm("About") != null);
                Assert.Equal("Version 1.9", Text(App.OpenForm("About"), "version_label"));
                Assert.Equal("A newer version is available.", Text(App.OpenForm("About"), "update_label"));
                App.Answer("About", "OK");
                // Waiting for the first dialog to close means the next click is checked against a
                // new About window, not the old one.
                App.Until(() => App.OpenForm("About") == null);

                // A bad answer from the server makes the check throw; the dialog says so.
                versionChecker.Version = "x";
                app.Mouse("button1");
                App.Until(() => App.OpenForm("About") != null);
                // AboutForm's constructor catches the throw from the check and shows this text
                // instead.
                Assert.Equal("The update check could not be made.", Text(App.OpenForm("About"), "update_label"));
                App.Answer("About", "OK");
            }
        }

        [Fact]
        public void Console_shows_each_accepted_reply_and_opens_again()
        {
            using (var app = new App())
            {
                // The loop runs twice, so a reopened console must still receive replies.
                for (int i = 0; i < 2; i++)
                {
                    // Holding Control while clicking button1 opens the console instead of About.
                    app.Key("ctrl", "keydown");
                    app.Mouse("button1");
                    App.Until(() => App.OpenForm("Driver console") != null);
                    app.Key("ctrl", "keyup");
                    App.Reply("T:2350;B:3300\r");
                    Form console = App.OpenForm("Driver console");
                    // The reply's 2350 is shown as 23.5, a division by 100, while the battery's
                    // 3300 is shown unchanged.
                    Assert.EndsWith("\t[1]\tTemperature:\t23.5\tBattery level\t3300\r\n", Text(console, "log_textBox"));
                    // Exactly one non-empty line means the reply reached this console once and was
                    // not also logged by handlers left over from the previous window.
                    Assert.Single(Text(console, "log_textBox").Split('\n'), line => line.Length > 0);
                    console.Invoke((MethodInvoker)console.Close);
                    App.Until(() => App.OpenForm("Driver console") == null);
                }
            }
        }
    }
}
