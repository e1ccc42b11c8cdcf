using System.Windows.Forms;

namespace MachineLayoutdll
{
    /// <summary>
    /// Shows a box's screen bounds for editing. OK returns the new values in numTop, numLeft,
    /// numWidth and numHeight.
    /// </summary>
    public partial class fLocate : Form
    {
        public fLocate()
        {
            InitializeComponent();
        }
    }
}
