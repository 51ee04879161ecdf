using System.Windows.Forms;

namespace Tribes
{
    /// <summary>
    /// Congratulation for the first place, shown modal over the hall of fame; OK closes it.
    /// </summary>
    public partial class Best : Form
    {
        public Best()
        {
            InitializeComponent();
        }
    }
}
