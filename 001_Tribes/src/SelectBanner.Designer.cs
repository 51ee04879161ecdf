namespace Tribes
{
    partial class SelectBanner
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
            this.lbl_Race = new System.Windows.Forms.Label();
            this.cmd_Banner1 = new System.Windows.Forms.Button();
            this.cmd_Banner2 = new System.Windows.Forms.Button();
            this.cmd_Banner3 = new System.Windows.Forms.Button();
            this.cmd_Banner4 = new System.Windows.Forms.Button();
            this.cmd_Banner5 = new System.Windows.Forms.Button();
            this.cmd_Banner6 = new System.Windows.Forms.Button();
            this.cmd_Banner7 = new System.Windows.Forms.Button();
            this.cmd_Banner8 = new System.Windows.Forms.Button();
            this.txt_NewGameChat = new System.Windows.Forms.TextBox();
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
            this.lbl_Title.Text = "Select your Banner";
            // 
            // lbl_Race
            // 
            this.lbl_Race.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Race.Font = new System.Drawing.Font("Alien Encounters", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Race.Location = new System.Drawing.Point(12, 34);
            this.lbl_Race.Name = "lbl_Race";
            this.lbl_Race.Size = new System.Drawing.Size(210, 20);
            this.lbl_Race.TabIndex = 1;
            // 
            // cmd_Banner1
            // 
            this.cmd_Banner1.BackColor = System.Drawing.Color.Red;
            this.cmd_Banner1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_Banner1.ForeColor = System.Drawing.Color.Black;
            this.cmd_Banner1.Location = new System.Drawing.Point(12, 60);
            this.cmd_Banner1.Name = "cmd_Banner1";
            this.cmd_Banner1.Size = new System.Drawing.Size(48, 48);
            this.cmd_Banner1.TabIndex = 2;
            this.cmd_Banner1.UseVisualStyleBackColor = false;
            this.cmd_Banner1.Click += new System.EventHandler(this.cmd_Banner_Click);
            // 
            // cmd_Banner2
            // 
            this.cmd_Banner2.BackColor = System.Drawing.Color.Yellow;
            this.cmd_Banner2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_Banner2.ForeColor = System.Drawing.Color.Black;
            this.cmd_Banner2.Location = new System.Drawing.Point(66, 60);
            this.cmd_Banner2.Name = "cmd_Banner2";
            this.cmd_Banner2.Size = new System.Drawing.Size(48, 48);
            this.cmd_Banner2.TabIndex = 3;
            this.cmd_Banner2.UseVisualStyleBackColor = false;
            this.cmd_Banner2.Click += new System.EventHandler(this.cmd_Banner_Click);
            // 
            // cmd_Banner3
            // 
            this.cmd_Banner3.BackColor = System.Drawing.Color.Green;
            this.cmd_Banner3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_Banner3.ForeColor = System.Drawing.Color.Black;
            this.cmd_Banner3.Location = new System.Drawing.Point(120, 60);
            this.cmd_Banner3.Name = "cmd_Banner3";
            this.cmd_Banner3.Size = new System.Drawing.Size(48, 48);
            this.cmd_Banner3.TabIndex = 4;
            this.cmd_Banner3.UseVisualStyleBackColor = false;
            this.cmd_Banner3.Click += new System.EventHandler(this.cmd_Banner_Click);
            // 
            // cmd_Banner4
            // 
            this.cmd_Banner4.BackColor = System.Drawing.Color.Gray;
            this.cmd_Banner4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_Banner4.ForeColor = System.Drawing.Color.Black;
            this.cmd_Banner4.Location = new System.Drawing.Point(174, 60);
            this.cmd_Banner4.Name = "cmd_Banner4";
            this.cmd_Banner4.Size = new System.Drawing.Size(48, 48);
            this.cmd_Banner4.TabIndex = 5;
            this.cmd_Banner4.UseVisualStyleBackColor = false;
            this.cmd_Banner4.Click += new System.EventHandler(this.cmd_Banner_Click);
            // 
            // cmd_Banner5
            // 
            this.cmd_Banner5.BackColor = System.Drawing.Color.Blue;
            this.cmd_Banner5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_Banner5.ForeColor = System.Drawing.Color.Black;
            this.cmd_Banner5.Location = new System.Drawing.Point(12, 114);
            this.cmd_Banner5.Name = "cmd_Banner5";
            this.cmd_Banner5.Size = new System.Drawing.Size(48, 48);
            this.cmd_Banner5.TabIndex = 6;
            this.cmd_Banner5.UseVisualStyleBackColor = false;
            this.cmd_Banner5.Click += new System.EventHandler(this.cmd_Banner_Click);
            // 
            // cmd_Banner6
            // 
            this.cmd_Banner6.BackColor = System.Drawing.Color.Brown;
            this.cmd_Banner6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_Banner6.ForeColor = System.Drawing.Color.Black;
            this.cmd_Banner6.Location = new System.Drawing.Point(66, 114);
            this.cmd_Banner6.Name = "cmd_Banner6";
            this.cmd_Banner6.Size = new System.Drawing.Size(48, 48);
            this.cmd_Banner6.TabIndex = 7;
            this.cmd_Banner6.UseVisualStyleBackColor = false;
            this.cmd_Banner6.Click += new System.EventHandler(this.cmd_Banner_Click);
            // 
            // cmd_Banner7
            // 
            this.cmd_Banner7.BackColor = System.Drawing.Color.BlueViolet;
            this.cmd_Banner7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_Banner7.ForeColor = System.Drawing.Color.Black;
            this.cmd_Banner7.Location = new System.Drawing.Point(120, 114);
            this.cmd_Banner7.Name = "cmd_Banner7";
            this.cmd_Banner7.Size = new System.Drawing.Size(48, 48);
            this.cmd_Banner7.TabIndex = 8;
            this.cmd_Banner7.UseVisualStyleBackColor = false;
            this.cmd_Banner7.Click += new System.EventHandler(this.cmd_Banner_Click);
            // 
            // cmd_Banner8
            // 
            this.cmd_Banner8.BackColor = System.Drawing.Color.Orange;
            this.cmd_Banner8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_Banner8.ForeColor = System.Drawing.Color.Black;
            this.cmd_Banner8.Location = new System.Drawing.Point(174, 114);
            this.cmd_Banner8.Name = "cmd_Banner8";
            this.cmd_Banner8.Size = new System.Drawing.Size(48, 48);
            this.cmd_Banner8.TabIndex = 9;
            this.cmd_Banner8.UseVisualStyleBackColor = false;
            this.cmd_Banner8.Click += new System.EventHandler(this.cmd_Banner_Click);
            // 
            // txt_NewGameChat
            // 
            this.txt_NewGameChat.BackColor = System.Drawing.Color.Black;
            this.txt_NewGameChat.ForeColor = System.Drawing.Color.Green;
            this.txt_NewGameChat.Location = new System.Drawing.Point(12, 172);
            this.txt_NewGameChat.Name = "txt_NewGameChat";
            this.txt_NewGameChat.Size = new System.Drawing.Size(210, 20);
            this.txt_NewGameChat.TabIndex = 10;
            this.txt_NewGameChat.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_NewGameChat_KeyDown);
            // 
            // SelectBanner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(234, 204);
            this.ControlBox = false;
            this.Controls.Add(this.lbl_Title);
            this.Controls.Add(this.lbl_Race);
            this.Controls.Add(this.cmd_Banner1);
            this.Controls.Add(this.cmd_Banner2);
            this.Controls.Add(this.cmd_Banner3);
            this.Controls.Add(this.cmd_Banner4);
            this.Controls.Add(this.cmd_Banner5);
            this.Controls.Add(this.cmd_Banner6);
            this.Controls.Add(this.cmd_Banner7);
            this.Controls.Add(this.cmd_Banner8);
            this.Controls.Add(this.txt_NewGameChat);
            this.ForeColor = System.Drawing.Color.Orange;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SelectBanner";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.SelectBanner_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_Title;
        private System.Windows.Forms.Label lbl_Race;
        public System.Windows.Forms.Button cmd_Banner1;
        public System.Windows.Forms.Button cmd_Banner2;
        public System.Windows.Forms.Button cmd_Banner3;
        public System.Windows.Forms.Button cmd_Banner4;
        public System.Windows.Forms.Button cmd_Banner5;
        public System.Windows.Forms.Button cmd_Banner6;
        public System.Windows.Forms.Button cmd_Banner7;
        public System.Windows.Forms.Button cmd_Banner8;
        public System.Windows.Forms.TextBox txt_NewGameChat;
    }
}
