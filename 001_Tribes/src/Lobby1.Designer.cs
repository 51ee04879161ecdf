namespace Tribes
{
    partial class Lobby1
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
            this.lbl_Title = new System.Windows.Forms.Label();
            this.lst_Games = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.comboBoxIP = new System.Windows.Forms.ComboBox();
            this.lbl_Info = new System.Windows.Forms.Label();
            this.cmd_Refresh = new System.Windows.Forms.Button();
            this.cmd_Join = new System.Windows.Forms.Button();
            this.cmd_Host = new System.Windows.Forms.Button();
            this.cmd_Local = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_Title
            // 
            this.lbl_Title.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Title.Font = new System.Drawing.Font("Alien Encounters", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Title.ForeColor = System.Drawing.Color.Orange;
            this.lbl_Title.Location = new System.Drawing.Point(12, 8);
            this.lbl_Title.Name = "lbl_Title";
            this.lbl_Title.Size = new System.Drawing.Size(456, 22);
            this.lbl_Title.TabIndex = 0;
            this.lbl_Title.Text = "SpaceTribes.Net";
            // 
            // lst_Games
            // 
            this.lst_Games.BackColor = System.Drawing.Color.Black;
            this.lst_Games.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lst_Games.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.lst_Games.ForeColor = System.Drawing.Color.Green;
            this.lst_Games.FullRowSelect = true;
            this.lst_Games.HideSelection = false;
            this.lst_Games.Location = new System.Drawing.Point(12, 36);
            this.lst_Games.MultiSelect = false;
            this.lst_Games.Name = "lst_Games";
            this.lst_Games.Size = new System.Drawing.Size(456, 180);
            this.lst_Games.TabIndex = 1;
            this.lst_Games.UseCompatibleStateImageBehavior = false;
            this.lst_Games.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Game";
            this.columnHeader1.Width = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Players";
            this.columnHeader2.Width = 80;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Version";
            this.columnHeader3.Width = 80;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Opened";
            this.columnHeader4.Width = 80;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "#";
            this.columnHeader5.Width = 40;
            // 
            // comboBoxIP
            // 
            this.comboBoxIP.Location = new System.Drawing.Point(12, 226);
            this.comboBoxIP.Name = "comboBoxIP";
            this.comboBoxIP.Size = new System.Drawing.Size(150, 21);
            this.comboBoxIP.TabIndex = 2;
            // 
            // lbl_Info
            // 
            this.lbl_Info.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Info.ForeColor = System.Drawing.Color.Orange;
            this.lbl_Info.Location = new System.Drawing.Point(170, 229);
            this.lbl_Info.Name = "lbl_Info";
            this.lbl_Info.Size = new System.Drawing.Size(298, 20);
            this.lbl_Info.TabIndex = 3;
            // 
            // cmd_Refresh
            // 
            this.cmd_Refresh.BackColor = System.Drawing.Color.Transparent;
            this.cmd_Refresh.BackgroundImage = global::Tribes.Properties.Resources.Button24;
            this.cmd_Refresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_Refresh.FlatAppearance.BorderSize = 0;
            this.cmd_Refresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_Refresh.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_Refresh.ForeColor = System.Drawing.Color.Black;
            this.cmd_Refresh.Location = new System.Drawing.Point(12, 262);
            this.cmd_Refresh.Name = "cmd_Refresh";
            this.cmd_Refresh.Size = new System.Drawing.Size(72, 22);
            this.cmd_Refresh.TabIndex = 4;
            this.cmd_Refresh.Text = "Refresh";
            this.cmd_Refresh.UseVisualStyleBackColor = false;
            this.cmd_Refresh.Click += new System.EventHandler(this.cmd_Refresh_Click);
            // 
            // cmd_Join
            // 
            this.cmd_Join.BackColor = System.Drawing.Color.Transparent;
            this.cmd_Join.BackgroundImage = global::Tribes.Properties.Resources.Button24;
            this.cmd_Join.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_Join.FlatAppearance.BorderSize = 0;
            this.cmd_Join.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_Join.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_Join.ForeColor = System.Drawing.Color.Black;
            this.cmd_Join.Location = new System.Drawing.Point(240, 262);
            this.cmd_Join.Name = "cmd_Join";
            this.cmd_Join.Size = new System.Drawing.Size(72, 22);
            this.cmd_Join.TabIndex = 5;
            this.cmd_Join.Text = "Join";
            this.cmd_Join.UseVisualStyleBackColor = false;
            this.cmd_Join.Click += new System.EventHandler(this.cmd_Join_Click);
            // 
            // cmd_Host
            // 
            this.cmd_Host.BackColor = System.Drawing.Color.Transparent;
            this.cmd_Host.BackgroundImage = global::Tribes.Properties.Resources.Button24;
            this.cmd_Host.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_Host.FlatAppearance.BorderSize = 0;
            this.cmd_Host.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_Host.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_Host.ForeColor = System.Drawing.Color.Black;
            this.cmd_Host.Location = new System.Drawing.Point(318, 262);
            this.cmd_Host.Name = "cmd_Host";
            this.cmd_Host.Size = new System.Drawing.Size(72, 22);
            this.cmd_Host.TabIndex = 6;
            this.cmd_Host.Text = "Host";
            this.cmd_Host.UseVisualStyleBackColor = false;
            this.cmd_Host.Click += new System.EventHandler(this.cmd_Host_Click);
            // 
            // cmd_Local
            // 
            this.cmd_Local.BackColor = System.Drawing.Color.Transparent;
            this.cmd_Local.BackgroundImage = global::Tribes.Properties.Resources.Button24;
            this.cmd_Local.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_Local.FlatAppearance.BorderSize = 0;
            this.cmd_Local.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_Local.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_Local.ForeColor = System.Drawing.Color.Black;
            this.cmd_Local.Location = new System.Drawing.Point(396, 262);
            this.cmd_Local.Name = "cmd_Local";
            this.cmd_Local.Size = new System.Drawing.Size(72, 22);
            this.cmd_Local.TabIndex = 7;
            this.cmd_Local.Text = "Local";
            this.cmd_Local.UseVisualStyleBackColor = false;
            this.cmd_Local.Click += new System.EventHandler(this.cmd_Local_Click);
            // 
            // Lobby1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(480, 296);
            this.ControlBox = false;
            this.Controls.Add(this.lbl_Title);
            this.Controls.Add(this.lst_Games);
            this.Controls.Add(this.comboBoxIP);
            this.Controls.Add(this.lbl_Info);
            this.Controls.Add(this.cmd_Refresh);
            this.Controls.Add(this.cmd_Join);
            this.Controls.Add(this.cmd_Host);
            this.Controls.Add(this.cmd_Local);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Lobby1";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.VisibleChanged += new System.EventHandler(this.Lobby1_VisibleChanged);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbl_Title;
        public System.Windows.Forms.ListView lst_Games;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        public System.Windows.Forms.ComboBox comboBoxIP;
        public System.Windows.Forms.Label lbl_Info;
        public System.Windows.Forms.Button cmd_Refresh;
        public System.Windows.Forms.Button cmd_Join;
        public System.Windows.Forms.Button cmd_Host;
        public System.Windows.Forms.Button cmd_Local;
    }
}
