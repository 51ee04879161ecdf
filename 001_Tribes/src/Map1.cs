using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tribes
{
    /// <summary>
    /// The minimap. ClientGUI1.UpdateMap paints on it with CreateGraphics (251 x 129); a click
    /// moves the galaxy view to the nearest star.
    /// </summary>
    public partial class Map1 : Form
    {
        public Map1()
        {
            InitializeComponent();
        }

        private void Map1_MouseClick(object sender, MouseEventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner; // Map1>Display>ClientGUI
            // UpdateMap refills planetMap in star order, so the nearest point names the star.
            int best = -1;
            int bestDist = int.MaxValue;
            for (int j = 0; j < f.planetMap.Count; j++)
            {
                Point p = (Point)f.planetMap[j];
                int d = (p.X - e.X) * (p.X - e.X) + (p.Y - e.Y) * (p.Y - e.Y);
                if (d < bestDist)
                {
                    bestDist = d;
                    best = j;
                }
            }
            if (best < 0) return;
            ClientGUI1.GalaxyStruct G = (ClientGUI1.GalaxyStruct)f.Universe.Galaxy[0];
            ClientGUI1.StarStruct S = (ClientGUI1.StarStruct)G.Star[best];
            f.Pos = new Point(S.X, S.Y);
            f.bRepos = true;
        }

        /// <summary>
        /// Shown once the player's Dimension Portal stands: moves the view to the Antaran home
        /// colony, where the portal sends ships (ClientGUI1.DimensionPortal).
        /// </summary>
        private void cmd_Antaran_Click(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            ClientGUI1.Tribe t = (ClientGUI1.Tribe)f.TR[f.Universe.Players - 2];
            if (t.bAntarans)
            {
                ClientGUI1.TC tc = (ClientGUI1.TC)t.TownCenter[0];
                f.Pos = new Point(tc.X, tc.Y);
                f.bRepos = true;
            }
        }

        /// <summary>
        /// Hides the minimap; the minimap box in the options shows it again.
        /// </summary>
        private void cmd_MapToggle_Click(object sender, EventArgs e)
        {
            Hide();
        }
    }
}
