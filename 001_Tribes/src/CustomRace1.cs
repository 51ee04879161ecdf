using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tribes
{
    /// <summary>
    /// Custom race editor, opened when SelectRace gives 14; it has no owner. The caller fills
    /// cb_RacePicture with the 13 race names. OK sets picnr (0-12), Customization and done; the
    /// game thread then sends "SetRace<SpNr>,14,"+Customization.
    /// Customization: race (picnr+1), nine grades (ClientGUI1.58.cs: "1" worse, "2" better,
    /// "3" best, "0" unchanged), government 1-4, 22 trait flags, bonus, tribe name.
    /// </summary>
    public partial class CustomRace1 : Form
    {
        public int picnr;
        public bool done;
        public string Customization = "";

        private static readonly string[] Grades = { "Population growth", "Farming", "Industry", "Science", "Money", "Ship defense", "Ship attack", "Ground combat", "Espionage" };
        // Codes of the choices Poor, Average, Good, Great.
        private static readonly string[] GradeCode = { "1", "0", "2", "3" };
        // Fame bonus in percent, as the preset races have.
        private const int Bonus = 100;
        private ComboBox[] cb_Grade = new ComboBox[9];

        public CustomRace1()
        {
            InitializeComponent();
            for (int i = 0; i < 9; i++)
            {
                Controls.Add(new Label { Text = Grades[i], Location = new Point(12, 95 + i * 24), AutoSize = true });
                cb_Grade[i] = new ComboBox { Name = "cb_Grade" + i, DropDownStyle = ComboBoxStyle.DropDownList, BackColor = Color.Black, ForeColor = this.ForeColor, Location = new Point(130, 92 + i * 24), Width = 90 };
                cb_Grade[i].Items.AddRange(new object[] { "Poor", "Average", "Good", "Great" });
                cb_Grade[i].SelectedIndex = 1;
                Controls.Add(cb_Grade[i]);
            }
            cb_Government.SelectedIndex = 1;
        }

        private void CustomRace1_Load(object sender, EventArgs e)
        {
            cb_RacePicture.SelectedIndex = 0;
        }

        /// <summary>
        /// picnr and Customization are set before done, which the game thread polls.
        /// </summary>
        private void cmd_CustomOK_Click(object sender, EventArgs e)
        {
            picnr = cb_RacePicture.SelectedIndex;
            string s = "" + (picnr + 1);
            foreach (ComboBox c in cb_Grade)
            {
                s += "," + GradeCode[c.SelectedIndex];
            }
            s += "," + (cb_Government.SelectedIndex + 1);
            for (int i = 0; i < chk_Traits.Items.Count; i++)
            {
                s += chk_Traits.GetItemChecked(i) ? ",1" : ",0";
            }
            // ',' would shift the fields, ';' breaks the hall of fame lines.
            Customization = s + "," + Bonus + "," + txt_TribeName.Text.Replace(",", "").Replace(";", "");
            done = true;
            Hide();
        }
    }
}
