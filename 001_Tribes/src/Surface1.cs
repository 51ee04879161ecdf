/*
 * Paints the settlement window for one of the player's town centers. The form is borderless and
 * 90% opaque, and twelve anchored border pictures frame it. On each Paint it casts Owner.Owner to
 * ClientGUI1, walks from the tribe and TC entry down to galaxy, star and planet, then draws random
 * star dots, a star image, large structures, a staggered grid of building icons, natives and
 * colonist icons. Each grid slot comes from a running counter i1 plus TCNR and TC.s, taken modulo
 * 43, so a given settlement gets the same layout on every repaint. A mouse click hands control
 * back to ShowSurface on the same ClientGUI1.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Tribes
{
	/// <summary>
	/// Siedlungfenster
	/// </summary>
	public class Surface1 : System.Windows.Forms.Form
	{
		#region Private Fields
		/// <summary>
		/// Owns both image lists, so disposing it releases their images.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Building bitmaps. Paint picks them by position, not by key, so inserting or reordering
		/// images changes which picture each building shows.
		/// </summary>
		private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// Paint picks by position: 0 to 5 are the large structures, 6 to 37 are the empty-slot
		/// decorations, and 38 to 43 are the star images chosen by SS.Color.
		/// </summary>
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.PictureBox pictureBox18;
		private System.Windows.Forms.PictureBox pictureBox19;
		private System.Windows.Forms.PictureBox pictureBox13;
		private System.Windows.Forms.PictureBox pictureBox23;
		private System.Windows.Forms.PictureBox pictureBox20;
		private System.Windows.Forms.PictureBox pictureBox21;
		private System.Windows.Forms.PictureBox pictureBox22;
		private System.Windows.Forms.PictureBox pictureBox17;
		private System.Windows.Forms.PictureBox pictureBox16;
		private System.Windows.Forms.PictureBox pictureBox15;
		private System.Windows.Forms.PictureBox pictureBox14;
		private System.Windows.Forms.PictureBox pictureBox9;
		#endregion Private Fields

		#region Protected Methods
		protected override void Dispose(bool disposing)
		{
			// Only the container is disposed here; the picture boxes are child controls and are
			// disposed by the base Form when it disposes its Controls.
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}
		#endregion Protected Methods

		#region Private Methods
		/// <summary>
		/// Builds the two image lists from the form's resources and places twelve border pieces
		/// with anchors, so corners stay fixed and the centre strips stretch when the form is
		/// resized. The form itself has no border, control box, icon or taskbar entry, and uses a
		/// manual start position, so the caller must set its location. The Paint and MouseDown
		/// handlers are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Surface1));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.pictureBox18 = new System.Windows.Forms.PictureBox();
			this.pictureBox19 = new System.Windows.Forms.PictureBox();
			this.pictureBox13 = new System.Windows.Forms.PictureBox();
			this.pictureBox23 = new System.Windows.Forms.PictureBox();
			this.pictureBox20 = new System.Windows.Forms.PictureBox();
			this.pictureBox21 = new System.Windows.Forms.PictureBox();
			this.pictureBox22 = new System.Windows.Forms.PictureBox();
			this.pictureBox17 = new System.Windows.Forms.PictureBox();
			this.pictureBox16 = new System.Windows.Forms.PictureBox();
			this.pictureBox15 = new System.Windows.Forms.PictureBox();
			this.pictureBox14 = new System.Windows.Forms.PictureBox();
			this.pictureBox9 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox18)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox19)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox23)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox20)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox21)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox22)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Black;
			this.imageList1.Images.SetKeyName(0, "Building0.bmp");
			this.imageList1.Images.SetKeyName(1, "Building1.bmp");
			this.imageList1.Images.SetKeyName(2, "Building2.bmp");
			this.imageList1.Images.SetKeyName(3, "Building3.bmp");
			this.imageList1.Images.SetKeyName(4, "Building4.bmp");
			this.imageList1.Images.SetKeyName(5, "Building5.bmp");
			this.imageList1.Images.SetKeyName(6, "Building6.bmp");
			this.imageList1.Images.SetKeyName(7, "Building7.bmp");
			this.imageList1.Images.SetKeyName(8, "Building8.bmp");
			this.imageList1.Images.SetKeyName(9, "Building9.bmp");
			this.imageList1.Images.SetKeyName(10, "Building10.bmp");
			this.imageList1.Images.SetKeyName(11, "Building11.bmp");
			this.imageList1.Images.SetKeyName(12, "Building12.bmp");
			this.imageList1.Images.SetKeyName(13, "Building13.bmp");
			this.imageList1.Images.SetKeyName(14, "Building14.bmp");
			this.imageList1.Images.SetKeyName(15, "Building15.bmp");
			this.imageList1.Images.SetKeyName(16, "Building16.bmp");
			this.imageList1.Images.SetKeyName(17, "Building17.bmp");
			this.imageList1.Images.SetKeyName(18, "Building18.bmp");
			this.imageList1.Images.SetKeyName(19, "Building19.bmp");
			this.imageList1.Images.SetKeyName(20, "Building20.bmp");
			this.imageList1.Images.SetKeyName(21, "Building21.bmp");
			this.imageList1.Images.SetKeyName(22, "Building22.bmp");
			this.imageList1.Images.SetKeyName(23, "Building23.bmp");
			this.imageList1.Images.SetKeyName(24, "Building24.bmp");
			this.imageList1.Images.SetKeyName(25, "Building25.bmp");
			this.imageList1.Images.SetKeyName(26, "Building26.bmp");
			this.imageList1.Images.SetKeyName(27, "Building27.bmp");
			this.imageList1.Images.SetKeyName(28, "Building28.bmp");
			this.imageList1.Images.SetKeyName(29, "Building29.bmp");
			this.imageList1.Images.SetKeyName(30, "Building30.bmp");
			this.imageList1.Images.SetKeyName(31, "Building31.bmp");
			this.imageList1.Images.SetKeyName(32, "Building32.bmp");
			this.imageList1.Images.SetKeyName(33, "Building33.bmp");
			this.imageList1.Images.SetKeyName(34, "Building34.bmp");
			this.imageList1.Images.SetKeyName(35, "Building35.bmp");
			this.imageList1.Images.SetKeyName(36, "Building36.bmp");
			this.imageList1.Images.SetKeyName(37, "Building37.bmp");
			this.imageList1.Images.SetKeyName(38, "Building38.bmp");
			this.imageList1.Images.SetKeyName(39, "Building39b.bmp");
			this.imageList1.Images.SetKeyName(40, "Building40.bmp");
			this.imageList1.Images.SetKeyName(41, "Building41.bmp");
			this.imageList1.Images.SetKeyName(42, "Building42.bmp");
			this.imageList1.Images.SetKeyName(43, "Building43.bmp");
			this.imageList1.Images.SetKeyName(44, "Building44.bmp");
			this.imageList1.Images.SetKeyName(45, "Building45.bmp");
			this.imageList1.Images.SetKeyName(46, "Building46.bmp");
			this.imageList1.Images.SetKeyName(47, "Building47.bmp");
			this.imageList1.Images.SetKeyName(48, "Building48.bmp");
			// 
			// imageList2
			// 
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Black;
			this.imageList2.Images.SetKeyName(0, "Starbase2.bmp");
			this.imageList2.Images.SetKeyName(1, "BattleStation2.bmp");
			this.imageList2.Images.SetKeyName(2, "StarFortress2.bmp");
			this.imageList2.Images.SetKeyName(3, "Portal2.bmp");
			this.imageList2.Images.SetKeyName(4, "Artemis2.bmp");
			this.imageList2.Images.SetKeyName(5, "MetalSphere2.bmp");
			this.imageList2.Images.SetKeyName(6, "p1.bmp");
			this.imageList2.Images.SetKeyName(7, "p2.bmp");
			this.imageList2.Images.SetKeyName(8, "p3.bmp");
			this.imageList2.Images.SetKeyName(9, "p4.bmp");
			this.imageList2.Images.SetKeyName(10, "p5.bmp");
			this.imageList2.Images.SetKeyName(11, "p6.bmp");
			this.imageList2.Images.SetKeyName(12, "p7.bmp");
			this.imageList2.Images.SetKeyName(13, "p8.bmp");
			this.imageList2.Images.SetKeyName(14, "p9.bmp");
			this.imageList2.Images.SetKeyName(15, "p10.bmp");
			this.imageList2.Images.SetKeyName(16, "p11.bmp");
			this.imageList2.Images.SetKeyName(17, "p12.bmp");
			this.imageList2.Images.SetKeyName(18, "p13.bmp");
			this.imageList2.Images.SetKeyName(19, "p14.bmp");
			this.imageList2.Images.SetKeyName(20, "p15.bmp");
			this.imageList2.Images.SetKeyName(21, "p16.bmp");
			this.imageList2.Images.SetKeyName(22, "p17.bmp");
			this.imageList2.Images.SetKeyName(23, "p18.bmp");
			this.imageList2.Images.SetKeyName(24, "p19.bmp");
			this.imageList2.Images.SetKeyName(25, "p20.bmp");
			this.imageList2.Images.SetKeyName(26, "p21.bmp");
			this.imageList2.Images.SetKeyName(27, "p22.bmp");
			this.imageList2.Images.SetKeyName(28, "p23.bmp");
			this.imageList2.Images.SetKeyName(29, "p24.bmp");
			this.imageList2.Images.SetKeyName(30, "p25.bmp");
			this.imageList2.Images.SetKeyName(31, "p26.bmp");
			this.imageList2.Images.SetKeyName(32, "p27.bmp");
			this.imageList2.Images.SetKeyName(33, "p28.bmp");
			this.imageList2.Images.SetKeyName(34, "p29.bmp");
			this.imageList2.Images.SetKeyName(35, "p30.bmp");
			this.imageList2.Images.SetKeyName(36, "p31.bmp");
			this.imageList2.Images.SetKeyName(37, "p32.bmp");
			this.imageList2.Images.SetKeyName(38, "Sun1.bmp");
			this.imageList2.Images.SetKeyName(39, "Sun2.bmp");
			this.imageList2.Images.SetKeyName(40, "Sun3.bmp");
			this.imageList2.Images.SetKeyName(41, "Sun4.bmp");
			this.imageList2.Images.SetKeyName(42, "Sun5.bmp");
			this.imageList2.Images.SetKeyName(43, "Sun6.bmp");
			// 
			// pictureBox18
			// 
			this.pictureBox18.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
			this.pictureBox18.BackgroundImage = global::Tribes.Properties.Resources.BorderRightDown;
			this.pictureBox18.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pictureBox18.Location = new System.Drawing.Point(314, 153);
			this.pictureBox18.Name = "pictureBox18";
			this.pictureBox18.Size = new System.Drawing.Size(6, 80);
			this.pictureBox18.TabIndex = 93;
			this.pictureBox18.TabStop = false;
			// 
			// pictureBox19
			// 
			this.pictureBox19.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.pictureBox19.BackgroundImage = global::Tribes.Properties.Resources.BorderRightTop;
			this.pictureBox19.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pictureBox19.Location = new System.Drawing.Point(314, 6);
			this.pictureBox19.Name = "pictureBox19";
			this.pictureBox19.Size = new System.Drawing.Size(6, 62);
			this.pictureBox19.TabIndex = 92;
			this.pictureBox19.TabStop = false;
			// 
			// pictureBox13
			// 
			this.pictureBox13.BackgroundImage = global::Tribes.Properties.Resources.BorderTopLeft;
			this.pictureBox13.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pictureBox13.Location = new System.Drawing.Point(0, -2);
			this.pictureBox13.Name = "pictureBox13";
			this.pictureBox13.Size = new System.Drawing.Size(73, 10);
			this.pictureBox13.TabIndex = 87;
			this.pictureBox13.TabStop = false;
			// 
			// pictureBox23
			// 
			this.pictureBox23.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox23.BackgroundImage = global::Tribes.Properties.Resources.BorderRightCenter;
			this.pictureBox23.Location = new System.Drawing.Point(314, 68);
			this.pictureBox23.Name = "pictureBox23";
			this.pictureBox23.Size = new System.Drawing.Size(6, 96);
			this.pictureBox23.TabIndex = 97;
			this.pictureBox23.TabStop = false;
			// 
			// pictureBox20
			// 
			this.pictureBox20.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
			this.pictureBox20.BackgroundImage = global::Tribes.Properties.Resources.BorderDownRight;
			this.pictureBox20.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pictureBox20.Location = new System.Drawing.Point(267, 233);
			this.pictureBox20.Name = "pictureBox20";
			this.pictureBox20.Size = new System.Drawing.Size(53, 9);
			this.pictureBox20.TabIndex = 96;
			this.pictureBox20.TabStop = false;
			// 
			// pictureBox21
			// 
			this.pictureBox21.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox21.BackgroundImage = global::Tribes.Properties.Resources.BorderDownCenter;
			this.pictureBox21.Location = new System.Drawing.Point(72, 233);
			this.pictureBox21.Name = "pictureBox21";
			this.pictureBox21.Size = new System.Drawing.Size(198, 10);
			this.pictureBox21.TabIndex = 95;
			this.pictureBox21.TabStop = false;
			// 
			// pictureBox22
			// 
			this.pictureBox22.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
			this.pictureBox22.BackgroundImage = global::Tribes.Properties.Resources.BorderDownLeft;
			this.pictureBox22.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pictureBox22.Location = new System.Drawing.Point(0, 233);
			this.pictureBox22.Name = "pictureBox22";
			this.pictureBox22.Size = new System.Drawing.Size(73, 9);
			this.pictureBox22.TabIndex = 94;
			this.pictureBox22.TabStop = false;
			// 
			// pictureBox17
			// 
			this.pictureBox17.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
			this.pictureBox17.BackgroundImage = global::Tribes.Properties.Resources.BorderLeftDown;
			this.pictureBox17.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pictureBox17.Location = new System.Drawing.Point(0, 143);
			this.pictureBox17.Name = "pictureBox17";
			this.pictureBox17.Size = new System.Drawing.Size(9, 90);
			this.pictureBox17.TabIndex = 91;
			this.pictureBox17.TabStop = false;
			// 
			// pictureBox16
			// 
			this.pictureBox16.BackgroundImage = global::Tribes.Properties.Resources.BorderLeftTop;
			this.pictureBox16.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pictureBox16.Location = new System.Drawing.Point(0, 6);
			this.pictureBox16.Name = "pictureBox16";
			this.pictureBox16.Size = new System.Drawing.Size(9, 137);
			this.pictureBox16.TabIndex = 90;
			this.pictureBox16.TabStop = false;
			// 
			// pictureBox15
			// 
			this.pictureBox15.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.pictureBox15.BackgroundImage = global::Tribes.Properties.Resources.BorderTopRight;
			this.pictureBox15.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pictureBox15.Location = new System.Drawing.Point(250, -2);
			this.pictureBox15.Name = "pictureBox15";
			this.pictureBox15.Size = new System.Drawing.Size(70, 10);
			this.pictureBox15.TabIndex = 89;
			this.pictureBox15.TabStop = false;
			// 
			// pictureBox14
			// 
			this.pictureBox14.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox14.BackgroundImage = global::Tribes.Properties.Resources.BorderTopCenter;
			this.pictureBox14.Location = new System.Drawing.Point(73, -2);
			this.pictureBox14.Name = "pictureBox14";
			this.pictureBox14.Size = new System.Drawing.Size(180, 10);
			this.pictureBox14.TabIndex = 88;
			this.pictureBox14.TabStop = false;
			// 
			// pictureBox9
			// 
			this.pictureBox9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.pictureBox9.BackgroundImage = global::Tribes.Properties.Resources.BorderLeftCenter;
			this.pictureBox9.Location = new System.Drawing.Point(0, 127);
			this.pictureBox9.Name = "pictureBox9";
			this.pictureBox9.Size = new System.Drawing.Size(9, 22);
			this.pictureBox9.TabIndex = 98;
			this.pictureBox9.TabStop = false;
			// 
			// Surface1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(320, 240);
			this.ControlBox = false;
			this.Controls.Add(this.pictureBox18);
			this.Controls.Add(this.pictureBox19);
			this.Controls.Add(this.pictureBox13);
			this.Controls.Add(this.pictureBox23);
			this.Controls.Add(this.pictureBox20);
			this.Controls.Add(this.pictureBox21);
			this.Controls.Add(this.pictureBox22);
			this.Controls.Add(this.pictureBox17);
			this.Controls.Add(this.pictureBox16);
			this.Controls.Add(this.pictureBox15);
			this.Controls.Add(this.pictureBox14);
			this.Controls.Add(this.pictureBox9);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Surface1";
			this.Opacity = 0.9D;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.Surface1_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Surface1_Paint);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Surface1_MouseDown);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox18)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox19)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox23)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox20)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox21)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox22)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion Private Methods
		#region Public Constructors
		public Surface1()
		{
			// Must run first: Paint and MouseDown both depend on the image lists and the wired
			// events it sets up.
			InitializeComponent();
		}
		#endregion Public Constructors
		#region Private Methods
		private void Surface1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The cast sits outside the try, so a missing or wrongly typed Owner.Owner throws out
			// of the handler instead of being reported as a paintbug.
			ClientGUI1 main = (ClientGUI1)Owner.Owner;


			float x,y;

			try
			{
				// Large layout: w is the tile size, h is the height of the star band and the size
				// of the star image, and oy is the top offset of the grid.
				int w = 128;
				int h = 48;
				int oy = 24;

				// Any width other than exactly 644 gets the halved layout (w 64, h 24, oy 4).
				if (Width != 644)
				{
					w = 64;
					oy = 4;
					h = 24;
				};

				int offx = 160; 

				Rectangle r2 = new Rectangle((offx),oy,h,h);
				Rectangle r = new Rectangle(offx,oy,w,w);
				Rectangle r3 = new Rectangle(0,0,h,h);
				// TR is indexed by SpNr minus one and TownCenter by TCNR. Each cast throws if the
				// stored element has another type, and the catch below turns that into a paintbug
				// report.
				ClientGUI1.Tribe T = (ClientGUI1.Tribe)main.TR[main.SpNr-1];
				ClientGUI1.TC TC = (ClientGUI1.TC)T.TownCenter[main.TCNR];
				ClientGUI1.GalaxyStruct GG = (ClientGUI1.GalaxyStruct)main.Universe.Galaxy[TC.g];
				ClientGUI1.StarStruct SS = (ClientGUI1.StarStruct)GG.Star[TC.s];
				ClientGUI1.PlanetStruct MP = (ClientGUI1.PlanetStruct)SS.Planet[TC.p];

				// Structures are always drawn at 48 by 48, whatever w is; r is resized to w only
				// for the grid.
				r.Width=48;
				r.Height=48;

				// hintergrund
				Random rnd = new Random();
				// Ten dots per paint, at fresh random positions each time, inside the top band of
				// height h. For each one a coloured two-pixel stroke is drawn and then a black
				// stroke ending at the same y.
				for (int i = 0; i < 10; i++)
				{
					x = rnd.Next(Width);
					y = rnd.Next(h);
					switch(rnd.Next(5))
					{
						case 0 :
							e.Graphics.DrawLine(Pens.Yellow, x, y, x, y + 1);
							e.Graphics.DrawLine(Pens.Black, x, y - 1, x, y);
							break;
						case 1 :
							e.Graphics.DrawLine(Pens.Wheat, x, y, x, y + 1);
							e.Graphics.DrawLine(Pens.Black, x, y - 1, x, y);
							break;
						case 2 :
							e.Graphics.DrawLine(Pens.Red, x, y, x, y + 1);
							e.Graphics.DrawLine(Pens.Black, x, y - 1, x, y);
							break;
						case 3 :
							e.Graphics.DrawLine(Pens.White, x, y, x, y + 1);
							e.Graphics.DrawLine(Pens.Black, x, y - 1, x, y);
							break;
						case 4 :
							e.Graphics.DrawLine(Pens.Orange, x, y, x, y + 1);
							e.Graphics.DrawLine(Pens.Black, x, y - 1, x, y);
							break;
					}

				}
				
				// Random.Next(0) returns 0, so when Round is a multiple of (Width - h) the star
				// sits at the left edge. Otherwise its x is random below that remainder.
				r3.X = rnd.Next( main.Round % (Width - h));
				r3.Y = 4;
				// Reads a 48 by 48 region of the source image and scales it into r3, which is h by
				// h.
				e.Graphics.DrawImage(imageList2.Images[38 + (int)SS.Color],r3,0,0,48,48,GraphicsUnit.Pixel);


				// Weltwunder
				if ((bool)TC.Building[4])
				{
					// Only one of Building[4], [3] and [2] is drawn, in that order of priority.
					// All three are centred, because Width/2 - 24 centres a 48-pixel image;
					// Building[3] sits lower, at y 186.
					r.X = Width / 2 - 24;
					r.Y = 8;
					e.Graphics.DrawImage(imageList2.Images[2],r,0,0,48,48,GraphicsUnit.Pixel);
				}
				else if ((bool)TC.Building[3])
				{
					r.X = Width / 2 - 24;
					r.Y = 186;
					e.Graphics.DrawImage(imageList2.Images[1],r,0,0,48,48,GraphicsUnit.Pixel);
					
				}
				else if ((bool)TC.Building[2])
				{
					r.X = Width / 2 - 24;
					r.Y = 8;
					e.Graphics.DrawImage(imageList2.Images[0],r,0,0,48,48,GraphicsUnit.Pixel);
				};
				// Unlike the chain above, Building[39], [37] and [62] are checked independently,
				// at centre offsets of -120, -80 and +80, so any combination can appear together.
				if ((bool)TC.Building[39])
				{
					r.X = (Width/2 ) - 120 - 24;
					r.Y = 8;
					e.Graphics.DrawImage(imageList2.Images[3],r,0,0,48,48,GraphicsUnit.Pixel);
				};				
				if ((bool)TC.Building[37])
				{
					r.X = (Width/2 ) - 80 - 24;
					r.Y = 8;
					e.Graphics.DrawImage(imageList2.Images[4],r,0,0,48,48,GraphicsUnit.Pixel);
				};
				if ((bool)TC.Building[62])
				{
					r.X = (Width/2 ) + 80 - 24;
					r.Y = 8;
					e.Graphics.DrawImage(imageList2.Images[5],r,0,0,48,48,GraphicsUnit.Pixel);
				};

				r.Width = w;
				r.Height = w;

				int i1 = 0;
				int i2 = 0;
				int r1 = 1;
				// r1 sets how sparsely empty slots get a decoration: a slot is decorated only when
				// i2 % r1 == 0. At 1 every empty slot is decorated. At 1000 only i2 == 0
				// qualifies, because i2 never reaches 43.
				switch (MP.Climate)
				{
				
					case 9 :
						r1 = 1000;
						break;
					case 8 :
						r1 = 100;
						break;
					case 7 :
						r1 = 12;
						break;
					case 6 :
						r1 = 8; 
						break;
					case 4 :
						r1 = 5;
						break;
					case 3 :
						r1 = 3; 
						break;
					case 2 :
						r1 = 2;
						break;
					case 5 :
						r1 = 4;
						break;
					case 1 :
						r1 = 2;
						break;
					case 0 :
						r1 = 1;
						break;
					default :
						r1 = 100;
						break;
				}
				// Building[20] makes decorations denser by lowering r1 by one, never below 1: for
				// example, climate 6 gives 8, which becomes 7.
				if ((bool)TC.Building[20] && r1 > 1) r1--;

				// Scans every index of TC.Building. Indices without a case below still compute a
				// slot, but they draw nothing and do not advance i1.
				for (int b=0;b<TC.Building.Count;b++)
				{

						// Example with TCNR 0, s 0, i1 0: i2 = 18. In the large layout (w - 16 =
						// 112) that gives column 0, row 3, X = 0 + 112 / 2 = 56 and Y = 24 + 3 *
						// 112 / 3 = 136.
						i2 = (i1 + main.TCNR * 4 + 18 + TC.s) % 43;

						
						// Odd rows are shifted right by half a step, and each row is only a third
						// of a step lower, so the rows overlap.
						r.X = r2.X = (i2 % 6) * (w - 16) + (((i2 / 6) % 2 ) * (w-16) / 2);
						r.Y = oy + (i2 / 6) * (w-16) / 3;
						// The decoration rectangle r2 is h by h and sits 72 pixels below the
						// building slot.
						r2.Y = oy + (i2 / 6) * (w-16) / 3 + 72;

						// Each case with a built building draws its bitmap. An unbuilt one draws a
						// decoration from imageList2 indices 6 to 37 (6 + i2 % 32), subject to r1.
						// The cases that advance i1 make the next item move to a new slot.
						switch (b)
						{
							case 40 : // House
								i1++;
								// Source region 144 by 144, scaled down into the w by w tile.
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[1],r,0,0,144,144,GraphicsUnit.Pixel);
								else 
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 41 : // Appartment
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[46],r,0,0,144,144,GraphicsUnit.Pixel);
								else 
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							// These indices are drawn as the centred structures above, so the grid
							// skips them and does not advance i1.
							case 2 :
							case 3 :
							case 4 :
								break;
							case 47 : // TownCenter
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[0],r,0,0,144,144,GraphicsUnit.Pixel);
								else
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 29 : // Market 
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[3],r,0,0,144,144,GraphicsUnit.Pixel);
								else 
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 19 : // Marketplace
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[4],r,0,0,144,144,GraphicsUnit.Pixel);
								else
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 15 : // Factory
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[5],r,0,0,144,144,GraphicsUnit.Pixel);
								else
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 6 : // Mine
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[6],r,0,0,144,144,GraphicsUnit.Pixel);
								else 
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 26 : // Refinery
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[22],r,0,0,144,144,GraphicsUnit.Pixel);
								else 
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 16 : // FTLInstitute
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[14],r,0,0,144,144,GraphicsUnit.Pixel);
								else 
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 60 : // FTLMonument
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[8],r,0,0,144,144,GraphicsUnit.Pixel);
								else 
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 32 : // ScienceCenter
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[9],r,0,0,144,144,GraphicsUnit.Pixel);
								else 
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 38 : // Museum
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[7],r,0,0,144,144,GraphicsUnit.Pixel);
								else 
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 13 : // Deposit
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[12],r,0,0,144,144,GraphicsUnit.Pixel);
								else
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 9 : // Environment
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[45],r,0,0,144,144,GraphicsUnit.Pixel);
								else
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 25 : // Temple
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[23],r,0,0,144,144,GraphicsUnit.Pixel);
								else
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 46 : // PleasureDome
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[15],r,0,0,144,144,GraphicsUnit.Pixel);
								else
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 21 : // Amphitheatre
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[24],r,0,0,144,144,GraphicsUnit.Pixel);
								else
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 22 : // Dockyard
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[26],r,0,0,144,144,GraphicsUnit.Pixel);
								else
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 34 : // Barracs
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[19],r,0,0,144,144,GraphicsUnit.Pixel);
								else
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 63 : // MilitaryBase
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[39],r,0,0,144,144,GraphicsUnit.Pixel);
								else
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 8 : // Massdriver
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[20],r,0,0,144,144,GraphicsUnit.Pixel);
								else
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 5 : // CannonT1
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[21],r,0,0,144,144,GraphicsUnit.Pixel);
								else
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 59 : // WarDepartment
								// Unlike the neighbouring cases, i1 is not advanced here, so the
								// next placed item reuses this slot.
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[47],r,0,0,144,144,GraphicsUnit.Pixel);
								else
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 23 : // SpaceFlightCenter
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[25],r,0,0,144,144,GraphicsUnit.Pixel);
								else 
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 31 : // CellCenter
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[28],r,0,0,144,144,GraphicsUnit.Pixel);
								else 
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 14 : // Police
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[29],r,0,0,144,144,GraphicsUnit.Pixel);
								else 
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 35 : // Security
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[30],r,0,0,144,144,GraphicsUnit.Pixel);
								else
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 18 : // Court
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[31],r,0,0,144,144,GraphicsUnit.Pixel);
								else
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 24 : // OrbitalBase
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[27],r,0,0,144,144,GraphicsUnit.Pixel);
								else
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 42 : // StargateT1
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[32],r,0,0,144,144,GraphicsUnit.Pixel);
								else 
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 7 : // Manufactory
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[34],r,0,0,144,144,GraphicsUnit.Pixel);
								else
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 11 : // Nanotech
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[35],r,0,0,144,144,GraphicsUnit.Pixel);
								else
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 12 : // Deflector
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[33],r,0,0,144,144,GraphicsUnit.Pixel);
								else
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 28 : // Cannon
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[37],r,0,0,144,144,GraphicsUnit.Pixel);
								else
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 17 : // Raketentower
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[38],r,0,0,144,144,GraphicsUnit.Pixel);
								else
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 27 : // Emitter
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[48],r,0,0,144,144,GraphicsUnit.Pixel);
								else 
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 10 : // Repairtower
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[41],r,0,0,144,144,GraphicsUnit.Pixel);
								else
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 33 : // FormatC
							case 48 : // Replicator
								// Both indices use the same bitmap, but only 33 advances i1 and
								// only 33 can draw a decoration when unbuilt.
								if (b==33)
									i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[42],r,0,0,144,144,GraphicsUnit.Pixel);
								else 
									if ((b==33)&&((i2 % r1) == 0)) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 49 : // PlutoniumPlant
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[43],r,0,0,144,144,GraphicsUnit.Pixel);
								else 
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
							case 30 : // DroneCreator
								i1++;
								if ((bool)TC.Building[b]) e.Graphics.DrawImage(imageList1.Images[44],r,0,0,144,144,GraphicsUnit.Pixel);
								else
									if ((i2 % r1) == 0) e.Graphics.DrawImage(imageList2.Images[6+(i2 % 32)],r2,0,0,48,48,GraphicsUnit.Pixel);
								break;
						};
				}; // for all buildings

				// Wilde
				if ((bool)TC.bNatives)
				{
					// Natives take the next slot after the buildings, using the same formula.
					i2 = (i1 + main.TCNR * 4 + 18 + TC.s) % 43;
					r.X = (i2 % 6) * (w - 16) + (((i2 / 6) % 2 ) * (w-16) / 2);
					r.Y = oy + (i2 / 6) * (w-16) / 3;
					i1++;
					e.Graphics.DrawImage(imageList1.Images[16],r,0,0,144,144,GraphicsUnit.Pixel);				
				};

				// The icon count depends on this sum, but icons are drawn only when the planet's
				// Pop is above zero.
				int colonists = TC.Worker + TC.Farmer + TC.Researcher;

				// colonists
				if (MP.Pop > 0)
				{
					// Under 10 colonists, one icon per three plus one, so 7 gives 3. From 10
					// upward the other icon is used, one per ten plus one, so 25 gives 3. At 9
					// there are 4 icons; at 10 there are 2.
					if (colonists < 10)
					{
						for (int i=0;i<(colonists/3 +1);i++)
						{
							i2 = (i1 + main.TCNR * 4 + 18 + TC.s) % 43;
							r.X = (i2 % 6) * (w - 16) + (((i2 / 6) % 2 ) * (w-16) / 2);
							r.Y = oy + (i2 / 6) * (w-16) / 3;
							i1++;
							e.Graphics.DrawImage(imageList1.Images[13],r,0,0,144,144,GraphicsUnit.Pixel);
						}
					}
					else
					{
						for (int i=0;i<(colonists/10 +1);i++)
						{
							i2 = (i1 + main.TCNR * 4 + 18 + TC.s) % 43;
							r.X = (i2 % 6) * (w - 16) + (((i2 / 6) % 2 ) * (w-16) / 2);
							r.Y = oy + (i2 / 6) * (w-16) / 3;
							i1++;
							e.Graphics.DrawImage(imageList1.Images[2],r,0,0,144,144,GraphicsUnit.Pixel);
						};
					};
				};

				// Cleared only when the whole paint succeeds; after an exception the flag keeps
				// its value.
				main.bUpatePlanetView = false;
			}
			catch 
			{
				// Any exception inside the try, such as an index out of range or a failed cast,
				// ends the drawing at that point and is reported through main.Report.
				main.Report("paintbug");
			};
		}

		private void Surface1_Load(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Any click returns to the owning ClientGUI1. Like Paint, this needs Owner.Owner to be a
		/// ClientGUI1.
		/// </summary>
		private void Surface1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ClientGUI1 main = (ClientGUI1)Owner.Owner;
			main.ShowSurface();
		
		}
		#endregion Private Methods
	}
}
