namespace Tribes
{
    partial class Map1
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
            this.cmd_Antaran = new System.Windows.Forms.Button();
            this.cmd_MapToggle = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cmd_Antaran
            // 
            this.cmd_Antaran.BackColor = System.Drawing.Color.Transparent;
            this.cmd_Antaran.BackgroundImage = global::Tribes.Properties.Resources.Button24;
            this.cmd_Antaran.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_Antaran.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmd_Antaran.FlatAppearance.BorderSize = 0;
            this.cmd_Antaran.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_Antaran.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_Antaran.ForeColor = System.Drawing.Color.Black;
            this.cmd_Antaran.Location = new System.Drawing.Point(2, 105);
            this.cmd_Antaran.Name = "cmd_Antaran";
            this.cmd_Antaran.Size = new System.Drawing.Size(72, 22);
            this.cmd_Antaran.TabIndex = 0;
            this.cmd_Antaran.Text = "Antares";
            this.cmd_Antaran.UseVisualStyleBackColor = false;
            this.cmd_Antaran.Visible = false;
            this.cmd_Antaran.Click += new System.EventHandler(this.cmd_Antaran_Click);
            // 
            // cmd_MapToggle
            // 
            this.cmd_MapToggle.BackColor = System.Drawing.Color.Transparent;
            this.cmd_MapToggle.BackgroundImage = global::Tribes.Properties.Resources.Button24;
            this.cmd_MapToggle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_MapToggle.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmd_MapToggle.FlatAppearance.BorderSize = 0;
            this.cmd_MapToggle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_MapToggle.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_MapToggle.ForeColor = System.Drawing.Color.Black;
            this.cmd_MapToggle.Location = new System.Drawing.Point(229, 2);
            this.cmd_MapToggle.Name = "cmd_MapToggle";
            this.cmd_MapToggle.Size = new System.Drawing.Size(20, 20);
            this.cmd_MapToggle.TabIndex = 1;
            this.cmd_MapToggle.Text = "-";
            this.cmd_MapToggle.UseVisualStyleBackColor = false;
            this.cmd_MapToggle.Click += new System.EventHandler(this.cmd_MapToggle_Click);
            // 
            // Map1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(251, 129);
            this.ControlBox = false;
            this.Controls.Add(this.cmd_Antaran);
            this.Controls.Add(this.cmd_MapToggle);
            this.Cursor = System.Windows.Forms.Cursors.Cross;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Map1";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Map1_MouseClick);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Button cmd_Antaran;
        public System.Windows.Forms.Button cmd_MapToggle;
    }
}
