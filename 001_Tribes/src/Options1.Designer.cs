namespace Tribes
{
    partial class Options1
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
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.lbl_MX = new System.Windows.Forms.Label();
            this.num_MX = new System.Windows.Forms.NumericUpDown();
            this.lbl_MY = new System.Windows.Forms.Label();
            this.num_MY = new System.Windows.Forms.NumericUpDown();
            this.cmd_Settings = new System.Windows.Forms.Button();
            this.cmd_OptionsDone = new System.Windows.Forms.Button();
            this.cmd_OptionsQuit = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.num_MX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_MY)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBox1
            // 
            this.checkBox1.BackColor = System.Drawing.Color.Transparent;
            this.checkBox1.Font = new System.Drawing.Font("Alien Encounters", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox1.ForeColor = System.Drawing.Color.Orange;
            this.checkBox1.Location = new System.Drawing.Point(16, 12);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(228, 20);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "Show scan ranges";
            this.checkBox1.UseVisualStyleBackColor = false;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.BackColor = System.Drawing.Color.Transparent;
            this.checkBox2.Font = new System.Drawing.Font("Alien Encounters", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox2.ForeColor = System.Drawing.Color.Orange;
            this.checkBox2.Location = new System.Drawing.Point(16, 38);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(228, 20);
            this.checkBox2.TabIndex = 1;
            this.checkBox2.Text = "Show weapon ranges";
            this.checkBox2.UseVisualStyleBackColor = false;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // checkBox3
            // 
            this.checkBox3.BackColor = System.Drawing.Color.Transparent;
            this.checkBox3.Font = new System.Drawing.Font("Alien Encounters", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox3.ForeColor = System.Drawing.Color.Orange;
            this.checkBox3.Location = new System.Drawing.Point(16, 64);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(228, 20);
            this.checkBox3.TabIndex = 2;
            this.checkBox3.Text = "Show minimap";
            this.checkBox3.UseVisualStyleBackColor = false;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // lbl_MX
            // 
            this.lbl_MX.BackColor = System.Drawing.Color.Transparent;
            this.lbl_MX.Font = new System.Drawing.Font("Alien Encounters", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_MX.ForeColor = System.Drawing.Color.Orange;
            this.lbl_MX.Location = new System.Drawing.Point(16, 96);
            this.lbl_MX.Name = "lbl_MX";
            this.lbl_MX.Size = new System.Drawing.Size(150, 20);
            this.lbl_MX.TabIndex = 3;
            this.lbl_MX.Text = "Mouse offset X";
            // 
            // num_MX
            // 
            this.num_MX.BackColor = System.Drawing.Color.Black;
            this.num_MX.ForeColor = System.Drawing.Color.Orange;
            this.num_MX.Location = new System.Drawing.Point(180, 94);
            this.num_MX.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.num_MX.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.num_MX.Name = "num_MX";
            this.num_MX.Size = new System.Drawing.Size(64, 20);
            this.num_MX.TabIndex = 4;
            this.num_MX.ValueChanged += new System.EventHandler(this.num_MX_ValueChanged);
            // 
            // lbl_MY
            // 
            this.lbl_MY.BackColor = System.Drawing.Color.Transparent;
            this.lbl_MY.Font = new System.Drawing.Font("Alien Encounters", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_MY.ForeColor = System.Drawing.Color.Orange;
            this.lbl_MY.Location = new System.Drawing.Point(16, 122);
            this.lbl_MY.Name = "lbl_MY";
            this.lbl_MY.Size = new System.Drawing.Size(150, 20);
            this.lbl_MY.TabIndex = 5;
            this.lbl_MY.Text = "Mouse offset Y";
            // 
            // num_MY
            // 
            this.num_MY.BackColor = System.Drawing.Color.Black;
            this.num_MY.ForeColor = System.Drawing.Color.Orange;
            this.num_MY.Location = new System.Drawing.Point(180, 120);
            this.num_MY.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.num_MY.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.num_MY.Name = "num_MY";
            this.num_MY.Size = new System.Drawing.Size(64, 20);
            this.num_MY.TabIndex = 6;
            this.num_MY.ValueChanged += new System.EventHandler(this.num_MY_ValueChanged);
            // 
            // cmd_Settings
            // 
            this.cmd_Settings.BackColor = System.Drawing.Color.Transparent;
            this.cmd_Settings.BackgroundImage = global::Tribes.Properties.Resources.Button24;
            this.cmd_Settings.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_Settings.FlatAppearance.BorderSize = 0;
            this.cmd_Settings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_Settings.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_Settings.ForeColor = System.Drawing.Color.Black;
            this.cmd_Settings.Location = new System.Drawing.Point(16, 156);
            this.cmd_Settings.Name = "cmd_Settings";
            this.cmd_Settings.Size = new System.Drawing.Size(72, 22);
            this.cmd_Settings.TabIndex = 7;
            this.cmd_Settings.Text = "Settings";
            this.cmd_Settings.UseVisualStyleBackColor = false;
            this.cmd_Settings.MouseLeave += new System.EventHandler(this.cmd_OptionsDone_MouseLeave);
            this.cmd_Settings.Click += new System.EventHandler(this.cmd_Settings_Click);
            this.cmd_Settings.MouseEnter += new System.EventHandler(this.cmd_OptionsDone_MouseEnter);
            // 
            // cmd_OptionsDone
            // 
            this.cmd_OptionsDone.BackColor = System.Drawing.Color.Transparent;
            this.cmd_OptionsDone.BackgroundImage = global::Tribes.Properties.Resources.Button24;
            this.cmd_OptionsDone.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_OptionsDone.FlatAppearance.BorderSize = 0;
            this.cmd_OptionsDone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_OptionsDone.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_OptionsDone.ForeColor = System.Drawing.Color.Black;
            this.cmd_OptionsDone.Location = new System.Drawing.Point(94, 156);
            this.cmd_OptionsDone.Name = "cmd_OptionsDone";
            this.cmd_OptionsDone.Size = new System.Drawing.Size(72, 22);
            this.cmd_OptionsDone.TabIndex = 8;
            this.cmd_OptionsDone.Text = "Done";
            this.cmd_OptionsDone.UseVisualStyleBackColor = false;
            this.cmd_OptionsDone.MouseLeave += new System.EventHandler(this.cmd_OptionsDone_MouseLeave);
            this.cmd_OptionsDone.Click += new System.EventHandler(this.cmd_OptionsDone_Click);
            this.cmd_OptionsDone.MouseEnter += new System.EventHandler(this.cmd_OptionsDone_MouseEnter);
            // 
            // cmd_OptionsQuit
            // 
            this.cmd_OptionsQuit.BackColor = System.Drawing.Color.Transparent;
            this.cmd_OptionsQuit.BackgroundImage = global::Tribes.Properties.Resources.Button24;
            this.cmd_OptionsQuit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_OptionsQuit.FlatAppearance.BorderSize = 0;
            this.cmd_OptionsQuit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_OptionsQuit.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_OptionsQuit.ForeColor = System.Drawing.Color.Black;
            this.cmd_OptionsQuit.Location = new System.Drawing.Point(172, 156);
            this.cmd_OptionsQuit.Name = "cmd_OptionsQuit";
            this.cmd_OptionsQuit.Size = new System.Drawing.Size(72, 22);
            this.cmd_OptionsQuit.TabIndex = 9;
            this.cmd_OptionsQuit.Text = "Quit";
            this.cmd_OptionsQuit.UseVisualStyleBackColor = false;
            this.cmd_OptionsQuit.MouseLeave += new System.EventHandler(this.cmd_OptionsDone_MouseLeave);
            this.cmd_OptionsQuit.Click += new System.EventHandler(this.cmd_OptionsQuit_Click);
            this.cmd_OptionsQuit.MouseEnter += new System.EventHandler(this.cmd_OptionsDone_MouseEnter);
            // 
            // Options1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(260, 192);
            this.ControlBox = false;
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.checkBox3);
            this.Controls.Add(this.lbl_MX);
            this.Controls.Add(this.num_MX);
            this.Controls.Add(this.lbl_MY);
            this.Controls.Add(this.num_MY);
            this.Controls.Add(this.cmd_Settings);
            this.Controls.Add(this.cmd_OptionsDone);
            this.Controls.Add(this.cmd_OptionsQuit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Options1";
            this.Opacity = 0.9;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            ((System.ComponentModel.ISupportInitialize)(this.num_MX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_MY)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.CheckBox checkBox1;
        public System.Windows.Forms.CheckBox checkBox2;
        public System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.Label lbl_MX;
        public System.Windows.Forms.NumericUpDown num_MX;
        private System.Windows.Forms.Label lbl_MY;
        public System.Windows.Forms.NumericUpDown num_MY;
        private System.Windows.Forms.Button cmd_Settings;
        private System.Windows.Forms.Button cmd_OptionsDone;
        private System.Windows.Forms.Button cmd_OptionsQuit;
    }
}
