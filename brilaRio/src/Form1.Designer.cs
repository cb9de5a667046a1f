using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using brilaRio.Properties;
using System.Management;

namespace brilaRio
{
	public partial class Form1 : Form, IMessageFilter
	{
		/// <summary>
		/// Builds the fixed 800x600 borderless layout. BackColor equals TransparencyKey, so any
		/// form pixel drawn in DarkSlateGray, including pixels of the background image, is
		/// see-through; change the two together. AutoScaleMode None keeps every absolute pixel
		/// position unscaled. Controls added first sit on top in z-order, so picbx_cirbtn5 lies
		/// above all others.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.picbxTxt = new System.Windows.Forms.PictureBox();
			this.picbxDock = new System.Windows.Forms.PictureBox();
			this.picbxCma = new System.Windows.Forms.PictureBox();
			this.picbxSub = new System.Windows.Forms.PictureBox();
			this.picbxRtrn = new System.Windows.Forms.PictureBox();
			this.picbxPwr = new System.Windows.Forms.PictureBox();
			this.customScrollbar1 = new CustomControls.CustomScrollbar();
			this.picbx_cirbtn4 = new System.Windows.Forms.PictureBox();
			this.picbx_cirbtn3 = new System.Windows.Forms.PictureBox();
			this.picbx_cirbtn2 = new System.Windows.Forms.PictureBox();
			this.picbx_cirbtn1 = new System.Windows.Forms.PictureBox();
			this.customScrollbar2 = new CustomControls.CustomScrollbar();
			this.lab_save = new System.Windows.Forms.Label();
			this.lab_Home = new System.Windows.Forms.Label();
			this.lab_Bookmark = new System.Windows.Forms.Label();
			this.lab_Snapshot = new System.Windows.Forms.Label();
			this.lab_MdyIcon = new System.Windows.Forms.Label();
			this.lab_PrePage = new System.Windows.Forms.Label();
			this.lab_Restart = new System.Windows.Forms.Label();
			this.lab_Ovrclk = new System.Windows.Forms.Label();
			this.lab_Btdisk = new System.Windows.Forms.Label();
			this.lab_Qukboost = new System.Windows.Forms.Label();
			this.lab_Pcstau = new System.Windows.Forms.Label();
			this.lab_atBios = new System.Windows.Forms.Label();
			this.lab_Inghw = new System.Windows.Forms.Label();
			this.lab_PwrMang = new System.Windows.Forms.Label();
			this.lab_LdDef = new System.Windows.Forms.Label();
			this.lab_SetSvPw = new System.Windows.Forms.Label();
			this.picbx_cirbtn5 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.picbxTxt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picbxDock)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picbxCma)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picbxSub)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picbxRtrn)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picbxPwr)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picbx_cirbtn4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picbx_cirbtn3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picbx_cirbtn2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picbx_cirbtn1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picbx_cirbtn5)).BeginInit();
			this.SuspendLayout();
			// 
			// picbxTxt
			// 
			this.picbxTxt.BackColor = System.Drawing.Color.Transparent;
			this.picbxTxt.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picbxTxt.Enabled = false;
			this.picbxTxt.Image = global::brilaRio.Properties.Resources.icon_dis;
			this.picbxTxt.Location = new System.Drawing.Point(652, 458);
			this.picbxTxt.Name = "picbxTxt";
			this.picbxTxt.Size = new System.Drawing.Size(73, 58);
			this.picbxTxt.TabIndex = 0;
			this.picbxTxt.TabStop = false;
			this.picbxTxt.Click += new System.EventHandler(this.picbxTxt_Click);
			this.picbxTxt.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picbxTxt_MouseDown);
			this.picbxTxt.MouseEnter += new System.EventHandler(this.picbxTxt_MouseEnter);
			this.picbxTxt.MouseLeave += new System.EventHandler(this.picbxTxt_MouseLeave);
			this.picbxTxt.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picbxTxt_MouseUp);
			// 
			// picbxDock
			// 
			this.picbxDock.BackColor = System.Drawing.Color.Transparent;
			this.picbxDock.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picbxDock.Enabled = false;
			this.picbxDock.Image = global::brilaRio.Properties.Resources.bookmark_dis;
			this.picbxDock.Location = new System.Drawing.Point(591, 458);
			this.picbxDock.Name = "picbxDock";
			this.picbxDock.Size = new System.Drawing.Size(50, 58);
			this.picbxDock.TabIndex = 1;
			this.picbxDock.TabStop = false;
			this.picbxDock.Click += new System.EventHandler(this.picbxDock_Click);
			this.picbxDock.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picbxDock_MouseDown);
			this.picbxDock.MouseEnter += new System.EventHandler(this.picbxDock_MouseEnter);
			this.picbxDock.MouseLeave += new System.EventHandler(this.picbxDock_MouseLeave);
			this.picbxDock.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picbxDock_MouseUp);
			// 
			// picbxCma
			// 
			this.picbxCma.BackColor = System.Drawing.Color.Transparent;
			this.picbxCma.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picbxCma.Image = global::brilaRio.Properties.Resources.shot_nor;
			this.picbxCma.Location = new System.Drawing.Point(504, 458);
			this.picbxCma.Name = "picbxCma";
			this.picbxCma.Size = new System.Drawing.Size(77, 58);
			this.picbxCma.TabIndex = 2;
			this.picbxCma.TabStop = false;
			this.picbxCma.Click += new System.EventHandler(this.picbxCma_Click);
			this.picbxCma.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picbxCma_MouseDown);
			this.picbxCma.MouseEnter += new System.EventHandler(this.picbxCma_MouseEnter);
			this.picbxCma.MouseLeave += new System.EventHandler(this.picbxCma_MouseLeave);
			// 
			// picbxSub
			// 
			this.picbxSub.BackColor = System.Drawing.Color.Transparent;
			this.picbxSub.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picbxSub.Image = global::brilaRio.Properties.Resources.modify_nor;
			this.picbxSub.Location = new System.Drawing.Point(389, 458);
			this.picbxSub.Name = "picbxSub";
			this.picbxSub.Size = new System.Drawing.Size(100, 58);
			this.picbxSub.TabIndex = 3;
			this.picbxSub.TabStop = false;
			this.picbxSub.Click += new System.EventHandler(this.picbxSub_Click);
			this.picbxSub.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picbxSub_MouseDown);
			this.picbxSub.MouseEnter += new System.EventHandler(this.picbxSub_MouseEnter);
			this.picbxSub.MouseLeave += new System.EventHandler(this.picbxSub_MouseLeave);
			this.picbxSub.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picbxSub_MouseUp);
			// 
			// picbxRtrn
			// 
			this.picbxRtrn.BackColor = System.Drawing.Color.Transparent;
			this.picbxRtrn.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picbxRtrn.Image = global::brilaRio.Properties.Resources.retn_nor;
			this.picbxRtrn.Location = new System.Drawing.Point(315, 457);
			this.picbxRtrn.Name = "picbxRtrn";
			this.picbxRtrn.Size = new System.Drawing.Size(66, 58);
			this.picbxRtrn.TabIndex = 4;
			this.picbxRtrn.TabStop = false;
			this.picbxRtrn.Click += new System.EventHandler(this.picbxRtrn_Click);
			this.picbxRtrn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picbxRtrn_MouseDown);
			this.picbxRtrn.MouseEnter += new System.EventHandler(this.picbxRtrn_MouseEnter);
			this.picbxRtrn.MouseLeave += new System.EventHandler(this.picbxRtrn_MouseLeave);
			this.picbxRtrn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picbxRtrn_MouseUp);
			// 
			// picbxPwr
			// 
			this.picbxPwr.BackColor = System.Drawing.Color.Transparent;
			this.picbxPwr.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picbxPwr.Image = global::brilaRio.Properties.Resources.sw_nor;
			this.picbxPwr.Location = new System.Drawing.Point(250, 457);
			this.picbxPwr.Name = "picbxPwr";
			this.picbxPwr.Size = new System.Drawing.Size(66, 58);
			this.picbxPwr.TabIndex = 5;
			this.picbxPwr.TabStop = false;
			this.picbxPwr.Click += new System.EventHandler(this.picbxPwr_Click);
			this.picbxPwr.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picbxPwr_MouseDown);
			this.picbxPwr.MouseEnter += new System.EventHandler(this.picbxPwr_MouseEnter);
			this.picbxPwr.MouseLeave += new System.EventHandler(this.picbxPwr_MouseLeave);
			// 
			// customScrollbar1
			// 
			this.customScrollbar1.ChannelColor = System.Drawing.Color.Gainsboro;
			this.customScrollbar1.DownArrowImage = global::brilaRio.Properties.Resources.arrow_bottom;
			this.customScrollbar1.LargeChange = 10;
			this.customScrollbar1.Location = new System.Drawing.Point(484, 12);
			this.customScrollbar1.Maximum = 100;
			this.customScrollbar1.Minimum = 0;
			this.customScrollbar1.MinimumSize = new System.Drawing.Size(18, 92);
			this.customScrollbar1.Name = "customScrollbar1";
			this.customScrollbar1.Size = new System.Drawing.Size(18, 296);
			this.customScrollbar1.SmallChange = 1;
			this.customScrollbar1.TabIndex = 6;
			this.customScrollbar1.ThumbBottomImage = global::brilaRio.Properties.Resources.bar_bottom;
			this.customScrollbar1.ThumbBottomSpanImage = global::brilaRio.Properties.Resources.bar_body_small;
			this.customScrollbar1.ThumbMiddleImage = global::brilaRio.Properties.Resources.bar_body;
			this.customScrollbar1.ThumbTopImage = global::brilaRio.Properties.Resources.bar_top;
			this.customScrollbar1.ThumbTopSpanImage = global::brilaRio.Properties.Resources.bar_body_small;
			this.customScrollbar1.UpArrowImage = global::brilaRio.Properties.Resources.arrow_top;
			this.customScrollbar1.Value = 0;
			this.customScrollbar1.Scroll += new System.EventHandler(this.customScrollbar1_Scroll);
			this.customScrollbar1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.customScrollbar1_MouseUp);
			// 
			// picbx_cirbtn4
			// 
			this.picbx_cirbtn4.BackColor = System.Drawing.Color.Transparent;
			this.picbx_cirbtn4.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picbx_cirbtn4.Image = global::brilaRio.Properties.Resources.cirbtn4_nor;
			this.picbx_cirbtn4.Location = new System.Drawing.Point(740, 555);
			this.picbx_cirbtn4.Name = "picbx_cirbtn4";
			this.picbx_cirbtn4.Size = new System.Drawing.Size(34, 37);
			this.picbx_cirbtn4.TabIndex = 7;
			this.picbx_cirbtn4.TabStop = false;
			this.picbx_cirbtn4.Click += new System.EventHandler(this.picbx_cirbtn4_Click);
			this.picbx_cirbtn4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picbx_cirbtn4_MouseDown);
			this.picbx_cirbtn4.MouseEnter += new System.EventHandler(this.picbx_cirbtn4_MouseEnter);
			this.picbx_cirbtn4.MouseLeave += new System.EventHandler(this.picbx_cirbtn4_MouseLeave);
			this.picbx_cirbtn4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picbx_cirbtn4_MouseUp);
			// 
			// picbx_cirbtn3
			// 
			this.picbx_cirbtn3.BackColor = System.Drawing.Color.Transparent;
			this.picbx_cirbtn3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picbx_cirbtn3.Image = global::brilaRio.Properties.Resources.cirbtn3_nor;
			this.picbx_cirbtn3.Location = new System.Drawing.Point(700, 555);
			this.picbx_cirbtn3.Name = "picbx_cirbtn3";
			this.picbx_cirbtn3.Size = new System.Drawing.Size(34, 37);
			this.picbx_cirbtn3.TabIndex = 8;
			this.picbx_cirbtn3.TabStop = false;
			this.picbx_cirbtn3.Click += new System.EventHandler(this.picbx_cirbtn3_Click);
			this.picbx_cirbtn3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picbx_cirbtn3_MouseDown);
			this.picbx_cirbtn3.MouseEnter += new System.EventHandler(this.picbx_cirbtn3_MouseEnter);
			this.picbx_cirbtn3.MouseLeave += new System.EventHandler(this.picbx_cirbtn3_MouseLeave);
			this.picbx_cirbtn3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picbx_cirbtn3_MouseUp);
			// 
			// picbx_cirbtn2
			// 
			this.picbx_cirbtn2.BackColor = System.Drawing.Color.Transparent;
			this.picbx_cirbtn2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picbx_cirbtn2.Image = global::brilaRio.Properties.Resources.cirbtn2_nor;
			this.picbx_cirbtn2.Location = new System.Drawing.Point(660, 555);
			this.picbx_cirbtn2.Name = "picbx_cirbtn2";
			this.picbx_cirbtn2.Size = new System.Drawing.Size(34, 37);
			this.picbx_cirbtn2.TabIndex = 9;
			this.picbx_cirbtn2.TabStop = false;
			this.picbx_cirbtn2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picbx_cirbtn2_MouseClick);
			this.picbx_cirbtn2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picbx_cirbtn2_MouseDown);
			this.picbx_cirbtn2.MouseEnter += new System.EventHandler(this.picbx_cirbtn2_MouseEnter);
			this.picbx_cirbtn2.MouseLeave += new System.EventHandler(this.picbx_cirbtn2_MouseLeave);
			this.picbx_cirbtn2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picbx_cirbtn2_MouseUp);
			// 
			// picbx_cirbtn1
			// 
			this.picbx_cirbtn1.BackColor = System.Drawing.Color.Transparent;
			this.picbx_cirbtn1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picbx_cirbtn1.Image = global::brilaRio.Properties.Resources.cirbtn1_nor;
			this.picbx_cirbtn1.Location = new System.Drawing.Point(620, 555);
			this.picbx_cirbtn1.Name = "picbx_cirbtn1";
			this.picbx_cirbtn1.Size = new System.Drawing.Size(34, 37);
			this.picbx_cirbtn1.TabIndex = 10;
			this.picbx_cirbtn1.TabStop = false;
			this.picbx_cirbtn1.Click += new System.EventHandler(this.picbx_cirbtn1_Click);
			this.picbx_cirbtn1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picbx_cirbtn1_MouseDown);
			this.picbx_cirbtn1.MouseEnter += new System.EventHandler(this.picbx_cirbtn1_MouseEnter);
			this.picbx_cirbtn1.MouseLeave += new System.EventHandler(this.picbx_cirbtn1_MouseLeave);
			this.picbx_cirbtn1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picbx_cirbtn1_MouseUp);
			// 
			// customScrollbar2
			// 
			this.customScrollbar2.ChannelColor = System.Drawing.Color.Gainsboro;
			this.customScrollbar2.DownArrowImage = ((System.Drawing.Image)(resources.GetObject("customScrollbar2.DownArrowImage")));
			this.customScrollbar2.LargeChange = 10;
			this.customScrollbar2.Location = new System.Drawing.Point(552, 18);
			this.customScrollbar2.Maximum = 100;
			this.customScrollbar2.Minimum = 0;
			this.customScrollbar2.MinimumSize = new System.Drawing.Size(15, 92);
			this.customScrollbar2.Name = "customScrollbar2";
			this.customScrollbar2.Size = new System.Drawing.Size(18, 252);
			this.customScrollbar2.SmallChange = 1;
			this.customScrollbar2.TabIndex = 11;
			this.customScrollbar2.ThumbBottomImage = ((System.Drawing.Image)(resources.GetObject("customScrollbar2.ThumbBottomImage")));
			this.customScrollbar2.ThumbBottomSpanImage = ((System.Drawing.Image)(resources.GetObject("customScrollbar2.ThumbBottomSpanImage")));
			this.customScrollbar2.ThumbMiddleImage = ((System.Drawing.Image)(resources.GetObject("customScrollbar2.ThumbMiddleImage")));
			this.customScrollbar2.ThumbTopImage = ((System.Drawing.Image)(resources.GetObject("customScrollbar2.ThumbTopImage")));
			this.customScrollbar2.ThumbTopSpanImage = ((System.Drawing.Image)(resources.GetObject("customScrollbar2.ThumbTopSpanImage")));
			this.customScrollbar2.UpArrowImage = ((System.Drawing.Image)(resources.GetObject("customScrollbar2.UpArrowImage")));
			this.customScrollbar2.Value = 0;
			this.customScrollbar2.Scroll += new System.EventHandler(this.customScrollbar2_Scroll);
			this.customScrollbar2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.customScrollbar2_MouseUp);
			// 
			// lab_save
			// 
			this.lab_save.Image = global::brilaRio.Properties.Resources.save_nor;
			this.lab_save.Location = new System.Drawing.Point(490, 558);
			this.lab_save.Name = "lab_save";
			this.lab_save.Size = new System.Drawing.Size(60, 25);
			this.lab_save.TabIndex = 12;
			this.lab_save.Text = "Save CMOS";
			this.lab_save.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lab_save.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labSave_MouseDown);
			this.lab_save.MouseEnter += new System.EventHandler(this.labSave_MouseEnter);
			this.lab_save.MouseLeave += new System.EventHandler(this.labSave_MouseLeave);
			this.lab_save.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labSave_MouseUp);
			// 
			// lab_Home
			// 
			this.lab_Home.BackColor = System.Drawing.Color.Transparent;
			this.lab_Home.ForeColor = System.Drawing.SystemColors.ButtonFace;
			this.lab_Home.Location = new System.Drawing.Point(675, 523);
			this.lab_Home.Name = "lab_Home";
			this.lab_Home.Size = new System.Drawing.Size(34, 14);
			this.lab_Home.TabIndex = 13;
			this.lab_Home.Text = "Home";
			this.lab_Home.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lab_Bookmark
			// 
			this.lab_Bookmark.BackColor = System.Drawing.Color.Transparent;
			this.lab_Bookmark.ForeColor = System.Drawing.SystemColors.ButtonFace;
			this.lab_Bookmark.Location = new System.Drawing.Point(589, 523);
			this.lab_Bookmark.Name = "lab_Bookmark";
			this.lab_Bookmark.Size = new System.Drawing.Size(54, 14);
			this.lab_Bookmark.TabIndex = 14;
			this.lab_Bookmark.Text = "Bookmark";
			this.lab_Bookmark.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lab_Snapshot
			// 
			this.lab_Snapshot.BackColor = System.Drawing.Color.Transparent;
			this.lab_Snapshot.ForeColor = System.Drawing.SystemColors.ButtonFace;
			this.lab_Snapshot.Location = new System.Drawing.Point(506, 523);
			this.lab_Snapshot.Name = "lab_Snapshot";
			this.lab_Snapshot.Size = new System.Drawing.Size(72, 14);
			this.lab_Snapshot.TabIndex = 15;
			this.lab_Snapshot.Text = "Snapshot";
			this.lab_Snapshot.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lab_MdyIcon
			// 
			this.lab_MdyIcon.BackColor = System.Drawing.Color.Transparent;
			this.lab_MdyIcon.ForeColor = System.Drawing.SystemColors.ButtonFace;
			this.lab_MdyIcon.Location = new System.Drawing.Point(405, 523);
			this.lab_MdyIcon.Name = "lab_MdyIcon";
			this.lab_MdyIcon.Size = new System.Drawing.Size(68, 14);
			this.lab_MdyIcon.TabIndex = 16;
			this.lab_MdyIcon.Text = "Modify Icons";
			this.lab_MdyIcon.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lab_PrePage
			// 
			this.lab_PrePage.BackColor = System.Drawing.Color.Transparent;
			this.lab_PrePage.ForeColor = System.Drawing.SystemColors.ButtonFace;
			this.lab_PrePage.Location = new System.Drawing.Point(312, 523);
			this.lab_PrePage.Name = "lab_PrePage";
			this.lab_PrePage.Size = new System.Drawing.Size(76, 14);
			this.lab_PrePage.TabIndex = 17;
			this.lab_PrePage.Text = "Previous Page";
			this.lab_PrePage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lab_Restart
			// 
			this.lab_Restart.BackColor = System.Drawing.Color.Transparent;
			this.lab_Restart.ForeColor = System.Drawing.SystemColors.ButtonFace;
			this.lab_Restart.Location = new System.Drawing.Point(254, 523);
			this.lab_Restart.Name = "lab_Restart";
			this.lab_Restart.Size = new System.Drawing.Size(56, 14);
			this.lab_Restart.TabIndex = 18;
			this.lab_Restart.Text = "Restart";
			this.lab_Restart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lab_Ovrclk
			// 
			this.lab_Ovrclk.BackColor = System.Drawing.Color.Transparent;
			this.lab_Ovrclk.ForeColor = System.Drawing.SystemColors.ButtonFace;
			this.lab_Ovrclk.Location = new System.Drawing.Point(141, 236);
			this.lab_Ovrclk.Name = "lab_Ovrclk";
			this.lab_Ovrclk.Size = new System.Drawing.Size(96, 14);
			this.lab_Ovrclk.TabIndex = 19;
			this.lab_Ovrclk.Text = "Overclock";
			this.lab_Ovrclk.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lab_Ovrclk.Visible = false;
			// 
			// lab_Btdisk
			// 
			this.lab_Btdisk.BackColor = System.Drawing.Color.Transparent;
			this.lab_Btdisk.ForeColor = System.Drawing.SystemColors.ButtonFace;
			this.lab_Btdisk.Location = new System.Drawing.Point(227, 236);
			this.lab_Btdisk.Name = "lab_Btdisk";
			this.lab_Btdisk.Size = new System.Drawing.Size(96, 28);
			this.lab_Btdisk.TabIndex = 20;
			this.lab_Btdisk.Text = "Boot Disk";
			this.lab_Btdisk.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lab_Btdisk.Visible = false;
			// 
			// lab_Qukboost
			// 
			this.lab_Qukboost.BackColor = System.Drawing.Color.Transparent;
			this.lab_Qukboost.Location = new System.Drawing.Point(307, 236);
			this.lab_Qukboost.Name = "lab_Qukboost";
			this.lab_Qukboost.Size = new System.Drawing.Size(96, 14);
			this.lab_Qukboost.TabIndex = 21;
			this.lab_Qukboost.Text = "Quick Boost";
			this.lab_Qukboost.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lab_Qukboost.Visible = false;
			// 
			// lab_Pcstau
			// 
			this.lab_Pcstau.BackColor = System.Drawing.Color.Transparent;
			this.lab_Pcstau.Location = new System.Drawing.Point(405, 236);
			this.lab_Pcstau.Name = "lab_Pcstau";
			this.lab_Pcstau.Size = new System.Drawing.Size(96, 14);
			this.lab_Pcstau.TabIndex = 22;
			this.lab_Pcstau.Text = "PC Status";
			this.lab_Pcstau.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lab_Pcstau.Visible = false;
			// 
			// lab_atBios
			// 
			this.lab_atBios.BackColor = System.Drawing.Color.Transparent;
			this.lab_atBios.Location = new System.Drawing.Point(517, 236);
			this.lab_atBios.Name = "lab_atBios";
			this.lab_atBios.Size = new System.Drawing.Size(96, 14);
			this.lab_atBios.TabIndex = 23;
			this.lab_atBios.Text = "@BIOS";
			this.lab_atBios.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lab_atBios.Visible = false;
			// 
			// lab_Inghw
			// 
			this.lab_Inghw.BackColor = System.Drawing.Color.Transparent;
			this.lab_Inghw.Location = new System.Drawing.Point(167, 336);
			this.lab_Inghw.Name = "lab_Inghw";
			this.lab_Inghw.Size = new System.Drawing.Size(96, 28);
			this.lab_Inghw.TabIndex = 24;
			this.lab_Inghw.Text = "Integrated Hardware";
			this.lab_Inghw.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lab_Inghw.Visible = false;
			// 
			// lab_PwrMang
			// 
			this.lab_PwrMang.BackColor = System.Drawing.Color.Transparent;
			this.lab_PwrMang.Location = new System.Drawing.Point(281, 336);
			this.lab_PwrMang.Name = "lab_PwrMang";
			this.lab_PwrMang.Size = new System.Drawing.Size(96, 28);
			this.lab_PwrMang.TabIndex = 25;
			this.lab_PwrMang.Text = "Power Management";
			this.lab_PwrMang.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lab_PwrMang.Visible = false;
			// 
			// lab_LdDef
			// 
			this.lab_LdDef.BackColor = System.Drawing.Color.Transparent;
			this.lab_LdDef.Location = new System.Drawing.Point(386, 336);
			this.lab_LdDef.Name = "lab_LdDef";
			this.lab_LdDef.Size = new System.Drawing.Size(96, 28);
			this.lab_LdDef.TabIndex = 26;
			this.lab_LdDef.Text = "Load Optimized Defaults";
			this.lab_LdDef.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lab_LdDef.Visible = false;
			// 
			// lab_SetSvPw
			// 
			this.lab_SetSvPw.BackColor = System.Drawing.Color.Transparent;
			this.lab_SetSvPw.Location = new System.Drawing.Point(488, 336);
			this.lab_SetSvPw.Name = "lab_SetSvPw";
			this.lab_SetSvPw.Size = new System.Drawing.Size(96, 28);
			this.lab_SetSvPw.TabIndex = 27;
			this.lab_SetSvPw.Text = "Set Supervisor Password";
			this.lab_SetSvPw.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lab_SetSvPw.Visible = false;
			// 
			// picbx_cirbtn5
			// 
			this.picbx_cirbtn5.BackColor = System.Drawing.Color.Transparent;
			this.picbx_cirbtn5.Image = global::brilaRio.Properties.Resources.cirbtn5_nor;
			this.picbx_cirbtn5.Location = new System.Drawing.Point(580, 555);
			this.picbx_cirbtn5.Name = "picbx_cirbtn5";
			this.picbx_cirbtn5.Size = new System.Drawing.Size(34, 37);
			this.picbx_cirbtn5.TabIndex = 28;
			this.picbx_cirbtn5.TabStop = false;
			this.picbx_cirbtn5.Click += new System.EventHandler(this.picbx_cirbtn5_Click);
			this.picbx_cirbtn5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picbx_cirbtn5_MouseDown);
			this.picbx_cirbtn5.MouseEnter += new System.EventHandler(this.picbx_cirbtn5_MouseEnter);
			this.picbx_cirbtn5.MouseLeave += new System.EventHandler(this.picbx_cirbtn5_MouseLeave);
			// 
			// Form1
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.DarkSlateGray;
			this.BackgroundImage = global::brilaRio.Properties.Resources.background;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(800, 600);
			this.Controls.Add(this.picbx_cirbtn5);
			this.Controls.Add(this.lab_SetSvPw);
			this.Controls.Add(this.lab_LdDef);
			this.Controls.Add(this.lab_PwrMang);
			this.Controls.Add(this.lab_Inghw);
			this.Controls.Add(this.lab_atBios);
			this.Controls.Add(this.lab_Pcstau);
			this.Controls.Add(this.lab_Qukboost);
			this.Controls.Add(this.lab_Btdisk);
			this.Controls.Add(this.lab_Ovrclk);
			this.Controls.Add(this.lab_Restart);
			this.Controls.Add(this.lab_PrePage);
			this.Controls.Add(this.lab_MdyIcon);
			this.Controls.Add(this.lab_Snapshot);
			this.Controls.Add(this.lab_Bookmark);
			this.Controls.Add(this.lab_Home);
			this.Controls.Add(this.lab_save);
			this.Controls.Add(this.picbx_cirbtn1);
			this.Controls.Add(this.picbx_cirbtn2);
			this.Controls.Add(this.picbx_cirbtn3);
			this.Controls.Add(this.picbx_cirbtn4);
			this.Controls.Add(this.picbxPwr);
			this.Controls.Add(this.picbxRtrn);
			this.Controls.Add(this.picbxSub);
			this.Controls.Add(this.picbxCma);
			this.Controls.Add(this.picbxDock);
			this.Controls.Add(this.picbxTxt);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor = System.Drawing.SystemColors.ButtonFace;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Form1";
			this.Text = "TouchBIOS";
			this.TransparencyKey = System.Drawing.Color.DarkSlateGray;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseDown);
			((System.ComponentModel.ISupportInitialize)(this.picbxTxt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picbxDock)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picbxCma)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picbxSub)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picbxRtrn)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picbxPwr)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picbx_cirbtn4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picbx_cirbtn3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picbx_cirbtn2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picbx_cirbtn1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picbx_cirbtn5)).EndInit();
			this.ResumeLayout(false);
		}

        private delegate void PcHealthCback();
        private delegate void SftIconCback();
        private delegate void ShwCpuftCback();
		private delegate void ShwMITCallback();
        private delegate void SpecSftIconCback();
	}
}
