namespace Tribes
{
    partial class Elections1
    {
        /// <summary>
        /// Vom Designer benötigte Variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Elections1));
            this.pan_Elections = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox18 = new System.Windows.Forms.PictureBox();
            this.pictureBox19 = new System.Windows.Forms.PictureBox();
            this.pictureBox20 = new System.Windows.Forms.PictureBox();
            this.pictureBox21 = new System.Windows.Forms.PictureBox();
            this.pictureBox22 = new System.Windows.Forms.PictureBox();
            this.pictureBox17 = new System.Windows.Forms.PictureBox();
            this.pictureBox15 = new System.Windows.Forms.PictureBox();
            this.cmd_Vote2 = new System.Windows.Forms.Button();
            this.cmd_Vote0 = new System.Windows.Forms.Button();
            this.pictureBox13 = new System.Windows.Forms.PictureBox();
            this.cmd_Vote1 = new System.Windows.Forms.Button();
            this.pictureBox23 = new System.Windows.Forms.PictureBox();
            this.lbl_Candidate2 = new System.Windows.Forms.Label();
            this.lbl_Candidate1 = new System.Windows.Forms.Label();
            this.lbl_VotesTotal = new System.Windows.Forms.Label();
            this.lbl_Votes2 = new System.Windows.Forms.Label();
            this.lbl_Votes1 = new System.Windows.Forms.Label();
            this.pictureBox16 = new System.Windows.Forms.PictureBox();
            this.pic_Candidate2 = new System.Windows.Forms.PictureBox();
            this.pic_Candidate1 = new System.Windows.Forms.PictureBox();
            this.pictureBox14 = new System.Windows.Forms.PictureBox();
            this.pan_Elections.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Candidate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Candidate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).BeginInit();
            this.SuspendLayout();
            // 
            // pan_Elections
            // 
            this.pan_Elections.BackColor = System.Drawing.Color.Black;
            this.pan_Elections.BackgroundImage = global::Tribes.Properties.Resources.Council24B;
            this.pan_Elections.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pan_Elections.Controls.Add(this.pictureBox1);
            this.pan_Elections.Controls.Add(this.pictureBox18);
            this.pan_Elections.Controls.Add(this.pictureBox19);
            this.pan_Elections.Controls.Add(this.pictureBox20);
            this.pan_Elections.Controls.Add(this.pictureBox21);
            this.pan_Elections.Controls.Add(this.pictureBox17);
            this.pan_Elections.Controls.Add(this.pictureBox15);
            this.pan_Elections.Controls.Add(this.cmd_Vote2);
            this.pan_Elections.Controls.Add(this.cmd_Vote0);
            this.pan_Elections.Controls.Add(this.pictureBox13);
            this.pan_Elections.Controls.Add(this.cmd_Vote1);
            this.pan_Elections.Controls.Add(this.pictureBox23);
            this.pan_Elections.Controls.Add(this.lbl_Candidate2);
            this.pan_Elections.Controls.Add(this.lbl_Candidate1);
            this.pan_Elections.Controls.Add(this.lbl_VotesTotal);
            this.pan_Elections.Controls.Add(this.lbl_Votes2);
            this.pan_Elections.Controls.Add(this.lbl_Votes1);
            this.pan_Elections.Controls.Add(this.pictureBox16);
            this.pan_Elections.Controls.Add(this.pic_Candidate2);
            this.pan_Elections.Controls.Add(this.pic_Candidate1);
            this.pan_Elections.Controls.Add(this.pictureBox14);
            this.pan_Elections.Controls.Add(this.pictureBox22);
            this.pan_Elections.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pan_Elections.Location = new System.Drawing.Point(0, 0);
            this.pan_Elections.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pan_Elections.Name = "pan_Elections";
            this.pan_Elections.Size = new System.Drawing.Size(328, 248);
            this.pan_Elections.TabIndex = 57;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackgroundImage = global::Tribes.Properties.Resources.BorderTopCenter;
            this.pictureBox1.Location = new System.Drawing.Point(74, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(204, 11);
            this.pictureBox1.TabIndex = 116;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox18
            // 
            this.pictureBox18.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox18.BackgroundImage = global::Tribes.Properties.Resources.BorderRightDown;
            this.pictureBox18.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox18.Location = new System.Drawing.Point(321, 160);
            this.pictureBox18.Name = "pictureBox18";
            this.pictureBox18.Size = new System.Drawing.Size(6, 80);
            this.pictureBox18.TabIndex = 112;
            this.pictureBox18.TabStop = false;
            // 
            // pictureBox19
            // 
            this.pictureBox19.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.pictureBox19.BackgroundImage = global::Tribes.Properties.Resources.BorderRightTop;
            this.pictureBox19.Location = new System.Drawing.Point(321, 7);
            this.pictureBox19.Name = "pictureBox19";
            this.pictureBox19.Size = new System.Drawing.Size(21, 167);
            this.pictureBox19.TabIndex = 111;
            this.pictureBox19.TabStop = false;
            // 
            // pictureBox20
            // 
            this.pictureBox20.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox20.BackgroundImage = global::Tribes.Properties.Resources.BorderDownRight;
            this.pictureBox20.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox20.Location = new System.Drawing.Point(274, 240);
            this.pictureBox20.Name = "pictureBox20";
            this.pictureBox20.Size = new System.Drawing.Size(53, 9);
            this.pictureBox20.TabIndex = 115;
            this.pictureBox20.TabStop = false;
            // 
            // pictureBox21
            // 
            this.pictureBox21.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox21.BackgroundImage = global::Tribes.Properties.Resources.BorderDownCenter;
            this.pictureBox21.Location = new System.Drawing.Point(72, 240);
            this.pictureBox21.Name = "pictureBox21";
            this.pictureBox21.Size = new System.Drawing.Size(207, 10);
            this.pictureBox21.TabIndex = 114;
            this.pictureBox21.TabStop = false;
            // 
            // pictureBox22
            // 
            this.pictureBox22.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox22.BackgroundImage = global::Tribes.Properties.Resources.BorderDownLeft;
            this.pictureBox22.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox22.Location = new System.Drawing.Point(0, 240);
            this.pictureBox22.Name = "pictureBox22";
            this.pictureBox22.Size = new System.Drawing.Size(73, 9);
            this.pictureBox22.TabIndex = 113;
            this.pictureBox22.TabStop = false;
            // 
            // pictureBox17
            // 
            this.pictureBox17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox17.BackgroundImage = global::Tribes.Properties.Resources.BorderLeftDown;
            this.pictureBox17.Location = new System.Drawing.Point(0, 130);
            this.pictureBox17.Name = "pictureBox17";
            this.pictureBox17.Size = new System.Drawing.Size(11, 110);
            this.pictureBox17.TabIndex = 110;
            this.pictureBox17.TabStop = false;
            // 
            // pictureBox15
            // 
            this.pictureBox15.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.pictureBox15.BackgroundImage = global::Tribes.Properties.Resources.BorderTopRight;
            this.pictureBox15.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox15.Location = new System.Drawing.Point(264, 0);
            this.pictureBox15.Name = "pictureBox15";
            this.pictureBox15.Size = new System.Drawing.Size(68, 11);
            this.pictureBox15.TabIndex = 109;
            this.pictureBox15.TabStop = false;
            // 
            // cmd_Vote2
            // 
            this.cmd_Vote2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmd_Vote2.BackgroundImage")));
            this.cmd_Vote2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_Vote2.FlatAppearance.BorderSize = 0;
            this.cmd_Vote2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_Vote2.Font = new System.Drawing.Font("Alien Encounters", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_Vote2.Location = new System.Drawing.Point(214, 200);
            this.cmd_Vote2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cmd_Vote2.Name = "cmd_Vote2";
            this.cmd_Vote2.Size = new System.Drawing.Size(79, 28);
            this.cmd_Vote2.TabIndex = 83;
            this.cmd_Vote2.Text = "Sakkra";
            this.cmd_Vote2.UseVisualStyleBackColor = true;
            this.cmd_Vote2.Click += new System.EventHandler(this.cmd_Vote2_Click);
            // 
            // cmd_Vote0
            // 
            this.cmd_Vote0.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmd_Vote0.BackgroundImage")));
            this.cmd_Vote0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_Vote0.FlatAppearance.BorderSize = 0;
            this.cmd_Vote0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_Vote0.Font = new System.Drawing.Font("Alien Encounters", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_Vote0.Location = new System.Drawing.Point(129, 200);
            this.cmd_Vote0.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cmd_Vote0.Name = "cmd_Vote0";
            this.cmd_Vote0.Size = new System.Drawing.Size(79, 28);
            this.cmd_Vote0.TabIndex = 82;
            this.cmd_Vote0.Text = "Abstain";
            this.cmd_Vote0.UseVisualStyleBackColor = true;
            this.cmd_Vote0.Click += new System.EventHandler(this.cmd_Vote0_Click);
            // 
            // pictureBox13
            // 
            this.pictureBox13.BackgroundImage = global::Tribes.Properties.Resources.BorderTopLeft;
            this.pictureBox13.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox13.Location = new System.Drawing.Point(1, 0);
            this.pictureBox13.Name = "pictureBox13";
            this.pictureBox13.Size = new System.Drawing.Size(73, 10);
            this.pictureBox13.TabIndex = 98;
            this.pictureBox13.TabStop = false;
            // 
            // cmd_Vote1
            // 
            this.cmd_Vote1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmd_Vote1.BackgroundImage")));
            this.cmd_Vote1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_Vote1.FlatAppearance.BorderSize = 0;
            this.cmd_Vote1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_Vote1.Font = new System.Drawing.Font("Alien Encounters", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_Vote1.Location = new System.Drawing.Point(44, 200);
            this.cmd_Vote1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cmd_Vote1.Name = "cmd_Vote1";
            this.cmd_Vote1.Size = new System.Drawing.Size(79, 28);
            this.cmd_Vote1.TabIndex = 81;
            this.cmd_Vote1.Text = "Meklar";
            this.cmd_Vote1.UseVisualStyleBackColor = true;
            this.cmd_Vote1.Click += new System.EventHandler(this.cmd_Vote1_Click);
            // 
            // pictureBox23
            // 
            this.pictureBox23.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox23.BackgroundImage = global::Tribes.Properties.Resources.BorderRightCenter;
            this.pictureBox23.Location = new System.Drawing.Point(0, 66);
            this.pictureBox23.Name = "pictureBox23";
            this.pictureBox23.Size = new System.Drawing.Size(6, 120);
            this.pictureBox23.TabIndex = 108;
            this.pictureBox23.TabStop = false;
            // 
            // lbl_Candidate2
            // 
            this.lbl_Candidate2.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Candidate2.Font = new System.Drawing.Font("Alien Encounters", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Candidate2.ForeColor = System.Drawing.Color.Orange;
            this.lbl_Candidate2.Location = new System.Drawing.Point(205, 120);
            this.lbl_Candidate2.Name = "lbl_Candidate2";
            this.lbl_Candidate2.Size = new System.Drawing.Size(85, 12);
            this.lbl_Candidate2.TabIndex = 80;
            this.lbl_Candidate2.Text = "Candidate 2";
            this.lbl_Candidate2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_Candidate1
            // 
            this.lbl_Candidate1.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Candidate1.Font = new System.Drawing.Font("Alien Encounters", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Candidate1.ForeColor = System.Drawing.Color.Orange;
            this.lbl_Candidate1.Location = new System.Drawing.Point(42, 120);
            this.lbl_Candidate1.Name = "lbl_Candidate1";
            this.lbl_Candidate1.Size = new System.Drawing.Size(85, 12);
            this.lbl_Candidate1.TabIndex = 79;
            this.lbl_Candidate1.Text = "Candidate 1";
            this.lbl_Candidate1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_VotesTotal
            // 
            this.lbl_VotesTotal.AutoSize = true;
            this.lbl_VotesTotal.BackColor = System.Drawing.Color.Transparent;
            this.lbl_VotesTotal.Font = new System.Drawing.Font("Alien Encounters", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_VotesTotal.ForeColor = System.Drawing.Color.Orange;
            this.lbl_VotesTotal.Location = new System.Drawing.Point(104, 14);
            this.lbl_VotesTotal.Name = "lbl_VotesTotal";
            this.lbl_VotesTotal.Size = new System.Drawing.Size(129, 17);
            this.lbl_VotesTotal.TabIndex = 78;
            this.lbl_VotesTotal.Text = "Elections";
            // 
            // lbl_Votes2
            // 
            this.lbl_Votes2.AutoSize = true;
            this.lbl_Votes2.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Votes2.Font = new System.Drawing.Font("Alien Encounters", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Votes2.ForeColor = System.Drawing.Color.Orange;
            this.lbl_Votes2.Location = new System.Drawing.Point(217, 184);
            this.lbl_Votes2.Name = "lbl_Votes2";
            this.lbl_Votes2.Size = new System.Drawing.Size(61, 10);
            this.lbl_Votes2.TabIndex = 77;
            this.lbl_Votes2.Text = "3 Votes";
            // 
            // lbl_Votes1
            // 
            this.lbl_Votes1.AutoSize = true;
            this.lbl_Votes1.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Votes1.Font = new System.Drawing.Font("Alien Encounters", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Votes1.ForeColor = System.Drawing.Color.Orange;
            this.lbl_Votes1.Location = new System.Drawing.Point(52, 185);
            this.lbl_Votes1.Name = "lbl_Votes1";
            this.lbl_Votes1.Size = new System.Drawing.Size(61, 10);
            this.lbl_Votes1.TabIndex = 76;
            this.lbl_Votes1.Text = "3 Votes";
            // 
            // pictureBox16
            // 
            this.pictureBox16.BackgroundImage = global::Tribes.Properties.Resources.BorderLeftTop;
            this.pictureBox16.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox16.Location = new System.Drawing.Point(1, 8);
            this.pictureBox16.Name = "pictureBox16";
            this.pictureBox16.Size = new System.Drawing.Size(10, 149);
            this.pictureBox16.TabIndex = 101;
            this.pictureBox16.TabStop = false;
            // 
            // pic_Candidate2
            // 
            this.pic_Candidate2.BackColor = System.Drawing.Color.Black;
            this.pic_Candidate2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pic_Candidate2.BackgroundImage")));
            this.pic_Candidate2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pic_Candidate2.Location = new System.Drawing.Point(220, 134);
            this.pic_Candidate2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pic_Candidate2.Name = "pic_Candidate2";
            this.pic_Candidate2.Size = new System.Drawing.Size(48, 48);
            this.pic_Candidate2.TabIndex = 75;
            this.pic_Candidate2.TabStop = false;
            // 
            // pic_Candidate1
            // 
            this.pic_Candidate1.BackColor = System.Drawing.Color.Black;
            this.pic_Candidate1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pic_Candidate1.BackgroundImage")));
            this.pic_Candidate1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pic_Candidate1.Location = new System.Drawing.Point(59, 134);
            this.pic_Candidate1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pic_Candidate1.Name = "pic_Candidate1";
            this.pic_Candidate1.Size = new System.Drawing.Size(48, 48);
            this.pic_Candidate1.TabIndex = 74;
            this.pic_Candidate1.TabStop = false;
            // 
            // pictureBox14
            // 
            this.pictureBox14.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox14.BackgroundImage = global::Tribes.Properties.Resources.BorderTopCenter;
            this.pictureBox14.Location = new System.Drawing.Point(74, 0);
            this.pictureBox14.Name = "pictureBox14";
            this.pictureBox14.Size = new System.Drawing.Size(0, 10);
            this.pictureBox14.TabIndex = 99;
            this.pictureBox14.TabStop = false;
            // 
            // Elections1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 9F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(328, 248);
            this.ControlBox = false;
            this.Controls.Add(this.pan_Elections);
            this.Font = new System.Drawing.Font("Alien Encounters", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "Elections1";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.pan_Elections.ResumeLayout(false);
            this.pan_Elections.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Candidate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Candidate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel pan_Elections;
        private System.Windows.Forms.PictureBox pictureBox13;
        private System.Windows.Forms.PictureBox pictureBox23;
        private System.Windows.Forms.PictureBox pictureBox16;
        private System.Windows.Forms.PictureBox pictureBox14;
        private System.Windows.Forms.PictureBox pictureBox18;
        private System.Windows.Forms.PictureBox pictureBox19;
        private System.Windows.Forms.PictureBox pictureBox20;
        private System.Windows.Forms.PictureBox pictureBox21;
        private System.Windows.Forms.PictureBox pictureBox22;
        private System.Windows.Forms.PictureBox pictureBox17;
        private System.Windows.Forms.PictureBox pictureBox15;
        private System.Windows.Forms.PictureBox pictureBox1;
        public System.Windows.Forms.Button cmd_Vote2;
        public System.Windows.Forms.Button cmd_Vote0;
        public System.Windows.Forms.Button cmd_Vote1;
        public System.Windows.Forms.Label lbl_Candidate2;
        public System.Windows.Forms.Label lbl_Candidate1;
        public System.Windows.Forms.Label lbl_VotesTotal;
        public System.Windows.Forms.Label lbl_Votes2;
        public System.Windows.Forms.Label lbl_Votes1;
        public System.Windows.Forms.PictureBox pic_Candidate2;
        public System.Windows.Forms.PictureBox pic_Candidate1;
    }
}
