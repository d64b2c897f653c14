namespace WindowsFormsApplication1
{
    partial class Main
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.printDialogwp = new System.Windows.Forms.PrintDialog();
            this.timer_250ms = new System.Windows.Forms.Timer(this.components);
            this.WPBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageWaypoints = new System.Windows.Forms.TabPage();
            this.tabPageGPS = new System.Windows.Forms.TabPage();
            this.tabPageSetup = new System.Windows.Forms.TabPage();
            this.tabPageUpgrade = new System.Windows.Forms.TabPage();
            this.tabPageAbout = new System.Windows.Forms.TabPage();
            this.bindingNavigatorWP = new System.Windows.Forms.BindingNavigator();
            this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
            this.bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
            this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorAddNewItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorDeleteItem = new System.Windows.Forms.ToolStripButton();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WPdataGridView = new System.Windows.Forms.DataGridView();
            this.WP_readfromdevice_button = new System.Windows.Forms.Button();
            this.WP_save_to_device_button = new System.Windows.Forms.Button();
            this.WP_erase_WP_from_device_button = new System.Windows.Forms.Button();
            this.WP_openfile_button = new System.Windows.Forms.Button();
            this.WP_savetofile_button = new System.Windows.Forms.Button();
            this.WP_print_button = new System.Windows.Forms.Button();
            this.Routes_button = new System.Windows.Forms.Button();
            this.progressBarWP = new System.Windows.Forms.ProgressBar();
            this.textBoxGPS = new System.Windows.Forms.TextBox();
            this.GPS_readdevice_button = new System.Windows.Forms.Button();
            this.GPS_erasedevice_button = new System.Windows.Forms.Button();
            this.GPS_openfile_button = new System.Windows.Forms.Button();
            this.GPS_savetofile_button = new System.Windows.Forms.Button();
            this.GPS_print_button = new System.Windows.Forms.Button();
            this.GPS_exportgoogle_button = new System.Windows.Forms.Button();
            this.Timezone_label = new System.Windows.Forms.Label();
            this.timezonecomboBox = new System.Windows.Forms.ComboBox();
            this.Altitude_label = new System.Windows.Forms.Label();
            this.altitudecomboBox = new System.Windows.Forms.ComboBox();
            this.Distance_label = new System.Windows.Forms.Label();
            this.distancecomboBox = new System.Windows.Forms.ComboBox();
            this.progressBarGPS = new System.Windows.Forms.ProgressBar();
            this.groupBoxWP = new System.Windows.Forms.GroupBox();
            this.labelHeading = new System.Windows.Forms.Label();
            this.comboBoxWPheading = new System.Windows.Forms.ComboBox();
            this.labelDiffHeading = new System.Windows.Forms.Label();
            this.comboBoxWPDiffheading = new System.Windows.Forms.ComboBox();
            this.labelSpeed = new System.Windows.Forms.Label();
            this.comboBoxWPspeed = new System.Windows.Forms.ComboBox();
            this.labelDistance = new System.Windows.Forms.Label();
            this.comboBoxWPdistance = new System.Windows.Forms.ComboBox();
            this.groupBoxInfoScreen = new System.Windows.Forms.GroupBox();
            this.labelSpeedAverage = new System.Windows.Forms.Label();
            this.comboBoxSpeedAverageTime = new System.Windows.Forms.ComboBox();
            this.groupBoxGPSLogger = new System.Windows.Forms.GroupBox();
            this.labelLoggerGPS = new System.Windows.Forms.Label();
            this.comboBoxLoggerGPS = new System.Windows.Forms.ComboBox();
            this.comboBoxLoggerGPScondition = new System.Windows.Forms.ComboBox();
            this.groupBoxRunScreen = new System.Windows.Forms.GroupBox();
            this.labelCOG_Sensitivity = new System.Windows.Forms.Label();
            this.comboBoxCOG_Sensitivity = new System.Windows.Forms.ComboBox();
            this.labelSPE_Sensitivity = new System.Windows.Forms.Label();
            this.comboBoxSpeedSensitivity = new System.Windows.Forms.ComboBox();
            this.groupBoxStartScreen = new System.Windows.Forms.GroupBox();
            this.labelSLD = new System.Windows.Forms.Label();
            this.comboBoxSLDOffset = new System.Windows.Forms.ComboBox();
            this.buttonsetuploadfromdevice = new System.Windows.Forms.Button();
            this.buttonsetupsavetodevice = new System.Windows.Forms.Button();
            this.progressBarSetup = new System.Windows.Forms.ProgressBar();
            this.button_reset_calib = new System.Windows.Forms.Button();
            this.button_reset_calib_1_2V_Ref = new System.Windows.Forms.Button();
            this.Device_upgrade_label3 = new System.Windows.Forms.Label();
            this.Device_upgrade_label4 = new System.Windows.Forms.Label();
            this.button13 = new System.Windows.Forms.Button();
            this.progressBarFlash = new System.Windows.Forms.ProgressBar();
            this.linkLabelUpdates = new System.Windows.Forms.LinkLabel();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonRegistration = new System.Windows.Forms.Button();
            this.linkLabelWebsite = new System.Windows.Forms.LinkLabel();
            this.textBoxHelp = new System.Windows.Forms.TextBox();
            this.labelUSB_connectivity = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBoxantenna = new System.Windows.Forms.PictureBox();
            this.pictureBoxRFsignal = new System.Windows.Forms.PictureBox();
            this.pictureBoxdeviceID = new System.Windows.Forms.PictureBox();
            this.pictureBoxfrench = new System.Windows.Forms.PictureBox();
            this.pictureBoxenglish = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.WPBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigatorWP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WPdataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxantenna)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRFsignal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxdeviceID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxfrench)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxenglish)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageWaypoints.SuspendLayout();
            this.tabPageGPS.SuspendLayout();
            this.tabPageSetup.SuspendLayout();
            this.tabPageUpgrade.SuspendLayout();
            this.tabPageAbout.SuspendLayout();
            this.groupBoxWP.SuspendLayout();
            this.groupBoxInfoScreen.SuspendLayout();
            this.groupBoxGPSLogger.SuspendLayout();
            this.groupBoxRunScreen.SuspendLayout();
            this.groupBoxStartScreen.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            // 
            // printDialogwp
            // 
            this.printDialogwp.UseEXDialog = true;
            // 
            // timer_250ms
            // 
            this.timer_250ms.Enabled = true;
            this.timer_250ms.Interval = 250;
            this.timer_250ms.Tick += new System.EventHandler(this.timer_250ms_event);
            // 
            // WPBindingSource
            // 
            this.WPBindingSource.DataSource = typeof(Lorvatra.Types.Waypoint);
            this.WPBindingSource.CurrentItemChanged += new System.EventHandler(this.WPBindingSource_CurrentItemChanged);
            this.WPBindingSource.DataError += new System.Windows.Forms.BindingManagerDataErrorEventHandler(this.WPBindingSource_DataError);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(800, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(152, 20);
            this.helpToolStripMenuItem.Text = "Online manual";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.help_click);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageWaypoints);
            this.tabControl.Controls.Add(this.tabPageGPS);
            this.tabControl.Controls.Add(this.tabPageSetup);
            this.tabControl.Controls.Add(this.tabPageUpgrade);
            this.tabControl.Controls.Add(this.tabPageAbout);
            this.tabControl.Location = new System.Drawing.Point(0, 27);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(800, 520);
            this.tabControl.TabIndex = 1;
            this.tabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.MainTabindexchanged);
            // 
            // tabPageWaypoints
            // 
            this.tabPageWaypoints.Controls.Add(this.bindingNavigatorWP);
            this.tabPageWaypoints.Controls.Add(this.WPdataGridView);
            this.tabPageWaypoints.Controls.Add(this.WP_readfromdevice_button);
            this.tabPageWaypoints.Controls.Add(this.WP_save_to_device_button);
            this.tabPageWaypoints.Controls.Add(this.WP_erase_WP_from_device_button);
            this.tabPageWaypoints.Controls.Add(this.WP_openfile_button);
            this.tabPageWaypoints.Controls.Add(this.WP_savetofile_button);
            this.tabPageWaypoints.Controls.Add(this.WP_print_button);
            this.tabPageWaypoints.Controls.Add(this.Routes_button);
            this.tabPageWaypoints.Controls.Add(this.progressBarWP);
            this.tabPageWaypoints.Location = new System.Drawing.Point(4, 22);
            this.tabPageWaypoints.Name = "tabPageWaypoints";
            this.tabPageWaypoints.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageWaypoints.Size = new System.Drawing.Size(792, 494);
            this.tabPageWaypoints.TabIndex = 2;
            this.tabPageWaypoints.Text = "Waypoints";
            this.tabPageWaypoints.UseVisualStyleBackColor = true;
            // 
            // tabPageGPS
            // 
            this.tabPageGPS.Controls.Add(this.textBoxGPS);
            this.tabPageGPS.Controls.Add(this.GPS_readdevice_button);
            this.tabPageGPS.Controls.Add(this.GPS_erasedevice_button);
            this.tabPageGPS.Controls.Add(this.GPS_openfile_button);
            this.tabPageGPS.Controls.Add(this.GPS_savetofile_button);
            this.tabPageGPS.Controls.Add(this.GPS_print_button);
            this.tabPageGPS.Controls.Add(this.GPS_exportgoogle_button);
            this.tabPageGPS.Controls.Add(this.Timezone_label);
            this.tabPageGPS.Controls.Add(this.timezonecomboBox);
            this.tabPageGPS.Controls.Add(this.Altitude_label);
            this.tabPageGPS.Controls.Add(this.altitudecomboBox);
            this.tabPageGPS.Controls.Add(this.Distance_label);
            this.tabPageGPS.Controls.Add(this.distancecomboBox);
            this.tabPageGPS.Controls.Add(this.progressBarGPS);
            this.tabPageGPS.Location = new System.Drawing.Point(4, 22);
            this.tabPageGPS.Name = "tabPageGPS";
            this.tabPageGPS.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGPS.Size = new System.Drawing.Size(792, 494);
            this.tabPageGPS.TabIndex = 3;
            this.tabPageGPS.Text = "GPS Data";
            this.tabPageGPS.UseVisualStyleBackColor = true;
            // 
            // tabPageSetup
            // 
            this.tabPageSetup.Controls.Add(this.groupBoxWP);
            this.tabPageSetup.Controls.Add(this.groupBoxInfoScreen);
            this.tabPageSetup.Controls.Add(this.groupBoxGPSLogger);
            this.tabPageSetup.Controls.Add(this.groupBoxRunScreen);
            this.tabPageSetup.Controls.Add(this.groupBoxStartScreen);
            this.tabPageSetup.Controls.Add(this.buttonsetuploadfromdevice);
            this.tabPageSetup.Controls.Add(this.buttonsetupsavetodevice);
            this.tabPageSetup.Controls.Add(this.progressBarSetup);
            this.tabPageSetup.Controls.Add(this.button_reset_calib);
            this.tabPageSetup.Controls.Add(this.button_reset_calib_1_2V_Ref);
            this.tabPageSetup.Location = new System.Drawing.Point(4, 22);
            this.tabPageSetup.Name = "tabPageSetup";
            this.tabPageSetup.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSetup.Size = new System.Drawing.Size(792, 494);
            this.tabPageSetup.TabIndex = 4;
            this.tabPageSetup.Text = "NS-START.Pro Setup";
            this.tabPageSetup.UseVisualStyleBackColor = true;
            // 
            // tabPageUpgrade
            // 
            this.tabPageUpgrade.Controls.Add(this.Device_upgrade_label3);
            this.tabPageUpgrade.Controls.Add(this.Device_upgrade_label4);
            this.tabPageUpgrade.Controls.Add(this.button13);
            this.tabPageUpgrade.Controls.Add(this.progressBarFlash);
            this.tabPageUpgrade.Controls.Add(this.linkLabelUpdates);
            this.tabPageUpgrade.Location = new System.Drawing.Point(4, 22);
            this.tabPageUpgrade.Name = "tabPageUpgrade";
            this.tabPageUpgrade.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUpgrade.Size = new System.Drawing.Size(792, 494);
            this.tabPageUpgrade.TabIndex = 5;
            this.tabPageUpgrade.Text = "Device upgrade";
            this.tabPageUpgrade.UseVisualStyleBackColor = true;
            // 
            // tabPageAbout
            // 
            this.tabPageAbout.Controls.Add(this.label5);
            this.tabPageAbout.Controls.Add(this.label6);
            this.tabPageAbout.Controls.Add(this.buttonRegistration);
            this.tabPageAbout.Controls.Add(this.linkLabelWebsite);
            this.tabPageAbout.Controls.Add(this.textBoxHelp);
            this.tabPageAbout.Location = new System.Drawing.Point(4, 22);
            this.tabPageAbout.Name = "tabPageAbout";
            this.tabPageAbout.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAbout.Size = new System.Drawing.Size(792, 494);
            this.tabPageAbout.TabIndex = 6;
            this.tabPageAbout.Text = "About & registration";
            this.tabPageAbout.UseVisualStyleBackColor = true;
            // 
            // bindingNavigatorWP
            // 
            this.bindingNavigatorWP.AddNewItem = this.bindingNavigatorAddNewItem;
            this.bindingNavigatorWP.BindingSource = this.WPBindingSource;
            this.bindingNavigatorWP.CountItem = this.bindingNavigatorCountItem;
            this.bindingNavigatorWP.DeleteItem = this.bindingNavigatorDeleteItem;
            this.bindingNavigatorWP.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bindingNavigatorMoveFirstItem,
            this.bindingNavigatorMovePreviousItem,
            this.bindingNavigatorSeparator,
            this.bindingNavigatorPositionItem,
            this.bindingNavigatorCountItem,
            this.bindingNavigatorSeparator1,
            this.bindingNavigatorMoveNextItem,
            this.bindingNavigatorMoveLastItem,
            this.bindingNavigatorSeparator2,
            this.bindingNavigatorAddNewItem,
            this.bindingNavigatorDeleteItem});
            this.bindingNavigatorWP.Location = new System.Drawing.Point(3, 3);
            this.bindingNavigatorWP.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
            this.bindingNavigatorWP.MoveLastItem = this.bindingNavigatorMoveLastItem;
            this.bindingNavigatorWP.MoveNextItem = this.bindingNavigatorMoveNextItem;
            this.bindingNavigatorWP.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
            this.bindingNavigatorWP.Name = "bindingNavigatorWP";
            this.bindingNavigatorWP.PositionItem = this.bindingNavigatorPositionItem;
            this.bindingNavigatorWP.Size = new System.Drawing.Size(786, 25);
            this.bindingNavigatorWP.TabIndex = 7;
            this.bindingNavigatorWP.Text = "bindingNavigatorWP";
            // 
            // bindingNavigatorMoveFirstItem
            // 
            this.bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            this.bindingNavigatorMoveFirstItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveFirstItem.Text = "|<";
            // 
            // bindingNavigatorMovePreviousItem
            // 
            this.bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
            this.bindingNavigatorMovePreviousItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMovePreviousItem.Text = "<";
            // 
            // bindingNavigatorSeparator
            // 
            this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            this.bindingNavigatorSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigatorPositionItem
            // 
            this.bindingNavigatorPositionItem.AccessibleName = "Position";
            this.bindingNavigatorPositionItem.AutoSize = false;
            this.bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
            this.bindingNavigatorPositionItem.Size = new System.Drawing.Size(50, 23);
            this.bindingNavigatorPositionItem.Text = "0";
            // 
            // bindingNavigatorCountItem
            // 
            this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            this.bindingNavigatorCountItem.Size = new System.Drawing.Size(60, 22);
            this.bindingNavigatorCountItem.Text = "of {0}";
            // 
            // bindingNavigatorSeparator1
            // 
            this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            this.bindingNavigatorSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigatorMoveNextItem
            // 
            this.bindingNavigatorMoveNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            this.bindingNavigatorMoveNextItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveNextItem.Text = ">";
            // 
            // bindingNavigatorMoveLastItem
            // 
            this.bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            this.bindingNavigatorMoveLastItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveLastItem.Text = ">|";
            // 
            // bindingNavigatorSeparator2
            // 
            this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            this.bindingNavigatorSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigatorAddNewItem
            // 
            this.bindingNavigatorAddNewItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.bindingNavigatorAddNewItem.Name = "bindingNavigatorAddNewItem";
            this.bindingNavigatorAddNewItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorAddNewItem.Text = "+";
            this.bindingNavigatorAddNewItem.Click += new System.EventHandler(this.bindingNavigatorAddNewItem_Click);
            // 
            // bindingNavigatorDeleteItem
            // 
            this.bindingNavigatorDeleteItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.bindingNavigatorDeleteItem.Name = "bindingNavigatorDeleteItem";
            this.bindingNavigatorDeleteItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorDeleteItem.Text = "X";
            this.bindingNavigatorDeleteItem.Click += new System.EventHandler(this.bindingNavigatorDeleteItem_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Wp_number";
            this.dataGridViewTextBoxColumn1.HeaderText = "Number";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 60;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "Wp_Name";
            this.dataGridViewTextBoxColumn6.HeaderText = "Waypoint name";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.Width = 150;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.DataPropertyName = "Wp_Latitude";
            this.dataGridViewTextBoxColumn8.HeaderText = "Latitude";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.Width = 150;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.DataPropertyName = "Wp_Longitude";
            this.dataGridViewTextBoxColumn7.HeaderText = "Longitude";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.Width = 150;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "    Waypoint name";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 150;
            // 
            // WPdataGridView
            // 
            this.WPdataGridView.AllowDrop = true;
            this.WPdataGridView.AllowUserToAddRows = false;
            this.WPdataGridView.AutoGenerateColumns = false;
            this.WPdataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.WPdataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn7});
            this.WPdataGridView.DataSource = this.WPBindingSource;
            this.WPdataGridView.Location = new System.Drawing.Point(6, 34);
            this.WPdataGridView.Name = "WPdataGridView";
            this.WPdataGridView.Size = new System.Drawing.Size(560, 420);
            this.WPdataGridView.TabIndex = 8;
            this.WPdataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.WPdatagridviewerror);
            this.WPdataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.cell_click);
            this.WPdataGridView.DragDrop += new System.Windows.Forms.DragEventHandler(this.DragDrop_WP);
            this.WPdataGridView.DragOver += new System.Windows.Forms.DragEventHandler(this.DragOver_WP);
            this.WPdataGridView.DragLeave += new System.EventHandler(this.DragLeave_WP);
            // 
            // WP_readfromdevice_button
            // 
            this.WP_readfromdevice_button.Location = new System.Drawing.Point(580, 34);
            this.WP_readfromdevice_button.Name = "WP_readfromdevice_button";
            this.WP_readfromdevice_button.Size = new System.Drawing.Size(200, 40);
            this.WP_readfromdevice_button.TabIndex = 9;
            this.WP_readfromdevice_button.Text = "Read Waypoints from the NS-START.Pro";
            this.WP_readfromdevice_button.UseVisualStyleBackColor = true;
            this.WP_readfromdevice_button.Click += new System.EventHandler(this.Button_ReadWPfromdevice);
            // 
            // WP_save_to_device_button
            // 
            this.WP_save_to_device_button.Location = new System.Drawing.Point(580, 82);
            this.WP_save_to_device_button.Name = "WP_save_to_device_button";
            this.WP_save_to_device_button.Size = new System.Drawing.Size(200, 40);
            this.WP_save_to_device_button.TabIndex = 10;
            this.WP_save_to_device_button.Text = "Save Waypoints to the NS-START.Pro";
            this.WP_save_to_device_button.UseVisualStyleBackColor = true;
            this.WP_save_to_device_button.Click += new System.EventHandler(this.Button_SaveWPtodevice);
            // 
            // WP_erase_WP_from_device_button
            // 
            this.WP_erase_WP_from_device_button.Location = new System.Drawing.Point(580, 130);
            this.WP_erase_WP_from_device_button.Name = "WP_erase_WP_from_device_button";
            this.WP_erase_WP_from_device_button.Size = new System.Drawing.Size(200, 40);
            this.WP_erase_WP_from_device_button.TabIndex = 11;
            this.WP_erase_WP_from_device_button.Text = "Erase Waypoints stored in the NS-START.Pro";
            this.WP_erase_WP_from_device_button.UseVisualStyleBackColor = true;
            this.WP_erase_WP_from_device_button.Click += new System.EventHandler(this.Button_Erase_WP);
            // 
            // WP_openfile_button
            // 
            this.WP_openfile_button.Location = new System.Drawing.Point(580, 178);
            this.WP_openfile_button.Name = "WP_openfile_button";
            this.WP_openfile_button.Size = new System.Drawing.Size(200, 40);
            this.WP_openfile_button.TabIndex = 12;
            this.WP_openfile_button.Text = "Open/Import file";
            this.WP_openfile_button.UseVisualStyleBackColor = true;
            this.WP_openfile_button.Click += new System.EventHandler(this.buttonWPopenfile);
            // 
            // WP_savetofile_button
            // 
            this.WP_savetofile_button.Location = new System.Drawing.Point(580, 226);
            this.WP_savetofile_button.Name = "WP_savetofile_button";
            this.WP_savetofile_button.Size = new System.Drawing.Size(200, 40);
            this.WP_savetofile_button.TabIndex = 13;
            this.WP_savetofile_button.Text = "Save/Export file";
            this.WP_savetofile_button.UseVisualStyleBackColor = true;
            this.WP_savetofile_button.Click += new System.EventHandler(this.buttonWPsavetofile);
            // 
            // WP_print_button
            // 
            this.WP_print_button.Location = new System.Drawing.Point(580, 274);
            this.WP_print_button.Name = "WP_print_button";
            this.WP_print_button.Size = new System.Drawing.Size(200, 40);
            this.WP_print_button.TabIndex = 14;
            this.WP_print_button.Text = "Print";
            this.WP_print_button.UseVisualStyleBackColor = true;
            this.WP_print_button.Click += new System.EventHandler(this.Print_waypoints);
            // 
            // Routes_button
            // 
            this.Routes_button.Location = new System.Drawing.Point(580, 322);
            this.Routes_button.Name = "Routes_button";
            this.Routes_button.Size = new System.Drawing.Size(200, 40);
            this.Routes_button.TabIndex = 15;
            this.Routes_button.Text = "Routes";
            this.Routes_button.UseVisualStyleBackColor = true;
            this.Routes_button.Click += new System.EventHandler(this.Routes_Button_click);
            // 
            // progressBarWP
            // 
            this.progressBarWP.Location = new System.Drawing.Point(6, 462);
            this.progressBarWP.Name = "progressBarWP";
            this.progressBarWP.Size = new System.Drawing.Size(560, 20);
            this.progressBarWP.TabIndex = 16;
            this.progressBarWP.Visible = false;
            // 
            // textBoxGPS
            // 
            this.textBoxGPS.Location = new System.Drawing.Point(6, 6);
            this.textBoxGPS.Multiline = true;
            this.textBoxGPS.Name = "textBoxGPS";
            this.textBoxGPS.ReadOnly = true;
            this.textBoxGPS.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxGPS.Size = new System.Drawing.Size(560, 448);
            this.textBoxGPS.TabIndex = 17;
            this.textBoxGPS.WordWrap = false;
            // 
            // GPS_readdevice_button
            // 
            this.GPS_readdevice_button.Location = new System.Drawing.Point(580, 6);
            this.GPS_readdevice_button.Name = "GPS_readdevice_button";
            this.GPS_readdevice_button.Size = new System.Drawing.Size(200, 40);
            this.GPS_readdevice_button.TabIndex = 18;
            this.GPS_readdevice_button.Text = "Read GPS data from the NS-START.Pro";
            this.GPS_readdevice_button.UseVisualStyleBackColor = true;
            // 
            // GPS_erasedevice_button
            // 
            this.GPS_erasedevice_button.Location = new System.Drawing.Point(580, 52);
            this.GPS_erasedevice_button.Name = "GPS_erasedevice_button";
            this.GPS_erasedevice_button.Size = new System.Drawing.Size(200, 40);
            this.GPS_erasedevice_button.TabIndex = 19;
            this.GPS_erasedevice_button.Text = "Erase GPS data stored in the NS-START.Pro";
            this.GPS_erasedevice_button.UseVisualStyleBackColor = true;
            // 
            // GPS_openfile_button
            // 
            this.GPS_openfile_button.Location = new System.Drawing.Point(580, 98);
            this.GPS_openfile_button.Name = "GPS_openfile_button";
            this.GPS_openfile_button.Size = new System.Drawing.Size(200, 40);
            this.GPS_openfile_button.TabIndex = 20;
            this.GPS_openfile_button.Text = "Open file";
            this.GPS_openfile_button.UseVisualStyleBackColor = true;
            this.GPS_openfile_button.Click += new System.EventHandler(this.buttonGPSopenfile);
            // 
            // GPS_savetofile_button
            // 
            this.GPS_savetofile_button.Location = new System.Drawing.Point(580, 144);
            this.GPS_savetofile_button.Name = "GPS_savetofile_button";
            this.GPS_savetofile_button.Size = new System.Drawing.Size(200, 40);
            this.GPS_savetofile_button.TabIndex = 21;
            this.GPS_savetofile_button.Text = "Save to file";
            this.GPS_savetofile_button.UseVisualStyleBackColor = true;
            this.GPS_savetofile_button.Click += new System.EventHandler(this.buttongpssavetofile);
            // 
            // GPS_print_button
            // 
            this.GPS_print_button.Location = new System.Drawing.Point(580, 190);
            this.GPS_print_button.Name = "GPS_print_button";
            this.GPS_print_button.Size = new System.Drawing.Size(200, 40);
            this.GPS_print_button.TabIndex = 22;
            this.GPS_print_button.Text = "Print";
            this.GPS_print_button.UseVisualStyleBackColor = true;
            // 
            // GPS_exportgoogle_button
            // 
            this.GPS_exportgoogle_button.Location = new System.Drawing.Point(580, 236);
            this.GPS_exportgoogle_button.Name = "GPS_exportgoogle_button";
            this.GPS_exportgoogle_button.Size = new System.Drawing.Size(200, 40);
            this.GPS_exportgoogle_button.TabIndex = 23;
            this.GPS_exportgoogle_button.Text = "Export";
            this.GPS_exportgoogle_button.UseVisualStyleBackColor = true;
            this.GPS_exportgoogle_button.Click += new System.EventHandler(this.GPS_Export);
            // 
            // Timezone_label
            // 
            this.Timezone_label.AutoSize = true;
            this.Timezone_label.Location = new System.Drawing.Point(580, 300);
            this.Timezone_label.Name = "Timezone_label";
            this.Timezone_label.TabIndex = 24;
            this.Timezone_label.Text = "Timezone";
            // 
            // timezonecomboBox
            // 
            this.timezonecomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.timezonecomboBox.FormattingEnabled = true;
            this.timezonecomboBox.Items.AddRange(new object[] {
            "-12h00",
            "-11h30",
            "-11h00",
            "-10h30",
            "-10h00",
            "-9h30",
            "-9h00",
            "-8h30",
            "-8h00",
            "-7h30",
            "-7h00",
            "-6h30",
            "-6h00",
            "-5h30",
            "-5h00",
            "-4h30",
            "-4h00",
            "-3h30",
            "-3h00",
            "-2h30",
            "-2h00",
            "-1h30",
            "-1h00",
            "-0h30",
            "0h00",
            "+0h30",
            "+1h00",
            "+1h30",
            "+2h00",
            "+2h30",
            "+3h00",
            "+3h30",
            "+4h00",
            "+4h30",
            "+5h00",
            "+5h30",
            "+6h00",
            "+6h30",
            "+7h00",
            "+7h30",
            "+8h00",
            "+8h30",
            "+9h00",
            "+9h30",
            "+10h00",
            "+10h30",
            "+11h00",
            "+11h30",
            "+12h00"});
            this.timezonecomboBox.Location = new System.Drawing.Point(680, 297);
            this.timezonecomboBox.Name = "timezonecomboBox";
            this.timezonecomboBox.Size = new System.Drawing.Size(100, 21);
            this.timezonecomboBox.TabIndex = 25;
            this.timezonecomboBox.SelectedIndexChanged += new System.EventHandler(this.timezonecomboBox_SelectedIndexChanged);
            // 
            // Altitude_label
            // 
            this.Altitude_label.AutoSize = true;
            this.Altitude_label.Location = new System.Drawing.Point(580, 330);
            this.Altitude_label.Name = "Altitude_label";
            this.Altitude_label.TabIndex = 26;
            this.Altitude_label.Text = "Altitude";
            // 
            // altitudecomboBox
            // 
            this.altitudecomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.altitudecomboBox.FormattingEnabled = true;
            this.altitudecomboBox.Location = new System.Drawing.Point(680, 327);
            this.altitudecomboBox.Name = "altitudecomboBox";
            this.altitudecomboBox.Size = new System.Drawing.Size(100, 21);
            this.altitudecomboBox.TabIndex = 27;
            this.altitudecomboBox.Text = "OFF";
            this.altitudecomboBox.SelectedIndexChanged += new System.EventHandler(this.AltitudecomboBox_SelectedIndexChanged);
            // 
            // Distance_label
            // 
            this.Distance_label.AutoSize = true;
            this.Distance_label.Location = new System.Drawing.Point(580, 360);
            this.Distance_label.Name = "Distance_label";
            this.Distance_label.TabIndex = 28;
            this.Distance_label.Text = "Distance";
            // 
            // distancecomboBox
            // 
            this.distancecomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.distancecomboBox.FormattingEnabled = true;
            this.distancecomboBox.Location = new System.Drawing.Point(680, 357);
            this.distancecomboBox.Name = "distancecomboBox";
            this.distancecomboBox.Size = new System.Drawing.Size(100, 21);
            this.distancecomboBox.TabIndex = 29;
            this.distancecomboBox.Text = "OFF";
            this.distancecomboBox.SelectedValueChanged += new System.EventHandler(this.DistancecomboBox_SelectedValueChanged);
            // 
            // progressBarGPS
            // 
            this.progressBarGPS.Location = new System.Drawing.Point(6, 462);
            this.progressBarGPS.Name = "progressBarGPS";
            this.progressBarGPS.Size = new System.Drawing.Size(560, 20);
            this.progressBarGPS.TabIndex = 30;
            this.progressBarGPS.Visible = false;
            // 
            // groupBoxWP
            // 
            this.groupBoxWP.Controls.Add(this.labelHeading);
            this.groupBoxWP.Controls.Add(this.comboBoxWPheading);
            this.groupBoxWP.Controls.Add(this.labelDiffHeading);
            this.groupBoxWP.Controls.Add(this.comboBoxWPDiffheading);
            this.groupBoxWP.Controls.Add(this.labelSpeed);
            this.groupBoxWP.Controls.Add(this.comboBoxWPspeed);
            this.groupBoxWP.Controls.Add(this.labelDistance);
            this.groupBoxWP.Controls.Add(this.comboBoxWPdistance);
            this.groupBoxWP.Location = new System.Drawing.Point(6, 6);
            this.groupBoxWP.Name = "groupBoxWP";
            this.groupBoxWP.Size = new System.Drawing.Size(380, 150);
            this.groupBoxWP.TabIndex = 31;
            this.groupBoxWP.TabStop = false;
            this.groupBoxWP.Text = "Waypoint menu : display time";
            // 
            // labelHeading
            // 
            this.labelHeading.AutoSize = true;
            this.labelHeading.Location = new System.Drawing.Point(10, 28);
            this.labelHeading.Name = "labelHeading";
            this.labelHeading.TabIndex = 32;
            this.labelHeading.Text = "Heading";
            // 
            // comboBoxWPheading
            // 
            this.comboBoxWPheading.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWPheading.FormattingEnabled = true;
            this.comboBoxWPheading.Location = new System.Drawing.Point(200, 25);
            this.comboBoxWPheading.Name = "comboBoxWPheading";
            this.comboBoxWPheading.Size = new System.Drawing.Size(160, 21);
            this.comboBoxWPheading.TabIndex = 33;
            // 
            // labelDiffHeading
            // 
            this.labelDiffHeading.AutoSize = true;
            this.labelDiffHeading.Location = new System.Drawing.Point(10, 58);
            this.labelDiffHeading.Name = "labelDiffHeading";
            this.labelDiffHeading.TabIndex = 34;
            this.labelDiffHeading.Text = "Diff.Heading";
            // 
            // comboBoxWPDiffheading
            // 
            this.comboBoxWPDiffheading.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWPDiffheading.FormattingEnabled = true;
            this.comboBoxWPDiffheading.Location = new System.Drawing.Point(200, 55);
            this.comboBoxWPDiffheading.Name = "comboBoxWPDiffheading";
            this.comboBoxWPDiffheading.Size = new System.Drawing.Size(160, 21);
            this.comboBoxWPDiffheading.TabIndex = 35;
            // 
            // labelSpeed
            // 
            this.labelSpeed.AutoSize = true;
            this.labelSpeed.Location = new System.Drawing.Point(10, 88);
            this.labelSpeed.Name = "labelSpeed";
            this.labelSpeed.TabIndex = 36;
            this.labelSpeed.Text = "Speed";
            // 
            // comboBoxWPspeed
            // 
            this.comboBoxWPspeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWPspeed.FormattingEnabled = true;
            this.comboBoxWPspeed.Location = new System.Drawing.Point(200, 85);
            this.comboBoxWPspeed.Name = "comboBoxWPspeed";
            this.comboBoxWPspeed.Size = new System.Drawing.Size(160, 21);
            this.comboBoxWPspeed.TabIndex = 37;
            // 
            // labelDistance
            // 
            this.labelDistance.AutoSize = true;
            this.labelDistance.Location = new System.Drawing.Point(10, 118);
            this.labelDistance.Name = "labelDistance";
            this.labelDistance.TabIndex = 38;
            this.labelDistance.Text = "Distance";
            // 
            // comboBoxWPdistance
            // 
            this.comboBoxWPdistance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWPdistance.FormattingEnabled = true;
            this.comboBoxWPdistance.Location = new System.Drawing.Point(200, 115);
            this.comboBoxWPdistance.Name = "comboBoxWPdistance";
            this.comboBoxWPdistance.Size = new System.Drawing.Size(160, 21);
            this.comboBoxWPdistance.TabIndex = 39;
            // 
            // groupBoxInfoScreen
            // 
            this.groupBoxInfoScreen.Controls.Add(this.labelSpeedAverage);
            this.groupBoxInfoScreen.Controls.Add(this.comboBoxSpeedAverageTime);
            this.groupBoxInfoScreen.Location = new System.Drawing.Point(400, 6);
            this.groupBoxInfoScreen.Name = "groupBoxInfoScreen";
            this.groupBoxInfoScreen.Size = new System.Drawing.Size(380, 75);
            this.groupBoxInfoScreen.TabIndex = 40;
            this.groupBoxInfoScreen.TabStop = false;
            this.groupBoxInfoScreen.Text = "Information Screen : Speed average time";
            // 
            // labelSpeedAverage
            // 
            this.labelSpeedAverage.AutoSize = true;
            this.labelSpeedAverage.Location = new System.Drawing.Point(10, 22);
            this.labelSpeedAverage.Name = "labelSpeedAverage";
            this.labelSpeedAverage.TabIndex = 41;
            this.labelSpeedAverage.Text = "Average time for the max speed computation";
            // 
            // comboBoxSpeedAverageTime
            // 
            this.comboBoxSpeedAverageTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSpeedAverageTime.FormattingEnabled = true;
            this.comboBoxSpeedAverageTime.Location = new System.Drawing.Point(10, 42);
            this.comboBoxSpeedAverageTime.Name = "comboBoxSpeedAverageTime";
            this.comboBoxSpeedAverageTime.Size = new System.Drawing.Size(350, 21);
            this.comboBoxSpeedAverageTime.TabIndex = 42;
            // 
            // groupBoxGPSLogger
            // 
            this.groupBoxGPSLogger.Controls.Add(this.labelLoggerGPS);
            this.groupBoxGPSLogger.Controls.Add(this.comboBoxLoggerGPS);
            this.groupBoxGPSLogger.Controls.Add(this.comboBoxLoggerGPScondition);
            this.groupBoxGPSLogger.Location = new System.Drawing.Point(400, 87);
            this.groupBoxGPSLogger.Name = "groupBoxGPSLogger";
            this.groupBoxGPSLogger.Size = new System.Drawing.Size(380, 105);
            this.groupBoxGPSLogger.TabIndex = 43;
            this.groupBoxGPSLogger.TabStop = false;
            this.groupBoxGPSLogger.Text = "GPS data logger settings";
            // 
            // labelLoggerGPS
            // 
            this.labelLoggerGPS.AutoSize = true;
            this.labelLoggerGPS.Location = new System.Drawing.Point(10, 22);
            this.labelLoggerGPS.Name = "labelLoggerGPS";
            this.labelLoggerGPS.TabIndex = 44;
            this.labelLoggerGPS.Text = "GPS Logger : time in between each point";
            // 
            // comboBoxLoggerGPS
            // 
            this.comboBoxLoggerGPS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLoggerGPS.FormattingEnabled = true;
            this.comboBoxLoggerGPS.Location = new System.Drawing.Point(10, 42);
            this.comboBoxLoggerGPS.Name = "comboBoxLoggerGPS";
            this.comboBoxLoggerGPS.Size = new System.Drawing.Size(100, 21);
            this.comboBoxLoggerGPS.TabIndex = 45;
            // 
            // comboBoxLoggerGPScondition
            // 
            this.comboBoxLoggerGPScondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLoggerGPScondition.FormattingEnabled = true;
            this.comboBoxLoggerGPScondition.Location = new System.Drawing.Point(10, 72);
            this.comboBoxLoggerGPScondition.Name = "comboBoxLoggerGPScondition";
            this.comboBoxLoggerGPScondition.Size = new System.Drawing.Size(350, 21);
            this.comboBoxLoggerGPScondition.TabIndex = 46;
            // 
            // groupBoxRunScreen
            // 
            this.groupBoxRunScreen.Controls.Add(this.labelCOG_Sensitivity);
            this.groupBoxRunScreen.Controls.Add(this.comboBoxCOG_Sensitivity);
            this.groupBoxRunScreen.Controls.Add(this.labelSPE_Sensitivity);
            this.groupBoxRunScreen.Controls.Add(this.comboBoxSpeedSensitivity);
            this.groupBoxRunScreen.Location = new System.Drawing.Point(6, 165);
            this.groupBoxRunScreen.Name = "groupBoxRunScreen";
            this.groupBoxRunScreen.Size = new System.Drawing.Size(380, 115);
            this.groupBoxRunScreen.TabIndex = 47;
            this.groupBoxRunScreen.TabStop = false;
            this.groupBoxRunScreen.Text = "RUN screen";
            // 
            // labelCOG_Sensitivity
            // 
            this.labelCOG_Sensitivity.AutoSize = true;
            this.labelCOG_Sensitivity.Location = new System.Drawing.Point(10, 22);
            this.labelCOG_Sensitivity.Name = "labelCOG_Sensitivity";
            this.labelCOG_Sensitivity.TabIndex = 48;
            this.labelCOG_Sensitivity.Text = "GPS Heading sensitivity";
            // 
            // comboBoxCOG_Sensitivity
            // 
            this.comboBoxCOG_Sensitivity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCOG_Sensitivity.FormattingEnabled = true;
            this.comboBoxCOG_Sensitivity.Location = new System.Drawing.Point(10, 42);
            this.comboBoxCOG_Sensitivity.Name = "comboBoxCOG_Sensitivity";
            this.comboBoxCOG_Sensitivity.Size = new System.Drawing.Size(350, 21);
            this.comboBoxCOG_Sensitivity.TabIndex = 49;
            // 
            // labelSPE_Sensitivity
            // 
            this.labelSPE_Sensitivity.AutoSize = true;
            this.labelSPE_Sensitivity.Location = new System.Drawing.Point(10, 67);
            this.labelSPE_Sensitivity.Name = "labelSPE_Sensitivity";
            this.labelSPE_Sensitivity.TabIndex = 50;
            this.labelSPE_Sensitivity.Text = "Speed sensitivity";
            // 
            // comboBoxSpeedSensitivity
            // 
            this.comboBoxSpeedSensitivity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSpeedSensitivity.FormattingEnabled = true;
            this.comboBoxSpeedSensitivity.Location = new System.Drawing.Point(10, 87);
            this.comboBoxSpeedSensitivity.Name = "comboBoxSpeedSensitivity";
            this.comboBoxSpeedSensitivity.Size = new System.Drawing.Size(350, 21);
            this.comboBoxSpeedSensitivity.TabIndex = 51;
            // 
            // groupBoxStartScreen
            // 
            this.groupBoxStartScreen.Controls.Add(this.labelSLD);
            this.groupBoxStartScreen.Controls.Add(this.comboBoxSLDOffset);
            this.groupBoxStartScreen.Location = new System.Drawing.Point(400, 200);
            this.groupBoxStartScreen.Name = "groupBoxStartScreen";
            this.groupBoxStartScreen.Size = new System.Drawing.Size(380, 75);
            this.groupBoxStartScreen.TabIndex = 52;
            this.groupBoxStartScreen.TabStop = false;
            this.groupBoxStartScreen.Text = "START screen";
            // 
            // labelSLD
            // 
            this.labelSLD.AutoSize = true;
            this.labelSLD.Location = new System.Drawing.Point(10, 22);
            this.labelSLD.Name = "labelSLD";
            this.labelSLD.TabIndex = 53;
            this.labelSLD.Text = "Start line distance offset";
            // 
            // comboBoxSLDOffset
            // 
            this.comboBoxSLDOffset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSLDOffset.FormattingEnabled = true;
            this.comboBoxSLDOffset.Location = new System.Drawing.Point(10, 42);
            this.comboBoxSLDOffset.Name = "comboBoxSLDOffset";
            this.comboBoxSLDOffset.Size = new System.Drawing.Size(150, 21);
            this.comboBoxSLDOffset.TabIndex = 54;
            // 
            // buttonsetuploadfromdevice
            // 
            this.buttonsetuploadfromdevice.Location = new System.Drawing.Point(6, 295);
            this.buttonsetuploadfromdevice.Name = "buttonsetuploadfromdevice";
            this.buttonsetuploadfromdevice.Size = new System.Drawing.Size(380, 40);
            this.buttonsetuploadfromdevice.TabIndex = 55;
            this.buttonsetuploadfromdevice.Text = "Load parameters from the NS-START.Pro";
            this.buttonsetuploadfromdevice.UseVisualStyleBackColor = true;
            this.buttonsetuploadfromdevice.Click += new System.EventHandler(this.setuploadfromdevice);
            // 
            // buttonsetupsavetodevice
            // 
            this.buttonsetupsavetodevice.Location = new System.Drawing.Point(400, 295);
            this.buttonsetupsavetodevice.Name = "buttonsetupsavetodevice";
            this.buttonsetupsavetodevice.Size = new System.Drawing.Size(380, 40);
            this.buttonsetupsavetodevice.TabIndex = 56;
            this.buttonsetupsavetodevice.Text = "Save parameters to the NS-START.Pro";
            this.buttonsetupsavetodevice.UseVisualStyleBackColor = true;
            this.buttonsetupsavetodevice.Click += new System.EventHandler(this.setupsavetodevice);
            // 
            // progressBarSetup
            // 
            this.progressBarSetup.Location = new System.Drawing.Point(6, 345);
            this.progressBarSetup.Name = "progressBarSetup";
            this.progressBarSetup.Size = new System.Drawing.Size(774, 20);
            this.progressBarSetup.TabIndex = 57;
            this.progressBarSetup.Visible = false;
            // 
            // button_reset_calib
            // 
            this.button_reset_calib.Location = new System.Drawing.Point(6, 380);
            this.button_reset_calib.Name = "button_reset_calib";
            this.button_reset_calib.Size = new System.Drawing.Size(250, 30);
            this.button_reset_calib.TabIndex = 58;
            this.button_reset_calib.Text = "Reset calibration";
            this.button_reset_calib.UseVisualStyleBackColor = true;
            this.button_reset_calib.Click += new System.EventHandler(this.Click_reset_calib);
            // 
            // button_reset_calib_1_2V_Ref
            // 
            this.button_reset_calib_1_2V_Ref.Location = new System.Drawing.Point(270, 380);
            this.button_reset_calib_1_2V_Ref.Name = "button_reset_calib_1_2V_Ref";
            this.button_reset_calib_1_2V_Ref.Size = new System.Drawing.Size(250, 30);
            this.button_reset_calib_1_2V_Ref.TabIndex = 59;
            this.button_reset_calib_1_2V_Ref.Text = "Reset 1.2V reference calibration";
            this.button_reset_calib_1_2V_Ref.UseVisualStyleBackColor = true;
            this.button_reset_calib_1_2V_Ref.Click += new System.EventHandler(this.Click_reset_calib_1_2V_Ref);
            // 
            // Device_upgrade_label3
            // 
            this.Device_upgrade_label3.AutoSize = true;
            this.Device_upgrade_label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Device_upgrade_label3.Location = new System.Drawing.Point(20, 20);
            this.Device_upgrade_label3.Name = "Device_upgrade_label3";
            this.Device_upgrade_label3.TabIndex = 60;
            this.Device_upgrade_label3.Text = "VELAMARE NS-START.Pro";
            // 
            // Device_upgrade_label4
            // 
            this.Device_upgrade_label4.AutoSize = true;
            this.Device_upgrade_label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Device_upgrade_label4.ForeColor = System.Drawing.Color.Red;
            this.Device_upgrade_label4.Location = new System.Drawing.Point(20, 55);
            this.Device_upgrade_label4.Name = "Device_upgrade_label4";
            this.Device_upgrade_label4.TabIndex = 61;
            this.Device_upgrade_label4.Text = "Disconnected";
            // 
            // button13
            // 
            this.button13.Location = new System.Drawing.Point(20, 95);
            this.button13.Name = "button13";
            this.button13.Size = new System.Drawing.Size(250, 40);
            this.button13.TabIndex = 62;
            this.button13.Text = "Load Device image file";
            this.button13.UseVisualStyleBackColor = true;
            this.button13.Click += new System.EventHandler(this.flag_upgrade_button);
            // 
            // progressBarFlash
            // 
            this.progressBarFlash.Location = new System.Drawing.Point(20, 145);
            this.progressBarFlash.Name = "progressBarFlash";
            this.progressBarFlash.Size = new System.Drawing.Size(500, 20);
            this.progressBarFlash.TabIndex = 63;
            this.progressBarFlash.Visible = false;
            // 
            // linkLabelUpdates
            // 
            this.linkLabelUpdates.AutoSize = true;
            this.linkLabelUpdates.Location = new System.Drawing.Point(20, 185);
            this.linkLabelUpdates.Name = "linkLabelUpdates";
            this.linkLabelUpdates.TabIndex = 64;
            this.linkLabelUpdates.TabStop = true;
            this.linkLabelUpdates.Text = "Check for updates";
            this.linkLabelUpdates.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.chk_updates);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 20);
            this.label5.Name = "label5";
            this.label5.TabIndex = 65;
            this.label5.Text = "NS-START.Pro desktop manager.\r\nWaypoints, GPS data, setup and upgrade of the NS-START.Pro through its USB radio dongle.\r\nRegister your NS-START.Pro with the button below while it is connected.";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(20, 20);
            this.label6.Name = "label6";
            this.label6.Visible = false;
            this.label6.TabIndex = 66;
            this.label6.Text = "Logiciel de gestion du NS-START.Pro.\r\nWaypoints, données GPS, paramètres et mise à jour du NS-START.Pro par son dongle radio USB.\r\nEnregistrez votre NS-START.Pro avec le bouton ci-dessous lorsqu'il est connecté.";
            // 
            // buttonRegistration
            // 
            this.buttonRegistration.Location = new System.Drawing.Point(20, 100);
            this.buttonRegistration.Name = "buttonRegistration";
            this.buttonRegistration.Size = new System.Drawing.Size(200, 40);
            this.buttonRegistration.TabIndex = 67;
            this.buttonRegistration.Text = "Registration";
            this.buttonRegistration.UseVisualStyleBackColor = true;
            this.buttonRegistration.Click += new System.EventHandler(this.Registration_clicked);
            // 
            // linkLabelWebsite
            // 
            this.linkLabelWebsite.AutoSize = true;
            this.linkLabelWebsite.Location = new System.Drawing.Point(20, 160);
            this.linkLabelWebsite.Name = "linkLabelWebsite";
            this.linkLabelWebsite.TabIndex = 68;
            this.linkLabelWebsite.TabStop = true;
            this.linkLabelWebsite.Text = "www.velamare.example";
            this.linkLabelWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkclicked);
            // 
            // textBoxHelp
            // 
            this.textBoxHelp.Location = new System.Drawing.Point(20, 200);
            this.textBoxHelp.Name = "textBoxHelp";
            this.textBoxHelp.ReadOnly = true;
            this.textBoxHelp.Size = new System.Drawing.Size(500, 20);
            this.textBoxHelp.TabIndex = 69;
            // 
            // labelUSB_connectivity
            // 
            this.labelUSB_connectivity.AutoSize = true;
            this.labelUSB_connectivity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUSB_connectivity.ForeColor = System.Drawing.Color.Red;
            this.labelUSB_connectivity.Location = new System.Drawing.Point(10, 560);
            this.labelUSB_connectivity.Name = "labelUSB_connectivity";
            this.labelUSB_connectivity.TabIndex = 70;
            this.labelUSB_connectivity.Text = "Disconnected";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(130, 560);
            this.label1.Name = "label1";
            this.label1.TabIndex = 71;
            this.label1.Text = "Bluetooth";
            // 
            // pictureBoxantenna
            // 
            this.pictureBoxantenna.Image = global::WindowsFormsApplication.Properties.Resources.antenna;
            this.pictureBoxantenna.Location = new System.Drawing.Point(200, 552);
            this.pictureBoxantenna.Name = "pictureBoxantenna";
            this.pictureBoxantenna.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxantenna.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxantenna.TabIndex = 72;
            this.pictureBoxantenna.TabStop = false;
            // 
            // pictureBoxRFsignal
            // 
            this.pictureBoxRFsignal.Image = global::WindowsFormsApplication.Properties.Resources.RF_0_bar;
            this.pictureBoxRFsignal.Location = new System.Drawing.Point(240, 552);
            this.pictureBoxRFsignal.Name = "pictureBoxRFsignal";
            this.pictureBoxRFsignal.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxRFsignal.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxRFsignal.TabIndex = 73;
            this.pictureBoxRFsignal.TabStop = false;
            // 
            // pictureBoxdeviceID
            // 
            this.pictureBoxdeviceID.Image = global::WindowsFormsApplication.Properties.Resources.NS_START_Pro;
            this.pictureBoxdeviceID.Location = new System.Drawing.Point(280, 552);
            this.pictureBoxdeviceID.Name = "pictureBoxdeviceID";
            this.pictureBoxdeviceID.Size = new System.Drawing.Size(96, 32);
            this.pictureBoxdeviceID.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxdeviceID.Visible = false;
            this.pictureBoxdeviceID.TabIndex = 74;
            this.pictureBoxdeviceID.TabStop = false;
            // 
            // pictureBoxfrench
            // 
            this.pictureBoxfrench.Image = global::WindowsFormsApplication.Properties.Resources.fr;
            this.pictureBoxfrench.Location = new System.Drawing.Point(700, 556);
            this.pictureBoxfrench.Name = "pictureBoxfrench";
            this.pictureBoxfrench.Size = new System.Drawing.Size(32, 22);
            this.pictureBoxfrench.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxfrench.TabIndex = 75;
            this.pictureBoxfrench.TabStop = false;
            this.pictureBoxfrench.Click += new System.EventHandler(this.pictureBoxfrench_Click);
            // 
            // pictureBoxenglish
            // 
            this.pictureBoxenglish.Image = global::WindowsFormsApplication.Properties.Resources.en;
            this.pictureBoxenglish.Location = new System.Drawing.Point(740, 556);
            this.pictureBoxenglish.Name = "pictureBoxenglish";
            this.pictureBoxenglish.Size = new System.Drawing.Size(32, 22);
            this.pictureBoxenglish.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxenglish.TabIndex = 76;
            this.pictureBoxenglish.TabStop = false;
            this.pictureBoxenglish.Click += new System.EventHandler(this.pictureBoxenglish_Click);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 592);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.labelUSB_connectivity);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBoxantenna);
            this.Controls.Add(this.pictureBoxRFsignal);
            this.Controls.Add(this.pictureBoxdeviceID);
            this.Controls.Add(this.pictureBoxfrench);
            this.Controls.Add(this.pictureBoxenglish);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "Main";
            this.Text = "Lorvatra Wireless Manager - NS-START.Pro";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Close_application);
            this.Load += new System.EventHandler(this.Startup);
            ((System.ComponentModel.ISupportInitialize)(this.WPBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigatorWP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WPdataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxantenna)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRFsignal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxdeviceID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxfrench)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxenglish)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabPageWaypoints.ResumeLayout(false);
            this.tabPageWaypoints.PerformLayout();
            this.tabPageGPS.ResumeLayout(false);
            this.tabPageGPS.PerformLayout();
            this.tabPageSetup.ResumeLayout(false);
            this.tabPageSetup.PerformLayout();
            this.tabPageUpgrade.ResumeLayout(false);
            this.tabPageUpgrade.PerformLayout();
            this.tabPageAbout.ResumeLayout(false);
            this.tabPageAbout.PerformLayout();
            this.groupBoxWP.ResumeLayout(false);
            this.groupBoxWP.PerformLayout();
            this.groupBoxInfoScreen.ResumeLayout(false);
            this.groupBoxInfoScreen.PerformLayout();
            this.groupBoxGPSLogger.ResumeLayout(false);
            this.groupBoxGPSLogger.PerformLayout();
            this.groupBoxRunScreen.ResumeLayout(false);
            this.groupBoxRunScreen.PerformLayout();
            this.groupBoxStartScreen.ResumeLayout(false);
            this.groupBoxStartScreen.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PrintDialog printDialogwp;
        private System.Windows.Forms.Timer timer_250ms;
        private System.Windows.Forms.BindingSource WPBindingSource;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageWaypoints;
        private System.Windows.Forms.TabPage tabPageGPS;
        private System.Windows.Forms.TabPage tabPageSetup;
        private System.Windows.Forms.TabPage tabPageUpgrade;
        private System.Windows.Forms.TabPage tabPageAbout;
        private System.Windows.Forms.BindingNavigator bindingNavigatorWP;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
        private System.Windows.Forms.ToolStripTextBox bindingNavigatorPositionItem;
        private System.Windows.Forms.ToolStripLabel bindingNavigatorCountItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
        private System.Windows.Forms.ToolStripButton bindingNavigatorAddNewItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorDeleteItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridView WPdataGridView;
        private System.Windows.Forms.Button WP_readfromdevice_button;
        private System.Windows.Forms.Button WP_save_to_device_button;
        private System.Windows.Forms.Button WP_erase_WP_from_device_button;
        private System.Windows.Forms.Button WP_openfile_button;
        private System.Windows.Forms.Button WP_savetofile_button;
        private System.Windows.Forms.Button WP_print_button;
        private System.Windows.Forms.Button Routes_button;
        private System.Windows.Forms.ProgressBar progressBarWP;
        private System.Windows.Forms.TextBox textBoxGPS;
        private System.Windows.Forms.Button GPS_readdevice_button;
        private System.Windows.Forms.Button GPS_erasedevice_button;
        private System.Windows.Forms.Button GPS_openfile_button;
        private System.Windows.Forms.Button GPS_savetofile_button;
        private System.Windows.Forms.Button GPS_print_button;
        private System.Windows.Forms.Button GPS_exportgoogle_button;
        private System.Windows.Forms.Label Timezone_label;
        private System.Windows.Forms.ComboBox timezonecomboBox;
        private System.Windows.Forms.Label Altitude_label;
        private System.Windows.Forms.ComboBox altitudecomboBox;
        private System.Windows.Forms.Label Distance_label;
        private System.Windows.Forms.ComboBox distancecomboBox;
        private System.Windows.Forms.ProgressBar progressBarGPS;
        private System.Windows.Forms.GroupBox groupBoxWP;
        private System.Windows.Forms.Label labelHeading;
        private System.Windows.Forms.ComboBox comboBoxWPheading;
        private System.Windows.Forms.Label labelDiffHeading;
        private System.Windows.Forms.ComboBox comboBoxWPDiffheading;
        private System.Windows.Forms.Label labelSpeed;
        private System.Windows.Forms.ComboBox comboBoxWPspeed;
        private System.Windows.Forms.Label labelDistance;
        private System.Windows.Forms.ComboBox comboBoxWPdistance;
        private System.Windows.Forms.GroupBox groupBoxInfoScreen;
        private System.Windows.Forms.Label labelSpeedAverage;
        private System.Windows.Forms.ComboBox comboBoxSpeedAverageTime;
        private System.Windows.Forms.GroupBox groupBoxGPSLogger;
        private System.Windows.Forms.Label labelLoggerGPS;
        private System.Windows.Forms.ComboBox comboBoxLoggerGPS;
        private System.Windows.Forms.ComboBox comboBoxLoggerGPScondition;
        private System.Windows.Forms.GroupBox groupBoxRunScreen;
        private System.Windows.Forms.Label labelCOG_Sensitivity;
        private System.Windows.Forms.ComboBox comboBoxCOG_Sensitivity;
        private System.Windows.Forms.Label labelSPE_Sensitivity;
        private System.Windows.Forms.ComboBox comboBoxSpeedSensitivity;
        private System.Windows.Forms.GroupBox groupBoxStartScreen;
        private System.Windows.Forms.Label labelSLD;
        private System.Windows.Forms.ComboBox comboBoxSLDOffset;
        private System.Windows.Forms.Button buttonsetuploadfromdevice;
        private System.Windows.Forms.Button buttonsetupsavetodevice;
        private System.Windows.Forms.ProgressBar progressBarSetup;
        private System.Windows.Forms.Button button_reset_calib;
        private System.Windows.Forms.Button button_reset_calib_1_2V_Ref;
        private System.Windows.Forms.Label Device_upgrade_label3;
        private System.Windows.Forms.Label Device_upgrade_label4;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.ProgressBar progressBarFlash;
        private System.Windows.Forms.LinkLabel linkLabelUpdates;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button buttonRegistration;
        private System.Windows.Forms.LinkLabel linkLabelWebsite;
        private System.Windows.Forms.TextBox textBoxHelp;
        private System.Windows.Forms.Label labelUSB_connectivity;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBoxantenna;
        private System.Windows.Forms.PictureBox pictureBoxRFsignal;
        private System.Windows.Forms.PictureBox pictureBoxdeviceID;
        private System.Windows.Forms.PictureBox pictureBoxfrench;
        private System.Windows.Forms.PictureBox pictureBoxenglish;
    }
}
