namespace Tribes
{
    partial class CustomRace1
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
            this.lbl_Picture = new System.Windows.Forms.Label();
            this.cb_RacePicture = new System.Windows.Forms.ComboBox();
            this.lbl_TribeName = new System.Windows.Forms.Label();
            this.txt_TribeName = new System.Windows.Forms.TextBox();
            this.lbl_Government = new System.Windows.Forms.Label();
            this.cb_Government = new System.Windows.Forms.ComboBox();
            this.chk_Traits = new System.Windows.Forms.CheckedListBox();
            this.cmd_CustomOK = new System.Windows.Forms.Button();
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
            this.lbl_Title.Text = "Custom Race";
            // 
            // lbl_Picture
            // 
            this.lbl_Picture.AutoSize = true;
            this.lbl_Picture.Location = new System.Drawing.Point(12, 43);
            this.lbl_Picture.Name = "lbl_Picture";
            this.lbl_Picture.Size = new System.Drawing.Size(40, 13);
            this.lbl_Picture.TabIndex = 1;
            this.lbl_Picture.Text = "Picture";
            // 
            // cb_RacePicture
            // 
            this.cb_RacePicture.BackColor = System.Drawing.Color.Black;
            this.cb_RacePicture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_RacePicture.ForeColor = System.Drawing.Color.Orange;
            this.cb_RacePicture.Location = new System.Drawing.Point(130, 40);
            this.cb_RacePicture.Name = "cb_RacePicture";
            this.cb_RacePicture.Size = new System.Drawing.Size(90, 21);
            this.cb_RacePicture.TabIndex = 2;
            // 
            // lbl_TribeName
            // 
            this.lbl_TribeName.AutoSize = true;
            this.lbl_TribeName.Location = new System.Drawing.Point(12, 69);
            this.lbl_TribeName.Name = "lbl_TribeName";
            this.lbl_TribeName.Size = new System.Drawing.Size(35, 13);
            this.lbl_TribeName.TabIndex = 3;
            this.lbl_TribeName.Text = "Name";
            // 
            // txt_TribeName
            // 
            this.txt_TribeName.BackColor = System.Drawing.Color.Black;
            this.txt_TribeName.ForeColor = System.Drawing.Color.Orange;
            this.txt_TribeName.Location = new System.Drawing.Point(130, 66);
            this.txt_TribeName.Name = "txt_TribeName";
            this.txt_TribeName.Size = new System.Drawing.Size(90, 20);
            this.txt_TribeName.TabIndex = 4;
            this.txt_TribeName.Text = "Custom";
            // 
            // lbl_Government
            // 
            this.lbl_Government.AutoSize = true;
            this.lbl_Government.Location = new System.Drawing.Point(12, 315);
            this.lbl_Government.Name = "lbl_Government";
            this.lbl_Government.Size = new System.Drawing.Size(65, 13);
            this.lbl_Government.TabIndex = 5;
            this.lbl_Government.Text = "Government";
            // 
            // cb_Government
            // 
            this.cb_Government.BackColor = System.Drawing.Color.Black;
            this.cb_Government.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Government.ForeColor = System.Drawing.Color.Orange;
            this.cb_Government.Items.AddRange(new object[] {
            "Feudal",
            "Dictatorship",
            "Democracy",
            "Unification"});
            this.cb_Government.Location = new System.Drawing.Point(130, 312);
            this.cb_Government.Name = "cb_Government";
            this.cb_Government.Size = new System.Drawing.Size(90, 21);
            this.cb_Government.TabIndex = 6;
            // 
            // chk_Traits
            // 
            this.chk_Traits.BackColor = System.Drawing.Color.Black;
            this.chk_Traits.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.chk_Traits.CheckOnClick = true;
            this.chk_Traits.ForeColor = System.Drawing.Color.White;
            this.chk_Traits.Items.AddRange(new object[] {
            "Low G",
            "High G",
            "Aquatic",
            "Subterranean",
            "Large home world",
            "Rich home world",
            "Poor home world",
            "Artefacts world",
            "Cybernetic",
            "Lithovore",
            "Repulsive",
            "Charismatic",
            "Uncreative",
            "Creative",
            "Tolerant",
            "Fantastic trader",
            "Lucky",
            "Omniscient",
            "Stealthy ships",
            "Trans-dimensional",
            "Warlord",
            "Telepathic"});
            this.chk_Traits.Location = new System.Drawing.Point(232, 40);
            this.chk_Traits.Name = "chk_Traits";
            this.chk_Traits.Size = new System.Drawing.Size(160, 293);
            this.chk_Traits.TabIndex = 7;
            // 
            // cmd_CustomOK
            // 
            this.cmd_CustomOK.BackColor = System.Drawing.Color.Transparent;
            this.cmd_CustomOK.BackgroundImage = global::Tribes.Properties.Resources.Button24;
            this.cmd_CustomOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_CustomOK.FlatAppearance.BorderSize = 0;
            this.cmd_CustomOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_CustomOK.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_CustomOK.ForeColor = System.Drawing.Color.Black;
            this.cmd_CustomOK.Location = new System.Drawing.Point(320, 344);
            this.cmd_CustomOK.Name = "cmd_CustomOK";
            this.cmd_CustomOK.Size = new System.Drawing.Size(72, 22);
            this.cmd_CustomOK.TabIndex = 8;
            this.cmd_CustomOK.Text = "OK";
            this.cmd_CustomOK.UseVisualStyleBackColor = false;
            this.cmd_CustomOK.Click += new System.EventHandler(this.cmd_CustomOK_Click);
            // 
            // CustomRace1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(404, 378);
            this.ControlBox = false;
            this.Controls.Add(this.lbl_Title);
            this.Controls.Add(this.lbl_Picture);
            this.Controls.Add(this.cb_RacePicture);
            this.Controls.Add(this.lbl_TribeName);
            this.Controls.Add(this.txt_TribeName);
            this.Controls.Add(this.lbl_Government);
            this.Controls.Add(this.cb_Government);
            this.Controls.Add(this.chk_Traits);
            this.Controls.Add(this.cmd_CustomOK);
            this.ForeColor = System.Drawing.Color.Orange;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CustomRace1";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.CustomRace1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_Title;
        private System.Windows.Forms.Label lbl_Picture;
        public System.Windows.Forms.ComboBox cb_RacePicture;
        private System.Windows.Forms.Label lbl_TribeName;
        public System.Windows.Forms.TextBox txt_TribeName;
        private System.Windows.Forms.Label lbl_Government;
        public System.Windows.Forms.ComboBox cb_Government;
        public System.Windows.Forms.CheckedListBox chk_Traits;
        public System.Windows.Forms.Button cmd_CustomOK;
    }
}
