using System;
using System.Windows.Forms;

namespace MiraRex
{
    /// <summary>
    /// Shows the program's version and whether versionChecker finds a newer one; a check that
    /// fails is reported instead of thrown.
    /// </summary>
    public partial class AboutForm : Form
    {
        public event ClosedClb FormHasClosed;

        public AboutForm(string version)
        {
            InitializeComponent();
            version_label.Text = "Version " + version;
            try
            {
                update_label.Text = versionChecker.Check(version) ? "A newer version is available." : "This is the latest version.";
            }
            catch (Exception)
            {
                update_label.Text = "The update check could not be made.";
            }
        }

        private void AboutForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            FormHasClosed?.Invoke();
        }
    }
}
