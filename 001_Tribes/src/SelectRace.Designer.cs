namespace Tribes
{
    partial class SelectRace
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
            this.lst_Races = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_NewGameChat = new System.Windows.Forms.TextBox();
            this.cmd_RaceAccept = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_Title
            // 
            this.lbl_Title.AutoSize = true;
            this.lbl_Title.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Title.Font = new System.Drawing.Font("Alien Encounters", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Title.Location = new System.Drawing.Point(12, 9);
            this.lbl_Title.Name = "lbl_Title";
            this.lbl_Title.Size = new System.Drawing.Size(150, 20);
            this.lbl_Title.TabIndex = 0;
            this.lbl_Title.Text = "Select your Race";
            // 
            // lst_Races
            // 
            this.lst_Races.BackColor = System.Drawing.Color.Black;
            this.lst_Races.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lst_Races.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lst_Races.ForeColor = System.Drawing.Color.White;
            this.lst_Races.FullRowSelect = true;
            this.lst_Races.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lst_Races.HideSelection = false;
            this.lst_Races.Location = new System.Drawing.Point(12, 36);
            this.lst_Races.MultiSelect = false;
            this.lst_Races.Name = "lst_Races";
            this.lst_Races.Size = new System.Drawing.Size(216, 250);
            this.lst_Races.TabIndex = 1;
            this.lst_Races.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 200;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(12, 292);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(216, 40);
            this.label2.TabIndex = 2;
            this.label2.Text = "Pick a race from the list and press Accept. Custom lets you design your own race.";
            this.label2.Visible = false;
            // 
            // txt_NewGameChat
            // 
            this.txt_NewGameChat.BackColor = System.Drawing.Color.Black;
            this.txt_NewGameChat.ForeColor = System.Drawing.Color.Green;
            this.txt_NewGameChat.Location = new System.Drawing.Point(12, 338);
            this.txt_NewGameChat.Name = "txt_NewGameChat";
            this.txt_NewGameChat.Size = new System.Drawing.Size(216, 20);
            this.txt_NewGameChat.TabIndex = 3;
            this.txt_NewGameChat.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_NewGameChat_KeyDown);
            // 
            // cmd_RaceAccept
            // 
            this.cmd_RaceAccept.BackColor = System.Drawing.Color.Transparent;
            this.cmd_RaceAccept.BackgroundImage = global::Tribes.Properties.Resources.Button24;
            this.cmd_RaceAccept.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_RaceAccept.FlatAppearance.BorderSize = 0;
            this.cmd_RaceAccept.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_RaceAccept.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_RaceAccept.ForeColor = System.Drawing.Color.Black;
            this.cmd_RaceAccept.Location = new System.Drawing.Point(156, 366);
            this.cmd_RaceAccept.Name = "cmd_RaceAccept";
            this.cmd_RaceAccept.Size = new System.Drawing.Size(72, 22);
            this.cmd_RaceAccept.TabIndex = 4;
            this.cmd_RaceAccept.Text = "Accept";
            this.cmd_RaceAccept.UseVisualStyleBackColor = false;
            this.cmd_RaceAccept.Click += new System.EventHandler(this.cmd_RaceAccept_Click);
            // 
            // SelectRace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(240, 400);
            this.ControlBox = false;
            this.Controls.Add(this.lbl_Title);
            this.Controls.Add(this.lst_Races);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txt_NewGameChat);
            this.Controls.Add(this.cmd_RaceAccept);
            this.ForeColor = System.Drawing.Color.Orange;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SelectRace";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.SelectRace_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_Title;
        public System.Windows.Forms.ListView lst_Races;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox txt_NewGameChat;
        public System.Windows.Forms.Button cmd_RaceAccept;
    }
}
