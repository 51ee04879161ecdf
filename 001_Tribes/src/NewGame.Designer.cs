namespace Tribes
{
    partial class NewGame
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
            this.pan_Settings = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_NewGameChat = new System.Windows.Forms.TextBox();
            this.cmd_chatIntro = new System.Windows.Forms.Button();
            this.cmd_NewGameAccept = new System.Windows.Forms.Button();
            this.cmd_NewGameCancel = new System.Windows.Forms.Button();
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
            this.lbl_Title.Text = "New Galaxy";
            // 
            // pan_Settings
            // 
            this.pan_Settings.Location = new System.Drawing.Point(12, 36);
            this.pan_Settings.Name = "pan_Settings";
            this.pan_Settings.Size = new System.Drawing.Size(256, 214);
            this.pan_Settings.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(12, 258);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(256, 22);
            this.label1.TabIndex = 2;
            this.label1.Text = "You are the only player on this server.";
            // 
            // txt_NewGameChat
            // 
            this.txt_NewGameChat.BackColor = System.Drawing.Color.Black;
            this.txt_NewGameChat.ForeColor = System.Drawing.Color.Green;
            this.txt_NewGameChat.Location = new System.Drawing.Point(12, 258);
            this.txt_NewGameChat.Name = "txt_NewGameChat";
            this.txt_NewGameChat.Size = new System.Drawing.Size(178, 20);
            this.txt_NewGameChat.TabIndex = 3;
            this.txt_NewGameChat.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_NewGameChat_KeyDown);
            // 
            // cmd_chatIntro
            // 
            this.cmd_chatIntro.BackColor = System.Drawing.Color.Transparent;
            this.cmd_chatIntro.BackgroundImage = global::Tribes.Properties.Resources.Button24;
            this.cmd_chatIntro.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_chatIntro.FlatAppearance.BorderSize = 0;
            this.cmd_chatIntro.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_chatIntro.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_chatIntro.ForeColor = System.Drawing.Color.Black;
            this.cmd_chatIntro.Location = new System.Drawing.Point(196, 257);
            this.cmd_chatIntro.Name = "cmd_chatIntro";
            this.cmd_chatIntro.Size = new System.Drawing.Size(72, 22);
            this.cmd_chatIntro.TabIndex = 4;
            this.cmd_chatIntro.Text = "Chat";
            this.cmd_chatIntro.UseVisualStyleBackColor = false;
            this.cmd_chatIntro.Click += new System.EventHandler(this.cmd_chatIntro_Click);
            // 
            // cmd_NewGameAccept
            // 
            this.cmd_NewGameAccept.BackColor = System.Drawing.Color.Transparent;
            this.cmd_NewGameAccept.BackgroundImage = global::Tribes.Properties.Resources.Button24;
            this.cmd_NewGameAccept.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_NewGameAccept.FlatAppearance.BorderSize = 0;
            this.cmd_NewGameAccept.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_NewGameAccept.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_NewGameAccept.ForeColor = System.Drawing.Color.Black;
            this.cmd_NewGameAccept.Location = new System.Drawing.Point(118, 290);
            this.cmd_NewGameAccept.Name = "cmd_NewGameAccept";
            this.cmd_NewGameAccept.Size = new System.Drawing.Size(72, 22);
            this.cmd_NewGameAccept.TabIndex = 5;
            this.cmd_NewGameAccept.Text = "Accept";
            this.cmd_NewGameAccept.UseVisualStyleBackColor = false;
            this.cmd_NewGameAccept.Click += new System.EventHandler(this.cmd_NewGameAccept_Click);
            this.cmd_NewGameAccept.VisibleChanged += new System.EventHandler(this.cmd_NewGameAccept_VisibleChanged);
            // 
            // cmd_NewGameCancel
            // 
            this.cmd_NewGameCancel.BackColor = System.Drawing.Color.Transparent;
            this.cmd_NewGameCancel.BackgroundImage = global::Tribes.Properties.Resources.Button24;
            this.cmd_NewGameCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_NewGameCancel.FlatAppearance.BorderSize = 0;
            this.cmd_NewGameCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_NewGameCancel.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_NewGameCancel.ForeColor = System.Drawing.Color.Black;
            this.cmd_NewGameCancel.Location = new System.Drawing.Point(196, 290);
            this.cmd_NewGameCancel.Name = "cmd_NewGameCancel";
            this.cmd_NewGameCancel.Size = new System.Drawing.Size(72, 22);
            this.cmd_NewGameCancel.TabIndex = 6;
            this.cmd_NewGameCancel.Text = "Cancel";
            this.cmd_NewGameCancel.UseVisualStyleBackColor = false;
            this.cmd_NewGameCancel.Click += new System.EventHandler(this.cmd_NewGameCancel_Click);
            // 
            // NewGame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(280, 324);
            this.ControlBox = false;
            this.Controls.Add(this.lbl_Title);
            this.Controls.Add(this.pan_Settings);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txt_NewGameChat);
            this.Controls.Add(this.cmd_chatIntro);
            this.Controls.Add(this.cmd_NewGameAccept);
            this.Controls.Add(this.cmd_NewGameCancel);
            this.ForeColor = System.Drawing.Color.Orange;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "NewGame";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_Title;
        private System.Windows.Forms.Panel pan_Settings;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox txt_NewGameChat;
        public System.Windows.Forms.Button cmd_chatIntro;
        public System.Windows.Forms.Button cmd_NewGameAccept;
        public System.Windows.Forms.Button cmd_NewGameCancel;
    }
}
