namespace Tribes
{
    partial class RulerName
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
            this.pic_Ruler1 = new System.Windows.Forms.PictureBox();
            this.pic_RaceDescription = new System.Windows.Forms.PictureBox();
            this.txt_RulerName = new System.Windows.Forms.TextBox();
            this.cmd_RulerNameOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Ruler1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_RaceDescription)).BeginInit();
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
            this.lbl_Title.Text = "Name your Ruler";
            // 
            // pic_Ruler1
            // 
            this.pic_Ruler1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pic_Ruler1.Location = new System.Drawing.Point(12, 36);
            this.pic_Ruler1.Name = "pic_Ruler1";
            this.pic_Ruler1.Size = new System.Drawing.Size(75, 89);
            this.pic_Ruler1.TabIndex = 1;
            this.pic_Ruler1.TabStop = false;
            // 
            // pic_RaceDescription
            // 
            this.pic_RaceDescription.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pic_RaceDescription.Location = new System.Drawing.Point(96, 36);
            this.pic_RaceDescription.Name = "pic_RaceDescription";
            this.pic_RaceDescription.Size = new System.Drawing.Size(320, 200);
            this.pic_RaceDescription.TabIndex = 2;
            this.pic_RaceDescription.TabStop = false;
            // 
            // txt_RulerName
            // 
            this.txt_RulerName.BackColor = System.Drawing.Color.Black;
            this.txt_RulerName.ForeColor = System.Drawing.Color.Orange;
            this.txt_RulerName.Location = new System.Drawing.Point(12, 246);
            this.txt_RulerName.Name = "txt_RulerName";
            this.txt_RulerName.Size = new System.Drawing.Size(326, 20);
            this.txt_RulerName.TabIndex = 3;
            // 
            // cmd_RulerNameOK
            // 
            this.cmd_RulerNameOK.BackColor = System.Drawing.Color.Transparent;
            this.cmd_RulerNameOK.BackgroundImage = global::Tribes.Properties.Resources.Button24;
            this.cmd_RulerNameOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_RulerNameOK.FlatAppearance.BorderSize = 0;
            this.cmd_RulerNameOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_RulerNameOK.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_RulerNameOK.ForeColor = System.Drawing.Color.Black;
            this.cmd_RulerNameOK.Location = new System.Drawing.Point(344, 245);
            this.cmd_RulerNameOK.Name = "cmd_RulerNameOK";
            this.cmd_RulerNameOK.Size = new System.Drawing.Size(72, 22);
            this.cmd_RulerNameOK.TabIndex = 4;
            this.cmd_RulerNameOK.Text = "OK";
            this.cmd_RulerNameOK.UseVisualStyleBackColor = false;
            this.cmd_RulerNameOK.Click += new System.EventHandler(this.cmd_RulerNameOK_Click);
            // 
            // RulerName
            // 
            this.AcceptButton = this.cmd_RulerNameOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(428, 278);
            this.ControlBox = false;
            this.Controls.Add(this.lbl_Title);
            this.Controls.Add(this.pic_Ruler1);
            this.Controls.Add(this.pic_RaceDescription);
            this.Controls.Add(this.txt_RulerName);
            this.Controls.Add(this.cmd_RulerNameOK);
            this.ForeColor = System.Drawing.Color.Orange;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "RulerName";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.RulerName_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pic_Ruler1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_RaceDescription)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_Title;
        public System.Windows.Forms.PictureBox pic_Ruler1;
        public System.Windows.Forms.PictureBox pic_RaceDescription;
        public System.Windows.Forms.TextBox txt_RulerName;
        public System.Windows.Forms.Button cmd_RulerNameOK;
    }
}
