/*
 * A borderless, semi-transparent popup form that lists colonies, planets or ships in an
 * owner-drawn tile list. Nearly all its behaviour is handed to the ClientGUI1 found at
 * Owner.Owner. That object's colmode field (0, 1 or 2) chooses which of its drawing and toolbar
 * methods each list event calls. The sort boxes and the fleet box write their choices into
 * ClientGUI1 and ask it to redisplay. The form can only be used once it has an owner whose own
 * owner is a ClientGUI1, or each cast fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Tribes.Properties;

namespace Tribes
{
	public class Colony1 : Form
	{
		/// <summary>
		/// When true, the next fleet-box change only clears this flag and returns, so no ship's
		/// fleet is altered and nothing is redrawn.
		/// </summary>
		public bool BNoFleetRedraw;

		private IContainer components;

		private PictureBox pictureBox1;

		private PictureBox pictureBox2;

		private PictureBox pictureBox3;

		private PictureBox pictureBox4;

		private PictureBox pictureBox6;

		private PictureBox pictureBox5;

		private PictureBox pictureBox7;

		private PictureBox pictureBox8;

		public ListView lst_Colonies;

		private ImageList img_Planets;

		public Label lbl_Titel;

		public ComboBox cb_SortPlanet;

		public ComboBox cb_Sort;
		public ComboBox cb_Fleet;

		public PictureBox pic_All;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.ListViewItem listViewItem = new System.Windows.Forms.ListViewItem("col");
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Colony1));
			this.lst_Colonies = new System.Windows.Forms.ListView();
			this.img_Planets = new System.Windows.Forms.ImageList(this.components);
			this.cb_Sort = new System.Windows.Forms.ComboBox();
			this.lbl_Titel = new System.Windows.Forms.Label();
			this.cb_SortPlanet = new System.Windows.Forms.ComboBox();
			this.cb_Fleet = new System.Windows.Forms.ComboBox();
			this.pic_All = new System.Windows.Forms.PictureBox();
			this.pictureBox5 = new System.Windows.Forms.PictureBox();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.pictureBox6 = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox7 = new System.Windows.Forms.PictureBox();
			this.pictureBox8 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pic_All)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
			this.SuspendLayout();
			// 
			// lst_Colonies
			// 
			this.lst_Colonies.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lst_Colonies.BackColor = System.Drawing.Color.Black;
			this.lst_Colonies.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lst_Colonies.ForeColor = System.Drawing.Color.Green;
			this.lst_Colonies.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
				listViewItem});
			this.lst_Colonies.LargeImageList = this.img_Planets;
			this.lst_Colonies.Location = new System.Drawing.Point(14, 32);
			this.lst_Colonies.Name = "lst_Colonies";
			this.lst_Colonies.OwnerDraw = true;
			this.lst_Colonies.Size = new System.Drawing.Size(259, 121);
			this.lst_Colonies.SmallImageList = this.img_Planets;
			this.lst_Colonies.Sorting = System.Windows.Forms.SortOrder.Descending;
			this.lst_Colonies.TabIndex = 9;
			this.lst_Colonies.TileSize = new System.Drawing.Size(64, 64);
			this.lst_Colonies.UseCompatibleStateImageBehavior = false;
			this.lst_Colonies.View = System.Windows.Forms.View.Tile;
			this.lst_Colonies.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lst_Colonies_DrawItem);
			this.lst_Colonies.SelectedIndexChanged += new System.EventHandler(this.lst_Colonies_SelectedIndexChanged);
			this.lst_Colonies.DoubleClick += new System.EventHandler(this.lst_Colonies_DoubleClick);
			this.lst_Colonies.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lst_Colonies_MouseUp);
			this.lst_Colonies.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lst_Colonies_MouseDown);
			this.lst_Colonies.Click += new System.EventHandler(this.lst_Colonies_Click);
			// 
			// img_Planets
			// 
			this.img_Planets.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("img_Planets.ImageStream")));
			this.img_Planets.TransparentColor = System.Drawing.Color.Black;
			this.img_Planets.Images.SetKeyName(0, "Player.bmp");
			this.img_Planets.Images.SetKeyName(1, "Planet0s.bmp");
			this.img_Planets.Images.SetKeyName(2, "Planet0.bmp");
			this.img_Planets.Images.SetKeyName(3, "Planet0l.bmp");
			this.img_Planets.Images.SetKeyName(4, "Planet1s.bmp");
			this.img_Planets.Images.SetKeyName(5, "Planet1.bmp");
			this.img_Planets.Images.SetKeyName(6, "Planet1L.bmp");
			this.img_Planets.Images.SetKeyName(7, "Planet2s.bmp");
			this.img_Planets.Images.SetKeyName(8, "Planet2.bmp");
			this.img_Planets.Images.SetKeyName(9, "Planet2l.bmp");
			this.img_Planets.Images.SetKeyName(10, "Planet3s.bmp");
			this.img_Planets.Images.SetKeyName(11, "Planet3.bmp");
			this.img_Planets.Images.SetKeyName(12, "Planet3l.bmp");
			this.img_Planets.Images.SetKeyName(13, "Planet4s.bmp");
			this.img_Planets.Images.SetKeyName(14, "Planet4.bmp");
			this.img_Planets.Images.SetKeyName(15, "Planet4l.bmp");
			this.img_Planets.Images.SetKeyName(16, "Planet5s.bmp");
			this.img_Planets.Images.SetKeyName(17, "Planet5.bmp");
			this.img_Planets.Images.SetKeyName(18, "Planet5l.bmp");
			this.img_Planets.Images.SetKeyName(19, "Planet6s.bmp");
			this.img_Planets.Images.SetKeyName(20, "Planet6.bmp");
			this.img_Planets.Images.SetKeyName(21, "Planet6l.bmp");
			this.img_Planets.Images.SetKeyName(22, "Planet7s.bmp");
			this.img_Planets.Images.SetKeyName(23, "Planet7.bmp");
			this.img_Planets.Images.SetKeyName(24, "Planet7l.bmp");
			this.img_Planets.Images.SetKeyName(25, "Planet8s.bmp");
			this.img_Planets.Images.SetKeyName(26, "Planet8.bmp");
			this.img_Planets.Images.SetKeyName(27, "Planet8l.bmp");
			this.img_Planets.Images.SetKeyName(28, "Planet9s.bmp");
			this.img_Planets.Images.SetKeyName(29, "Planet9.bmp");
			this.img_Planets.Images.SetKeyName(30, "Planet9l.bmp");
			this.img_Planets.Images.SetKeyName(31, "Planet10.bmp");
			this.img_Planets.Images.SetKeyName(32, "Planet11.bmp");
			this.img_Planets.Images.SetKeyName(33, "PortraitAlkari.jpg");
			this.img_Planets.Images.SetKeyName(34, "PortraitBulrathi.jpg");
			this.img_Planets.Images.SetKeyName(35, "PortraitDarlocks.jpg");
			this.img_Planets.Images.SetKeyName(36, "PortraitElerian.jpg");
			this.img_Planets.Images.SetKeyName(37, "PortraitGnol.jpg");
			this.img_Planets.Images.SetKeyName(38, "PortraitHuman.jpg");
			this.img_Planets.Images.SetKeyName(39, "Portraitklackon.jpg");
			this.img_Planets.Images.SetKeyName(40, "Portraitmeklar.jpg");
			this.img_Planets.Images.SetKeyName(41, "Portraitkatzen.jpg");
			this.img_Planets.Images.SetKeyName(42, "PortraitPsilons.jpg");
			this.img_Planets.Images.SetKeyName(43, "Portraitsakkra.jpg");
			this.img_Planets.Images.SetKeyName(44, "PortraitSilicoid.jpg");
			this.img_Planets.Images.SetKeyName(45, "Portraittrilar.jpg");
			this.img_Planets.Images.SetKeyName(46, "PortraitNoContact.jpg");
			this.img_Planets.Images.SetKeyName(47, "PortraitAntarans1.jpg");
			this.img_Planets.Images.SetKeyName(48, "Leader66.jpg");
			// 
			// cb_Sort
			// 
			this.cb_Sort.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.cb_Sort.BackColor = System.Drawing.Color.DarkGray;
			this.cb_Sort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_Sort.FormattingEnabled = true;
			this.cb_Sort.Items.AddRange(new object[] {
				"Alphabetical",
				"Population",
				"Production",
				"Food",
				"Research",
				"BC"});
			this.cb_Sort.Location = new System.Drawing.Point(14, 159);
			this.cb_Sort.Name = "cb_Sort";
			this.cb_Sort.Size = new System.Drawing.Size(92, 21);
			this.cb_Sort.TabIndex = 10;
			this.cb_Sort.Visible = false;
			this.cb_Sort.SelectedIndexChanged += new System.EventHandler(this.cb_Sort_SelectedIndexChanged);
			// 
			// lbl_Titel
			// 
			this.lbl_Titel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lbl_Titel.AutoSize = true;
			this.lbl_Titel.BackColor = System.Drawing.Color.Transparent;
			this.lbl_Titel.Font = new System.Drawing.Font("Alien Encounters", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_Titel.ForeColor = System.Drawing.Color.Green;
			this.lbl_Titel.Location = new System.Drawing.Point(52, 14);
			this.lbl_Titel.Name = "lbl_Titel";
			this.lbl_Titel.Size = new System.Drawing.Size(79, 12);
			this.lbl_Titel.TabIndex = 11;
			this.lbl_Titel.Text = "1 Colony";
			// 
			// cb_SortPlanet
			// 
			this.cb_SortPlanet.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.cb_SortPlanet.BackColor = System.Drawing.Color.DarkGray;
			this.cb_SortPlanet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_SortPlanet.FormattingEnabled = true;
			this.cb_SortPlanet.Items.AddRange(new object[] {
				"Alphabetical",
				"Gravity",
				"Minerals",
				"Climate",
				"MaxPopulation"});
			this.cb_SortPlanet.Location = new System.Drawing.Point(14, 158);
			this.cb_SortPlanet.Name = "cb_SortPlanet";
			this.cb_SortPlanet.Size = new System.Drawing.Size(92, 21);
			this.cb_SortPlanet.TabIndex = 12;
			this.cb_SortPlanet.Visible = false;
			this.cb_SortPlanet.SelectedIndexChanged += new System.EventHandler(this.cb_SortPlanet_SelectedIndexChanged);
			// 
			// cb_Fleet
			// 
			this.cb_Fleet.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.cb_Fleet.BackColor = System.Drawing.Color.DarkGray;
			this.cb_Fleet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_Fleet.FormattingEnabled = true;
			this.cb_Fleet.Items.AddRange(new object[] {
				"Fleet 1",
				"Fleet 2",
				"Fleet 3",
				"Fleet 4",
				"Fleet 5",
				"Fleet 6",
				"Fleet 7",
				"Fleet 8"});
			this.cb_Fleet.Location = new System.Drawing.Point(81, 159);
			this.cb_Fleet.Name = "cb_Fleet";
			this.cb_Fleet.Size = new System.Drawing.Size(92, 21);
			this.cb_Fleet.TabIndex = 13;
			this.cb_Fleet.Visible = false;
			this.cb_Fleet.SelectedIndexChanged += new System.EventHandler(this.cb_Fleet_SelectedIndexChanged);
			// 
			// pic_All
			// 
			this.pic_All.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.pic_All.BackgroundImage = Resources.all1;
			this.pic_All.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pic_All.Location = new System.Drawing.Point(14, 158);
			this.pic_All.Name = "pic_All";
			this.pic_All.Size = new System.Drawing.Size(48, 21);
			this.pic_All.TabIndex = 14;
			this.pic_All.TabStop = false;
			this.pic_All.Click += new System.EventHandler(this.pic_All_Click);
			// 
			// pictureBox5
			// 
			this.pictureBox5.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.pictureBox5.BackgroundImage = Resources.ColDownRight;
			this.pictureBox5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pictureBox5.Location = new System.Drawing.Point(244, 156);
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.Size = new System.Drawing.Size(41, 36);
			this.pictureBox5.TabIndex = 8;
			this.pictureBox5.TabStop = false;
			// 
			// pictureBox4
			// 
			this.pictureBox4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.pictureBox4.BackgroundImage = Resources.ColCenterRight;
			this.pictureBox4.Location = new System.Drawing.Point(196, 53);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(86, 103);
			this.pictureBox4.TabIndex = 5;
			this.pictureBox4.TabStop = false;
			// 
			// pictureBox6
			// 
			this.pictureBox6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.pictureBox6.BackgroundImage = Resources.colLeftCenter;
			this.pictureBox6.Location = new System.Drawing.Point(-1, 53);
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.Size = new System.Drawing.Size(76, 101);
			this.pictureBox6.TabIndex = 3;
			this.pictureBox6.TabStop = false;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.pictureBox3.BackgroundImage = Resources.colUpRight;
			this.pictureBox3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pictureBox3.Location = new System.Drawing.Point(226, 0);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(59, 60);
			this.pictureBox3.TabIndex = 2;
			this.pictureBox3.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pictureBox2.BackgroundImage = Resources.colUpCenter;
			this.pictureBox2.Location = new System.Drawing.Point(48, 0);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(178, 36);
			this.pictureBox2.TabIndex = 1;
			this.pictureBox2.TabStop = false;
			this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackgroundImage = Resources.colUpLeft;
			this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pictureBox1.Location = new System.Drawing.Point(-1, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(50, 53);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// pictureBox7
			// 
			this.pictureBox7.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pictureBox7.BackgroundImage = Resources.ColDownCenter;
			this.pictureBox7.Location = new System.Drawing.Point(68, 155);
			this.pictureBox7.Name = "pictureBox7";
			this.pictureBox7.Size = new System.Drawing.Size(189, 36);
			this.pictureBox7.TabIndex = 7;
			this.pictureBox7.TabStop = false;
			// 
			// pictureBox8
			// 
			this.pictureBox8.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.pictureBox8.BackgroundImage = Resources.ColDownLeft;
			this.pictureBox8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pictureBox8.Location = new System.Drawing.Point(-1, 132);
			this.pictureBox8.Name = "pictureBox8";
			this.pictureBox8.Size = new System.Drawing.Size(76, 62);
			this.pictureBox8.TabIndex = 6;
			this.pictureBox8.TabStop = false;
			// 
			// Colony1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(283, 190);
			this.ControlBox = false;
			this.Controls.Add(this.cb_Sort);
			this.Controls.Add(this.cb_SortPlanet);
			this.Controls.Add(this.pic_All);
			this.Controls.Add(this.cb_Fleet);
			this.Controls.Add(this.lbl_Titel);
			this.Controls.Add(this.lst_Colonies);
			this.Controls.Add(this.pictureBox5);
			this.Controls.Add(this.pictureBox4);
			this.Controls.Add(this.pictureBox6);
			this.Controls.Add(this.pictureBox3);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.pictureBox7);
			this.Controls.Add(this.pictureBox8);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Colony1";
			this.Opacity = 0.9D;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.Colony1_Load);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Colony1_MouseUp);
			((System.ComponentModel.ISupportInitialize)(this.pic_All)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public Colony1()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Mode 2 is drawn by lst_Col2_DrawItem; every other colmode value falls through to
		/// lst_Clients_DrawItem.
		/// </summary>
		private void lst_Colonies_DrawItem(object sender, DrawListViewItemEventArgs e)
		{
			ClientGUI1 clientGUI = (ClientGUI1)Owner.Owner;
			if (clientGUI.colmode == 2)
			{
				clientGUI.lst_Col2_DrawItem(sender, e);
			}
			else
			{
				clientGUI.lst_Clients_DrawItem(sender, e);
			}
		}

		/// <summary>
		/// Double-click confirms the choice. Modes 0 and 2 hide the form and reset the left button
		/// image to image 0. Mode 1 decrements FreeColonyShipCtr and hides only when it reaches
		/// zero or below: a counter of 2 becomes 1 and the form stays open, then the next
		/// double-click brings it to 0 and hides it. Other colmode values do nothing.
		/// </summary>
		private void lst_Colonies_DoubleClick(object sender, EventArgs e)
		{
			ClientGUI1 clientGUI = (ClientGUI1)Owner.Owner;
			switch (clientGUI.colmode)
			{
				case 0:
				{
					clientGUI.ShowXXXToolbarColony(bSelect: true);
					Hide();
					clientGUI.pic_ButtonsLeft.BackgroundImage = clientGUI.img_Buttons.Images[0];
					break;
				}
				case 1:
				{
					clientGUI.ShowXXXToolbarPlanet(bSelect: true);
					ClientGUI1 clientGUI2 = clientGUI;
					int num = clientGUI2.FreeColonyShipCtr - 1;
					clientGUI2.FreeColonyShipCtr = num;
					if (num <= 0)
					{
						Hide();
						clientGUI.pic_ButtonsLeft.BackgroundImage = clientGUI.img_Buttons.Images[0];
					}
					break;
				}
				case 2:
				{
					clientGUI.ShowXXXToolbarShip(bSelect: true);
					Hide();
					clientGUI.pic_ButtonsLeft.BackgroundImage = clientGUI.img_Buttons.Images[0];
					break;
				}
			}
		}

		/// <summary>
		/// Mode 1 passes bSelect false here, while its double-click passes true.
		/// </summary>
		private void lst_Colonies_Click(object sender, EventArgs e)
		{
			ClientGUI1 clientGUI = (ClientGUI1)Owner.Owner;
			switch (clientGUI.colmode)
			{
				case 0:
					clientGUI.ShowXXXToolbarColony(bSelect: true);
					break;
				case 1:
					clientGUI.ShowXXXToolbarPlanet(bSelect: false);
					break;
				case 2:
					clientGUI.ShowXXXToolbarShip(bSelect: true);
					break;
			}
		}

		private void lst_Colonies_SelectedIndexChanged(object sender, EventArgs e)
		{
			_ = (ClientGUI1)Owner.Owner;
		}

		/// <summary>
		/// The stored sort is one less than the list index, so "Alphabetical" (0) gives -1 and "BC"
		/// (5) gives 4.
		/// </summary>
		private void cb_Sort_SelectedIndexChanged(object sender, EventArgs e)
		{
			ClientGUI1 clientGUI = (ClientGUI1)Owner.Owner;
			clientGUI.ShowColonySort = cb_Sort.SelectedIndex - 1;
			clientGUI.ShowColonies2();
		}

		private void Colony1_MouseUp(object sender, MouseEventArgs e)
		{
			_ = (ClientGUI1)Owner.Owner;
		}

		private void lst_Colonies_MouseDown(object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// Both boxes start with no selection, so setting index 0 raises their change handlers and
		/// sets both sort fields to -1 at load.
		/// </summary>
		private void Colony1_Load(object sender, EventArgs e)
		{
			cb_Sort.SelectedIndex = 0;
			cb_SortPlanet.SelectedIndex = 0;
		}

		private void pictureBox2_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Only mode 0 tells the buttons apart: a right-button release is forwarded to
		/// ClientGUI1.lst_Colonies_MouseUp.
		/// </summary>
		private void lst_Colonies_MouseUp(object sender, MouseEventArgs e)
		{
			ClientGUI1 clientGUI = (ClientGUI1)Owner.Owner;
			switch (clientGUI.colmode)
			{
				case 0:
					if (e.Button == MouseButtons.Right)
					{
						clientGUI.lst_Colonies_MouseUp(sender, e);
					}
					else
					{
						clientGUI.ShowXXXToolbarColony(bSelect: true);
					}
					break;
				case 1:
					clientGUI.ShowXXXToolbarPlanet(bSelect: false);
					break;
				case 2:
					clientGUI.ShowXXXToolbarShip(bSelect: true);
					break;
			}
		}

		private void cb_SortPlanet_SelectedIndexChanged(object sender, EventArgs e)
		{
			ClientGUI1 clientGUI = (ClientGUI1)Owner.Owner;
			clientGUI.ShowPlanetSort = cb_SortPlanet.SelectedIndex - 1;
			clientGUI.ShowPlanets();
		}

		/// <summary>
		/// SpNr counts from 1, hence SpNr - 1. Shadow entry i in OldPeon is read for peon i, so
		/// OldPeon needs at least as many entries as P.
		/// </summary>
		private void SelectAll()
		{
			ClientGUI1 clientGUI = (ClientGUI1)Owner.Owner;
			ClientGUI1.Tribe tribe = (ClientGUI1.Tribe)clientGUI.TR[clientGUI.SpNr - 1];
			for (int i = 0; i < tribe.P.Count; i++)
			{
				ClientGUI1.ShadowTile shadowTile = (ClientGUI1.ShadowTile)((ClientGUI1.ShadowTribe)clientGUI.ST[clientGUI.SpNr - 1]).OldPeon[i];
				ClientGUI1.Peon peon = (ClientGUI1.Peon)tribe.P[i];
				ClientGUI1.PeonTyp peonTyp = (ClientGUI1.PeonTyp)clientGUI.PT[peon.Typ];
				// A peon is selected only if Live > -98, its type has Engines > 0 and Typ is not
				// 3.
				if (peon.Live > -98 && peonTyp.Engines > 0 && peon.Typ != 3)
				{
					shadowTile.bSelected = true;
					ClientGUI1.ShadowTribe shadowTribe = (ClientGUI1.ShadowTribe)clientGUI.ST[clientGUI.SpNr - 1];
					shadowTribe.OldPeon[i] = shadowTile;
					clientGUI.ST[clientGUI.SpNr - 1] = shadowTribe;
				}
			}
		}

		/// <summary>
		/// Selected index 0 ("Fleet 1") is stored as Fleet 0.
		/// </summary>
		private void cb_Fleet_SelectedIndexChanged(object sender, EventArgs e)
		{
			ClientGUI1 clientGUI = (ClientGUI1)Owner.Owner;
			if (BNoFleetRedraw)
			{
				BNoFleetRedraw = false;
				return;
			}
			clientGUI.PlayMOOSound();
			ClientGUI1.Tribe tribe = (ClientGUI1.Tribe)clientGUI.TR[clientGUI.SpNr - 1];
			for (int i = 0; i < tribe.P.Count; i++)
			{
				ClientGUI1.ShadowTile shadowTile = (ClientGUI1.ShadowTile)((ClientGUI1.ShadowTribe)clientGUI.ST[clientGUI.SpNr - 1]).OldPeon[i];
				// Only tiles already selected, for example by SelectAll, are moved, and they must
				// pass the same test as in SelectAll.
				if (shadowTile.bSelected)
				{
					ClientGUI1.Peon peon = (ClientGUI1.Peon)tribe.P[i];
					ClientGUI1.PeonTyp peonTyp = (ClientGUI1.PeonTyp)clientGUI.PT[peon.Typ];
					if (peon.Live > -98 && peonTyp.Engines > 0 && peon.Typ != 3)
					{
						shadowTile.Fleet = cb_Fleet.SelectedIndex;
						ClientGUI1.ShadowTribe shadowTribe = (ClientGUI1.ShadowTribe)clientGUI.ST[clientGUI.SpNr - 1];
						shadowTribe.OldPeon[i] = shadowTile;
						clientGUI.ST[clientGUI.SpNr - 1] = shadowTribe;
					}
				}
			}
			clientGUI.ShowShips(false);
		}

		/// <summary>
		/// Marks every qualifying peon as selected, switches the button image to all2 and sets
		/// iCenterRefresh to 1 before the ships are redrawn.
		/// </summary>
		private void pic_All_Click(object sender, EventArgs e)
		{
			ClientGUI1 clientGUI = (ClientGUI1)Owner.Owner;
			clientGUI.PlayMOOSound();
			SelectAll();
			pic_All.BackgroundImage = Resources.all2;
			clientGUI.iCenterRefresh = 1;
			clientGUI.ShowShips(false);
			// Set the flag before clearing the fleet choice, when there is one to clear. The SelectedIndexChanged this raises
			// then returns early instead of moving the new selection into the first fleet.
			BNoFleetRedraw = cb_Fleet.SelectedIndex != -1;
			cb_Fleet.SelectedIndex = -1;
		}
	}
}
