namespace Tribes
{
    partial class Leaders1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.columnHeader86 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader88 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader89 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader90 = new System.Windows.Forms.ColumnHeader();
            this.lst_Leaders = new System.Windows.Forms.ListView();
            this.columnHeader82 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader83 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader84 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader85 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader87 = new System.Windows.Forms.ColumnHeader();
            this.pan_Leaders = new System.Windows.Forms.Panel();
            this.lst_LeaderColonies = new System.Windows.Forms.ListView();
            this.lst_LeaderShips = new System.Windows.Forms.ListView();
            this.cmd_LeaderCancel = new System.Windows.Forms.Button();
            this.cmd_LeaderHire = new System.Windows.Forms.Button();
            this.pan_Leaders.SuspendLayout();
            this.SuspendLayout();
            // 
            // lst_Leaders
            // 
            this.lst_Leaders.BackColor = System.Drawing.Color.Black;
            this.lst_Leaders.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lst_Leaders.ForeColor = System.Drawing.Color.White;
            this.lst_Leaders.Location = new System.Drawing.Point(8, 38);
            this.lst_Leaders.Name = "lst_Leaders";
            this.lst_Leaders.OwnerDraw = true;
            this.lst_Leaders.ShowItemToolTips = true;
            this.lst_Leaders.Size = new System.Drawing.Size(288, 182);
            this.lst_Leaders.TabIndex = 0;
            this.lst_Leaders.TileSize = new System.Drawing.Size(64, 48);
            this.lst_Leaders.UseCompatibleStateImageBehavior = false;
            this.lst_Leaders.View = System.Windows.Forms.View.Tile;
            this.lst_Leaders.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lst_Leaders_DrawItem);
            this.lst_Leaders.SelectedIndexChanged += new System.EventHandler(this.lst_Leaders_SelectedIndexChanged);
            // 
            // columnHeader82
            // 
            this.columnHeader82.DisplayIndex = 1;
            this.columnHeader82.Width = 150;
            // 
            // columnHeader83
            // 
            this.columnHeader83.DisplayIndex = 0;
            this.columnHeader83.Width = 150;
            // 
            // pan_Leaders
            // 
            this.pan_Leaders.BackColor = System.Drawing.Color.Black;
            this.pan_Leaders.BackgroundImage = global::Tribes.Properties.Resources.leaders24b;
            this.pan_Leaders.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pan_Leaders.Controls.Add(this.lst_Leaders);
            this.pan_Leaders.Controls.Add(this.cmd_LeaderCancel);
            this.pan_Leaders.Controls.Add(this.cmd_LeaderHire);
            this.pan_Leaders.Controls.Add(this.lst_LeaderColonies);
            this.pan_Leaders.Controls.Add(this.lst_LeaderShips);
            this.pan_Leaders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pan_Leaders.Location = new System.Drawing.Point(0, 0);
            this.pan_Leaders.Name = "pan_Leaders";
            this.pan_Leaders.Size = new System.Drawing.Size(638, 228);
            this.pan_Leaders.TabIndex = 86;
            this.pan_Leaders.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pan_Leaders_MouseMove);
            this.pan_Leaders.MouseLeave += new System.EventHandler(this.pan_Leaders_MouseLeave);
            // 
            // lst_LeaderColonies
            // 
            this.lst_LeaderColonies.BackColor = System.Drawing.Color.Black;
            this.lst_LeaderColonies.BackgroundImageTiled = true;
            this.lst_LeaderColonies.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lst_LeaderColonies.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader88,
            this.columnHeader89,
            this.columnHeader90});
            this.lst_LeaderColonies.ForeColor = System.Drawing.Color.White;
            this.lst_LeaderColonies.HideSelection = false;
            this.lst_LeaderColonies.Location = new System.Drawing.Point(307, 20);
            this.lst_LeaderColonies.Name = "lst_LeaderColonies";
            this.lst_LeaderColonies.OwnerDraw = true;
            this.lst_LeaderColonies.ShowItemToolTips = true;
            this.lst_LeaderColonies.Size = new System.Drawing.Size(315, 167);
            this.lst_LeaderColonies.TabIndex = 102;
            this.lst_LeaderColonies.TileSize = new System.Drawing.Size(64, 48);
            this.lst_LeaderColonies.UseCompatibleStateImageBehavior = false;
            this.lst_LeaderColonies.View = System.Windows.Forms.View.Tile;
            this.lst_LeaderColonies.Visible = false;
            this.lst_LeaderColonies.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lst_LeaderColonies_DrawItem);
            this.lst_LeaderColonies.SelectedIndexChanged += new System.EventHandler(this.lst_LeaderColonies_SelectedIndexChanged);
            // 
            // columnHeader88
            // 
            this.columnHeader88.Text = "Nr";
            this.columnHeader88.Width = 32;
            // 
            // columnHeader89
            // 
            this.columnHeader89.Text = "Tribe";
            this.columnHeader89.Width = 100;
            // 
            // columnHeader90
            // 
            this.columnHeader90.Text = "State";
            // 
            // lst_LeaderShips
            // 
            this.lst_LeaderShips.Alignment = System.Windows.Forms.ListViewAlignment.Default;
            this.lst_LeaderShips.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lst_LeaderShips.BackColor = System.Drawing.Color.Black;
            this.lst_LeaderShips.BackgroundImageTiled = true;
            this.lst_LeaderShips.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lst_LeaderShips.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader85,
            this.columnHeader86,
            this.columnHeader87});
            this.lst_LeaderShips.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lst_LeaderShips.ForeColor = System.Drawing.Color.Orange;
            this.lst_LeaderShips.FullRowSelect = true;
            this.lst_LeaderShips.GridLines = true;
            this.lst_LeaderShips.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lst_LeaderShips.HideSelection = false;
            this.lst_LeaderShips.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            new System.Windows.Forms.ListViewItem(new string[] {
                    "No Leaders available",
                    "",
                    " ",
                    " ",
                    " ",
                    ""}, 0)});
            this.lst_LeaderShips.Location = new System.Drawing.Point(307, 20);
            this.lst_LeaderShips.MultiSelect = false;
            this.lst_LeaderShips.Name = "lst_LeaderShips";
            this.lst_LeaderShips.OwnerDraw = true;
            this.lst_LeaderShips.ShowItemToolTips = true;
            this.lst_LeaderShips.Size = new System.Drawing.Size(313, 167);
            this.lst_LeaderShips.TabIndex = 103;
            this.lst_LeaderShips.TileSize = new System.Drawing.Size(64, 48);
            this.lst_LeaderShips.UseCompatibleStateImageBehavior = false;
            this.lst_LeaderShips.View = System.Windows.Forms.View.Tile;
            this.lst_LeaderShips.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lst_LeaderShips_DrawItem);
            this.lst_LeaderShips.SelectedIndexChanged += new System.EventHandler(this.lst_LeaderShips_SelectedIndexChanged);
            // 
            // columnHeader85
            // 
            this.columnHeader85.DisplayIndex = 1;
            this.columnHeader85.Width = 150;
            // 
            // columnHeader86
            // 
            this.columnHeader86.DisplayIndex = 0;
            this.columnHeader86.Width = 150;
            // 
            // cmd_LeaderCancel
            // 
            this.cmd_LeaderCancel.BackColor = System.Drawing.Color.Transparent;
            this.cmd_LeaderCancel.BackgroundImage = global::Tribes.Properties.Resources.Button24;
            this.cmd_LeaderCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_LeaderCancel.FlatAppearance.BorderSize = 0;
            this.cmd_LeaderCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_LeaderCancel.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_LeaderCancel.ForeColor = System.Drawing.Color.Black;
            this.cmd_LeaderCancel.Location = new System.Drawing.Point(392, 193);
            this.cmd_LeaderCancel.Name = "cmd_LeaderCancel";
            this.cmd_LeaderCancel.Size = new System.Drawing.Size(72, 22);
            this.cmd_LeaderCancel.TabIndex = 101;
            this.cmd_LeaderCancel.Text = "Done";
            this.cmd_LeaderCancel.UseVisualStyleBackColor = true;
            this.cmd_LeaderCancel.MouseLeave += new System.EventHandler(this.cmd_LeaderCancel_MouseLeave);
            this.cmd_LeaderCancel.Click += new System.EventHandler(this.cmd_LeaderCancel_Click);
            this.cmd_LeaderCancel.MouseEnter += new System.EventHandler(this.cmd_LeaderCancel_MouseEnter);
            // 
            // cmd_LeaderHire
            // 
            this.cmd_LeaderHire.BackColor = System.Drawing.Color.Transparent;
            this.cmd_LeaderHire.BackgroundImage = global::Tribes.Properties.Resources.Button24;
            this.cmd_LeaderHire.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_LeaderHire.FlatAppearance.BorderSize = 0;
            this.cmd_LeaderHire.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_LeaderHire.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_LeaderHire.ForeColor = System.Drawing.Color.Black;
            this.cmd_LeaderHire.Location = new System.Drawing.Point(314, 193);
            this.cmd_LeaderHire.Name = "cmd_LeaderHire";
            this.cmd_LeaderHire.Size = new System.Drawing.Size(72, 22);
            this.cmd_LeaderHire.TabIndex = 100;
            this.cmd_LeaderHire.Text = "Hire";
            this.cmd_LeaderHire.UseVisualStyleBackColor = true;
            this.cmd_LeaderHire.MouseLeave += new System.EventHandler(this.cmd_LeaderHire_MouseLeave);
            this.cmd_LeaderHire.Click += new System.EventHandler(this.cmd_LeaderHire_Click);
            this.cmd_LeaderHire.MouseEnter += new System.EventHandler(this.cmd_LeaderHire_MouseEnter);
            // 
            // Leaders1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(638, 228);
            this.ControlBox = false;
            this.Controls.Add(this.pan_Leaders);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Leaders1";
            this.Opacity = 0.8;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.pan_Leaders.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ColumnHeader columnHeader86;
        private System.Windows.Forms.ColumnHeader columnHeader88;
        private System.Windows.Forms.ColumnHeader columnHeader89;
        private System.Windows.Forms.ColumnHeader columnHeader90;
        public System.Windows.Forms.ListView lst_Leaders;
        private System.Windows.Forms.ColumnHeader columnHeader82;
        private System.Windows.Forms.ColumnHeader columnHeader83;
        private System.Windows.Forms.ColumnHeader columnHeader84;
        private System.Windows.Forms.ColumnHeader columnHeader85;
        private System.Windows.Forms.ColumnHeader columnHeader87;
        public System.Windows.Forms.ListView lst_LeaderColonies;
        public System.Windows.Forms.Panel pan_Leaders;
        public System.Windows.Forms.ListView lst_LeaderShips;
        public System.Windows.Forms.Button cmd_LeaderCancel;
        public System.Windows.Forms.Button cmd_LeaderHire;
    }
}
