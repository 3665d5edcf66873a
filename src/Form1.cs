/*
 * Lets the user drive a two-axis stage from a small always-on-top window. The constructor reads
 * config.ini, opens the static SerialComm link when the configured port is listed, and attaches a
 * serial joystick when its port is listed. Arrow keys, held direction buttons and joystick
 * deflection all lead into X_pos, X_neg, Y_pos and Y_neg, which choose the fast or slow SerialComm
 * command from speed_checkBox. Releasing a key or button calls SerialComm.ResetMoves.
 * lock_checkBox being checked means unlocked, and that state gates the keyboard and the buttons.
 * Serial and joystick callbacks update controls through Invoke, and every speed change is written
 * back to config.ini.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using MiraRex.Properties;
using MiraRex.DriverConsole;


namespace MiraRex
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Loaded once. Its StageID, COM and JoyStick values are written back unchanged each time
        /// the speed setting is saved.
        /// </summary>
        private readonly IniReader _presets;
        /// <summary>
        /// Stays null when the configured joystick port is too short or not listed.
        /// </summary>
        private JoystickComm _joystick;
        private SettingsForm _settingForm;
        private AboutForm _aboutForm;
        /// <summary>
        /// Non-null only while the console window is open. The data handler logs readings only
        /// then.
        /// </summary>
        private MiraRex.DriverConsole.ConsoleForm _consoleForm;
        private int _battery;
        private int testCouter = 0;
        /// <summary>
        /// Last joystick button value, starting at 0. Comparing it with the new value turns a press
        /// or release into a single lock or unlock.
        /// </summary>
        private int btn_prev;
        /// <summary>
        /// Shown in the title bar and passed to the About window.
        /// </summary>
        string _version="1.9";


        public Form1()
        {
            InitializeComponent();
            // Controls start locked, but both branches below call UnlockElements, so the window
            // always opens unlocked whether or not the port was found.
            LockElements();
            Text = "Arizona (" + _version + ")";
            // A relative path, so the file is looked up in the process's current directory.
            _presets = new IniReader("config.ini");


            // The port name must be longer than two characters and appear in SerialComm.Ports.
            // Otherwise only the alert is shown and no serial handlers are attached.
            if (_presets.COM.Length > 2 && SerialComm.Ports.Contains(_presets.COM))
            {
                // Available ports can be found in Win 7: c:\>mode
                // Available modes if included on port name: {Baudrate} N 8 1 P N
                SerialComm.StageID = _presets.StageID;
                // Gives a value from 90 to 109. For example, NextDouble 0.75 gives 0.75*2-1 = 0.5,
                // then 10*0.5 = 5, so the result is 105. The lower end comes from NextDouble being
                // in [0,1) and the cast truncating.
                SerialComm.TimerInterval = (int)(100 + 10 * (new Random().NextDouble() * 2 - 1));
                // Handlers are attached before Open, so any event raised once the port is open
                // already reaches this form.
                SerialComm.DataReceived += SerialComm_DataReceived;
                SerialComm.ConnectionLost += SerialComm_ConnectionLost;
                SerialComm.ConnectionPoor += SerialComm_ConnectionPoor;
                SerialComm.ConnectionOk += SerialComm_ConnectionOk;
                SerialComm.Open(_presets.COM); // Connect serial port to DAQ stage
                UnlockElements();
            }
            else
            {
                MessageBox.Show("Unable to connect to USB dongle!","Alert",MessageBoxButtons.OK,MessageBoxIcon.Error);
                UnlockElements();
            }

            // The joystick port is checked against the same port list, by the same rule as the
            // stage port.
            if (_presets.JoyStick.Length > 2 && SerialComm.Ports.Contains(_presets.JoyStick))
            {
                _joystick = new JoystickComm(_presets.JoyStick);
                _joystick.OnValueReceived += _joystick_OnValueReceived;
            }


            // Get speed and check the checkbox according to stored setting
            if (_presets.Speed == 1)
            {
                // The handler is detached while restoring the stored state. Otherwise setting
                // Checked would call SwitchSpeedButton and rewrite config.ini during startup.
                speed_checkBox.CheckedChanged -= speed_checkBox_CheckedChanged;
              
                speed_checkBox.Image = Resources.fast;
                speed_checkBox.Checked = true;


                speed_checkBox.CheckedChanged += speed_checkBox_CheckedChanged;
            }
            else
            {
                speed_checkBox.CheckedChanged -= speed_checkBox_CheckedChanged;
               

                speed_checkBox.Image = Resources.slow;
                speed_checkBox.Checked = false;

                
              
                speed_checkBox.CheckedChanged += speed_checkBox_CheckedChanged;
            }

            
        }

        private void SerialComm_ConnectionPoor()
        {
            Invoke((MethodInvoker)(()
                => signal_label.Image = Resources.signal_poor));
        }

        private void SerialComm_ConnectionOk()
        {
            Invoke((MethodInvoker)(()
                      => signal_label.Image = Resources.signalok));
            
        }

        private void SerialComm_ConnectionLost()
        {
            // If Invoke is not used, the following error will occur: "Invalid thread reference to another thread that has created the connect, in this case, the main thread is the one which has created the 
            // signal_label object. All write are done one threads outside the main one, since the information over the serial port is  aynchronous.

            Invoke((MethodInvoker)(()

             => {
                
                signal_label.Image = Resources.signalnok;
                battery_label.Image = Resources.battery_default;}));
            return;
        }




        /// <summary>
        /// Temperature is rounded to one decimal. For example, 23.456 becomes 234.56, rounds to
        /// 235, and ends as 23.5. A reading of 100 or more drops the whole sample, so the battery
        /// image is not updated either.
        /// </summary>
        private void SerialComm_DataReceived(ReceivedData data)
        {
            // Data format, see StageController board:    Battery/Motor-Current/Velocity/Address
            float temp = (float)Math.Round(data.Temperature * 10) / 10;
            
            if (temp < 100)
            {
                Invoke((MethodInvoker)(() =>

            {
                // Update once the response comes back from DAQ device and indicate signal status
                _battery = (int)data.Battery;
                // A battery value of 0 leaves the image unchanged and is not logged. The float is
                // truncated to int before this check.
                if (_battery != 0)
                {
                    BatteryChange(_battery);
                    if (_consoleForm != null)
                    {
                        _consoleForm.Add($"Temperature:\t{temp}\tBattery level\t{_battery}", color: 1);
                    }
                }
            }));


            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Only direct children of the form are hooked. All controls here are added directly to
            // the form.
            foreach (Control control in Controls)
            {
                control.PreviewKeyDown += control_PreviewKeyDown;
            }
        }
        #region INVALID CONTROLS
        private void control_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.S || e.KeyCode == Keys.Shift || e.KeyCode==Keys.L || e.KeyCode== Keys.C || e.KeyCode == Keys.Space )
            {
                // Marks arrows, Space and the listed letters as input keys, so a focused button or
                // checkbox does not use them for focus movement. With KeyPreview set, they then
                // reach Form1_KeyDown.
                e.IsInputKey = true;
            }
            
        }
        #endregion
        #region KEYS
        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+S creates a new settings window on each press. TopMost is dropped so that
            // window can come in front, and it is restored when the window closes.
            if (e.KeyCode == Keys.S && Keyboard.Modifiers.HasFlag(System.Windows.Input.ModifierKeys.Control))
            {
                _settingForm = new SettingsForm(_presets);
                _settingForm.FormClosed += _settingForm_FormClosed;
                TopMost = false;

                _settingForm.Show();
            }
            else
            {
                // Ctrl pressed on its own arrives here as ControlKey. The Ctrl of a Ctrl+S chord
                // also arrives here first, before S.
                if (e.KeyCode == Keys.ControlKey)
                {
                    LockToggle();
                }
            

                // Checked means unlocked, so keyboard moves only work after unlocking. Held keys
                // repeat KeyDown, so each repeat sends the move command again.
                if (lock_checkBox.Checked)
                {
                    if (e.KeyCode == Keys.Space)
                    {


                        // SwitchSpeedButton sets Checked and saves the file itself. Leaving the
                        // handler attached would make CheckedChanged run SwitchSpeedButton and
                        // save a second time.
                        speed_checkBox.CheckedChanged -= speed_checkBox_CheckedChanged;
                        SwitchSpeedButton(!speed_checkBox.Checked);
                        speed_checkBox.CheckedChanged += speed_checkBox_CheckedChanged;
                    }
                    if (e.KeyCode == Keys.Right)
                    {
                        X_pos();
                    }
                    else if (e.KeyCode == Keys.Left)
                    {
                        X_neg();
                    }

                    if (e.KeyCode == Keys.Up)
                    {
                        Y_pos();
                    }
                    else if (e.KeyCode == Keys.Down)
                    {
                        Y_neg();
                    }

                }
                
            }
        }

        private void _settingForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            _settingForm = null;
            TopMost = true;
        }

        private void Form1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                
                // Releasing any one arrow stops all motion, even when another arrow is still held.
                SerialComm.ResetMoves();
               

            }
            
        }
        #endregion

        #region HELPERS

        /// <summary>
        /// Updates the image and Checked state, then saves the speed as 1 or 0 with the other
        /// stored settings. When called from the CheckedChanged handler, Checked already equals
        /// status, so setting it again raises no second event.
        /// </summary>
        private void SwitchSpeedButton(bool status)
        {
            if (status)
            {

                speed_checkBox.Image = Resources.fast;
                speed_checkBox.Checked = true;


                IniReader.UpdateFile(_presets.StageID, _presets.COM, 1,_presets.JoyStick);




            }
            else
            {



                speed_checkBox.Image = Resources.slow;
                speed_checkBox.Checked = false;

                IniReader.UpdateFile(_presets.StageID, _presets.COM, 0, _presets.JoyStick);



            }
        }
        #endregion
        #region CHECK BOX EVENTS
        private void speed_checkBox_CheckedChanged(object sender, EventArgs e)
        {
            Console.WriteLine("speed check");
            // Runs for clicks, joystick speed changes and Space. Space detaches this handler
            // first, so its save is not repeated.
            SwitchSpeedButton(speed_checkBox.Checked);
         }  
        private void lock_checkBox_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecked means locked. LockElements sets Checked to the value it already has, so
            // this handler is not entered again.
            if(lock_checkBox.Checked == false)
            {
                lock_checkBox.Image = Resources.locked;
                LockElements();
                
            }
            else
            {
                lock_checkBox.Image = Resources.unlocked;
                UnlockElements();
                
            }
            
        }

        /// <summary>
        /// Flips the lock state. Lock/UnlockElements change Checked, which raises
        /// lock_checkBox_CheckedChanged once. That handler repeats the same call with no further
        /// change.
        /// </summary>
        private void LockToggle()
        {
            if (lock_checkBox.Checked == true)
            {
                lock_checkBox.Image = Resources.locked;
                LockElements();

            }
            else
            {
                lock_checkBox.Image = Resources.unlocked;
                UnlockElements();

            }
           
        }
        #endregion


        private void openHelpButton_click(object sender, EventArgs e)
        {
            // Help.ShowHelp opens this address.
            Help.ShowHelp(this, "http://stagevendor.example/driver/version.php");
        }

      
        // LOCKING/UNLOCKING
        #region LOCKING/UNLOCKING

        private void LockElements()
        {
            // Disable elements to avoid color change, since they are disabled its not possible to edit them using the keyboard. 
            x_pos_button.Enabled = false;
            x_neg_button.Enabled = false;
            y_neg_button.Enabled = false;
            y_pos_button.Enabled = false;

            // The speed toggle is disabled too. lock_checkBox stays enabled so it can still unlock
            // the form.
            speed_checkBox.Enabled = false;
            lock_checkBox.Image = Resources.locked;
            // Unchecked is the locked state. This raises CheckedChanged only when the box was
            // checked before.
            lock_checkBox.Checked = false;
        }
        private void UnlockElements()
        {
            x_pos_button.Enabled = true;
            x_neg_button.Enabled = true;
            y_neg_button.Enabled = true;
            y_pos_button.Enabled = true;

            speed_checkBox.Enabled = true;

          
            lock_checkBox.Image = Resources.unlocked;
            // Checked is the unlocked state that Form1_KeyDown tests before moving.
            lock_checkBox.Checked = true;


        }
        #endregion


        // BATTERY UPDATE
        #region BATTERY UPDATE
        private void BatteryChange(int value)
        {
            // Iterate through the possible levels and assign images 
            if (value > 1000 && value < 2890)
            {
                // Each branch also requires value > 1000, which gives these bands: 1001–2889 low,
                // 2890–3159 half, 3160–3399 normal, 3400–4094 full. For example, 3000 fails the
                // first test and shows half.
                battery_label.Image = Resources.bat_low;
            }
            else if (value > 1000 && value < 3160)
            {
                battery_label.Image = Resources.bat_half;
            }
            else if (value > 1000 && value < 3400)
            {
                battery_label.Image = Resources.bat_normal;
            }
            else if (value > 1000 && value < 4095)
            {
                battery_label.Image = Resources.bat_full;
            }
            else
            {
                // Values of 1000 or less, or 4095 and above, show the default image.
                battery_label.Image = Resources.battery_default;
            }

        }
        #endregion
        
        private void home_button_Click(object sender, EventArgs e)
        {
            var answer = MessageBox.Show(@"Stage is about to move to end limits. Is it safe?", "Confirm move", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            // Only an explicit Yes starts homing. Closing the box counts as No.
            if (answer == DialogResult.Yes)
            {
                SerialComm.HomeProcedure();
                
            }
            else
            {
                return;
            }
            

            
        }
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The port is closed only if it is open, which avoids calling Close when the
            // constructor never opened it.
            if (SerialComm.IsOpen)
            {
                SerialComm.Close();
            }

            _consoleForm = null;
        }
        private void button_MouseUp(object sender, MouseEventArgs e)
        {
            // Stops array position updating, next command from Motor Driver IC will stop later the stage
            SerialComm.ResetMoves();
        }
        private void X_pos()

        {
            
            // Speed is read on every call, so toggling it while a key is held changes the next
            // repeated command.
            if (speed_checkBox.Checked) SerialComm.MoveX_pos_fast();
            else SerialComm.MoveX_pos_slow();
                
                
            
           
            

        }
        private void X_neg()
        {
            if (speed_checkBox.Checked) SerialComm.MoveX_neg_fast();
            else SerialComm.MoveX_neg_slow();
            
           
        }
        private void Y_neg()
        {
            if (speed_checkBox.Checked) SerialComm.MoveY_neg_fast();
            else SerialComm.MoveY_neg_slow();
            
            
        }
        private void Y_pos()
        {
            if (speed_checkBox.Checked) SerialComm.MoveY_pos_fast();
            else SerialComm.MoveY_pos_slow();
          
           

        }

        /// <summary>
        /// Each press sends one move command, and button_MouseUp stops it. Locked buttons are
        /// disabled and raise neither event.
        /// </summary>
        private void x_pos_button_MouseDown(object sender, MouseEventArgs e)
        {
            X_pos();
        }

        private void x_neg_button_MouseDown(object sender, MouseEventArgs e)
        {
            X_neg();
        }

        private void y_neg_button_MouseDown(object sender, MouseEventArgs e)
        {
            Y_neg();
        }

        private void y_pos_button_MouseDown(object sender, MouseEventArgs e)
        {
            Y_pos();
        }
        private void button1_Click(object sender, EventArgs e)
        {
            // Requires Ctrl alone. Ctrl+Shift falls through to the About branch.
            if (ModifierKeys == Keys.Control)
            {
                Console.WriteLine("Pressed");
                // A second console is not opened while one exists. The reference is cleared in
                // _consoleForm_FormClosed.
                if (_consoleForm == null)
                {
                    _consoleForm = new MiraRex.DriverConsole.ConsoleForm();
                    _consoleForm.FormClosed += _consoleForm_FormClosed;
                    _consoleForm.Show();
                }
            }
            else
            {
                if (_aboutForm == null)
                {
                    _aboutForm = new AboutForm(_version);
                    _aboutForm.FormHasClosed += _aboutForm_FormHasClosed;
                    // ShowDialog blocks until the About window closes. _aboutForm is cleared
                    // through its FormHasClosed event.
                    _aboutForm.ShowDialog();
                }
            }
           
        }

        private void _consoleForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            _consoleForm = null;
        }

        private void _aboutForm_FormHasClosed()
        {
            _aboutForm = null;
        }

        private void Form1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // preventing keeping focus on checkboxes and blocking keystrokes adjusts, this will alter the focus in the UI. 
            if ((ActiveControl is CheckBox || ActiveControl is Button) && e.KeyChar == ' ')
            {
                // While Space is handled, the focused button or checkbox is disabled as
                // Application.DoEvents runs pending messages. It is then re-enabled and given
                // focus again.
                Control control = ActiveControl;
                control.Enabled = false;
                Application.DoEvents();

                control.Enabled = true;
                control.Focus();
            }
        }

        private void _joystick_OnValueReceived(int X, int Y, int f, int btn)
        {
            Invoke((MethodInvoker)(()
                => {
                    // Only a change in btn acts. A 1 to 0 edge locks and stops all motion, and a 0
                    // to 1 edge unlocks. An unchanged value does nothing.
                    if (btn == 0 && btn_prev == 1)
                    {
                        lock_checkBox.Image = Resources.locked;
                        LockElements();
                        SerialComm.ResetMoves();

                    }
                    else if (btn == 1 && btn_prev ==0)
                    {
                        lock_checkBox.Image = Resources.unlocked;
                        UnlockElements();
                        
                    }
                    // Above 1000 selects slow and below 300 selects fast. Values between leave the
                    // setting alone. Each change goes through CheckedChanged and saves config.ini.
                    if (f > 1000) speed_checkBox.Checked = false;
                    else if (f < 300) speed_checkBox.Checked = true;
                    

                }

                    ));
            // Invoke waits for the UI code to finish, so that code compared against the previous
            // btn_prev before this line updates it.
            btn_prev = btn;

             // With the button at 0, no move or stop command is sent.
             if (btn == 0)  return;

            // Figure out which one has the bigger value 

            
            int x = Math.Abs(X - 512);
            // Only the axis furthest from centre 512 is commanded. For example, X=200 and Y=600
            // give x=312 and y=88, so X wins and X<300 calls X_pos. A tie goes to the Y axis.
            int y = Math.Abs(Y - 512);
            if (x > y)
            {
                // Here a low X moves positive and a high X moves negative, while on Y a low value
                // moves negative.
                if (X < 300) X_pos();
                else if (X > 700) X_neg();
                else SerialComm.ResetMoves();


            }
            else
            {
                // A stick resting between 300 and 700 on the axis that is further out sends a stop.
                if (Y < 300) Y_neg();
                else if (Y > 700) Y_pos();
                else SerialComm.ResetMoves();





            }

        }
    }
}
