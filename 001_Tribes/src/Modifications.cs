/*
 * Provides a borderless, semi-transparent weapon-modification dialog whose controls feed a weapon
 * prototype held by a ClientGUI1 two owners up, reached through Owner.Owner. Nearly every handler
 * casts Owner.Owner to ClientGUI1, so that owner chain must be in place before any event fires;
 * otherwise the cast or member access throws. Checkbox and combo changes end in ShowCosts, list
 * selection also resets the prototype arc, and the Add, Remove and Done buttons drive AddWeapon,
 * AddWeapon2Ship and the ProtoTyp.Weapon list. A single shared ToolTip is reconfigured on each
 * MouseEnter, with text chosen by the selected weapon type's beam/cannon or missile/torpedo flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Tribes
{
	/// <summary>
	/// Form whose only direct child is pan_Modifications, a docked panel holding all the design
	/// controls; the panel is created hidden.
	/// </summary>
	public class Modifications : Form
	{
		/// <summary>
		/// One ToolTip instance serves every checkbox; MouseEnter handlers replace its text and
		/// activate it, and MouseLeave handlers deactivate it.
		/// </summary>
		public ToolTip tip = new ToolTip();

		/// <summary>
		/// Holds the two image lists so Dispose releases them with the form.
		/// </summary>
		private IContainer components;

		public Panel pan_Modifications;

		public CheckBox chk_Mod8;

		public ComboBox cb_XX;

		public CheckBox checkBox4;

		public CheckBox chk_Mod1;

		public ComboBox cb_Angle;

		public CheckBox chk_Mod6;

		public CheckBox chk_Mod7;

		public CheckBox chk_Mod2;

		public CheckBox chk_Mod3;

		public CheckBox chk_Mod5;

		public CheckBox chk_Mod4;

		public PictureBox pic_WeaponArc;

		private ImageList img_WeaponArc;

		private Button cmd_WeaponDesign2Del;

		private Button cmd_WeaponDesign2Add;

		private Button cmd_WeaponDesignCancel;

		private Button cmd_WeaponDesignOK;

		private ColumnHeader columnHeader70;

		private ColumnHeader columnHeader71;

		public Label lbl_WeaponSpace;

		public ListView lst_WeaponDesign;

		public PictureBox pic_WeaponTyp;

		public Label lbl_WeaponCosts;

		public TextBox txt_WeaponAmount;

		private ImageList img_WeaponTyps;

		public Button cmd_DesignWeaponAmountRight;

		public Button cmd_DesignWeaponAmountLeft;

		public Label lbl_Weapon;

		/// <summary>
		/// When true, the Done button shows clientGUI.col again in addition to clientGUI.sur.
		/// </summary>
		public bool bShowCol;

		protected override void Dispose(bool disposing)
		{
			// Only managed disposal releases the container; the base call runs in every case.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets up two preset list items, two image lists loaded from embedded resources, and the
		/// panel with its child controls and event wiring. Layout is suspended until every property
		/// is set so the panel lays out once.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(Modifications));
			ListViewItem listViewItem = new ListViewItem(new string[6] { "2", "Laser Canon", "1-4", "5", "10", "Basic Ship Weapon" }, 0);
			ListViewItem listViewItem2 = new ListViewItem(new string[6] { "Extra Fuel Tanks", "+50 Range", "yeah", "20", "20", "" }, 30, Color.Orange, Color.Transparent, null);
			img_WeaponTyps = new ImageList(components);
			img_WeaponArc = new ImageList(components);
			pan_Modifications = new Panel();
			lst_WeaponDesign = new ListView();
			columnHeader70 = new ColumnHeader();
			columnHeader71 = new ColumnHeader();
			lbl_Weapon = new Label();
			checkBox4 = new CheckBox();
			cmd_WeaponDesign2Del = new Button();
			pic_WeaponArc = new PictureBox();
			cmd_WeaponDesign2Add = new Button();
			chk_Mod8 = new CheckBox();
			cmd_WeaponDesignCancel = new Button();
			lbl_WeaponSpace = new Label();
			cmd_WeaponDesignOK = new Button();
			cb_XX = new ComboBox();
			pic_WeaponTyp = new PictureBox();
			lbl_WeaponCosts = new Label();
			cb_Angle = new ComboBox();
			txt_WeaponAmount = new TextBox();
			chk_Mod6 = new CheckBox();
			cmd_DesignWeaponAmountRight = new Button();
			cmd_DesignWeaponAmountLeft = new Button();
			chk_Mod7 = new CheckBox();
			chk_Mod3 = new CheckBox();
			chk_Mod5 = new CheckBox();
			chk_Mod4 = new CheckBox();
			chk_Mod2 = new CheckBox();
			chk_Mod1 = new CheckBox();
			pan_Modifications.SuspendLayout();
			((ISupportInitialize)pic_WeaponArc).BeginInit();
			((ISupportInitialize)pic_WeaponTyp).BeginInit();
			SuspendLayout();
			img_WeaponTyps.ImageStream = (ImageListStreamer)componentResourceManager.GetObject("img_WeaponTyps.ImageStream");
			img_WeaponTyps.TransparentColor = Color.Transparent;
			img_WeaponTyps.Images.SetKeyName(0, "WeaponTyp0.jpg");
			img_WeaponTyps.Images.SetKeyName(1, "WeaponTyp1.jpg");
			img_WeaponTyps.Images.SetKeyName(2, "WeaponTyp2.jpg");
			img_WeaponTyps.Images.SetKeyName(3, "MassDriver.jpg");
			img_WeaponTyps.Images.SetKeyName(4, "FighterBays.jpg");
			img_WeaponTyps.Images.SetKeyName(5, "AntiMissileRocket.jpg");
			img_WeaponTyps.Images.SetKeyName(6, "FusionBeam2.jpg");
			img_WeaponTyps.Images.SetKeyName(7, "NeutronBlaster.jpg");
			img_WeaponTyps.Images.SetKeyName(8, "IonPulseCannon.jpg");
			img_WeaponTyps.Images.SetKeyName(9, "GravitonBeam.jpg");
			img_WeaponTyps.Images.SetKeyName(10, "Phasor.jpg");
			img_WeaponTyps.Images.SetKeyName(11, "Disrupter.jpg");
			img_WeaponTyps.Images.SetKeyName(12, "Maulerdevice.jpg");
			img_WeaponTyps.Images.SetKeyName(13, "DeathRay.jpg");
			img_WeaponTyps.Images.SetKeyName(14, "ParticleBeam.jpg");
			img_WeaponTyps.Images.SetKeyName(15, "StellarConverter.jpg");
			img_WeaponTyps.Images.SetKeyName(16, "BlackHoleGenerator.jpg");
			img_WeaponTyps.Images.SetKeyName(17, "PlasmaCannon.jpg");
			img_WeaponTyps.Images.SetKeyName(18, "GaussCannon.jpg");
			img_WeaponTyps.Images.SetKeyName(19, "MerculiteMissile.jpg");
			img_WeaponTyps.Images.SetKeyName(20, "PulsonMissile.jpg");
			img_WeaponTyps.Images.SetKeyName(21, "ZeonMissile.jpg");
			img_WeaponTyps.Images.SetKeyName(22, "FusionBomb.jpg");
			img_WeaponTyps.Images.SetKeyName(23, "AntiMatterBomb.jpg");
			img_WeaponTyps.Images.SetKeyName(24, "NeutroniumBomb.jpg");
			img_WeaponTyps.Images.SetKeyName(25, "Bomber.jpg");
			img_WeaponTyps.Images.SetKeyName(26, "HeavyFighter.jpg");
			img_WeaponTyps.Images.SetKeyName(27, "AntiMatterTorpedo.jpg");
			img_WeaponTyps.Images.SetKeyName(28, "ProtonTorpedo.jpg");
			img_WeaponTyps.Images.SetKeyName(29, "PlasmaTorpedo.jpg");
			img_WeaponTyps.Images.SetKeyName(30, "TractorBeam.jpg");
			img_WeaponTyps.Images.SetKeyName(31, "GyroDestabilisator.jpg");
			img_WeaponTyps.Images.SetKeyName(32, "Pulsar.jpg");
			img_WeaponTyps.Images.SetKeyName(33, "LightningField.jpg");
			img_WeaponTyps.Images.SetKeyName(34, "SpatialCompressor.jpg");
			img_WeaponTyps.Images.SetKeyName(35, "XWing.jpg");
			img_WeaponTyps.Images.SetKeyName(36, "assaultshuttle.jpg");
			img_WeaponTyps.Images.SetKeyName(37, "Plasmaweb.jpg");
			img_WeaponTyps.Images.SetKeyName(38, "Stasisfield.jpg");
			img_WeaponTyps.Images.SetKeyName(39, "ExtendedFuelTanks.jpg");
			img_WeaponTyps.Images.SetKeyName(40, "BattleScanner.jpg");
			img_WeaponTyps.Images.SetKeyName(41, "ReinforcedHull.jpg");
			img_WeaponTyps.Images.SetKeyName(42, "HeavyArmor.jpg");
			img_WeaponTyps.Images.SetKeyName(43, "EcmJammer.jpg");
			img_WeaponTyps.Images.SetKeyName(44, "InertialStabilizer.jpg");
			img_WeaponTyps.Images.SetKeyName(45, "MultiWaveEcmJammer.jpg");
			img_WeaponTyps.Images.SetKeyName(46, "InertialNulifier.jpg");
			img_WeaponTyps.Images.SetKeyName(47, "HardShields.jpg");
			img_WeaponTyps.Images.SetKeyName(48, "ShieldCapacitors.jpg");
			img_WeaponTyps.Images.SetKeyName(49, "HighEnergyFocus.jpg");
			img_WeaponTyps.Images.SetKeyName(50, "MultiPhasedShields.jpg");
			img_WeaponTyps.Images.SetKeyName(51, "deathspores.jpg");
			img_WeaponTyps.Images.SetKeyName(52, "battlepods.jpg");
			img_WeaponTyps.Images.SetKeyName(53, "augmentedengines.jpg");
			img_WeaponTyps.Images.SetKeyName(54, "trooppods.jpg");
			img_WeaponTyps.Images.SetKeyName(55, "scoutlab.jpg");
			img_WeaponTyps.Images.SetKeyName(56, "BioTerminator.jpg");
			img_WeaponTyps.Images.SetKeyName(57, "automaticrepair.jpg");
			img_WeaponTyps.Images.SetKeyName(58, "LightningField.jpg");
			img_WeaponTyps.Images.SetKeyName(59, "Transporters.jpg");
			img_WeaponTyps.Images.SetKeyName(60, "FastMissileRacks.jpg");
			img_WeaponTyps.Images.SetKeyName(61, "SecurityStations.JPG");
			img_WeaponTyps.Images.SetKeyName(62, "RangeMasterUnit.JPG");
			img_WeaponTyps.Images.SetKeyName(63, "StructuralAnalyzer.jpg");
			img_WeaponTyps.Images.SetKeyName(64, "AchillesTargetingUnit.jpg");
			img_WeaponTyps.Images.SetKeyName(65, "TimeWarpFacilator.jpg");
			img_WeaponTyps.Images.SetKeyName(66, "EnergyAbsorber.jpg");
			img_WeaponTyps.Images.SetKeyName(67, "HyperXCapacitors.jpg");
			img_WeaponTyps.Images.SetKeyName(68, "StealthField.jpg");
			img_WeaponTyps.Images.SetKeyName(69, "CloakingDevice.jpg");
			img_WeaponTyps.Images.SetKeyName(70, "WideAreaJammer.jpg");
			img_WeaponTyps.Images.SetKeyName(71, "DisplacementDevice.jpg");
			img_WeaponTyps.Images.SetKeyName(72, "SubSpaceTeleporter.jpg");
			img_WeaponTyps.Images.SetKeyName(73, "PhasingCloak.jpg");
			img_WeaponTyps.Images.SetKeyName(74, "ReflectionShieldr.jpg");
			img_WeaponTyps.Images.SetKeyName(75, "DamperShield.jpg");
			img_WeaponTyps.Images.SetKeyName(76, "StarGenerator.jpg");
			img_WeaponTyps.Images.SetKeyName(77, "QuantumDetonator.jpg");
			img_WeaponTyps.Images.SetKeyName(78, "SpaceMiners.JPG");
			img_WeaponTyps.Images.SetKeyName(79, "WarpDissipater.jpg");
			img_WeaponArc.ImageStream = (ImageListStreamer)componentResourceManager.GetObject("img_WeaponArc.ImageStream");
			img_WeaponArc.TransparentColor = Color.Black;
			img_WeaponArc.Images.SetKeyName(0, "WeaponAngle0.jpg");
			img_WeaponArc.Images.SetKeyName(1, "WeaponAngle1.JPG");
			img_WeaponArc.Images.SetKeyName(2, "WeaponAngle3.JPG");
			img_WeaponArc.Images.SetKeyName(3, "WeaponAngle2.JPG");
			img_WeaponArc.Images.SetKeyName(4, "WeaponAngle4.JPG");
			pan_Modifications.BackColor = Color.Black;
			pan_Modifications.BackgroundImage = Properties.Resources.design24b;
			pan_Modifications.BackgroundImageLayout = ImageLayout.None;
			pan_Modifications.Controls.Add(lst_WeaponDesign);
			pan_Modifications.Controls.Add(lbl_Weapon);
			pan_Modifications.Controls.Add(checkBox4);
			pan_Modifications.Controls.Add(cmd_WeaponDesign2Del);
			pan_Modifications.Controls.Add(pic_WeaponArc);
			pan_Modifications.Controls.Add(cmd_WeaponDesign2Add);
			pan_Modifications.Controls.Add(chk_Mod8);
			pan_Modifications.Controls.Add(cmd_WeaponDesignCancel);
			pan_Modifications.Controls.Add(lbl_WeaponSpace);
			pan_Modifications.Controls.Add(cmd_WeaponDesignOK);
			pan_Modifications.Controls.Add(cb_XX);
			pan_Modifications.Controls.Add(pic_WeaponTyp);
			pan_Modifications.Controls.Add(lbl_WeaponCosts);
			pan_Modifications.Controls.Add(cb_Angle);
			pan_Modifications.Controls.Add(txt_WeaponAmount);
			pan_Modifications.Controls.Add(chk_Mod6);
			pan_Modifications.Controls.Add(cmd_DesignWeaponAmountRight);
			pan_Modifications.Controls.Add(cmd_DesignWeaponAmountLeft);
			pan_Modifications.Controls.Add(chk_Mod7);
			pan_Modifications.Controls.Add(chk_Mod3);
			pan_Modifications.Controls.Add(chk_Mod5);
			pan_Modifications.Controls.Add(chk_Mod4);
			pan_Modifications.Controls.Add(chk_Mod2);
			pan_Modifications.Controls.Add(chk_Mod1);
			pan_Modifications.Dock = DockStyle.Fill;
			pan_Modifications.Location = new Point(0, 0);
			pan_Modifications.Name = "pan_Modifications";
			pan_Modifications.Size = new Size(638, 320);
			pan_Modifications.TabIndex = 85;
			pan_Modifications.Visible = false;
			pan_Modifications.Paint += pan_Modifications_Paint;
			lst_WeaponDesign.Alignment = ListViewAlignment.Default;
			lst_WeaponDesign.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			lst_WeaponDesign.BackColor = Color.Black;
			lst_WeaponDesign.BackgroundImage = (Image)componentResourceManager.GetObject("lst_WeaponDesign.BackgroundImage");
			lst_WeaponDesign.BackgroundImageTiled = true;
			lst_WeaponDesign.BorderStyle = BorderStyle.None;
			lst_WeaponDesign.Columns.AddRange(new ColumnHeader[2] { columnHeader70, columnHeader71 });
			lst_WeaponDesign.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			lst_WeaponDesign.ForeColor = Color.Orange;
			lst_WeaponDesign.HeaderStyle = ColumnHeaderStyle.None;
			lst_WeaponDesign.HideSelection = false;
			lst_WeaponDesign.Items.AddRange(new ListViewItem[2] { listViewItem, listViewItem2 });
			lst_WeaponDesign.LargeImageList = img_WeaponTyps;
			lst_WeaponDesign.Location = new Point(17, 125);
			lst_WeaponDesign.MultiSelect = false;
			lst_WeaponDesign.Name = "lst_WeaponDesign";
			lst_WeaponDesign.ShowGroups = false;
			lst_WeaponDesign.ShowItemToolTips = true;
			lst_WeaponDesign.Size = new Size(607, 143);
			lst_WeaponDesign.TabIndex = 0;
			lst_WeaponDesign.TileSize = new Size(146, 50);
			lst_WeaponDesign.UseCompatibleStateImageBehavior = false;
			lst_WeaponDesign.View = View.Tile;
			lst_WeaponDesign.SelectedIndexChanged += lst_WeaponDesign_SelectedIndexChanged;
			columnHeader70.DisplayIndex = 1;
			columnHeader70.Width = 150;
			columnHeader71.DisplayIndex = 0;
			columnHeader71.Width = 150;
			lbl_Weapon.AutoSize = true;
			lbl_Weapon.BackColor = Color.Black;
			lbl_Weapon.Font = new Font("Alien Encounters", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			lbl_Weapon.ForeColor = Color.Orange;
			lbl_Weapon.Location = new Point(22, 25);
			lbl_Weapon.Name = "lbl_Weapon";
			lbl_Weapon.Size = new Size(132, 12);
			lbl_Weapon.TabIndex = 99;
			lbl_Weapon.Text = "ProtoWeapon";
			checkBox4.BackColor = Color.Transparent;
			checkBox4.Font = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			checkBox4.ForeColor = Color.Orange;
			checkBox4.Location = new Point(340, 63);
			checkBox4.Name = "checkBox4";
			checkBox4.Size = new Size(85, 44);
			checkBox4.TabIndex = 80;
			checkBox4.Text = "Emissions Guidance System";
			checkBox4.UseVisualStyleBackColor = false;
			checkBox4.Visible = false;
			checkBox4.MouseLeave += checkBox4_MouseLeave;
			checkBox4.MouseEnter += checkBox4_MouseEnter;
			checkBox4.CheckedChanged += checkBox4_CheckedChanged;
			cmd_WeaponDesign2Del.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			cmd_WeaponDesign2Del.BackColor = Color.Transparent;
			cmd_WeaponDesign2Del.BackgroundImage = (Image)componentResourceManager.GetObject("cmd_WeaponDesign2Del.BackgroundImage");
			cmd_WeaponDesign2Del.BackgroundImageLayout = ImageLayout.Stretch;
			cmd_WeaponDesign2Del.FlatAppearance.BorderSize = 0;
			cmd_WeaponDesign2Del.FlatStyle = FlatStyle.Flat;
			cmd_WeaponDesign2Del.Font = new Font("Alien Encounters", 8.249999f, FontStyle.Bold, GraphicsUnit.Point, 0);
			cmd_WeaponDesign2Del.ForeColor = Color.Black;
			cmd_WeaponDesign2Del.Location = new Point(460, 278);
			cmd_WeaponDesign2Del.Name = "cmd_WeaponDesign2Del";
			cmd_WeaponDesign2Del.Size = new Size(72, 30);
			cmd_WeaponDesign2Del.TabIndex = 70;
			cmd_WeaponDesign2Del.Text = "Remove";
			cmd_WeaponDesign2Del.UseVisualStyleBackColor = true;
			cmd_WeaponDesign2Del.MouseLeave += cmd_WeaponDesign2Del_MouseLeave;
			cmd_WeaponDesign2Del.Click += cmd_WeaponDesign2Del_Click;
			cmd_WeaponDesign2Del.MouseEnter += cmd_WeaponDesign2Add_MouseEnter;
			pic_WeaponArc.BackColor = Color.Black;
			pic_WeaponArc.BackgroundImage = (Image)componentResourceManager.GetObject("pic_WeaponArc.BackgroundImage");
			pic_WeaponArc.BackgroundImageLayout = ImageLayout.Stretch;
			pic_WeaponArc.Location = new Point(444, 60);
			pic_WeaponArc.Name = "pic_WeaponArc";
			pic_WeaponArc.Size = new Size(60, 56);
			pic_WeaponArc.SizeMode = PictureBoxSizeMode.CenterImage;
			pic_WeaponArc.TabIndex = 81;
			pic_WeaponArc.TabStop = false;
			cmd_WeaponDesign2Add.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			cmd_WeaponDesign2Add.BackColor = Color.Transparent;
			cmd_WeaponDesign2Add.BackgroundImage = (Image)componentResourceManager.GetObject("cmd_WeaponDesign2Add.BackgroundImage");
			cmd_WeaponDesign2Add.BackgroundImageLayout = ImageLayout.Stretch;
			cmd_WeaponDesign2Add.FlatAppearance.BorderSize = 0;
			cmd_WeaponDesign2Add.FlatStyle = FlatStyle.Flat;
			cmd_WeaponDesign2Add.Font = new Font("Alien Encounters", 8.249999f, FontStyle.Bold, GraphicsUnit.Point, 0);
			cmd_WeaponDesign2Add.ForeColor = Color.Black;
			cmd_WeaponDesign2Add.Location = new Point(372, 278);
			cmd_WeaponDesign2Add.Name = "cmd_WeaponDesign2Add";
			cmd_WeaponDesign2Add.Size = new Size(72, 30);
			cmd_WeaponDesign2Add.TabIndex = 69;
			cmd_WeaponDesign2Add.Text = "Add";
			cmd_WeaponDesign2Add.UseVisualStyleBackColor = true;
			cmd_WeaponDesign2Add.MouseLeave += cmd_WeaponDesign2Add_MouseLeave;
			cmd_WeaponDesign2Add.Click += cmd_WeaponDesign2Add_Click;
			cmd_WeaponDesign2Add.MouseEnter += cmd_WeaponDesign2Add_MouseEnter;
			chk_Mod8.AutoSize = true;
			chk_Mod8.BackColor = Color.Transparent;
			chk_Mod8.Font = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			chk_Mod8.ForeColor = Color.Orange;
			chk_Mod8.Location = new Point(340, 63);
			chk_Mod8.Name = "chk_Mod8";
			chk_Mod8.Size = new Size(58, 16);
			chk_Mod8.TabIndex = 79;
			chk_Mod8.Text = "Envelop";
			chk_Mod8.UseVisualStyleBackColor = false;
			chk_Mod8.Visible = false;
			chk_Mod8.MouseLeave += chk_Mod8_MouseLeave;
			chk_Mod8.MouseEnter += chk_Mod8_MouseEnter;
			chk_Mod8.CheckedChanged += chk_Mod8_CheckedChanged;
			cmd_WeaponDesignCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			cmd_WeaponDesignCancel.BackColor = Color.Transparent;
			cmd_WeaponDesignCancel.BackgroundImage = (Image)componentResourceManager.GetObject("cmd_WeaponDesignCancel.BackgroundImage");
			cmd_WeaponDesignCancel.BackgroundImageLayout = ImageLayout.Stretch;
			cmd_WeaponDesignCancel.FlatAppearance.BorderSize = 0;
			cmd_WeaponDesignCancel.FlatStyle = FlatStyle.Flat;
			cmd_WeaponDesignCancel.Font = new Font("Alien Encounters", 8.249999f, FontStyle.Bold, GraphicsUnit.Point, 0);
			cmd_WeaponDesignCancel.ForeColor = Color.Black;
			cmd_WeaponDesignCancel.Location = new Point(545, 278);
			cmd_WeaponDesignCancel.Name = "cmd_WeaponDesignCancel";
			cmd_WeaponDesignCancel.Size = new Size(72, 30);
			cmd_WeaponDesignCancel.TabIndex = 67;
			cmd_WeaponDesignCancel.Text = "Done";
			cmd_WeaponDesignCancel.UseVisualStyleBackColor = true;
			cmd_WeaponDesignCancel.MouseLeave += cmd_WeaponDesign2Del_MouseLeave;
			cmd_WeaponDesignCancel.Click += cmd_WeaponDesignCancel_Click;
			cmd_WeaponDesignCancel.MouseEnter += cmd_WeaponDesign2Add_MouseEnter;
			lbl_WeaponSpace.AutoSize = true;
			lbl_WeaponSpace.BackColor = Color.Black;
			lbl_WeaponSpace.Font = new Font("Alien Encounters", 9.749999f, FontStyle.Regular, GraphicsUnit.Point, 0);
			lbl_WeaponSpace.ForeColor = Color.Orange;
			lbl_WeaponSpace.Location = new Point(254, 288);
			lbl_WeaponSpace.Name = "lbl_WeaponSpace";
			lbl_WeaponSpace.Size = new Size(63, 10);
			lbl_WeaponSpace.TabIndex = 68;
			lbl_WeaponSpace.Text = "Space: 0";
			cmd_WeaponDesignOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			cmd_WeaponDesignOK.BackColor = Color.Transparent;
			cmd_WeaponDesignOK.FlatStyle = FlatStyle.Flat;
			cmd_WeaponDesignOK.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			cmd_WeaponDesignOK.ForeColor = Color.Orange;
			cmd_WeaponDesignOK.Location = new Point(566, 241);
			cmd_WeaponDesignOK.Name = "cmd_WeaponDesignOK";
			cmd_WeaponDesignOK.Size = new Size(51, 22);
			cmd_WeaponDesignOK.TabIndex = 66;
			cmd_WeaponDesignOK.Text = "OK";
			cmd_WeaponDesignOK.UseVisualStyleBackColor = true;
			cmd_WeaponDesignOK.Visible = false;
			cmd_WeaponDesignOK.Click += cmd_WeaponDesignOK_Click;
			cb_XX.BackColor = Color.Black;
			cb_XX.DropDownStyle = ComboBoxStyle.DropDownList;
			cb_XX.Font = new Font("Alien Encounters", 8.249999f, FontStyle.Regular, GraphicsUnit.Point, 0);
			cb_XX.ForeColor = Color.Orange;
			cb_XX.FormattingEnabled = true;
			cb_XX.Items.AddRange(new object[5] { "2X", "5X", "10X", "15X", "20X" });
			cb_XX.Location = new Point(515, 90);
			cb_XX.Name = "cb_XX";
			cb_XX.Size = new Size(102, 17);
			cb_XX.TabIndex = 73;
			cb_XX.SelectedIndexChanged += cb_XX_SelectedIndexChanged;
			pic_WeaponTyp.BackColor = Color.Black;
			pic_WeaponTyp.BackgroundImage = (Image)componentResourceManager.GetObject("pic_WeaponTyp.BackgroundImage");
			pic_WeaponTyp.BackgroundImageLayout = ImageLayout.Center;
			pic_WeaponTyp.Location = new Point(42, 62);
			pic_WeaponTyp.Name = "pic_WeaponTyp";
			pic_WeaponTyp.Size = new Size(48, 48);
			pic_WeaponTyp.TabIndex = 54;
			pic_WeaponTyp.TabStop = false;
			lbl_WeaponCosts.AutoSize = true;
			lbl_WeaponCosts.BackColor = Color.Black;
			lbl_WeaponCosts.Font = new Font("Alien Encounters", 9.749999f, FontStyle.Regular, GraphicsUnit.Point, 0);
			lbl_WeaponCosts.ForeColor = Color.Orange;
			lbl_WeaponCosts.Location = new Point(164, 288);
			lbl_WeaponCosts.Name = "lbl_WeaponCosts";
			lbl_WeaponCosts.Size = new Size(54, 10);
			lbl_WeaponCosts.TabIndex = 1;
			lbl_WeaponCosts.Text = "Cost: 0";
			cb_Angle.BackColor = Color.Black;
			cb_Angle.DropDownStyle = ComboBoxStyle.DropDownList;
			cb_Angle.Font = new Font("Alien Encounters", 8.249999f, FontStyle.Regular, GraphicsUnit.Point, 0);
			cb_Angle.ForeColor = Color.Orange;
			cb_Angle.FormattingEnabled = true;
			cb_Angle.Location = new Point(515, 65);
			cb_Angle.Name = "cb_Angle";
			cb_Angle.Size = new Size(102, 17);
			cb_Angle.TabIndex = 71;
			cb_Angle.SelectedIndexChanged += cb_Angle_SelectedIndexChanged;
			txt_WeaponAmount.BackColor = Color.Black;
			txt_WeaponAmount.BorderStyle = BorderStyle.None;
			txt_WeaponAmount.CausesValidation = false;
			txt_WeaponAmount.Font = new Font("Alien Encounters", 9.749999f, FontStyle.Bold, GraphicsUnit.Point, 0);
			txt_WeaponAmount.ForeColor = Color.Orange;
			txt_WeaponAmount.Location = new Point(67, 289);
			txt_WeaponAmount.MaxLength = 32;
			txt_WeaponAmount.Name = "txt_WeaponAmount";
			txt_WeaponAmount.Size = new Size(22, 15);
			txt_WeaponAmount.TabIndex = 52;
			txt_WeaponAmount.Text = "00";
			txt_WeaponAmount.TextAlign = HorizontalAlignment.Center;
			chk_Mod6.BackColor = Color.Transparent;
			chk_Mod6.Font = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			chk_Mod6.ForeColor = Color.Orange;
			chk_Mod6.Location = new Point(340, 82);
			chk_Mod6.Name = "chk_Mod6";
			chk_Mod6.Size = new Size(85, 31);
			chk_Mod6.TabIndex = 77;
			chk_Mod6.Text = "No Range Dissipation";
			chk_Mod6.UseVisualStyleBackColor = false;
			chk_Mod6.Visible = false;
			chk_Mod6.MouseLeave += chk_Mod5_MouseLeave;
			chk_Mod6.MouseEnter += chk_Mod6_MouseEnter;
			chk_Mod6.CheckedChanged += chk_Mod6_CheckedChanged;
			cmd_DesignWeaponAmountRight.BackColor = Color.Transparent;
			cmd_DesignWeaponAmountRight.BackgroundImage = (Image)componentResourceManager.GetObject("cmd_DesignWeaponAmountRight.BackgroundImage");
			cmd_DesignWeaponAmountRight.BackgroundImageLayout = ImageLayout.Stretch;
			cmd_DesignWeaponAmountRight.FlatAppearance.BorderSize = 0;
			cmd_DesignWeaponAmountRight.FlatStyle = FlatStyle.Flat;
			cmd_DesignWeaponAmountRight.Font = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			cmd_DesignWeaponAmountRight.ForeColor = Color.Black;
			cmd_DesignWeaponAmountRight.Location = new Point(95, 285);
			cmd_DesignWeaponAmountRight.Name = "cmd_DesignWeaponAmountRight";
			cmd_DesignWeaponAmountRight.Size = new Size(40, 19);
			cmd_DesignWeaponAmountRight.TabIndex = 9;
			cmd_DesignWeaponAmountRight.Text = ">";
			cmd_DesignWeaponAmountRight.TextAlign = ContentAlignment.TopCenter;
			cmd_DesignWeaponAmountRight.UseVisualStyleBackColor = false;
			cmd_DesignWeaponAmountRight.Click += cmd_DesignWeaponAmountRight_Click;
			cmd_DesignWeaponAmountLeft.BackColor = Color.Transparent;
			cmd_DesignWeaponAmountLeft.BackgroundImage = (Image)componentResourceManager.GetObject("cmd_DesignWeaponAmountLeft.BackgroundImage");
			cmd_DesignWeaponAmountLeft.BackgroundImageLayout = ImageLayout.Stretch;
			cmd_DesignWeaponAmountLeft.FlatAppearance.BorderSize = 0;
			cmd_DesignWeaponAmountLeft.FlatStyle = FlatStyle.Flat;
			cmd_DesignWeaponAmountLeft.Font = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			cmd_DesignWeaponAmountLeft.ForeColor = Color.Black;
			cmd_DesignWeaponAmountLeft.Location = new Point(21, 285);
			cmd_DesignWeaponAmountLeft.Name = "cmd_DesignWeaponAmountLeft";
			cmd_DesignWeaponAmountLeft.Size = new Size(40, 19);
			cmd_DesignWeaponAmountLeft.TabIndex = 6;
			cmd_DesignWeaponAmountLeft.Text = "<";
			cmd_DesignWeaponAmountLeft.TextAlign = ContentAlignment.TopCenter;
			cmd_DesignWeaponAmountLeft.UseVisualStyleBackColor = false;
			cmd_DesignWeaponAmountLeft.Click += cmd_DesignWeaponAmountLeft_Click;
			chk_Mod7.AutoSize = true;
			chk_Mod7.BackColor = Color.Transparent;
			chk_Mod7.Font = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			chk_Mod7.ForeColor = Color.Orange;
			chk_Mod7.Location = new Point(272, 90);
			chk_Mod7.Name = "chk_Mod7";
			chk_Mod7.Size = new Size(62, 16);
			chk_Mod7.TabIndex = 78;
			chk_Mod7.Text = "Auto Fire";
			chk_Mod7.UseVisualStyleBackColor = false;
			chk_Mod7.Visible = false;
			chk_Mod7.MouseLeave += chk_Mod7_MouseLeave;
			chk_Mod7.MouseEnter += chk_Mod7_MouseEnter;
			chk_Mod7.CheckedChanged += chk_Mod7_CheckedChanged;
			chk_Mod3.AutoSize = true;
			chk_Mod3.BackColor = Color.Transparent;
			chk_Mod3.Font = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			chk_Mod3.ForeColor = Color.Orange;
			chk_Mod3.Location = new Point(192, 89);
			chk_Mod3.Name = "chk_Mod3";
			chk_Mod3.Size = new Size(71, 16);
			chk_Mod3.TabIndex = 74;
			chk_Mod3.Text = "Continuous";
			chk_Mod3.UseVisualStyleBackColor = false;
			chk_Mod3.Visible = false;
			chk_Mod3.MouseLeave += chk_Mod4_MouseLeave;
			chk_Mod3.MouseEnter += chk_Mod3_MouseEnter;
			chk_Mod3.CheckedChanged += chk_Mod3_CheckedChanged;
			chk_Mod5.BackColor = Color.Transparent;
			chk_Mod5.Font = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			chk_Mod5.ForeColor = Color.Orange;
			chk_Mod5.Location = new Point(272, 58);
			chk_Mod5.Name = "chk_Mod5";
			chk_Mod5.Size = new Size(72, 30);
			chk_Mod5.TabIndex = 76;
			chk_Mod5.Text = "Shield Piercing";
			chk_Mod5.UseVisualStyleBackColor = false;
			chk_Mod5.Visible = false;
			chk_Mod5.MouseLeave += chk_Mod5_MouseLeave;
			chk_Mod5.MouseEnter += chk_Mod5_MouseEnter;
			chk_Mod5.CheckedChanged += chk_Mod5_CheckedChanged;
			chk_Mod4.BackColor = Color.Transparent;
			chk_Mod4.Font = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			chk_Mod4.ForeColor = Color.Orange;
			chk_Mod4.Location = new Point(192, 57);
			chk_Mod4.Name = "chk_Mod4";
			chk_Mod4.Size = new Size(76, 35);
			chk_Mod4.TabIndex = 75;
			chk_Mod4.Text = "Armor Piercing";
			chk_Mod4.UseVisualStyleBackColor = false;
			chk_Mod4.Visible = false;
			chk_Mod4.MouseLeave += chk_Mod4_MouseLeave;
			chk_Mod4.MouseEnter += chk_Mod4_MouseEnter;
			chk_Mod4.CheckedChanged += chk_Mod4_CheckedChanged;
			chk_Mod2.BackColor = Color.Transparent;
			chk_Mod2.Font = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			chk_Mod2.ForeColor = Color.Orange;
			chk_Mod2.Location = new Point(124, 82);
			chk_Mod2.Name = "chk_Mod2";
			chk_Mod2.Size = new Size(72, 35);
			chk_Mod2.TabIndex = 70;
			chk_Mod2.Text = "Heavy Mounted";
			chk_Mod2.UseVisualStyleBackColor = false;
			chk_Mod2.MouseLeave += chk_Mod2_MouseLeave;
			chk_Mod2.MouseEnter += chk_Mod2_MouseEnter;
			chk_Mod2.CheckedChanged += chk_Mod2_CheckedChanged;
			chk_Mod1.BackColor = Color.Transparent;
			chk_Mod1.Font = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			chk_Mod1.ForeColor = Color.Orange;
			chk_Mod1.Location = new Point(125, 55);
			chk_Mod1.Name = "chk_Mod1";
			chk_Mod1.Size = new Size(69, 33);
			chk_Mod1.TabIndex = 69;
			chk_Mod1.Text = "Point Defense";
			chk_Mod1.UseVisualStyleBackColor = false;
			chk_Mod1.MouseLeave += chk_Mod1_MouseLeave;
			chk_Mod1.MouseEnter += chk_Mod1_MouseEnter;
			chk_Mod1.CheckedChanged += chk_Mod1_CheckedChanged;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(638, 320);
			base.ControlBox = false;
			base.Controls.Add(pan_Modifications);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Name = "Modifications";
			base.Opacity = 0.9;
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.Manual;
			base.Load += Modifications_Load;
			pan_Modifications.ResumeLayout(false);
			pan_Modifications.PerformLayout();
			((ISupportInitialize)pic_WeaponArc).EndInit();
			((ISupportInitialize)pic_WeaponTyp).EndInit();
			ResumeLayout(false);
		}

		/// <summary>
		/// Building the controls does not set Owner; handlers depend on Owner.Owner being assigned
		/// later.
		/// </summary>
		public Modifications()
		{
			InitializeComponent();
		}

		private void chk_Mod1_CheckedChanged(object sender, EventArgs e)
		{
			// The form's owner's owner is assumed to be the ClientGUI1 instance that holds the
			// weapon table and prototype.
			ClientGUI1 clientGUI = (ClientGUI1)Owner.Owner;
			if (chk_Mod1.Checked)
			{
				// The weapon table entry for the current WeaponTypNr decides whether the
				// exclusivity rule applies.
				ClientGUI1.WeaponTyp weaponTyp = (ClientGUI1.WeaponTyp)clientGUI.WT[clientGUI.WeaponTypNr];
				// For beams and cannons, checking this box clears chk_Mod2. That fires
				// chk_Mod2_CheckedChanged, which skips its own branch because it is now unchecked
				// but still calls ShowCosts, so costs are computed twice. Missiles and torpedoes
				// may have both boxes checked.
				if (weaponTyp.bBeam || weaponTyp.bCannon)
				{
					chk_Mod2.Checked = false;
				}
			}
			// Runs whether the box was checked or cleared, so unchecking also refreshes costs.
			clientGUI.ShowCosts();
		}

		private void chk_Mod2_CheckedChanged(object sender, EventArgs e)
		{
			ClientGUI1 clientGUI = (ClientGUI1)Owner.Owner;
			if (chk_Mod2.Checked)
			{
				ClientGUI1.WeaponTyp weaponTyp = (ClientGUI1.WeaponTyp)clientGUI.WT[clientGUI.WeaponTypNr];
				// Mirror of the rule in chk_Mod1_CheckedChanged: for beams and cannons, checking
				// this box clears Point Defense.
				if (weaponTyp.bBeam || weaponTyp.bCannon)
				{
					chk_Mod1.Checked = false;
				}
			}
			clientGUI.ShowCosts();
		}

		/// <summary>
		/// These checkbox and combo handlers only recompute costs; ShowCosts presumably reads the
		/// control states itself.
		/// </summary>
		private void chk_Mod3_CheckedChanged(object sender, EventArgs e)
		{
			((ClientGUI1)Owner.Owner).ShowCosts();
		}

		private void chk_Mod4_CheckedChanged(object sender, EventArgs e)
		{
			((ClientGUI1)Owner.Owner).ShowCosts();
		}

		private void chk_Mod5_CheckedChanged(object sender, EventArgs e)
		{
			((ClientGUI1)Owner.Owner).ShowCosts();
		}

		private void chk_Mod7_CheckedChanged(object sender, EventArgs e)
		{
			((ClientGUI1)Owner.Owner).ShowCosts();
		}

		private void chk_Mod8_CheckedChanged(object sender, EventArgs e)
		{
			((ClientGUI1)Owner.Owner).ShowCosts();
		}

		private void chk_Mod6_CheckedChanged(object sender, EventArgs e)
		{
			((ClientGUI1)Owner.Owner).ShowCosts();
		}

		private void checkBox4_CheckedChanged(object sender, EventArgs e)
		{
			((ClientGUI1)Owner.Owner).ShowCosts();
		}

		private void cb_XX_SelectedIndexChanged(object sender, EventArgs e)
		{
			((ClientGUI1)Owner.Owner).ShowCosts();
		}

		private void cb_Angle_SelectedIndexChanged(object sender, EventArgs e)
		{
			ClientGUI1 clientGUI = (ClientGUI1)Owner.Owner;
			// The selected index picks one of the five arc images, indices 0 through 4, so the
			// combo must not offer more entries. Positions 2 and 3 hold the images keyed
			// WeaponAngle3 and WeaponAngle2, so index 2 shows the image keyed 3.
			pic_WeaponArc.BackgroundImage = img_WeaponArc.Images[cb_Angle.SelectedIndex];
			clientGUI.ShowCosts();
		}

		private void chk_Mod1_MouseEnter(object sender, EventArgs e)
		{
			// Tooltip text is chosen per weapon category. If a type sets flags from both groups,
			// the missile/torpedo text wins because it is set second. If it sets neither, the
			// previous text stays and the tip is not activated.
			ClientGUI1 clientGUI = (ClientGUI1)Owner.Owner;
			ClientGUI1.WeaponTyp weaponTyp = (ClientGUI1.WeaponTyp)clientGUI.WT[clientGUI.WeaponTypNr];
			if (weaponTyp.bBeam || weaponTyp.bCannon)
			{
				tip.SetToolTip(chk_Mod1, "Point Defense weapons are small, precise copies of a beam weapon\nused to target missiles and fighter craft. They inflict only half the\ndamage of a full-size beam, but have a 25% greater accuracy. Since\nthese are intended only as short-range defensive batteries, the range\npenalties to dissipation and accuracy are double. All available (nonfired)\nPoint Defense beams fire automatically at any incoming target\nin the same square as the ship. This modification decreases the size\nand cost of the weapon by half (50%). The Point Defense and Heavy\nMount modifications are mutually exclusive.");
				tip.Active = true;
			}
			if (weaponTyp.bMissile || weaponTyp.bTorpedo)
			{
				tip.SetToolTip(chk_Mod1, "ECCM: Electronic Counter-Counter-Measures halve the chance of a\nmissile or torpedo being diverted by enemy jamming devices. ECCM\nincreases the size and cost of the weapon by 25% and is not\napplicable until the intended weapon has undergone 1 level\nof miniaturization.");
				tip.Active = true;
			}
		}

		private void chk_Mod1_MouseLeave(object sender, EventArgs e)
		{
			// The result is discarded, but the cast still throws if Owner.Owner is not a
			// ClientGUI1; the only effect is hiding the shared tooltip.
			_ = (ClientGUI1)Owner.Owner;
			tip.Active = false;
		}

		private void chk_Mod2_MouseEnter(object sender, EventArgs e)
		{
			ClientGUI1 clientGUI = (ClientGUI1)Owner.Owner;
			ClientGUI1.WeaponTyp weaponTyp = (ClientGUI1.WeaponTyp)clientGUI.WT[clientGUI.WeaponTypNr];
			if (weaponTyp.bBeam || weaponTyp.bCannon)
			{
				tip.SetToolTip(chk_Mod2, "HV: Heavy Mount beam weapons are large-platform versions that cause\n150% of the normal amount of damage. In addition, the increased\nstrength of the beam cuts the range penalties (for accuracy and\ndissipation of damage) in half. This modification increases the size\nand cost of the weapon by 100%. The Heavy Mount and Point Defense\nmodifications are mutually exclusive.");
				tip.Active = true;
			}
			if (weaponTyp.bMissile || weaponTyp.bTorpedo)
			{
				tip.SetToolTip(chk_Mod2, "OVR: Overloaded torpedoes have payloads that exceed the engineering\nsafety limits of their construction. This increases the strength of the\nwarhead by 50%, but creates the necessity for increased fail-safe\nequipment in the areas of the automated loaders and torpedo tubes.\nOverloading increases the size and cost of the whole torpedo system\nby 25% and is not applicable until the intended weapon has\nundergone 2 levels of miniaturization.");
				tip.Active = true;
			}
		}

		private void chk_Mod2_MouseLeave(object sender, EventArgs e)
		{
			_ = (ClientGUI1)Owner.Owner;
			tip.Active = false;
		}

		private void chk_Mod3_MouseEnter(object sender, EventArgs e)
		{
			ClientGUI1 clientGUI = (ClientGUI1)Owner.Owner;
			ClientGUI1.WeaponTyp weaponTyp = (ClientGUI1.WeaponTyp)clientGUI.WT[clientGUI.WeaponTypNr];
			if (weaponTyp.bBeam || weaponTyp.bCannon)
			{
				tip.SetToolTip(chk_Mod3, "CO: Continuous fire prevents a beam weapon from overheating as\nquickly, allowing it to fire over a longer duration. This gives the\ntargeting computer time to adjust the aim during fire, increasing the\nweapon's accuracy by 25. This modification increases the size and\ncost of the weapon by 50% and is not applicable until the intended\nweapon has undergone 1 level of miniaturization");
				tip.Active = true;
			}
			if (weaponTyp.bMissile || weaponTyp.bTorpedo)
			{
				tip.SetToolTip(chk_Mod3, "FST: Fast missiles and torpedoes move 8 squares more per combat turn\nthan ordinary guided projectiles. There is a corresponding increase in\nthe missile's defense. This modification increases the size and cost of\nthe weapon by 25% and is not applicable until the intended weapon\nhas undergone 1 level of miniaturization");
				tip.Active = true;
			}
		}

		/// <summary>
		/// Both texts are attached to chk_Mod4, whose visible label reads Armor Piercing; the
		/// missile text describes a different effect.
		/// </summary>
		private void chk_Mod4_MouseEnter(object sender, EventArgs e)
		{
			ClientGUI1 clientGUI = (ClientGUI1)Owner.Owner;
			ClientGUI1.WeaponTyp weaponTyp = (ClientGUI1.WeaponTyp)clientGUI.WT[clientGUI.WeaponTypNr];
			if (weaponTyp.bBeam || weaponTyp.bCannon)
			{
				tip.SetToolTip(chk_Mod4, "AP: Armor Piercing beam weapons penetrate any type of armor except\nXentronium. All of the damage done passes through as if there were\nno armor at all. AP adds 50% to the space and cost of a weapon and\nis not applicable until the intended weapon has undergone 1 level of\nminiaturization.");
				tip.Active = true;
			}
			if (weaponTyp.bMissile || weaponTyp.bTorpedo)
			{
				tip.SetToolTip(chk_Mod4, "Emissions Guidance System tracks the warp signature of a vehicle.\n If the missile penetrates the shields, all damage\n is applied to the ships drive, bypassing any armor.\n Requires 4 times the space and costs 4 times more than regular missiles.");
				tip.Active = true;
			}
		}

		private void chk_Mod4_MouseLeave(object sender, EventArgs e)
		{
			_ = (ClientGUI1)Owner.Owner;
			tip.Active = false;
		}

		private void chk_Mod5_MouseEnter(object sender, EventArgs e)
		{
			ClientGUI1 clientGUI = (ClientGUI1)Owner.Owner;
			ClientGUI1.WeaponTyp weaponTyp = (ClientGUI1.WeaponTyp)clientGUI.WT[clientGUI.WeaponTypNr];
			if (weaponTyp.bBeam || weaponTyp.bCannon)
			{
				tip.SetToolTip(chk_Mod5, "SP: Shield Piercing weapons ignore the targets shields completely,\npassing through as if there were no shields. This modification\nincreases the size and cost of the weapon by 50% and is not\napplicable until the intended weapon has undergone 1 level of\nminiaturization.");
				tip.Active = true;
			}
			if (weaponTyp.bMissile || weaponTyp.bTorpedo)
			{
				tip.SetToolTip(chk_Mod5, "ARM: Heavily Armored missiles are shielded with the empires best\navailable armor, greatly increasing the amount of damage necessary\nto destroy the projectile. This modification increases the size and cost\nof the missile rack by 25% and is not applicable until the intended\nweapon has undergone 1 level of miniaturization.");
				tip.Active = true;
			}
		}

		/// <summary>
		/// Also wired as MouseLeave for chk_Mod6, which has no leave handler of its own.
		/// </summary>
		private void chk_Mod5_MouseLeave(object sender, EventArgs e)
		{
			_ = (ClientGUI1)Owner.Owner;
			tip.Active = false;
		}

		private void chk_Mod6_MouseEnter(object sender, EventArgs e)
		{
			ClientGUI1 clientGUI = (ClientGUI1)Owner.Owner;
			ClientGUI1.WeaponTyp weaponTyp = (ClientGUI1.WeaponTyp)clientGUI.WT[clientGUI.WeaponTypNr];
			if (weaponTyp.bBeam || weaponTyp.bCannon)
			{
				tip.SetToolTip(chk_Mod6, "NR: No Range Dissipation affects those beam weapons that diminish in\nstrength (potential damage) over distance. Using an independent\ncollimation beam and continual chaotic feedback analysis, this device\nfocuses the beam and totally eliminates the decrease in damage. This\nmodification increases the size and cost of the weapon by 25% and is\nnot applicable until the intended weapon has undergone 1 level of\nminiaturization.");
				tip.Active = true;
			}
			if (weaponTyp.bMissile || weaponTyp.bTorpedo)
			{
				tip.SetToolTip(chk_Mod6, "NR: Not Reduced By Range is the torpedo version of No Range\nDissipation. This device allows for more stable confinement in\nplasma-based torpedoes, preventing loss of warhead strength over\ndistance. This modification increases the size and cost of the torpedo\nby 25% and is not applicable until the intended weapon has\nundergone 1 level of miniaturization.");
				tip.Active = true;
			}
		}

		private void chk_Mod6_MouseMove(object sender, MouseEventArgs e)
		{
		}

		private void chk_Mod7_MouseEnter(object sender, EventArgs e)
		{
			ClientGUI1 clientGUI = (ClientGUI1)Owner.Owner;
			ClientGUI1.WeaponTyp weaponTyp = (ClientGUI1.WeaponTyp)clientGUI.WT[clientGUI.WeaponTypNr];
			if (weaponTyp.bBeam || weaponTyp.bCannon)
			{
				tip.SetToolTip(chk_Mod7, "AF: Auto-Fire allows a beam weapon to fire 3 separate times in rapid\nsuccession, each time with a 20% penalty to its accuracy. This\nmodification increases the size and cost of the weapon by 50 and is\nnot applicable until the intended weapon has undergone 2 levels\nof miniaturization.");
				tip.Active = true;
			}
			if (weaponTyp.bMissile || weaponTyp.bTorpedo)
			{
				tip.SetToolTip(chk_Mod7, "MV: MIRV (Multiple Independently targetable Reentry Vehicle) missiles\neach carry 4 individual, full strength warheads. These separate from\neach other moments before impact, effectively multiplying the\ndamage done by a factor of 4. This modification increases the size and\ncost of the weapon by 100% and is not applicable until the intended\nweapon has undergone 2 levels of miniaturization. Despite the\nreentry in the name, this modification does not allow missiles to be\nused for planetary bombardment.");
				tip.Active = true;
			}
		}

		private void chk_Mod7_MouseLeave(object sender, EventArgs e)
		{
			_ = (ClientGUI1)Owner.Owner;
			tip.Active = false;
		}

		/// <summary>
		/// Missiles and torpedoes receive an empty text here, unlike the beam branch.
		/// </summary>
		private void chk_Mod8_MouseEnter(object sender, EventArgs e)
		{
			ClientGUI1 clientGUI = (ClientGUI1)Owner.Owner;
			ClientGUI1.WeaponTyp weaponTyp = (ClientGUI1.WeaponTyp)clientGUI.WT[clientGUI.WeaponTypNr];
			if (weaponTyp.bBeam || weaponTyp.bCannon)
			{
				tip.SetToolTip(chk_Mod8, "ENV: Enveloping weapons, whether beams or torpedoes, surround the\ntarget at impact and strike all four shield quarters simultaneously.\nThis effectively quadruples the damage done by the hit. This\nmodification increases the size and cost of the weapon by 100% and\nis not applicable until the intended weapon has undergone 2 levels\nof miniaturization.");
				tip.Active = true;
			}
			if (weaponTyp.bMissile || weaponTyp.bTorpedo)
			{
				tip.SetToolTip(chk_Mod8, "");
				tip.Active = true;
			}
		}

		private void chk_Mod8_MouseLeave(object sender, EventArgs e)
		{
			_ = (ClientGUI1)Owner.Owner;
			tip.Active = false;
		}

		private void checkBox4_MouseEnter(object sender, EventArgs e)
		{
			ClientGUI1 clientGUI = (ClientGUI1)Owner.Owner;
			ClientGUI1.WeaponTyp weaponTyp = (ClientGUI1.WeaponTyp)clientGUI.WT[clientGUI.WeaponTypNr];
			if (weaponTyp.bBeam || weaponTyp.bCannon)
			{
				tip.SetToolTip(checkBox4, "");
				tip.Active = true;
			}
			if (weaponTyp.bMissile || weaponTyp.bTorpedo)
			{
				tip.SetToolTip(checkBox4, "");
				tip.Active = true;
			}
		}

		private void checkBox4_MouseLeave(object sender, EventArgs e)
		{
			_ = (ClientGUI1)Owner.Owner;
			tip.Active = false;
		}

		private void Modifications_Load(object sender, EventArgs e)
		{
			// Active starts false so no balloon appears until a MouseEnter handler sets text and
			// enables it. ShowAlways lets tips appear even when the form is not active.
			// AutoPopDelay keeps a balloon up for 30000 ms, which is 30 seconds.
			tip.IsBalloon = true;
			tip.Active = false;
			tip.UseAnimation = true;
			tip.ShowAlways = true;
			tip.ForeColor = Color.White;
			tip.BackColor = Color.Black;
			tip.ReshowDelay = 500;
			tip.AutoPopDelay = 30000;
		}

		private void pan_Modifications_Paint(object sender, PaintEventArgs e)
		{
		}

		private void lst_WeaponDesign_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The prototype arc goes back to 0 before the type is redrawn and costed, so a newly
			// chosen type does not inherit the previous arc.
			ClientGUI1 clientGUI = (ClientGUI1)Owner.Owner;
			clientGUI.ProtoWeapon.Arc = 0;
			clientGUI.ShowWeaponTyp();
			clientGUI.ShowCosts();
		}

		private void cmd_DesignWeaponAmountLeft_Click(object sender, EventArgs e)
		{
			// Amount text that does not parse as an int counts as 0. Each click
			// moves it by one within 0..1000. For example, "00" stays at 0 on the left button and
			// becomes "1" on the right. A value typed outside that range is kept as it is.
			int.TryParse(txt_WeaponAmount.Text, out int num);
			if (num > 0)
			{
				num--;
			}
			txt_WeaponAmount.Text = num.ToString();
			((ClientGUI1)Owner.Owner).ShowCosts();
		}

		private void cmd_DesignWeaponAmountRight_Click(object sender, EventArgs e)
		{
			// Same parsing as the left button, capped at 1000. For example, "999" becomes "1000",
			// and "1000" stays "1000".
			int.TryParse(txt_WeaponAmount.Text, out int num);
			if (num < 1000)
			{
				num++;
			}
			txt_WeaponAmount.Text = num.ToString();
			((ClientGUI1)Owner.Owner).ShowCosts();
		}

		private void cmd_WeaponDesignOK_Click(object sender, EventArgs e)
		{
			((ClientGUI1)Owner.Owner).AddWeapon();
		}

		private void lst_WeaponDesign_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			((ClientGUI1)Owner.Owner).AddWeapon();
		}

		private void cmd_WeaponDesign2Add_Click(object sender, EventArgs e)
		{
			// AddWeapon runs first and AddWeapon2Ship second; the ship step follows whatever
			// AddWeapon leaves on the prototype.
			ClientGUI1 clientGUI = (ClientGUI1)Owner.Owner;
			clientGUI.AddWeapon();
			clientGUI.AddWeapon2Ship();
		}

		private void cmd_WeaponDesign2Del_Click(object sender, EventArgs e)
		{
			// Selects the last list item before calling AddWeapon. The list must hold at least one
			// item, because with an empty list the index is -1 and the indexer throws.
			lst_WeaponDesign.Items[lst_WeaponDesign.Items.Count - 1].Selected = true;
			((ClientGUI1)Owner.Owner).AddWeapon();
		}

		private void cmd_WeaponDesignCancel_Click(object sender, EventArgs e)
		{
			// The dialog hides before cleanup, then the other windows are shown again.
			Hide();
			ClientGUI1 clientGUI = (ClientGUI1)Owner.Owner;
			// The weapon at WeaponNr is removed only when the index is inside the list. A negative
			// or too-large WeaponNr leaves the list unchanged.
			if (clientGUI.WeaponNr >= 0 && clientGUI.WeaponNr < clientGUI.ProtoTyp.Weapon.Count)
			{
				clientGUI.ProtoTyp.Weapon.RemoveAt(clientGUI.WeaponNr);
			}
			if (bShowCol)
			{
				clientGUI.col.Show();
			}
			clientGUI.sur.Show();
		}

		private void pictureBox23_Click(object sender, EventArgs e)
		{
		}

		private void pictureBox18_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Shared hover handler for the Add, Remove and Done buttons; it works on whichever control
		/// raised the event.
		/// </summary>
		private void cmd_WeaponDesign2Add_MouseEnter(object sender, EventArgs e)
		{
			((Control)sender).ForeColor = Color.Orange;
		}

		/// <summary>
		/// Restores the black text colour set in the designer when the pointer leaves Add.
		/// </summary>
		private void cmd_WeaponDesign2Add_MouseLeave(object sender, EventArgs e)
		{
			((Control)sender).ForeColor = Color.Black;
		}

		/// <summary>
		/// Used by Remove and Done; it does the same as the Add leave handler.
		/// </summary>
		private void cmd_WeaponDesign2Del_MouseLeave(object sender, EventArgs e)
		{
			((Control)sender).ForeColor = Color.Black;
		}
	}
}
