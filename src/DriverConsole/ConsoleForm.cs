using System.Windows.Forms;

namespace MiraRex.DriverConsole
{
    /// <summary>
    /// Read-only log of the stage's replies; each entry is formatted by DataStorage.
    /// </summary>
    public partial class ConsoleForm : Form
    {
        public ConsoleForm()
        {
            InitializeComponent();
        }

        public void Add(string text, int color = 1)
        {
            log_textBox.AppendText(new DataStorage(text, color).ToString());
        }
    }
}
