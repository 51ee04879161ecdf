using System;
using System.Windows.Forms;

namespace Tribes
{
    /// <summary>
    /// Ruler name (Phase 3). The main form suggests RName before Show. State: 0 editing, 1 name
    /// entered (the game thread sends RName), 2 the server took it, 3 seen by the main form.
    /// </summary>
    public partial class RulerName : Form
    {
        public int State;
        public string RName = "";
        public int Portrait;

        public RulerName()
        {
            InitializeComponent();
        }

        private void RulerName_Load(object sender, EventArgs e)
        {
            txt_RulerName.Text = RName;
        }

        private void cmd_RulerNameOK_Click(object sender, EventArgs e)
        {
            RName = txt_RulerName.Text;
            State = 1;
            txt_RulerName.Enabled = cmd_RulerNameOK.Enabled = false;
        }
    }
}
