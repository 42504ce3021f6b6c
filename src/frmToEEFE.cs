/*
 * A launcher window for the game. At startup it checks that it runs from the game root, checks the
 * data folders, and moves the active folder's sound/music and movies out into a "Frontend" folder.
 * It then lists the module folders and reloads the saved settings. Choosing a module renames
 * folders so that the chosen module's "data.<name>" folder becomes "data", and it swaps in that
 * module's temple.dll. Launching patches temple.dll from the checkboxes, moves music and movies
 * back, can clear caches, edits toee.cfg and starts ToEE.exe. Closing the window moves the
 * Frontend folders back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using ToEEFE;

namespace TempleFrontend
{
	public class frmToEEFE : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox ToEE;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button button1;
		/// <summary>
		/// The designer makes this button invisible. Its handler only has the enabling half of
		/// restore_Click.
		/// </summary>
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox chkWindow;
		private System.Windows.Forms.CheckBox chkNoSound;
		/// <summary>
		/// Index 0 is always the entry added by the designer and stands for the base game (folder
		/// name "ToEE"). Folders found under modules/ are appended after it in Form1_Load. So the
		/// code reads index 0 as the base game and any index above 0 as an add-on module.
		/// </summary>
		private System.Windows.Forms.ListBox Modules;
		/// <summary>
		/// Its caption is set from whether Frontend/movies/TroikaLogo.bik exists, both in
		/// Form1_Load and after each toggle in restore_Click.
		/// </summary>
		private System.Windows.Forms.Button restore;
		private System.Windows.Forms.Button modparty;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox chkMaxLevel;
		/// <summary>
		/// Its text goes straight into the -maxlevel: switch at launch. MaxLength limits it to two
		/// characters, and the default is "10".
		/// </summary>
		private System.Windows.Forms.TextBox txLevel;
		private System.Windows.Forms.OpenFileDialog loadDLL;
		/// <summary>
		/// This box and chkEx1 to chkEx4 each choose one of two fixed byte sequences that
		/// button1_Click writes into temple.dll on every launch. All five are stored in the
		/// settings file in a fixed order.
		/// </summary>
		private System.Windows.Forms.CheckBox chkMaxHP;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox chkEx1;
		private System.Windows.Forms.CheckBox chkEx2;
		private System.Windows.Forms.CheckBox chkEx3;
		/// <summary>
		/// When checked, the launch deletes the module's cached map files and the compiled *.pyc
		/// script files.
		/// </summary>
		private System.Windows.Forms.CheckBox chkCache;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		/// <summary>
		/// Entering this box sends focus back to Modules (see txModDesc_Enter), so keyboard focus
		/// never stays in the description.
		/// </summary>
		private System.Windows.Forms.TextBox txModDesc;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button btnUninst;
		private System.Windows.Forms.CheckBox chkEx4;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.Button btnPortraitPackChanger;
		private System.Windows.Forms.ToolTip tt;
		private System.Windows.Forms.Label label9;

		/// <summary>
		/// Holds the command-line arguments for ToEE.exe and is reset to empty at the start of each
		/// launch. Windowed mode, max level 12 and module "Foo" give "-window -maxlevel:12
		/// -mod:Foo".
		/// </summary>
		string props = "";

		public frmToEEFE()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// The components container owns the menu and the tooltip provider, because both were built
		/// with it in InitializeComponent. Disposing the container releases them.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmToEEFE));
			this.ToEE = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.restore = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.Modules = new System.Windows.Forms.ListBox();
			this.modparty = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.chkWindow = new System.Windows.Forms.CheckBox();
			this.chkNoSound = new System.Windows.Forms.CheckBox();
			this.chkMaxLevel = new System.Windows.Forms.CheckBox();
			this.txLevel = new System.Windows.Forms.TextBox();
			this.loadDLL = new System.Windows.Forms.OpenFileDialog();
			this.chkMaxHP = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.chkEx1 = new System.Windows.Forms.CheckBox();
			this.chkEx2 = new System.Windows.Forms.CheckBox();
			this.chkEx3 = new System.Windows.Forms.CheckBox();
			this.chkCache = new System.Windows.Forms.CheckBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.txModDesc = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.btnUninst = new System.Windows.Forms.Button();
			this.chkEx4 = new System.Windows.Forms.CheckBox();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.btnPortraitPackChanger = new System.Windows.Forms.Button();
			this.tt = new System.Windows.Forms.ToolTip(this.components);
			this.label9 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.ToEE)).BeginInit();
			this.SuspendLayout();
			// 
			// ToEE
			// 
			this.ToEE.Image = ((System.Drawing.Image)(resources.GetObject("ToEE.Image")));
			this.ToEE.Location = new System.Drawing.Point(152, -8);
			this.ToEE.Name = "ToEE";
			this.ToEE.Size = new System.Drawing.Size(400, 176);
			this.ToEE.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.ToEE.TabIndex = 0;
			this.ToEE.TabStop = false;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(-88, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(400, 8);
			this.label1.TabIndex = 1;
			this.label1.Text = "label1";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Black;
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(157, 160);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(400, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "Front-end version 4.01 (C) 2005-2007 by Alex Carter && Sam Rivers";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// button1
			// 
			this.button1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.button1.Location = new System.Drawing.Point(0, 408);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(400, 24);
			this.button1.TabIndex = 3;
			this.button1.Text = "Launch The Temple of Elemental Evil";
			this.tt.SetToolTip(this.button1, "Starts the game.");
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.button2.Location = new System.Drawing.Point(272, 272);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(400, 24);
			this.button2.TabIndex = 4;
			this.button2.Text = "Enable Intro Movies";
			this.tt.SetToolTip(this.button2, "Enables introductory movies (Atari, Troika, and WotC logo, and so on)");
			this.button2.Visible = false;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// restore
			// 
			this.restore.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.restore.Location = new System.Drawing.Point(0, 432);
			this.restore.Name = "restore";
			this.restore.Size = new System.Drawing.Size(400, 24);
			this.restore.TabIndex = 5;
			this.restore.Text = "Disable Intro Movies";
			this.tt.SetToolTip(this.restore, "Enables/disables introductory movies (Atari, Troika, and WotC logo, and so on)");
			this.restore.Click += new System.EventHandler(this.restore_Click);
			// 
			// button4
			// 
			this.button4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.button4.Location = new System.Drawing.Point(0, 528);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(400, 24);
			this.button4.TabIndex = 6;
			this.button4.Text = "Save Settings";
			this.tt.SetToolTip(this.button4, "Saves the ToEEFE settings to disk so they can be automatically loaded next time t" +
				"he Front-End is started.");
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// button5
			// 
			this.button5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.button5.Location = new System.Drawing.Point(0, 552);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(400, 24);
			this.button5.TabIndex = 7;
			this.button5.Text = "Quit";
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Black;
			this.label3.Location = new System.Drawing.Point(546, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(174, 207);
			this.label3.TabIndex = 8;
			this.label3.Text = "label3";
			// 
			// Modules
			// 
			this.Modules.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.Modules.ItemHeight = 16;
			this.Modules.Items.AddRange(new object[] {
														 "Temple of Elemental Evil"});
			this.Modules.Location = new System.Drawing.Point(0, 224);
			this.Modules.Name = "Modules";
			this.Modules.Size = new System.Drawing.Size(400, 84);
			this.Modules.TabIndex = 9;
			this.Modules.SelectedIndexChanged += new System.EventHandler(this.Modules_SelectedIndexChanged);
			// 
			// modparty
			// 
			this.modparty.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.modparty.Location = new System.Drawing.Point(0, 480);
			this.modparty.Name = "modparty";
			this.modparty.Size = new System.Drawing.Size(400, 24);
			this.modparty.TabIndex = 10;
			this.modparty.Text = "Modify Maximum Number Of Players In The Party";
			this.tt.SetToolTip(this.modparty, "Allows to specify the maximum number of PCs in a party, from 3 to 8.");
			this.modparty.Click += new System.EventHandler(this.modparty_Click);
			// 
			// label4
			// 
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label4.Location = new System.Drawing.Point(0, 208);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 16);
			this.label4.TabIndex = 11;
			this.label4.Text = "Modules:";
			// 
			// chkWindow
			// 
			this.chkWindow.Location = new System.Drawing.Point(8, 312);
			this.chkWindow.Name = "chkWindow";
			this.chkWindow.Size = new System.Drawing.Size(112, 24);
			this.chkWindow.TabIndex = 12;
			this.chkWindow.Text = "Windowed Mode";
			this.tt.SetToolTip(this.chkWindow, "Starts the game in windowed mode. Use cursor keys to scroll the window if mouse s" +
				"crolling is problematic.");
			// 
			// chkNoSound
			// 
			this.chkNoSound.Location = new System.Drawing.Point(128, 312);
			this.chkNoSound.Name = "chkNoSound";
			this.chkNoSound.Size = new System.Drawing.Size(80, 24);
			this.chkNoSound.TabIndex = 13;
			this.chkNoSound.Text = "No Sound";
			this.tt.SetToolTip(this.chkNoSound, "Starts the game with sound disabled.");
			// 
			// chkMaxLevel
			// 
			this.chkMaxLevel.Location = new System.Drawing.Point(208, 312);
			this.chkMaxLevel.Name = "chkMaxLevel";
			this.chkMaxLevel.Size = new System.Drawing.Size(80, 24);
			this.chkMaxLevel.TabIndex = 14;
			this.chkMaxLevel.Text = "Max Level:";
			this.tt.SetToolTip(this.chkMaxLevel, "Specifies the maximum level that can be reached by the players.");
			// 
			// txLevel
			// 
			this.txLevel.Location = new System.Drawing.Point(288, 312);
			this.txLevel.MaxLength = 2;
			this.txLevel.Name = "txLevel";
			this.txLevel.Size = new System.Drawing.Size(32, 20);
			this.txLevel.TabIndex = 15;
			this.txLevel.Text = "10";
			this.tt.SetToolTip(this.txLevel, "Defines the level cap, if \"Max Level\" option is turned on.");
			// 
			// loadDLL
			// 
			this.loadDLL.Filter = "Custom ToEE Library (temple.dll)|temple.dll";
			// 
			// chkMaxHP
			// 
			this.chkMaxHP.Location = new System.Drawing.Point(208, 360);
			this.chkMaxHP.Name = "chkMaxHP";
			this.chkMaxHP.Size = new System.Drawing.Size(160, 24);
			this.chkMaxHP.TabIndex = 16;
			this.chkMaxHP.Text = "Max HP Per Level";
			this.tt.SetToolTip(this.chkMaxHP, "Players will always receive maximum hit points per level on a level-up.");
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Black;
			this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label5.ForeColor = System.Drawing.Color.White;
			this.label5.Location = new System.Drawing.Point(154, 176);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(400, 31);
			this.label5.TabIndex = 17;
			this.label5.Text = "Various patches included are (C) 2005-2007 by Chris Vale && Pat Moore";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// chkEx1
			// 
			this.chkEx1.Location = new System.Drawing.Point(8, 336);
			this.chkEx1.Name = "chkEx1";
			this.chkEx1.Size = new System.Drawing.Size(216, 24);
			this.chkEx1.TabIndex = 18;
			this.chkEx1.Text = "Max HP For NPCs (From Levels)";
			this.tt.SetToolTip(this.chkEx1, "NPCs will always receive maximum hit points based on their class levels.");
			// 
			// chkEx2
			// 
			this.chkEx2.Location = new System.Drawing.Point(208, 336);
			this.chkEx2.Name = "chkEx2";
			this.chkEx2.Size = new System.Drawing.Size(184, 24);
			this.chkEx2.TabIndex = 19;
			this.chkEx2.Text = "Max HP For NPCs (From HD)";
			this.tt.SetToolTip(this.chkEx2, "NPCs will always receive maximum hit points based on their hit dice.");
			// 
			// chkEx3
			// 
			this.chkEx3.Location = new System.Drawing.Point(8, 360);
			this.chkEx3.Name = "chkEx3";
			this.chkEx3.Size = new System.Drawing.Size(200, 24);
			this.chkEx3.TabIndex = 20;
			this.chkEx3.Text = "Show Exact Hit Points For NPCs";
			this.tt.SetToolTip(this.chkEx3, "Shows exact hit point value for NPCs, similar to the PCs.");
			// 
			// chkCache
			// 
			this.chkCache.Location = new System.Drawing.Point(208, 384);
			this.chkCache.Name = "chkCache";
			this.chkCache.Size = new System.Drawing.Size(192, 24);
			this.chkCache.TabIndex = 22;
			this.chkCache.Text = "Clean Game Cache On Startup";
			this.tt.SetToolTip(this.chkCache, "Cleans game cache, taking all recent modifications to the mod into consideration" +
				".");
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Black;
			this.label6.Location = new System.Drawing.Point(-8, 0);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(166, 207);
			this.label6.TabIndex = 23;
			this.label6.Text = "label6";
			// 
			// label7
			// 
			this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label7.Location = new System.Drawing.Point(400, 208);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(1, 400);
			this.label7.TabIndex = 24;
			this.label7.Text = "label7";
			// 
			// txModDesc
			// 
			this.txModDesc.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.txModDesc.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.txModDesc.Location = new System.Drawing.Point(400, 224);
			this.txModDesc.Multiline = true;
			this.txModDesc.Name = "txModDesc";
			this.txModDesc.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
			this.txModDesc.Size = new System.Drawing.Size(312, 352);
			this.txModDesc.TabIndex = 25;
			this.txModDesc.Text = "Temple of Elemental Evil\r\n------------------------\r\n\r\nThe original module that shipped with the game. For five level 1 characters.\r\n\r\nOfficial level cap: 10";
			this.txModDesc.Enter += new System.EventHandler(this.txModDesc_Enter);
			// 
			// label8
			// 
			this.label8.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label8.Location = new System.Drawing.Point(408, 208);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(160, 16);
			this.label8.TabIndex = 26;
			this.label8.Text = "Module Description:";
			// 
			// btnUninst
			// 
			this.btnUninst.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnUninst.Location = new System.Drawing.Point(0, 504);
			this.btnUninst.Name = "btnUninst";
			this.btnUninst.Size = new System.Drawing.Size(400, 24);
			this.btnUninst.TabIndex = 28;
			this.btnUninst.Text = "Deactivate The Module";
			this.tt.SetToolTip(this.btnUninst, "Deactivates the current module, removing the appropriate data file to conserve di" +
				"sk space.");
			this.btnUninst.Click += new System.EventHandler(this.btnUninst_Click);
			// 
			// chkEx4
			// 
			this.chkEx4.Location = new System.Drawing.Point(8, 384);
			this.chkEx4.Name = "chkEx4";
			this.chkEx4.Size = new System.Drawing.Size(192, 24);
			this.chkEx4.TabIndex = 29;
			this.chkEx4.Text = "Humble NPCs";
			this.tt.SetToolTip(this.chkEx4, "Enables Chris Vale\'s Humble NPCs patch, which grants full access to NPC inventories" +
				", disables looting and auto-levelup for NPCs, and more.");
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem1});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem2});
			this.menuItem1.Text = "Help";
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 0;
			this.menuItem2.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.menuItem2.Text = "About Toffee Pro...";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// btnPortraitPackChanger
			// 
			this.btnPortraitPackChanger.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnPortraitPackChanger.Location = new System.Drawing.Point(0, 456);
			this.btnPortraitPackChanger.Name = "btnPortraitPackChanger";
			this.btnPortraitPackChanger.Size = new System.Drawing.Size(400, 24);
			this.btnPortraitPackChanger.TabIndex = 30;
			this.btnPortraitPackChanger.Text = "Change A Portrait Pack";
			this.tt.SetToolTip(this.btnPortraitPackChanger, "Allows to change the portrait packs from a selection that is available for the cu" +
				"rrently selected module (if portrait packs are plugged in)");
			this.btnPortraitPackChanger.Click += new System.EventHandler(this.btnPortraitPackChanger_Click);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Black;
			this.label9.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label9.ForeColor = System.Drawing.Color.White;
			this.label9.Location = new System.Drawing.Point(74, 193);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(566, 14);
			this.label9.TabIndex = 31;
			this.label9.Text = "\"The Temple of Elemental Evil\" is (C) Copyright 2003 Atari, Inc., all rights rese" +
				"rved.";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// frmToEEFE
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(714, 575);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.btnPortraitPackChanger);
			this.Controls.Add(this.chkEx4);
			this.Controls.Add(this.btnUninst);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.txModDesc);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.chkCache);
			this.Controls.Add(this.chkEx3);
			this.Controls.Add(this.chkEx2);
			this.Controls.Add(this.chkEx1);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.chkMaxHP);
			this.Controls.Add(this.txLevel);
			this.Controls.Add(this.chkMaxLevel);
			this.Controls.Add(this.chkNoSound);
			this.Controls.Add(this.chkWindow);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.modparty);
			this.Controls.Add(this.Modules);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.button5);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.restore);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.ToEE);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.Name = "frmToEEFE";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Temple of Elemental Evil Front-End";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
			this.Load += new System.EventHandler(this.Form1_Load);
			((System.ComponentModel.ISupportInitialize)(this.ToEE)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Visual styles must be enabled before any control exists, so this call comes before
			// the form is constructed.
			Application.EnableVisualStyles();
			Application.Run(new frmToEEFE());
		}

		/// <summary>
		/// Runs in a fixed order: root check, duplicate-folder check, parking music and movies in
		/// Frontend, ensuring a data.ToEE folder exists, listing modules, and loading settings.
		/// Selecting a module at the end triggers the folder swap in Modules_SelectedIndexChanged.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			// Every relative path resolves against the executable's folder, this check included,
			// whatever the starting working directory.
			System.IO.Directory.SetCurrentDirectory(System.IO.Path.GetDirectoryName(Application.ExecutablePath));

			// Startup goes on only if toee.exe, temple.dll and modules/ToEE.dat all exist. If any
			// one is missing, the program ends.
			if( !System.IO.File.Exists("toee.exe") || 
				(System.IO.File.Exists("toee.exe") && (!System.IO.File.Exists("temple.dll"))) ||
				(System.IO.File.Exists("toee.exe") && (!System.IO.File.Exists("modules/ToEE.dat"))))
			{
				System.Windows.Forms.MessageBox.Show("This program must be started from Temple of Elemental Evil root folder.\n\nNOTE: If you are running the Front-End from the game folder but are still getting this error, make sure you have installed the official ToEE Patch 2 before continuing.","Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				// Application.Exit does not leave this method, so the return is needed to skip the
				// rest of Load.
				Application.Exit();
				return;
			}
	
			//
			// First check if there is a duplicate folder problem
			// in the ToEE's folder.
			//

			if (System.IO.File.Exists("data/module.ifo"))
			{
				try
				{
					// The first line of data/module.ifo names the module whose folder is currently
					// called "data".
					System.IO.StreamReader SR = new System.IO.StreamReader("data/module.ifo");
					string CurrentModule = SR.ReadLine();
					SR.Close();

					// If a parked copy "data.<name>" already exists, the active folder cannot be
					// renamed to it, so startup stops.
					if (System.IO.Directory.Exists("data."+CurrentModule))
					{
						//duplicate detected
						System.Windows.Forms.MessageBox.Show("Error: the duplicate directory for the current default module has been detected - that is, both 'data' and '"+
							"data."+CurrentModule+"' contain the same module. The cross-reference could not be resolved. Please delete the folder '"+
							"data."+CurrentModule+"' or move its contents into 'data' if your intention was to reinstall the default module.","Duplicate folder detected",
							MessageBoxButtons.OK,MessageBoxIcon.Error);
						Application.Exit();
						return;
					}
					else
					{
						// Renaming away and back leaves the name unchanged. Any exception from
						// either move goes to the catch below, which ends the program.
						System.IO.Directory.Move("data",("data."+CurrentModule));
						System.IO.Directory.Move("data."+CurrentModule,"data");
					}
				}
				catch (Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(
						"Error starting ToEE Frontend: Make sure that nothing accesses the ToEE folders before proceeding! Also, make sure that a duplicate data folder doesn't exist for the current default module!",
						"Critical startup error",MessageBoxButtons.OK,MessageBoxIcon.Error);
					Application.Exit();
					return;
				}				
			}

			//
			// Then check if there is a missing sound directory
			//
			try
			{
				// From here, music and movies left over in Frontend by an earlier run are returned
				// first. Then the active folder's music and movies are moved into Frontend, where
				// they stay until launch or close.
				if(!System.IO.Directory.Exists("data/sound"))
				{
					System.IO.Directory.CreateDirectory("data/sound");
				}

				// If we have a hanging "sound" folder, put it back into the proper folder
				if (System.IO.Directory.Exists("Frontend/sound"))
				{
					// A folder already in Frontend takes priority: the existing data/sound/music
					// is deleted recursively before the Frontend copy is moved in.
					if(System.IO.Directory.Exists("data/sound/music"))
						System.IO.Directory.Delete("data/sound/music",true);
					if(!System.IO.Directory.Exists("data/sound"))
						System.IO.Directory.CreateDirectory("data/sound");
					System.IO.Directory.Move("Frontend/sound","data/sound/music");
				}

				// If we have a hanging "movies" folder, put it back into the proper folder
				if (System.IO.Directory.Exists("Frontend/movies"))
				{
					if(System.IO.Directory.Exists("data/movies"))
						System.IO.Directory.Delete("data/movies",true);
					System.IO.Directory.Move("Frontend/movies","data/movies");
				}

				// Create the Frontend folder if it is missing
				if(!System.IO.Directory.Exists("Frontend"))
					System.IO.Directory.CreateDirectory("Frontend");

				// Put things where they were
				if(System.IO.Directory.Exists("data/sound/music"))
					System.IO.Directory.Move("data/sound/music","Frontend/sound");
				// Movies are parked as well, so restore_Click can rename the intro files in
				// Frontend/movies while the window is open.
				if(System.IO.Directory.Exists("data/movies"))
					System.IO.Directory.Move("data/movies","Frontend/movies");
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("0002: Error: One of the game folders can't be accessed! Make sure that no other application uses any of the game folders, then try again.");
				Application.Exit();
			}

			//
			// Then verify the default "data" folder, if needed, after putting back the
			// things from "Frontend"
			//
			if (!System.IO.Directory.Exists("data.ToEE"))
			{
				try
				{
					// The first time, the base game's folder is renamed to data.ToEE. After that,
					// "data" exists only once a module selection has moved a folder into its
					// place.
					System.IO.Directory.Move("data","data.ToEE");
				}
				catch (Exception ex)
				{
					System.Windows.Forms.MessageBox.Show("0003: Error: One of the game folders can't be accessed! Make sure that no other application uses any of the game folders, then try again.");
					Application.Exit();
				}
			}

			// Each subfolder of modules/ except "toee" (compared case-insensitively) becomes a
			// list entry. Module names are later put unquoted into the -mod: switch and into
			// folder paths, so names with spaces are rejected.
			string[] Mods = System.IO.Directory.GetDirectories("modules/");
			foreach (string Mod in Mods)
			{
				if (System.IO.Path.GetFileName(Mod).ToLower() != "toee")
				{
					if (System.IO.Path.GetFileName(Mod).IndexOf(" ") == -1)
						this.Modules.Items.Add(System.IO.Path.GetFileName(Mod));
					else
						System.Windows.Forms.MessageBox.Show("Error: Invalid module name containing a space: "+System.IO.Path.GetFileName(Mod)+"\nThe module was not registered (please avoid space signs in module names!)","Error parsing module",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
			}

			// Without a settings file this default matches the index-0 entry, so the base game is
			// selected.
			string Last = "Temple of Elemental Evil";
			{
				if(System.IO.File.Exists("TempleFrontend.ini"))
				{
					try
					{
						System.IO.StreamReader SR = new System.IO.StreamReader("TempleFrontend.ini");
						// The reads must follow the same order and count (twelve lines) as
						// button4_Click writes them. A missing line gives null, bool.Parse throws
						// on it, and the catch ends the program.
						chkWindow.Checked = bool.Parse(SR.ReadLine());
						chkNoSound.Checked = bool.Parse(SR.ReadLine());
						chkMaxLevel.Checked = bool.Parse(SR.ReadLine());
						chkMaxHP.Checked = bool.Parse(SR.ReadLine());
						
						chkEx1.Checked = bool.Parse(SR.ReadLine());
						chkEx2.Checked = bool.Parse(SR.ReadLine());
						chkEx3.Checked = bool.Parse(SR.ReadLine());
						chkEx4.Checked = bool.Parse(SR.ReadLine());
						
						chkCache.Checked = bool.Parse(SR.ReadLine());
						// Stored as an int here. At launch it is cast to byte before being written
						// into temple.dll.
						Helper.PCCount = int.Parse(SR.ReadLine());
						txLevel.Text = SR.ReadLine();
						Last = SR.ReadLine();
						// A blank saved module name becomes "ERROR", which matches no entry, so
						// index 0 is chosen below. If the twelfth line is missing, Trim on null
						// throws and is caught above.
						if (Last.Trim()=="")
							Last = "ERROR";
						SR.Close();
					}
					catch (Exception ex)
					{
						System.Windows.Forms.MessageBox.Show("WARNING: Incompatible TempleFrontend.ini detected! Please delete your old settings file before proceeding!","Warning",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						Application.Exit();
						return;
					}
				}

				// Setting SelectedIndex from its initial -1 always changes it, which raises
				// SelectedIndexChanged and performs the folder and DLL swap for that module.
				if (this.Modules.Items.IndexOf(Last) != -1)
					this.Modules.SelectedIndex = this.Modules.Items.IndexOf(Last);
				else
					this.Modules.SelectedIndex = 0;
				
				if (System.IO.File.Exists("Frontend/movies/TroikaLogo.bik"))
					this.restore.Text = "Disable Intro Movies";
				else
					this.restore.Text = "Enable Intro Movies";

			}


		}

		/// <summary>
		/// Launch sequence. It resolves the module and installs its .dat file on first use,
		/// rewrites every temple.dll patch and the party size, builds props, returns music and
		/// movies to the data folder, optionally clears caches, sets autosave in toee.cfg, starts
		/// the game and shuts down the launcher.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			string ModuleName="";
			props="";

			System.IO.Directory.SetCurrentDirectory(System.IO.Path.GetDirectoryName(Application.ExecutablePath));

			// An add-on module runs on its own copy of modules/ToEE.dat, named modules/<name>.dat.
			// The copy is made on first launch.
			if (this.Modules.SelectedIndex > 0)
			{
				ModuleName = this.Modules.Items[this.Modules.SelectedIndex].ToString();
				string ModToEE = "modules/"+ModuleName+".dat";
				if (!System.IO.File.Exists(ModToEE))
				{
					if (System.Windows.Forms.MessageBox.Show("You are running this module for the first time. You will need to install it first (it will take 300 MB of extra space on your hard disk drive). Do you want to install it now?","Please confirm installing a new module",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No)
					{
						// Going back to index 0 raises Modules_SelectedIndexChanged, which swaps
						// the base game's folder back in.
						this.Modules.SelectedIndex=0;
						return;
					}
					else
					{
						try
						{
							System.IO.File.Copy("modules/ToEE.dat",ModToEE);
							System.Windows.Forms.MessageBox.Show("Installation successful. The module will start.","Done",MessageBoxButtons.OK,MessageBoxIcon.Information);
						}
						catch (Exception ex)
						{
							System.Windows.Forms.MessageBox.Show("There was an error installing the module. Please check whether your ToEE installation is intact.","Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);							
							this.Modules.SelectedIndex=0;
							return;
						}
					}
				}
			}
			else
			{
				ModuleName = "ToEE";
			}

			try
			{
				// Each toggle opens temple.dll with FileMode.Open, which neither creates nor
				// truncates the file, and overwrites a fixed offset. The checked and unchecked
				// branches write the same number of bytes at the same offset, so every launch
				// rewrites each region to one known state.
				if (chkMaxHP.Checked)
				{
					System.IO.BinaryWriter BW = new System.IO.BinaryWriter(new System.IO.FileStream("temple.dll",System.IO.FileMode.Open));
					BW.Seek(471980,System.IO.SeekOrigin.Begin);
					BW.Write((byte)144); //NOP
					BW.Write((byte)144);
					BW.Write((byte)144);
					BW.Write((byte)144);
					BW.Write((byte)144);
					BW.Close();
				}
				else
				{
					System.IO.BinaryWriter BW = new System.IO.BinaryWriter(new System.IO.FileStream("temple.dll",System.IO.FileMode.Open));
					BW.Seek(471980,System.IO.SeekOrigin.Begin);
					BW.Write((byte)232); //call
					BW.Write((byte)175);
					BW.Write((byte)87);
					BW.Write((byte)252);
					BW.Write((byte)255);
					BW.Close();
				}

				if (chkEx1.Checked)
				{
					System.IO.BinaryWriter BW = new System.IO.BinaryWriter(new System.IO.FileStream("temple.dll",System.IO.FileMode.Open));
					BW.Seek(522171,System.IO.SeekOrigin.Begin);
					BW.Write((byte)139); //mov eax, ebp
					BW.Write((byte)197);
					BW.Write((byte)144);
					BW.Write((byte)144);
					BW.Write((byte)144);
					BW.Close();
				}
				else
				{
					System.IO.BinaryWriter BW = new System.IO.BinaryWriter(new System.IO.FileStream("temple.dll",System.IO.FileMode.Open));
					BW.Seek(522171,System.IO.SeekOrigin.Begin);
					BW.Write((byte)232); //call
					BW.Write((byte)160);
					BW.Write((byte)147);
					BW.Write((byte)251);
					BW.Write((byte)255);
					BW.Close();
				}

				if (chkEx2.Checked)
				{
					System.IO.BinaryWriter BW = new System.IO.BinaryWriter(new System.IO.FileStream("temple.dll",System.IO.FileMode.Open));
					BW.Seek(522280,System.IO.SeekOrigin.Begin);
					BW.Write((byte)15);
					BW.Write((byte)175);
					BW.Write((byte)221);
					BW.Write((byte)3);
					BW.Write((byte)195);
					BW.Close();
				}
				else
				{
					System.IO.BinaryWriter BW = new System.IO.BinaryWriter(new System.IO.FileStream("temple.dll",System.IO.FileMode.Open));
					BW.Seek(522280,System.IO.SeekOrigin.Begin);
					BW.Write((byte)232); //call
					BW.Write((byte)51);
					BW.Write((byte)147);
					BW.Write((byte)251);
					BW.Write((byte)255);
					BW.Close();
				}
															 
				if (chkEx3.Checked)
				{
					System.IO.BinaryWriter BW = new System.IO.BinaryWriter(new System.IO.FileStream("temple.dll",System.IO.FileMode.Open));
					BW.Seek(1197085,System.IO.SeekOrigin.Begin);
					BW.Write((byte)0); //Exactly
					BW.Close();
				}
				else
				{
					System.IO.BinaryWriter BW = new System.IO.BinaryWriter(new System.IO.FileStream("temple.dll",System.IO.FileMode.Open));
					BW.Seek(1197085,System.IO.SeekOrigin.Begin);
					BW.Write((byte)169);
					BW.Close();
				}

				// This option rewrites six separate regions through one writer. Both branches
				// touch the same offsets with the same byte counts.
				if (!chkEx4.Checked)
				{
					System.IO.BinaryWriter BW = new System.IO.BinaryWriter(new System.IO.FileStream("temple.dll",System.IO.FileMode.Open));
					BW.Seek(420049,System.IO.SeekOrigin.Begin);
					BW.Write((byte)232); //call
					BW.Write((byte)138);
					BW.Write((byte)74);
					BW.Write((byte)252);
					BW.Write((byte)255);

					BW.Seek(444725,System.IO.SeekOrigin.Begin);
					BW.Write((byte)232); //call
					BW.Write((byte)38);
					BW.Write((byte)234);
					BW.Write((byte)251);
					BW.Write((byte)255);

					BW.Seek(745918,System.IO.SeekOrigin.Begin);
					BW.Write((byte)20);
				
					BW.Seek(1368011,System.IO.SeekOrigin.Begin);
					BW.Write((byte)169);

					BW.Seek(1368016,System.IO.SeekOrigin.Begin);
					BW.Write((byte)117);

					BW.Seek(529399,System.IO.SeekOrigin.Begin);
					BW.Write((byte)13);
					BW.Write((byte)0);
					BW.Write((byte)0);
					BW.Write((byte)0);
					BW.Write((byte)4);
					BW.Close();
				}
				else
				{
					System.IO.BinaryWriter BW = new System.IO.BinaryWriter(new System.IO.FileStream("temple.dll",System.IO.FileMode.Open));
					BW.Seek(420049,System.IO.SeekOrigin.Begin);
					BW.Write((byte)184); //instead of call
					BW.Write((byte)0);
					BW.Write((byte)0);
					BW.Write((byte)0);
					BW.Write((byte)0);

					BW.Seek(444725,System.IO.SeekOrigin.Begin);
					BW.Write((byte)184); //instead of call
					BW.Write((byte)0);
					BW.Write((byte)0);
					BW.Write((byte)0);
					BW.Write((byte)0);

					BW.Seek(745918,System.IO.SeekOrigin.Begin);
					BW.Write((byte)0); 
				
					BW.Seek(1368011,System.IO.SeekOrigin.Begin);
					BW.Write((byte)13);

					BW.Seek(1368016,System.IO.SeekOrigin.Begin);
					BW.Write((byte)235);

					BW.Seek(529399,System.IO.SeekOrigin.Begin);
					BW.Write((byte)144); //NOP
					BW.Write((byte)144);
					BW.Write((byte)144);
					BW.Write((byte)144);
					BW.Write((byte)144);
					BW.Close();
				}

				// The party size is written at one offset and 8 minus it at two others. For a
				// party of 5 that gives 5, 3 and 3. The byte cast is unchecked, so a value of 9
				// would give 255 at the last two.
				byte PCs = (byte) Helper.PCCount;
				System.IO.BinaryWriter BW2 = new System.IO.BinaryWriter(new System.IO.FileStream("temple.dll",System.IO.FileMode.Open));
				BW2.BaseStream.Seek(179183,System.IO.SeekOrigin.Begin);
				BW2.Write(PCs);
				BW2.BaseStream.Seek(179279,System.IO.SeekOrigin.Begin);
				BW2.Write((byte)(8-PCs));
				BW2.BaseStream.Seek(721287,System.IO.SeekOrigin.Begin);
				BW2.Write((byte)(8-PCs));
				BW2.Close();
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("Error: TEMPLE.DLL can't be accessed! Make sure that no other application uses any of the game folders, then try again.");
				Application.Exit();
				return;
			}

			if (this.chkWindow.Checked)
				props = props + "-window ";
			if (this.chkNoSound.Checked)
				props = props + "-nosound ";
			if (this.chkMaxLevel.Checked)
				props = props + "-maxlevel:"+this.txLevel.Text+" ";
			if (this.Modules.SelectedIndex > 0)
				props = props + "-mod:"+this.Modules.Items[this.Modules.SelectedIndex];

			// Move back the intro movies to their places
			System.IO.Directory.SetCurrentDirectory(System.IO.Path.GetDirectoryName(Application.ExecutablePath));
			try
			{
				// This returns what Form1_Load parked. Directory.Delete without the recursive flag
				// only removes an empty folder; otherwise it throws and control goes to the catch.
				if (System.IO.Directory.Exists("data/movies") && System.IO.Directory.Exists("Frontend/movies"))
					System.IO.Directory.Delete("data/movies");
				if (!System.IO.Directory.Exists("data/sound"))
					System.IO.Directory.CreateDirectory("data/sound");
				if (System.IO.Directory.Exists("data/sound/music"))
					System.IO.Directory.Delete("data/sound/music");
				System.IO.Directory.Move("Frontend/sound","data/sound/music");
				System.IO.Directory.Move("Frontend/movies","data/movies");
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("0004: Error: One of the game folders can't be accessed! Make sure that no other application uses any of the game folders, then try again.");
				Application.Exit();
			}

			//
			// Clean the cache if needed
			//
			if (this.chkCache.Checked)
			{
				//
				// Clean the maps cache first
				//
				if(System.IO.Directory.Exists("modules/"+ModuleName+"/maps/"))
				{
					// Only files directly inside modules/<ModuleName>/maps/ are deleted, not
					// subfolders. ModuleName is "ToEE" for the base game.
					string[] Maps = System.IO.Directory.GetFiles("modules/"+ModuleName+"/maps/");
					foreach (string Map in Maps)
					{
						System.IO.File.Delete(Map);
					}
				}

				//
				// Clean the script ups next. First the root scripts folder
				//
				string[] SCR = System.IO.Directory.GetFiles("data/scr/","*.pyc");
				// Only files matching *.pyc directly in data/scr/ are removed here.
				foreach(string S in SCR)
				{
					System.IO.File.Delete(S);
				}

				//
				// Then the Co8's utility folder, if needed
				//
				if(System.IO.Directory.Exists("data/scr/co8Util/"))
				{
					SCR = System.IO.Directory.GetFiles("data/scr/co8Util/","*.pyc");
					foreach(string S in SCR)
					{
						System.IO.File.Delete(S);
					}
				}
			}

			//
			// Inititalize TOEE.CFG
			//
			try
			{
				// The config is copied line by line through the temporary file toee.cftoee. Only a
				// line that is exactly "autosave_between_maps=1" is changed; other spellings pass
				// through untouched. With no config file, one is created that holds only this
				// setting.
				if(System.IO.File.Exists("toee.cfg"))
				{
					System.IO.Directory.SetCurrentDirectory(System.IO.Path.GetDirectoryName(Application.ExecutablePath));
					System.IO.StreamReader SR = new System.IO.StreamReader("toee.cfg");
					System.IO.StreamWriter SW = new System.IO.StreamWriter("toee.cftoee");
					string st = "";
					while((st = SR.ReadLine()) != null)
					{
						if(st == "autosave_between_maps=1")
							SW.WriteLine("autosave_between_maps=0");
						else
							SW.WriteLine(st);
					}
					SW.Close();
					SR.Close();
					// File.Move does not overwrite an existing target, so the old config is
					// deleted before the temporary file takes its name.
					System.IO.File.Delete("toee.cfg");
					System.IO.File.Move("toee.cftoee","toee.cfg");
				}
				else
				{
					System.IO.StreamWriter SW = new System.IO.StreamWriter("toee.cfg");
					SW.WriteLine("autosave_between_maps=0");
					SW.Close();
				}
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("0019: Error: One of the game folders can't be accessed! Make sure that no other application uses any of the game folders, then try again.");
				Application.Exit();
			}
			//
			// Finally pass control to ToEE
			//
			System.IO.Directory.SetCurrentDirectory(System.IO.Path.GetDirectoryName(Application.ExecutablePath));
			try
			{
				// The working directory was reset just above, so the relative name resolves in the
				// game root. The arguments come from props.
				System.Diagnostics.Process.Start("ToEE.exe",props);
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("There was an error launching ToEE. Make sure your game installation is intact.\nThis error is fatal, the program will quit.","Error",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				Application.Exit();
			}
			// Form1_Closing is called directly with null arguments, which it never reads.
			// Application.Exit then raises Closing again. That second pass is harmless because
			// each move checks for its folder first and any exception is swallowed.
			this.Form1_Closing(null,null);
			Application.Exit();
		}

		/// <summary>
		/// Runs the same shutdown sequence as the end of a launch, so parked music and movies are
		/// returned before the launcher exits.
		/// </summary>
		private void button5_Click(object sender, System.EventArgs e)
		{
			this.Form1_Closing(null,null);
			Application.Exit();
		}

		/// <summary>
		/// Writes twelve lines in the exact order that Form1_Load reads them back. The file name is
		/// relative, so it goes to the executable's folder set during Load.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			System.IO.StreamWriter SW = new System.IO.StreamWriter("TempleFrontend.ini");
			SW.WriteLine(this.chkWindow.Checked.ToString());
			SW.WriteLine(this.chkNoSound.Checked.ToString());
			SW.WriteLine(this.chkMaxLevel.Checked.ToString());
			SW.WriteLine(this.chkMaxHP.Checked.ToString());
			
			SW.WriteLine(this.chkEx1.Checked.ToString());
			SW.WriteLine(this.chkEx2.Checked.ToString());
			SW.WriteLine(this.chkEx3.Checked.ToString());
			SW.WriteLine(this.chkEx4.Checked.ToString());

			SW.WriteLine(this.chkCache.Checked.ToString());
			SW.WriteLine(Helper.PCCount.ToString());
			SW.WriteLine(this.txLevel.Text);
			SW.WriteLine(this.Modules.Items[this.Modules.SelectedIndex].ToString());
			SW.Close();
			System.Windows.Forms.MessageBox.Show("Settings saved.","Done",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		/// <summary>
		/// Opens the party-size dialog modally. If Helper.OK_TO_UPDATE is set once it closes, the
		/// settings are saved at once, so the new Helper.PCCount is written to the settings file.
		/// </summary>
		private void modparty_Click(object sender, System.EventArgs e)
		{
			MaxPlayers MP = new MaxPlayers();
			MP.ShowDialog();
			if(Helper.OK_TO_UPDATE)
				button4_Click(sender,e);
		}

		private void restore_Click(object sender, System.EventArgs e)
		{
			// The state is judged by TroikaLogo.bik alone. The five intro files are renamed to or
			// from a ".bik0" suffix, and a file that is missing is passed over.
			if( System.IO.File.Exists("Frontend/movies/TroikaLogo.bik"))
			{
				System.IO.File.Move("Frontend/movies/TroikaLogo.bik","Frontend/movies/TroikaLogo.bik0");
				if (System.IO.File.Exists("Frontend/movies/WotCLogo.bik"))
					System.IO.File.Move("Frontend/movies/WotCLogo.bik","Frontend/movies/WotCLogo.bik0");
				if (System.IO.File.Exists("Frontend/movies/Legal.bik"))
					System.IO.File.Move("Frontend/movies/Legal.bik","Frontend/movies/Legal.bik0");
				if (System.IO.File.Exists("Frontend/movies/introcinematic.bik"))
					System.IO.File.Move("Frontend/movies/introcinematic.bik","Frontend/movies/introcinematic.bik0");
				if (System.IO.File.Exists("Frontend/movies/AtariLogo.bik"))
					System.IO.File.Move("Frontend/movies/AtariLogo.bik","Frontend/movies/AtariLogo.bik0");
				System.Windows.Forms.MessageBox.Show("Intro movies disabled.","Done",MessageBoxButtons.OK,MessageBoxIcon.Information);
				// The caption now names the opposite action, which matches the check Form1_Load
				// makes on the next start.
				this.restore.Text = "Enable Intro Movies";
			}
			else
			{
				if (System.IO.File.Exists("Frontend/movies/TroikaLogo.bik0"))
					System.IO.File.Move("Frontend/movies/TroikaLogo.bik0","Frontend/movies/TroikaLogo.bik");
				if (System.IO.File.Exists("Frontend/movies/WotCLogo.bik0"))
					System.IO.File.Move("Frontend/movies/WotCLogo.bik0","Frontend/movies/WotCLogo.bik");
				if (System.IO.File.Exists("Frontend/movies/Legal.bik0"))
					System.IO.File.Move("Frontend/movies/Legal.bik0","Frontend/movies/Legal.bik");
				if (System.IO.File.Exists("Frontend/movies/introcinematic.bik0"))
					System.IO.File.Move("Frontend/movies/introcinematic.bik0","Frontend/movies/introcinematic.bik");
				if (System.IO.File.Exists("Frontend/movies/AtariLogo.bik0"))
					System.IO.File.Move("Frontend/movies/AtariLogo.bik0","Frontend/movies/AtariLogo.bik");
				System.Windows.Forms.MessageBox.Show("Intro movies enabled.","Done",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.restore.Text = "Disable Intro Movies";
			}
		}

		/// <summary>
		/// Unlike restore_Click, this leaves the restore button's caption as it was.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			if( System.IO.File.Exists("Frontend/movies/TroikaLogo.bik0"))
			{
				System.IO.File.Move("Frontend/movies/TroikaLogo.bik0","Frontend/movies/TroikaLogo.bik");
				if (System.IO.File.Exists("Frontend/movies/WotCLogo.bik0"))
					System.IO.File.Move("Frontend/movies/WotCLogo.bik0","Frontend/movies/WotCLogo.bik");
				if (System.IO.File.Exists("Frontend/movies/Legal.bik0"))
					System.IO.File.Move("Frontend/movies/Legal.bik0","Frontend/movies/Legal.bik");
				if (System.IO.File.Exists("Frontend/movies/introcinematic.bik0"))
					System.IO.File.Move("Frontend/movies/introcinematic.bik0","Frontend/movies/introcinematic.bik");
				if (System.IO.File.Exists("Frontend/movies/AtariLogo.bik0"))
					System.IO.File.Move("Frontend/movies/AtariLogo.bik0","Frontend/movies/AtariLogo.bik");
				System.Windows.Forms.MessageBox.Show("Intro movies enabled.","Done",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("Intro movies already enabled.","Nothing to do",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}


		/// <summary>
		/// Each selection first puts back the backed-up temple.dll.ToEE, if any. It then renames
		/// folders: the active folder, whose module.ifo names it, is parked as "data.&lt;name&gt;",
		/// and the chosen module's folder, or data.ToEE as a fallback, is renamed to "data" after
		/// its module.ifo is rewritten.
		/// </summary>
		private void Modules_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, so there is nothing to swap.
			if (this.Modules.SelectedIndex == -1)
				return;
			
			if (this.Modules.SelectedIndex == 0)
			{
				// The same text the designer puts in the box, shown whenever the base game is
				// chosen.
				this.txModDesc.Text = "Temple of Elemental Evil\r\n------------------------\r\n\r\nThe original module that shipped with the game. For five level 1 characters.\r\n\r\nOfficial level cap: 10";

				//
				// Restore ToEE's TEMPLE.DLL
				//
				System.IO.Directory.SetCurrentDirectory(System.IO.Path.GetDirectoryName(Application.ExecutablePath));
				string BTDLL = "temple.dll.ToEE";
				if (System.IO.File.Exists(BTDLL))
				{
					System.IO.File.Copy(BTDLL,"temple.dll",true);
				}


				string Last="";
				if (System.IO.Directory.Exists("data"))
				{
					string CurrentModule = "";
					// A "data" folder without module.ifo cannot be identified. It is deleted
					// recursively and data.ToEE takes its place. Setting SelectedIndex to 0 while
					// it is already 0 raises no further event.
					if (!System.IO.File.Exists("data/module.ifo"))
					{
						//corrupted data directory
						System.IO.Directory.Delete("data",true);
						System.IO.Directory.Move("data.ToEE","data");
						this.Modules.SelectedIndex = 0;
						System.Windows.Forms.MessageBox.Show("ToEE Frontend has recovered from a serious error. The program has attempted to correct the error. Please start it again to try to restore normal functionality.","Serious error recovery",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}
					try
					{
						System.IO.StreamReader SR = new System.IO.StreamReader("data/module.ifo");
						CurrentModule = SR.ReadLine();
						SR.Close();
					}
					catch (Exception ex)
					{
						System.Windows.Forms.MessageBox.Show("0006: Error: One of the game folders can't be accessed! Make sure that no other application uses any of the game folders, then try again.");
						Application.Exit();
					}

					System.IO.Directory.SetCurrentDirectory(System.IO.Path.GetDirectoryName(Application.ExecutablePath));
					// Last is empty in this branch, so any non-empty name read from module.ifo
					// moves the active folder to data.<name>.
					if (CurrentModule != Last)
					{
						try
						{
							System.IO.Directory.Move("data",("data."+CurrentModule));
						}
						catch (Exception ex)
						{
							System.Windows.Forms.MessageBox.Show("0007: Error: One of the game folders can't be accessed! Make sure that no other application uses any of the game folders, then try again.");
							// After a failed move, data/module.ifo is written again with the name
							// that was read, so the folder still identifies itself.
							System.IO.StreamWriter SW = new System.IO.StreamWriter("data/module.ifo");
							SW.WriteLine(CurrentModule);
							SW.Close();
							Application.Exit();
							return;
						}
					}
					else
						return;
				}
				// Because Last is empty, TEMP is just "data.". The usual path is the else branch,
				// which stamps data.ToEE and renames it to "data". So with Foo active, data
				// becomes data.Foo and data.ToEE becomes data.
				string TEMP = "data."+Last;
				if (System.IO.Directory.Exists(TEMP))
				{
					try
					{
						System.IO.StreamWriter SW2 = new System.IO.StreamWriter("data."+Last+"/module.ifo");
						SW2.WriteLine(Last);
						SW2.Close();
					}
					catch (Exception ex)
					{
						System.Windows.Forms.MessageBox.Show("0008: Error: One of the game folders can't be accessed! Make sure that no other application uses any of the game folders, then try again.");
						Application.Exit();
					}
					System.IO.Directory.SetCurrentDirectory(System.IO.Path.GetDirectoryName(Application.ExecutablePath));
					try
					{
						System.IO.Directory.Move(TEMP,"data");
					}
					catch (Exception ex)
					{
						System.Windows.Forms.MessageBox.Show("0009: Error: One of the game folders can't be accessed! Make sure that no other application uses any of the game folders, then try again.");
						Application.Exit();
					}
				}				
				else
				{
					try
					{
						System.IO.StreamWriter SW2 = new System.IO.StreamWriter("data.ToEE/module.ifo");
						SW2.WriteLine("ToEE");
						SW2.Close();
					}
					catch (Exception ex)
					{
						System.Windows.Forms.MessageBox.Show("0010: Error: One of the game folders can't be accessed! Make sure that no other application uses any of the game folders, then try again.");
						Application.Exit();
					}
					System.IO.Directory.SetCurrentDirectory(System.IO.Path.GetDirectoryName(Application.ExecutablePath));
					try
					{
						System.IO.Directory.Move("data.ToEE","data");
					}
					catch (Exception ex)
					{
						System.Windows.Forms.MessageBox.Show("0011: Error: One of the game folders can't be accessed! Make sure that no other application uses any of the game folders, then try again.");
						Application.Exit();
					}
				}				

			}
			else
			{
				// Add-on module: load its description, install its temple.dll, park the current
				// folder, gather its music and movies into Frontend, then move its folder into
				// "data".
				string PlannedData = this.Modules.Items[this.Modules.SelectedIndex].ToString();

				System.IO.Directory.SetCurrentDirectory(System.IO.Path.GetDirectoryName(Application.ExecutablePath));
				string PlannedDescPath = "modules/"+PlannedData+"/description.txt";
				string BTDLL = "temple.dll.ToEE";
				// The base DLL is put back first, so a DLL installed for the previously selected
				// module does not carry over when this module has none.
				if (System.IO.File.Exists(BTDLL))
				{
					System.IO.File.Copy(BTDLL,"temple.dll",true);
				}
				
				if (System.IO.File.Exists(PlannedDescPath))
				{
					try
					{
						System.IO.StreamReader SR = new System.IO.StreamReader(PlannedDescPath);
						string temp = "";
						this.txModDesc.Text="";
						// Each line is ended with CRLF because a multiline TextBox needs CRLF to
						// start a new line.
						while((temp = SR.ReadLine()) != null)
						{
							this.txModDesc.Text = this.txModDesc.Text + temp + "\r\n";
						}
						SR.Close();
					}
					catch (Exception ex)
					{
						System.Windows.Forms.MessageBox.Show("0012: Error: One of the game folders can't be accessed! Make sure that no other application uses any of the game folders, then try again.");
						Application.Exit();
					}
				}
				else
				{
					txModDesc.Text = "No description available.";
				}

				// Check if temple.dll needs to be upgraded for the module,
				// and copy it if needed
				string NewDLL = "modules/"+PlannedData+"/temple.dll";
				if (System.IO.File.Exists(NewDLL))
				{
					// Back up the original dll, just in case

					if (!System.IO.File.Exists(BTDLL))
					{
						// The backup is made only when none exists, so the first copy is kept and
						// every later restore reuses it.
						System.IO.File.Copy("temple.dll",BTDLL,true);
					}

					System.IO.File.Copy(NewDLL,"temple.dll",true);
				}

				// Copy over the data directory if needed

				string Last="";
				if (System.IO.Directory.Exists("data"))
				{
					try
					{
						System.IO.StreamReader SR = new System.IO.StreamReader("data/module.ifo");
						Last = SR.ReadLine();
						SR.Close();
					}
					catch (Exception ex)
					{
						System.Windows.Forms.MessageBox.Show("0013: Error: One of the game folders can't be accessed! Make sure that no other application uses any of the game folders, then try again.");
						Application.Exit();
					}

					System.IO.Directory.SetCurrentDirectory(System.IO.Path.GetDirectoryName(Application.ExecutablePath));
					// If "data" already holds the chosen module, the handler stops here and music
					// and movies are left as they are.
					if (Last != PlannedData)
					{
						try
						{
							// The active folder is parked under the name read from its module.ifo.
							// A folder stamped "ToEE" becomes data.ToEE.
							System.IO.Directory.Move("data",("data."+Last));
						}
						catch (Exception ex)
						{
							System.Windows.Forms.MessageBox.Show("0014: Error: One of the game folders can't be accessed! Make sure that no other application uses any of the game folders, then try again.");
							Application.Exit();
						}
					}
					else
						return;
				}



				if (this.Modules.SelectedIndex==0)
					PlannedData = "ToEE";
				string TEMP = "data."+PlannedData;
				// The module's music and movie files are moved into the Frontend folders. Files
				// whose names already exist there are skipped and stay in the module folder.
				if (System.IO.Directory.Exists(TEMP+"/sound/music"))
				{
					string[] Files = System.IO.Directory.GetFiles(TEMP+"/sound/music","*.*");
					foreach (string file1 in Files)
					{
						if(!System.IO.File.Exists("Frontend/sound/"+System.IO.Path.GetFileName(file1)))
							System.IO.File.Move(file1,"Frontend/sound/"+System.IO.Path.GetFileName(file1));
					}
				}
				if (System.IO.Directory.Exists(TEMP+"/movies"))
				{
					string[] Files2 = System.IO.Directory.GetFiles(TEMP+"/movies","*.*");
					foreach (string file2 in Files2)
					{
						if(!System.IO.File.Exists("Frontend/movies/"+System.IO.Path.GetFileName(file2)))
							System.IO.File.Move(file2,"Frontend/movies/"+System.IO.Path.GetFileName(file2));
					}
				}

				// If the module has no data.<name> folder, data.ToEE is moved in instead, so the
				// module runs on the base game's data.
				if (System.IO.Directory.Exists(TEMP))
				{
					try
					{
						System.IO.StreamWriter SW2 = new System.IO.StreamWriter("data."+PlannedData+"/module.ifo");
						SW2.WriteLine(PlannedData);
						SW2.Close();
					}
					catch (Exception ex)
					{
						System.Windows.Forms.MessageBox.Show("0015: Error: One of the game folders can't be accessed! Make sure that no other application uses any of the game folders, then try again.");
						Application.Exit();
					}
					System.IO.Directory.SetCurrentDirectory(System.IO.Path.GetDirectoryName(Application.ExecutablePath));
					try
					{
						System.IO.Directory.Move(TEMP,"data");
					}
					catch (Exception ex)
					{
						System.Windows.Forms.MessageBox.Show("0016: Error: One of the game folders can't be accessed! Make sure that no other application uses any of the game folders, then try again.");
						Application.Exit();
					}
				}				
				else
				{
					try
					{
						System.IO.StreamWriter SW2 = new System.IO.StreamWriter("data.ToEE/module.ifo");
						SW2.WriteLine("ToEE");
						SW2.Close();
					}
					catch (Exception ex)
					{
						System.Windows.Forms.MessageBox.Show("0017: Error: One of the game folders can't be accessed! Make sure that no other application uses any of the game folders, then try again.");
						Application.Exit();
					}
					System.IO.Directory.SetCurrentDirectory(System.IO.Path.GetDirectoryName(Application.ExecutablePath));
					try
					{
						System.IO.Directory.Move("data.ToEE","data");
					}
					catch (Exception ex)
					{
						System.Windows.Forms.MessageBox.Show("0018: Error: One of the game folders can't be accessed! Make sure that no other application uses any of the game folders, then try again.");
						Application.Exit();
					}
				}				
						
			}
		}

		/// <summary>
		/// Sends focus back to the list, so the description cannot keep keyboard focus.
		/// </summary>
		private void txModDesc_Enter(object sender, System.EventArgs e)
		{
			this.Modules.Focus();
		}

		/// <summary>
		/// A module's .dat file is deleted only if all of these hold: an add-on entry is selected,
		/// modules/&lt;name&gt;.dat exists, its size is exactly 290490196 bytes, and the user
		/// confirms. Afterwards the selection returns to the base game.
		/// </summary>
		private void btnUninst_Click(object sender, System.EventArgs e)
		{
			if (this.Modules.SelectedIndex == -1)
				return;

			string ModuleName = this.Modules.Items[this.Modules.SelectedIndex].ToString();

			if (this.Modules.SelectedIndex == 0)
			{
				System.Windows.Forms.MessageBox.Show("This module can't be deactivated.","Error",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			if(!System.IO.File.Exists("modules/"+ModuleName+".dat"))
			{
				System.Windows.Forms.MessageBox.Show("This module is not active.","Error",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			else
			{
				// This check builds an absolute path from the executable's folder, while the
				// existence check above uses a relative path.
				System.IO.FileInfo FI = new System.IO.FileInfo(System.IO.Path.GetDirectoryName(Application.ExecutablePath)+"/modules/"+ModuleName+".dat");
				if (FI.Length != 290490196)
				{
					System.Windows.Forms.MessageBox.Show("This module can't be deactivated because it uses a custom module data file!","Error",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}
			}
			if(System.Windows.Forms.MessageBox.Show("Deactivating this module will delete the 300MB data file needed to run it. This file can easily be restored at any time later by launching the module. Are you sure you want to delete the data file for this module, thus freeing the disk space?","Please confirm operation",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No)
				return;

			System.IO.Directory.SetCurrentDirectory(System.IO.Path.GetDirectoryName(Application.ExecutablePath));

			if(System.IO.File.Exists("modules/"+ModuleName+".dat"))
			{
				System.IO.File.Delete("modules/"+ModuleName+".dat");
				System.Windows.Forms.MessageBox.Show("Module deactivated.","Done",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			// If the index changes, the event and this direct call both run the handler. In the
			// index-0 branch a second run parks the same folder and moves it back, ending where it
			// began.
			this.Modules.SelectedIndex=0;
			this.Modules_SelectedIndexChanged(sender,e);
		}

		/// <summary>
		/// Returns what Form1_Load parked in Frontend and then removes Frontend. Any exception
		/// stops the remaining steps and is ignored, so closing never fails.
		/// </summary>
		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Move back the intro movies to their places
			try
			{
				// data/sound is made only when there is music to put back, so a refused start
				// leaves a folder that is not the game's as it was.
				if (System.IO.Directory.Exists("Frontend/sound"))
				{
					if (!System.IO.Directory.Exists("data/sound"))
						System.IO.Directory.CreateDirectory("data/sound");
					// A module's emptied music and movies folders give way, as at launch.
					if (System.IO.Directory.Exists("data/sound/music"))
						System.IO.Directory.Delete("data/sound/music");
					System.IO.Directory.Move("Frontend/sound","data/sound/music");
				}
				if (System.IO.Directory.Exists("data/movies") && System.IO.Directory.Exists("Frontend/movies"))
					System.IO.Directory.Delete("data/movies");
				if (System.IO.Directory.Exists("Frontend/movies"))
					System.IO.Directory.Move("Frontend/movies","data/movies");
				// Without the recursive flag this removes Frontend only when it is empty.
				// Otherwise the exception is swallowed and the folder stays.
				System.IO.Directory.Delete("Frontend");
			}
			catch (Exception ex)
			{
			}
		}

		/// <summary>
		/// Opened by the Help menu item or F1, and shown modally.
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			AboutForm abf = new AboutForm();
			abf.ShowDialog();
		}

		/// <summary>
		/// Portrait packs are *.ppf files in the active data folder's portraits directory. Their
		/// names without extension are handed to PortraitChanger through Helper.PortraitPacks. The
		/// chosen pack is copied over portraits.mes.
		/// </summary>
		private void btnPortraitPackChanger_Click(object sender, System.EventArgs e)
		{
			if (System.IO.Directory.Exists("data/art/interface/portraits"))
			{
				string[] Packs = System.IO.Directory.GetFiles("data/art/interface/portraits","*.ppf");
				// GetUpperBound(0) is -1 for an empty array, so this test means at least one pack
				// was found.
				if(Packs.GetUpperBound(0) >= 0)
				{
					int i;
					for(i=0;i<=Packs.GetUpperBound(0);i++)
					{
						Packs[i] = System.IO.Path.GetFileNameWithoutExtension(Packs[i]);
					}
					Helper.PortraitPacks = Packs;
					PortraitChanger PC = new PortraitChanger();
					if(PC.ShowDialog() == DialogResult.OK)
					{
						// PackToSetup is used as a bare name, and the ".ppf" extension removed
						// earlier is added back to build the source path.
						string SourcePath = "data/art/interface/portraits/"+PC.PackToSetup+".ppf";
						if(System.IO.File.Exists("data/art/interface/portraits/portraits.mes"))
						{
							// File.Copy without the overwrite flag throws if the target exists, so
							// the old portraits.mes is deleted first.
							System.IO.File.Delete("data/art/interface/portraits/portraits.mes");
						}
						System.IO.File.Copy(SourcePath,"data/art/interface/portraits/portraits.mes");
						System.Windows.Forms.MessageBox.Show("The portrait pack was changed successfully.","Done",MessageBoxButtons.OK,MessageBoxIcon.Information);
					}
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("No portrait packs are available for this module.","No packs available",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("No portrait packs are available for this module.","No packs available",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}
	}
}
