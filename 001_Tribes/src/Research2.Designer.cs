namespace Tribes
{
    partial class Research2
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
            this.lbl_Category = new System.Windows.Forms.Label();
            this.lst_Category = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.txt_Info = new System.Windows.Forms.TextBox();
            this.cmd_ResearchDone = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_Category
            // 
            this.lbl_Category.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_Category.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Category.Font = new System.Drawing.Font("Alien Encounters", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Category.ForeColor = System.Drawing.Color.Orange;
            this.lbl_Category.Location = new System.Drawing.Point(10, 8);
            this.lbl_Category.Name = "lbl_Category";
            this.lbl_Category.Size = new System.Drawing.Size(280, 22);
            this.lbl_Category.TabIndex = 0;
            // 
            // lst_Category
            // 
            this.lst_Category.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lst_Category.BackColor = System.Drawing.Color.Black;
            this.lst_Category.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lst_Category.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lst_Category.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lst_Category.ForeColor = System.Drawing.Color.Green;
            this.lst_Category.FullRowSelect = true;
            this.lst_Category.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lst_Category.Location = new System.Drawing.Point(10, 34);
            this.lst_Category.MultiSelect = false;
            this.lst_Category.Name = "lst_Category";
            this.lst_Category.ShowItemToolTips = true;
            this.lst_Category.Size = new System.Drawing.Size(280, 427);
            this.lst_Category.TabIndex = 1;
            this.lst_Category.UseCompatibleStateImageBehavior = false;
            this.lst_Category.View = System.Windows.Forms.View.Details;
            this.lst_Category.SelectedIndexChanged += new System.EventHandler(this.lst_Category_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 220;
            // 
            // txt_Info
            // 
            this.txt_Info.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_Info.BackColor = System.Drawing.Color.Black;
            this.txt_Info.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_Info.ForeColor = System.Drawing.Color.White;
            this.txt_Info.Location = new System.Drawing.Point(10, 467);
            this.txt_Info.Multiline = true;
            this.txt_Info.Name = "txt_Info";
            this.txt_Info.ReadOnly = true;
            this.txt_Info.Size = new System.Drawing.Size(280, 104);
            this.txt_Info.TabIndex = 2;
            // 
            // cmd_ResearchDone
            // 
            this.cmd_ResearchDone.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cmd_ResearchDone.BackColor = System.Drawing.Color.Transparent;
            this.cmd_ResearchDone.BackgroundImage = global::Tribes.Properties.Resources.Button24;
            this.cmd_ResearchDone.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmd_ResearchDone.FlatAppearance.BorderSize = 0;
            this.cmd_ResearchDone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmd_ResearchDone.Font = new System.Drawing.Font("Alien Encounters", 8.249999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_ResearchDone.ForeColor = System.Drawing.Color.Black;
            this.cmd_ResearchDone.Location = new System.Drawing.Point(114, 579);
            this.cmd_ResearchDone.Name = "cmd_ResearchDone";
            this.cmd_ResearchDone.Size = new System.Drawing.Size(72, 22);
            this.cmd_ResearchDone.TabIndex = 3;
            this.cmd_ResearchDone.Text = "Done";
            this.cmd_ResearchDone.UseVisualStyleBackColor = false;
            this.cmd_ResearchDone.MouseLeave += new System.EventHandler(this.cmd_ResearchDone_MouseLeave);
            this.cmd_ResearchDone.Click += new System.EventHandler(this.cmd_ResearchDone_Click);
            this.cmd_ResearchDone.MouseEnter += new System.EventHandler(this.cmd_ResearchDone_MouseEnter);
            // 
            // Research2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(300, 611);
            this.ControlBox = false;
            this.Controls.Add(this.lbl_Category);
            this.Controls.Add(this.lst_Category);
            this.Controls.Add(this.txt_Info);
            this.Controls.Add(this.cmd_ResearchDone);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Research2";
            this.Opacity = 0.9;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_Category;
        private System.Windows.Forms.ListView lst_Category;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.TextBox txt_Info;
        private System.Windows.Forms.Button cmd_ResearchDone;
    }
}
