using System;
using System.Windows.Forms;

namespace MiraRex
{
    /// <summary>
    /// Lets the user pick the dongle port, the stage id and the joystick port; saving rewrites
    /// config.ini and keeps the stored speed.
    /// </summary>
    public partial class SettingsForm : Form
    {
        private readonly IniReader _presets;

        public SettingsForm(IniReader presets)
        {
            InitializeComponent();
            _presets = presets;

            com_comboBox.Items.AddRange(SerialComm.Ports);
            joystick_comboBox.Items.Add("NONE");
            joystick_comboBox.Items.AddRange(SerialComm.Ports);

            com_comboBox.Text = presets.COM;
            stage_textBox.Text = presets.StageID;
            joystick_comboBox.Text = presets.JoyStick;
        }

        private void save_button_Click(object sender, EventArgs e)
        {
            IniReader.UpdateFile(stage_textBox.Text, com_comboBox.Text, _presets.Speed, joystick_comboBox.Text);
            Close();
        }
    }
}
