using System.Windows.Forms;

namespace Tribes
{
    /// <summary>
    /// The borderless window the renderer draws the galaxy on (its handle goes to InitDX). The
    /// main form sizes and places it and owns it; the in-game panels are owned by it.
    /// </summary>
    public partial class Display : Form
    {
        public Display()
        {
            InitializeComponent();
        }
    }
}
