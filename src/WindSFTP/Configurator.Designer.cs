namespace WindSFTP
{
    partial class Configurator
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
            this.components = new System.ComponentModel.Container();
            this.settingsTabCtrl = new System.Windows.Forms.TabControl();
            this.hostSettingsTab = new System.Windows.Forms.TabPage();
            this.dsaGrpBox = new System.Windows.Forms.GroupBox();
            this.recreateKey = new System.Windows.Forms.Button();
            this.ftpProtocolGrpBox = new System.Windows.Forms.GroupBox();
            this.ftpsProtocol = new System.Windows.Forms.CheckBox();
            this.sftpProtocol = new System.Windows.Forms.CheckBox();
            this.ftpProtocol = new System.Windows.Forms.CheckBox();
            this.logGroupBox = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.loggingLvlComboBox = new System.Windows.Forms.ComboBox();
            this.logDaysLbl = new System.Windows.Forms.Label();
            this.logDaysNumeric = new System.Windows.Forms.NumericUpDown();
            this.logDirBrowseBtn = new System.Windows.Forms.Button();
            this.logDirLbl = new System.Windows.Forms.Label();
            this.logDirTextBox = new System.Windows.Forms.TextBox();
            this.hostSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.portTxtBox = new System.Windows.Forms.NumericUpDown();
            this.portNumberLbl = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ipInterfaceComboBox = new System.Windows.Forms.ComboBox();
            this.userSettingsTab = new System.Windows.Forms.TabPage();
            this.userSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.changePasswordChkBox = new System.Windows.Forms.CheckBox();
            this.confirmPasswordTxtBox = new System.Windows.Forms.TextBox();
            this.confirmPasswordLbl = new System.Windows.Forms.Label();
            this.fullAccessChkBox = new System.Windows.Forms.CheckBox();
            this.writeOnlyChkBox = new System.Windows.Forms.CheckBox();
            this.readOnlyChkBox = new System.Windows.Forms.CheckBox();
            this.editUserBtn = new System.Windows.Forms.Button();
            this.deleteUserBtn = new System.Windows.Forms.Button();
            this.addUserBtn = new System.Windows.Forms.Button();
            this.sftpRootDirectoryBrowseBtn = new System.Windows.Forms.Button();
            this.passwordTxtBox = new System.Windows.Forms.TextBox();
            this.sftpRootDirLbl = new System.Windows.Forms.Label();
            this.sftpRootDirTxtBox = new System.Windows.Forms.TextBox();
            this.passwordLbl = new System.Windows.Forms.Label();
            this.usernameLbl = new System.Windows.Forms.Label();
            this.usernameTxtBox = new System.Windows.Forms.TextBox();
            this.usersDataGridView = new System.Windows.Forms.DataGridView();
            this.Username = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Password = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rootDirectory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.readAccess = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.writeAccess = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fullAccess = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Salt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ipRestrictionSettingsTab = new System.Windows.Forms.TabPage();
            this.allowedIpGrpBox = new System.Windows.Forms.GroupBox();
            this.whiteListChkBox = new System.Windows.Forms.CheckBox();
            this.removeAllowedIPBtn = new System.Windows.Forms.Button();
            this.addAllowedIPBtn = new System.Windows.Forms.Button();
            this.allowedIpLabel = new System.Windows.Forms.Label();
            this.allowedIPAddressTextBox = new System.Windows.Forms.MaskedTextBox();
            this.allowedIpListBox = new System.Windows.Forms.ListBox();
            this.blockedIPGrpBox = new System.Windows.Forms.GroupBox();
            this.blockedListChkBox = new System.Windows.Forms.CheckBox();
            this.removeBlockedIPBtn = new System.Windows.Forms.Button();
            this.addBlockedIPBtn = new System.Windows.Forms.Button();
            this.blockedIpLabel = new System.Windows.Forms.Label();
            this.blockedipAddressTextBox = new System.Windows.Forms.MaskedTextBox();
            this.blockedIPList = new System.Windows.Forms.ListBox();
            this.licenseTab = new System.Windows.Forms.TabPage();
            this.licenseGrpBox = new System.Windows.Forms.GroupBox();
            this.validateLicenseBtn = new System.Windows.Forms.Button();
            this.productTypeCombo = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.licenseCodeLbl = new System.Windows.Forms.Label();
            this.licenseCodeTxtBox = new System.Windows.Forms.TextBox();
            this.licenseAgreementGrpBox = new System.Windows.Forms.GroupBox();
            this.licenseAgreementChkBox = new System.Windows.Forms.CheckBox();
            this.licenseAgreementTxtBox = new System.Windows.Forms.RichTextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.closeBtn = new System.Windows.Forms.Button();
            this.saveBtn = new System.Windows.Forms.Button();
            this.settingsTabCtrl.SuspendLayout();
            this.hostSettingsTab.SuspendLayout();
            this.dsaGrpBox.SuspendLayout();
            this.ftpProtocolGrpBox.SuspendLayout();
            this.logGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logDaysNumeric)).BeginInit();
            this.hostSettingsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.portTxtBox)).BeginInit();
            this.userSettingsTab.SuspendLayout();
            this.userSettingsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.usersDataGridView)).BeginInit();
            this.ipRestrictionSettingsTab.SuspendLayout();
            this.allowedIpGrpBox.SuspendLayout();
            this.blockedIPGrpBox.SuspendLayout();
            this.licenseTab.SuspendLayout();
            this.licenseGrpBox.SuspendLayout();
            this.licenseAgreementGrpBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // settingsTabCtrl
            // 
            this.settingsTabCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.settingsTabCtrl.Controls.Add(this.hostSettingsTab);
            this.settingsTabCtrl.Controls.Add(this.userSettingsTab);
            this.settingsTabCtrl.Controls.Add(this.ipRestrictionSettingsTab);
            this.settingsTabCtrl.Controls.Add(this.licenseTab);
            this.settingsTabCtrl.Location = new System.Drawing.Point(12, 12);
            this.settingsTabCtrl.Multiline = true;
            this.settingsTabCtrl.Name = "settingsTabCtrl";
            this.settingsTabCtrl.SelectedIndex = 0;
            this.settingsTabCtrl.Size = new System.Drawing.Size(482, 334);
            this.settingsTabCtrl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.settingsTabCtrl.TabIndex = 0;
            this.settingsTabCtrl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.settingsTabCtrl_Selecting);
            // 
            // hostSettingsTab
            // 
            this.hostSettingsTab.Controls.Add(this.dsaGrpBox);
            this.hostSettingsTab.Controls.Add(this.ftpProtocolGrpBox);
            this.hostSettingsTab.Controls.Add(this.logGroupBox);
            this.hostSettingsTab.Controls.Add(this.hostSettingsGroupBox);
            this.hostSettingsTab.Location = new System.Drawing.Point(4, 22);
            this.hostSettingsTab.Name = "hostSettingsTab";
            this.hostSettingsTab.Padding = new System.Windows.Forms.Padding(3);
            this.hostSettingsTab.Size = new System.Drawing.Size(474, 308);
            this.hostSettingsTab.TabIndex = 0;
            this.hostSettingsTab.Text = "Host Settings";
            this.hostSettingsTab.UseVisualStyleBackColor = true;
            // 
            // dsaGrpBox
            // 
            this.dsaGrpBox.Controls.Add(this.recreateKey);
            this.dsaGrpBox.Location = new System.Drawing.Point(231, 197);
            this.dsaGrpBox.Name = "dsaGrpBox";
            this.dsaGrpBox.Size = new System.Drawing.Size(237, 105);
            this.dsaGrpBox.TabIndex = 15;
            this.dsaGrpBox.TabStop = false;
            this.dsaGrpBox.Text = "Recreate DSA Key";
            // 
            // recreateKey
            // 
            this.recreateKey.Location = new System.Drawing.Point(62, 43);
            this.recreateKey.Name = "recreateKey";
            this.recreateKey.Size = new System.Drawing.Size(116, 23);
            this.recreateKey.TabIndex = 0;
            this.recreateKey.Text = "Recreate DSA Key";
            this.recreateKey.UseVisualStyleBackColor = true;
            this.recreateKey.Click += new System.EventHandler(this.recreateKey_Click);
            // 
            // ftpProtocolGrpBox
            // 
            this.ftpProtocolGrpBox.Controls.Add(this.ftpsProtocol);
            this.ftpProtocolGrpBox.Controls.Add(this.sftpProtocol);
            this.ftpProtocolGrpBox.Controls.Add(this.ftpProtocol);
            this.ftpProtocolGrpBox.Location = new System.Drawing.Point(6, 197);
            this.ftpProtocolGrpBox.Name = "ftpProtocolGrpBox";
            this.ftpProtocolGrpBox.Size = new System.Drawing.Size(219, 105);
            this.ftpProtocolGrpBox.TabIndex = 14;
            this.ftpProtocolGrpBox.TabStop = false;
            this.ftpProtocolGrpBox.Text = "FTP Protocol";
            // 
            // ftpsProtocol
            // 
            this.ftpsProtocol.AutoSize = true;
            this.ftpsProtocol.Location = new System.Drawing.Point(64, 47);
            this.ftpsProtocol.Name = "ftpsProtocol";
            this.ftpsProtocol.Size = new System.Drawing.Size(53, 17);
            this.ftpsProtocol.TabIndex = 3;
            this.ftpsProtocol.Text = "FTPS";
            this.ftpsProtocol.UseVisualStyleBackColor = true;
            this.ftpsProtocol.CheckedChanged += new System.EventHandler(this.ftpsProtocol_CheckedChanged);
            // 
            // sftpProtocol
            // 
            this.sftpProtocol.AutoSize = true;
            this.sftpProtocol.Checked = true;
            this.sftpProtocol.CheckState = System.Windows.Forms.CheckState.Checked;
            this.sftpProtocol.Location = new System.Drawing.Point(64, 24);
            this.sftpProtocol.Name = "sftpProtocol";
            this.sftpProtocol.Size = new System.Drawing.Size(53, 17);
            this.sftpProtocol.TabIndex = 2;
            this.sftpProtocol.Text = "SFTP";
            this.sftpProtocol.UseVisualStyleBackColor = true;
            this.sftpProtocol.CheckedChanged += new System.EventHandler(this.sftpProtocol_CheckedChanged);
            // 
            // ftpProtocol
            // 
            this.ftpProtocol.AutoSize = true;
            this.ftpProtocol.Location = new System.Drawing.Point(64, 70);
            this.ftpProtocol.Name = "ftpProtocol";
            this.ftpProtocol.Size = new System.Drawing.Size(46, 17);
            this.ftpProtocol.TabIndex = 1;
            this.ftpProtocol.Text = "FTP";
            this.ftpProtocol.UseVisualStyleBackColor = true;
            this.ftpProtocol.CheckedChanged += new System.EventHandler(this.ftpProtocol_CheckedChanged);
            // 
            // logGroupBox
            // 
            this.logGroupBox.Controls.Add(this.groupBox4);
            this.logGroupBox.Controls.Add(this.label2);
            this.logGroupBox.Controls.Add(this.loggingLvlComboBox);
            this.logGroupBox.Controls.Add(this.logDaysLbl);
            this.logGroupBox.Controls.Add(this.logDaysNumeric);
            this.logGroupBox.Controls.Add(this.logDirBrowseBtn);
            this.logGroupBox.Controls.Add(this.logDirLbl);
            this.logGroupBox.Controls.Add(this.logDirTextBox);
            this.logGroupBox.Location = new System.Drawing.Point(6, 89);
            this.logGroupBox.Name = "logGroupBox";
            this.logGroupBox.Size = new System.Drawing.Size(462, 102);
            this.logGroupBox.TabIndex = 4;
            this.logGroupBox.TabStop = false;
            this.logGroupBox.Text = "Log Settings";
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(262, 108);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(200, 105);
            this.groupBox4.TabIndex = 15;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "groupBox4";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Log Level:";
            // 
            // loggingLvlComboBox
            // 
            this.loggingLvlComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.loggingLvlComboBox.FormattingEnabled = true;
            this.loggingLvlComboBox.Items.AddRange(new object[] {
            "0",
            "1",
            "2"});
            this.loggingLvlComboBox.Location = new System.Drawing.Point(87, 71);
            this.loggingLvlComboBox.Name = "loggingLvlComboBox";
            this.loggingLvlComboBox.Size = new System.Drawing.Size(55, 21);
            this.loggingLvlComboBox.TabIndex = 5;
            this.toolTip1.SetToolTip(this.loggingLvlComboBox, "Sets the level of logging where 0 is the least.");
            // 
            // logDaysLbl
            // 
            this.logDaysLbl.AutoSize = true;
            this.logDaysLbl.Location = new System.Drawing.Point(6, 47);
            this.logDaysLbl.Name = "logDaysLbl";
            this.logDaysLbl.Size = new System.Drawing.Size(55, 13);
            this.logDaysLbl.TabIndex = 4;
            this.logDaysLbl.Text = "Log Days:";
            // 
            // logDaysNumeric
            // 
            this.logDaysNumeric.Location = new System.Drawing.Point(87, 45);
            this.logDaysNumeric.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.logDaysNumeric.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.logDaysNumeric.Name = "logDaysNumeric";
            this.logDaysNumeric.Size = new System.Drawing.Size(55, 20);
            this.logDaysNumeric.TabIndex = 3;
            this.toolTip1.SetToolTip(this.logDaysNumeric, "Number of days to kee the log files.");
            this.logDaysNumeric.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            // 
            // logDirBrowseBtn
            // 
            this.logDirBrowseBtn.Location = new System.Drawing.Point(374, 17);
            this.logDirBrowseBtn.Name = "logDirBrowseBtn";
            this.logDirBrowseBtn.Size = new System.Drawing.Size(75, 23);
            this.logDirBrowseBtn.TabIndex = 2;
            this.logDirBrowseBtn.Text = "Browse";
            this.logDirBrowseBtn.UseVisualStyleBackColor = true;
            this.logDirBrowseBtn.Click += new System.EventHandler(this.logDirBrowseBtn_Click);
            // 
            // logDirLbl
            // 
            this.logDirLbl.AutoSize = true;
            this.logDirLbl.Location = new System.Drawing.Point(6, 22);
            this.logDirLbl.Name = "logDirLbl";
            this.logDirLbl.Size = new System.Drawing.Size(73, 13);
            this.logDirLbl.TabIndex = 1;
            this.logDirLbl.Text = "Log Directory:";
            // 
            // logDirTextBox
            // 
            this.logDirTextBox.Location = new System.Drawing.Point(87, 19);
            this.logDirTextBox.Name = "logDirTextBox";
            this.logDirTextBox.Size = new System.Drawing.Size(281, 20);
            this.logDirTextBox.TabIndex = 0;
            this.toolTip1.SetToolTip(this.logDirTextBox, "Directory to store the server log files.");
            // 
            // hostSettingsGroupBox
            // 
            this.hostSettingsGroupBox.Controls.Add(this.portTxtBox);
            this.hostSettingsGroupBox.Controls.Add(this.portNumberLbl);
            this.hostSettingsGroupBox.Controls.Add(this.label1);
            this.hostSettingsGroupBox.Controls.Add(this.ipInterfaceComboBox);
            this.hostSettingsGroupBox.Location = new System.Drawing.Point(6, 6);
            this.hostSettingsGroupBox.Name = "hostSettingsGroupBox";
            this.hostSettingsGroupBox.Size = new System.Drawing.Size(462, 77);
            this.hostSettingsGroupBox.TabIndex = 0;
            this.hostSettingsGroupBox.TabStop = false;
            this.hostSettingsGroupBox.Text = "Listening Settings";
            // 
            // portTxtBox
            // 
            this.portTxtBox.Location = new System.Drawing.Point(87, 46);
            this.portTxtBox.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.portTxtBox.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.portTxtBox.Name = "portTxtBox";
            this.portTxtBox.Size = new System.Drawing.Size(91, 20);
            this.portTxtBox.TabIndex = 7;
            this.toolTip1.SetToolTip(this.portTxtBox, "Port Number to listen on.");
            this.portTxtBox.Value = new decimal(new int[] {
            22,
            0,
            0,
            0});
            // 
            // portNumberLbl
            // 
            this.portNumberLbl.AutoSize = true;
            this.portNumberLbl.Location = new System.Drawing.Point(6, 49);
            this.portNumberLbl.Name = "portNumberLbl";
            this.portNumberLbl.Size = new System.Drawing.Size(69, 13);
            this.portNumberLbl.TabIndex = 3;
            this.portNumberLbl.Text = "Port Number:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "IP Interface:";
            // 
            // ipInterfaceComboBox
            // 
            this.ipInterfaceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ipInterfaceComboBox.FormattingEnabled = true;
            this.ipInterfaceComboBox.Items.AddRange(new object[] {
            "0.0.0.0 ( All Interfaces )",
            "127.0.0.1 ( Local )"});
            this.ipInterfaceComboBox.Location = new System.Drawing.Point(87, 19);
            this.ipInterfaceComboBox.Name = "ipInterfaceComboBox";
            this.ipInterfaceComboBox.Size = new System.Drawing.Size(159, 21);
            this.ipInterfaceComboBox.TabIndex = 0;
            this.toolTip1.SetToolTip(this.ipInterfaceComboBox, "IP Network Interface to listen on.");
            // 
            // userSettingsTab
            // 
            this.userSettingsTab.Controls.Add(this.userSettingsGroupBox);
            this.userSettingsTab.Location = new System.Drawing.Point(4, 22);
            this.userSettingsTab.Name = "userSettingsTab";
            this.userSettingsTab.Padding = new System.Windows.Forms.Padding(3);
            this.userSettingsTab.Size = new System.Drawing.Size(474, 308);
            this.userSettingsTab.TabIndex = 1;
            this.userSettingsTab.Text = "User Settings";
            this.userSettingsTab.UseVisualStyleBackColor = true;
            // 
            // userSettingsGroupBox
            // 
            this.userSettingsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.userSettingsGroupBox.Controls.Add(this.changePasswordChkBox);
            this.userSettingsGroupBox.Controls.Add(this.confirmPasswordTxtBox);
            this.userSettingsGroupBox.Controls.Add(this.confirmPasswordLbl);
            this.userSettingsGroupBox.Controls.Add(this.fullAccessChkBox);
            this.userSettingsGroupBox.Controls.Add(this.writeOnlyChkBox);
            this.userSettingsGroupBox.Controls.Add(this.readOnlyChkBox);
            this.userSettingsGroupBox.Controls.Add(this.editUserBtn);
            this.userSettingsGroupBox.Controls.Add(this.deleteUserBtn);
            this.userSettingsGroupBox.Controls.Add(this.addUserBtn);
            this.userSettingsGroupBox.Controls.Add(this.sftpRootDirectoryBrowseBtn);
            this.userSettingsGroupBox.Controls.Add(this.passwordTxtBox);
            this.userSettingsGroupBox.Controls.Add(this.sftpRootDirLbl);
            this.userSettingsGroupBox.Controls.Add(this.sftpRootDirTxtBox);
            this.userSettingsGroupBox.Controls.Add(this.passwordLbl);
            this.userSettingsGroupBox.Controls.Add(this.usernameLbl);
            this.userSettingsGroupBox.Controls.Add(this.usernameTxtBox);
            this.userSettingsGroupBox.Controls.Add(this.usersDataGridView);
            this.userSettingsGroupBox.Location = new System.Drawing.Point(6, 6);
            this.userSettingsGroupBox.Name = "userSettingsGroupBox";
            this.userSettingsGroupBox.Size = new System.Drawing.Size(462, 297);
            this.userSettingsGroupBox.TabIndex = 1;
            this.userSettingsGroupBox.TabStop = false;
            this.userSettingsGroupBox.Text = "User Setup";
            // 
            // changePasswordChkBox
            // 
            this.changePasswordChkBox.AutoSize = true;
            this.changePasswordChkBox.Location = new System.Drawing.Point(380, 44);
            this.changePasswordChkBox.Name = "changePasswordChkBox";
            this.changePasswordChkBox.Size = new System.Drawing.Size(63, 17);
            this.changePasswordChkBox.TabIndex = 4;
            this.changePasswordChkBox.TabStop = false;
            this.changePasswordChkBox.Text = "Change";
            this.changePasswordChkBox.UseVisualStyleBackColor = true;
            this.changePasswordChkBox.CheckedChanged += new System.EventHandler(this.changePasswordChkBox_CheckedChanged);
            // 
            // confirmPasswordTxtBox
            // 
            this.confirmPasswordTxtBox.Location = new System.Drawing.Point(272, 42);
            this.confirmPasswordTxtBox.Name = "confirmPasswordTxtBox";
            this.confirmPasswordTxtBox.Size = new System.Drawing.Size(104, 20);
            this.confirmPasswordTxtBox.TabIndex = 3;
            this.toolTip1.SetToolTip(this.confirmPasswordTxtBox, "Enter Password");
            this.confirmPasswordTxtBox.UseSystemPasswordChar = true;
            // 
            // confirmPasswordLbl
            // 
            this.confirmPasswordLbl.AutoSize = true;
            this.confirmPasswordLbl.Location = new System.Drawing.Point(172, 45);
            this.confirmPasswordLbl.Name = "confirmPasswordLbl";
            this.confirmPasswordLbl.Size = new System.Drawing.Size(94, 13);
            this.confirmPasswordLbl.TabIndex = 12;
            this.confirmPasswordLbl.Text = "Confirm Password:";
            // 
            // fullAccessChkBox
            // 
            this.fullAccessChkBox.AutoSize = true;
            this.fullAccessChkBox.Checked = true;
            this.fullAccessChkBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.fullAccessChkBox.Location = new System.Drawing.Point(267, 93);
            this.fullAccessChkBox.Name = "fullAccessChkBox";
            this.fullAccessChkBox.Size = new System.Drawing.Size(80, 17);
            this.fullAccessChkBox.TabIndex = 8;
            this.fullAccessChkBox.Text = "Full Access";
            this.toolTip1.SetToolTip(this.fullAccessChkBox, "Gives user full access to read and write.");
            this.fullAccessChkBox.UseVisualStyleBackColor = true;
            this.fullAccessChkBox.CheckedChanged += new System.EventHandler(this.fullAccessChkBox_CheckedChanged);
            // 
            // writeOnlyChkBox
            // 
            this.writeOnlyChkBox.AutoSize = true;
            this.writeOnlyChkBox.Enabled = false;
            this.writeOnlyChkBox.Location = new System.Drawing.Point(194, 93);
            this.writeOnlyChkBox.Name = "writeOnlyChkBox";
            this.writeOnlyChkBox.Size = new System.Drawing.Size(75, 17);
            this.writeOnlyChkBox.TabIndex = 7;
            this.writeOnlyChkBox.Text = "Write Only";
            this.toolTip1.SetToolTip(this.writeOnlyChkBox, "Allows the user to write but not read files.");
            this.writeOnlyChkBox.UseVisualStyleBackColor = true;
            this.writeOnlyChkBox.Visible = false;
            this.writeOnlyChkBox.CheckedChanged += new System.EventHandler(this.writeOnlyChkBox_CheckedChanged);
            // 
            // readOnlyChkBox
            // 
            this.readOnlyChkBox.AutoSize = true;
            this.readOnlyChkBox.Location = new System.Drawing.Point(105, 93);
            this.readOnlyChkBox.Name = "readOnlyChkBox";
            this.readOnlyChkBox.Size = new System.Drawing.Size(76, 17);
            this.readOnlyChkBox.TabIndex = 6;
            this.readOnlyChkBox.Text = "Read Only";
            this.toolTip1.SetToolTip(this.readOnlyChkBox, "Allows the user to only read files.");
            this.readOnlyChkBox.UseVisualStyleBackColor = true;
            this.readOnlyChkBox.CheckedChanged += new System.EventHandler(this.readOnlyChkBox_CheckedChanged);
            // 
            // editUserBtn
            // 
            this.editUserBtn.Enabled = false;
            this.editUserBtn.Location = new System.Drawing.Point(186, 116);
            this.editUserBtn.Name = "editUserBtn";
            this.editUserBtn.Size = new System.Drawing.Size(75, 23);
            this.editUserBtn.TabIndex = 10;
            this.editUserBtn.Text = "Edit";
            this.toolTip1.SetToolTip(this.editUserBtn, "Edit User in the access list");
            this.editUserBtn.UseVisualStyleBackColor = true;
            this.editUserBtn.Click += new System.EventHandler(this.editUserBtn_Click);
            // 
            // deleteUserBtn
            // 
            this.deleteUserBtn.Enabled = false;
            this.deleteUserBtn.Location = new System.Drawing.Point(267, 116);
            this.deleteUserBtn.Name = "deleteUserBtn";
            this.deleteUserBtn.Size = new System.Drawing.Size(75, 23);
            this.deleteUserBtn.TabIndex = 11;
            this.deleteUserBtn.Text = "Delete";
            this.toolTip1.SetToolTip(this.deleteUserBtn, "Delete user from the access list");
            this.deleteUserBtn.UseVisualStyleBackColor = true;
            this.deleteUserBtn.Click += new System.EventHandler(this.deleteUserBtn_Click);
            // 
            // addUserBtn
            // 
            this.addUserBtn.Location = new System.Drawing.Point(105, 116);
            this.addUserBtn.Name = "addUserBtn";
            this.addUserBtn.Size = new System.Drawing.Size(75, 23);
            this.addUserBtn.TabIndex = 9;
            this.addUserBtn.Text = "Add";
            this.toolTip1.SetToolTip(this.addUserBtn, "Added user to the access list");
            this.addUserBtn.UseVisualStyleBackColor = true;
            this.addUserBtn.Click += new System.EventHandler(this.addUserBtn_Click);
            // 
            // sftpRootDirectoryBrowseBtn
            // 
            this.sftpRootDirectoryBrowseBtn.Location = new System.Drawing.Point(380, 65);
            this.sftpRootDirectoryBrowseBtn.Name = "sftpRootDirectoryBrowseBtn";
            this.sftpRootDirectoryBrowseBtn.Size = new System.Drawing.Size(75, 23);
            this.sftpRootDirectoryBrowseBtn.TabIndex = 4;
            this.sftpRootDirectoryBrowseBtn.TabStop = false;
            this.sftpRootDirectoryBrowseBtn.Text = "Browse";
            this.sftpRootDirectoryBrowseBtn.UseVisualStyleBackColor = true;
            this.sftpRootDirectoryBrowseBtn.Click += new System.EventHandler(this.sftpRootDirectoryBrowseBtn_Click);
            // 
            // passwordTxtBox
            // 
            this.passwordTxtBox.Location = new System.Drawing.Point(70, 42);
            this.passwordTxtBox.Name = "passwordTxtBox";
            this.passwordTxtBox.Size = new System.Drawing.Size(102, 20);
            this.passwordTxtBox.TabIndex = 2;
            this.toolTip1.SetToolTip(this.passwordTxtBox, "Enter Password");
            this.passwordTxtBox.UseSystemPasswordChar = true;
            // 
            // sftpRootDirLbl
            // 
            this.sftpRootDirLbl.AutoSize = true;
            this.sftpRootDirLbl.Location = new System.Drawing.Point(6, 70);
            this.sftpRootDirLbl.Name = "sftpRootDirLbl";
            this.sftpRootDirLbl.Size = new System.Drawing.Size(49, 13);
            this.sftpRootDirLbl.TabIndex = 7;
            this.sftpRootDirLbl.Text = "Root Dir:";
            // 
            // sftpRootDirTxtBox
            // 
            this.sftpRootDirTxtBox.Location = new System.Drawing.Point(70, 67);
            this.sftpRootDirTxtBox.Name = "sftpRootDirTxtBox";
            this.sftpRootDirTxtBox.Size = new System.Drawing.Size(306, 20);
            this.sftpRootDirTxtBox.TabIndex = 5;
            this.toolTip1.SetToolTip(this.sftpRootDirTxtBox, "Enter Users root directory");
            // 
            // passwordLbl
            // 
            this.passwordLbl.AutoSize = true;
            this.passwordLbl.Location = new System.Drawing.Point(6, 45);
            this.passwordLbl.Name = "passwordLbl";
            this.passwordLbl.Size = new System.Drawing.Size(56, 13);
            this.passwordLbl.TabIndex = 5;
            this.passwordLbl.Text = "Password:";
            // 
            // usernameLbl
            // 
            this.usernameLbl.AutoSize = true;
            this.usernameLbl.Location = new System.Drawing.Point(6, 22);
            this.usernameLbl.Name = "usernameLbl";
            this.usernameLbl.Size = new System.Drawing.Size(58, 13);
            this.usernameLbl.TabIndex = 4;
            this.usernameLbl.Text = "Username:";
            // 
            // usernameTxtBox
            // 
            this.usernameTxtBox.Location = new System.Drawing.Point(70, 19);
            this.usernameTxtBox.Name = "usernameTxtBox";
            this.usernameTxtBox.Size = new System.Drawing.Size(102, 20);
            this.usernameTxtBox.TabIndex = 1;
            this.toolTip1.SetToolTip(this.usernameTxtBox, "Enter login username");
            // 
            // usersDataGridView
            // 
            this.usersDataGridView.AllowUserToAddRows = false;
            this.usersDataGridView.AllowUserToDeleteRows = false;
            this.usersDataGridView.AllowUserToResizeColumns = false;
            this.usersDataGridView.AllowUserToResizeRows = false;
            this.usersDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.usersDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.usersDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.usersDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.usersDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Username,
            this.Password,
            this.rootDirectory,
            this.readAccess,
            this.writeAccess,
            this.fullAccess,
            this.Salt});
            this.usersDataGridView.Location = new System.Drawing.Point(6, 145);
            this.usersDataGridView.MultiSelect = false;
            this.usersDataGridView.Name = "usersDataGridView";
            this.usersDataGridView.ReadOnly = true;
            this.usersDataGridView.RowHeadersVisible = false;
            this.usersDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.usersDataGridView.Size = new System.Drawing.Size(450, 144);
            this.usersDataGridView.TabIndex = 0;
            this.usersDataGridView.TabStop = false;
            this.usersDataGridView.Click += new System.EventHandler(this.usersDataGridView_Click);
            // 
            // Username
            // 
            this.Username.FillWeight = 50F;
            this.Username.HeaderText = "Username";
            this.Username.Name = "Username";
            this.Username.ReadOnly = true;
            this.Username.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Password
            // 
            this.Password.HeaderText = "Password";
            this.Password.Name = "Password";
            this.Password.ReadOnly = true;
            this.Password.Visible = false;
            // 
            // rootDirectory
            // 
            this.rootDirectory.HeaderText = "Root Directory";
            this.rootDirectory.Name = "rootDirectory";
            this.rootDirectory.ReadOnly = true;
            // 
            // readAccess
            // 
            this.readAccess.HeaderText = "Read Access";
            this.readAccess.Name = "readAccess";
            this.readAccess.ReadOnly = true;
            this.readAccess.Visible = false;
            // 
            // writeAccess
            // 
            this.writeAccess.HeaderText = "Write Access";
            this.writeAccess.Name = "writeAccess";
            this.writeAccess.ReadOnly = true;
            this.writeAccess.Visible = false;
            // 
            // fullAccess
            // 
            this.fullAccess.HeaderText = "Full Access";
            this.fullAccess.Name = "fullAccess";
            this.fullAccess.ReadOnly = true;
            this.fullAccess.Visible = false;
            // 
            // Salt
            // 
            this.Salt.HeaderText = "Salt";
            this.Salt.Name = "Salt";
            this.Salt.ReadOnly = true;
            this.Salt.Visible = false;
            // 
            // ipRestrictionSettingsTab
            // 
            this.ipRestrictionSettingsTab.Controls.Add(this.allowedIpGrpBox);
            this.ipRestrictionSettingsTab.Controls.Add(this.blockedIPGrpBox);
            this.ipRestrictionSettingsTab.Location = new System.Drawing.Point(4, 22);
            this.ipRestrictionSettingsTab.Name = "ipRestrictionSettingsTab";
            this.ipRestrictionSettingsTab.Padding = new System.Windows.Forms.Padding(3);
            this.ipRestrictionSettingsTab.Size = new System.Drawing.Size(474, 308);
            this.ipRestrictionSettingsTab.TabIndex = 2;
            this.ipRestrictionSettingsTab.Text = "IP Restrictions";
            this.ipRestrictionSettingsTab.UseVisualStyleBackColor = true;
            // 
            // allowedIpGrpBox
            // 
            this.allowedIpGrpBox.Controls.Add(this.whiteListChkBox);
            this.allowedIpGrpBox.Controls.Add(this.removeAllowedIPBtn);
            this.allowedIpGrpBox.Controls.Add(this.addAllowedIPBtn);
            this.allowedIpGrpBox.Controls.Add(this.allowedIpLabel);
            this.allowedIpGrpBox.Controls.Add(this.allowedIPAddressTextBox);
            this.allowedIpGrpBox.Controls.Add(this.allowedIpListBox);
            this.allowedIpGrpBox.Location = new System.Drawing.Point(6, 157);
            this.allowedIpGrpBox.Name = "allowedIpGrpBox";
            this.allowedIpGrpBox.Size = new System.Drawing.Size(462, 153);
            this.allowedIpGrpBox.TabIndex = 5;
            this.allowedIpGrpBox.TabStop = false;
            this.allowedIpGrpBox.Text = "Allowed IP Addresses";
            // 
            // whiteListChkBox
            // 
            this.whiteListChkBox.AutoSize = true;
            this.whiteListChkBox.Location = new System.Drawing.Point(9, 19);
            this.whiteListChkBox.Name = "whiteListChkBox";
            this.whiteListChkBox.Size = new System.Drawing.Size(102, 17);
            this.whiteListChkBox.TabIndex = 10;
            this.whiteListChkBox.Text = "Enable white list";
            this.toolTip1.SetToolTip(this.whiteListChkBox, "Once enabled only ip addresses in this list are allowed to connect.");
            this.whiteListChkBox.UseVisualStyleBackColor = true;
            this.whiteListChkBox.CheckedChanged += new System.EventHandler(this.whiteListChkBox_CheckedChanged);
            // 
            // removeAllowedIPBtn
            // 
            this.removeAllowedIPBtn.Enabled = false;
            this.removeAllowedIPBtn.Location = new System.Drawing.Point(197, 122);
            this.removeAllowedIPBtn.Name = "removeAllowedIPBtn";
            this.removeAllowedIPBtn.Size = new System.Drawing.Size(90, 23);
            this.removeAllowedIPBtn.TabIndex = 9;
            this.removeAllowedIPBtn.Text = "<< Remove";
            this.removeAllowedIPBtn.UseVisualStyleBackColor = true;
            this.removeAllowedIPBtn.Click += new System.EventHandler(this.removeAllowedIPBtn_Click);
            // 
            // addAllowedIPBtn
            // 
            this.addAllowedIPBtn.Enabled = false;
            this.addAllowedIPBtn.Location = new System.Drawing.Point(197, 46);
            this.addAllowedIPBtn.Name = "addAllowedIPBtn";
            this.addAllowedIPBtn.Size = new System.Drawing.Size(90, 23);
            this.addAllowedIPBtn.TabIndex = 8;
            this.addAllowedIPBtn.Text = "Add >>";
            this.addAllowedIPBtn.UseVisualStyleBackColor = true;
            this.addAllowedIPBtn.Click += new System.EventHandler(this.addAllowedIPBtn_Click);
            // 
            // allowedIpLabel
            // 
            this.allowedIpLabel.AutoSize = true;
            this.allowedIpLabel.Enabled = false;
            this.allowedIpLabel.Location = new System.Drawing.Point(6, 51);
            this.allowedIpLabel.Name = "allowedIpLabel";
            this.allowedIpLabel.Size = new System.Drawing.Size(61, 13);
            this.allowedIpLabel.TabIndex = 7;
            this.allowedIpLabel.Text = "IP Address:";
            // 
            // allowedIPAddressTextBox
            // 
            this.allowedIPAddressTextBox.Enabled = false;
            this.allowedIPAddressTextBox.Location = new System.Drawing.Point(73, 48);
            this.allowedIPAddressTextBox.Name = "allowedIPAddressTextBox";
            this.allowedIPAddressTextBox.Size = new System.Drawing.Size(118, 20);
            this.allowedIPAddressTextBox.TabIndex = 6;
            // 
            // allowedIpListBox
            // 
            this.allowedIpListBox.Enabled = false;
            this.allowedIpListBox.FormattingEnabled = true;
            this.allowedIpListBox.Location = new System.Drawing.Point(293, 11);
            this.allowedIpListBox.Name = "allowedIpListBox";
            this.allowedIpListBox.Size = new System.Drawing.Size(143, 134);
            this.allowedIpListBox.TabIndex = 5;
            // 
            // blockedIPGrpBox
            // 
            this.blockedIPGrpBox.Controls.Add(this.blockedListChkBox);
            this.blockedIPGrpBox.Controls.Add(this.removeBlockedIPBtn);
            this.blockedIPGrpBox.Controls.Add(this.addBlockedIPBtn);
            this.blockedIPGrpBox.Controls.Add(this.blockedIpLabel);
            this.blockedIPGrpBox.Controls.Add(this.blockedipAddressTextBox);
            this.blockedIPGrpBox.Controls.Add(this.blockedIPList);
            this.blockedIPGrpBox.Location = new System.Drawing.Point(6, 6);
            this.blockedIPGrpBox.Name = "blockedIPGrpBox";
            this.blockedIPGrpBox.Size = new System.Drawing.Size(462, 145);
            this.blockedIPGrpBox.TabIndex = 0;
            this.blockedIPGrpBox.TabStop = false;
            this.blockedIPGrpBox.Text = "Blocked IP Addresses";
            // 
            // blockedListChkBox
            // 
            this.blockedListChkBox.AutoSize = true;
            this.blockedListChkBox.Location = new System.Drawing.Point(9, 19);
            this.blockedListChkBox.Name = "blockedListChkBox";
            this.blockedListChkBox.Size = new System.Drawing.Size(120, 17);
            this.blockedListChkBox.TabIndex = 11;
            this.blockedListChkBox.Text = "Enable Blocked List";
            this.toolTip1.SetToolTip(this.blockedListChkBox, "Any connection made from these ip address are denied.");
            this.blockedListChkBox.UseVisualStyleBackColor = true;
            this.blockedListChkBox.CheckedChanged += new System.EventHandler(this.blockedListChkBox_CheckedChanged);
            // 
            // removeBlockedIPBtn
            // 
            this.removeBlockedIPBtn.Enabled = false;
            this.removeBlockedIPBtn.Location = new System.Drawing.Point(197, 114);
            this.removeBlockedIPBtn.Name = "removeBlockedIPBtn";
            this.removeBlockedIPBtn.Size = new System.Drawing.Size(90, 23);
            this.removeBlockedIPBtn.TabIndex = 4;
            this.removeBlockedIPBtn.Text = "<< Remove";
            this.removeBlockedIPBtn.UseVisualStyleBackColor = true;
            this.removeBlockedIPBtn.Click += new System.EventHandler(this.removeBlockedIPBtn_Click);
            // 
            // addBlockedIPBtn
            // 
            this.addBlockedIPBtn.Enabled = false;
            this.addBlockedIPBtn.Location = new System.Drawing.Point(197, 43);
            this.addBlockedIPBtn.Name = "addBlockedIPBtn";
            this.addBlockedIPBtn.Size = new System.Drawing.Size(90, 23);
            this.addBlockedIPBtn.TabIndex = 3;
            this.addBlockedIPBtn.Text = "Add >>";
            this.addBlockedIPBtn.UseVisualStyleBackColor = true;
            this.addBlockedIPBtn.Click += new System.EventHandler(this.addBlockedIPBtn_Click);
            // 
            // blockedIpLabel
            // 
            this.blockedIpLabel.AutoSize = true;
            this.blockedIpLabel.Enabled = false;
            this.blockedIpLabel.Location = new System.Drawing.Point(6, 48);
            this.blockedIpLabel.Name = "blockedIpLabel";
            this.blockedIpLabel.Size = new System.Drawing.Size(61, 13);
            this.blockedIpLabel.TabIndex = 2;
            this.blockedIpLabel.Text = "IP Address:";
            // 
            // blockedipAddressTextBox
            // 
            this.blockedipAddressTextBox.Enabled = false;
            this.blockedipAddressTextBox.Location = new System.Drawing.Point(73, 45);
            this.blockedipAddressTextBox.Name = "blockedipAddressTextBox";
            this.blockedipAddressTextBox.Size = new System.Drawing.Size(118, 20);
            this.blockedipAddressTextBox.TabIndex = 1;
            // 
            // blockedIPList
            // 
            this.blockedIPList.Enabled = false;
            this.blockedIPList.FormattingEnabled = true;
            this.blockedIPList.Location = new System.Drawing.Point(293, 16);
            this.blockedIPList.Name = "blockedIPList";
            this.blockedIPList.Size = new System.Drawing.Size(143, 121);
            this.blockedIPList.TabIndex = 0;
            // 
            // licenseTab
            // 
            this.licenseTab.Controls.Add(this.licenseGrpBox);
            this.licenseTab.Controls.Add(this.licenseAgreementGrpBox);
            this.licenseTab.Location = new System.Drawing.Point(4, 22);
            this.licenseTab.Name = "licenseTab";
            this.licenseTab.Padding = new System.Windows.Forms.Padding(3);
            this.licenseTab.Size = new System.Drawing.Size(474, 308);
            this.licenseTab.TabIndex = 3;
            this.licenseTab.Text = "License";
            this.licenseTab.UseVisualStyleBackColor = true;
            // 
            // licenseGrpBox
            // 
            this.licenseGrpBox.Controls.Add(this.validateLicenseBtn);
            this.licenseGrpBox.Controls.Add(this.productTypeCombo);
            this.licenseGrpBox.Controls.Add(this.label3);
            this.licenseGrpBox.Controls.Add(this.licenseCodeLbl);
            this.licenseGrpBox.Controls.Add(this.licenseCodeTxtBox);
            this.licenseGrpBox.Location = new System.Drawing.Point(6, 6);
            this.licenseGrpBox.Name = "licenseGrpBox";
            this.licenseGrpBox.Size = new System.Drawing.Size(462, 51);
            this.licenseGrpBox.TabIndex = 1;
            this.licenseGrpBox.TabStop = false;
            this.licenseGrpBox.Text = "License";
            // 
            // validateLicenseBtn
            // 
            this.validateLicenseBtn.Location = new System.Drawing.Point(381, 14);
            this.validateLicenseBtn.Name = "validateLicenseBtn";
            this.validateLicenseBtn.Size = new System.Drawing.Size(75, 23);
            this.validateLicenseBtn.TabIndex = 2;
            this.validateLicenseBtn.Text = "Validate";
            this.validateLicenseBtn.UseVisualStyleBackColor = true;
            this.validateLicenseBtn.Click += new System.EventHandler(this.validateLicenseBtn_Click);
            // 
            // productTypeCombo
            // 
            this.productTypeCombo.DisplayMember = "Free - Non Commercial Use";
            this.productTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.productTypeCombo.FormattingEnabled = true;
            this.productTypeCombo.Items.AddRange(new object[] {
            "Free",
            "Basic",
            "Professional"});
            this.productTypeCombo.Location = new System.Drawing.Point(240, 16);
            this.productTypeCombo.Name = "productTypeCombo";
            this.productTypeCombo.Size = new System.Drawing.Size(135, 21);
            this.productTypeCombo.TabIndex = 3;
            this.productTypeCombo.ValueMember = "Free - Non Commercial Use";
            this.productTypeCombo.SelectedIndexChanged += new System.EventHandler(this.productTypeCombo_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(187, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Product:";
            // 
            // licenseCodeLbl
            // 
            this.licenseCodeLbl.AutoSize = true;
            this.licenseCodeLbl.Location = new System.Drawing.Point(6, 19);
            this.licenseCodeLbl.Name = "licenseCodeLbl";
            this.licenseCodeLbl.Size = new System.Drawing.Size(75, 13);
            this.licenseCodeLbl.TabIndex = 1;
            this.licenseCodeLbl.Text = "License Code:";
            // 
            // licenseCodeTxtBox
            // 
            this.licenseCodeTxtBox.Location = new System.Drawing.Point(87, 16);
            this.licenseCodeTxtBox.Name = "licenseCodeTxtBox";
            this.licenseCodeTxtBox.Size = new System.Drawing.Size(94, 20);
            this.licenseCodeTxtBox.TabIndex = 0;
            this.licenseCodeTxtBox.TextChanged += new System.EventHandler(this.licenseCodeTxtBox_TextChanged);
            // 
            // licenseAgreementGrpBox
            // 
            this.licenseAgreementGrpBox.Controls.Add(this.licenseAgreementChkBox);
            this.licenseAgreementGrpBox.Controls.Add(this.licenseAgreementTxtBox);
            this.licenseAgreementGrpBox.Location = new System.Drawing.Point(6, 63);
            this.licenseAgreementGrpBox.Name = "licenseAgreementGrpBox";
            this.licenseAgreementGrpBox.Size = new System.Drawing.Size(462, 239);
            this.licenseAgreementGrpBox.TabIndex = 0;
            this.licenseAgreementGrpBox.TabStop = false;
            this.licenseAgreementGrpBox.Text = "License Agreement";
            // 
            // licenseAgreementChkBox
            // 
            this.licenseAgreementChkBox.AutoSize = true;
            this.licenseAgreementChkBox.Location = new System.Drawing.Point(9, 216);
            this.licenseAgreementChkBox.Name = "licenseAgreementChkBox";
            this.licenseAgreementChkBox.Size = new System.Drawing.Size(274, 17);
            this.licenseAgreementChkBox.TabIndex = 1;
            this.licenseAgreementChkBox.TabStop = false;
            this.licenseAgreementChkBox.Text = "I agree to the terms set out in this license agreement.";
            this.licenseAgreementChkBox.UseVisualStyleBackColor = true;
            this.licenseAgreementChkBox.CheckedChanged += new System.EventHandler(this.licenseAgreementChkBox_CheckedChanged);
            // 
            // licenseAgreementTxtBox
            // 
            this.licenseAgreementTxtBox.Location = new System.Drawing.Point(3, 19);
            this.licenseAgreementTxtBox.Name = "licenseAgreementTxtBox";
            this.licenseAgreementTxtBox.Size = new System.Drawing.Size(453, 191);
            this.licenseAgreementTxtBox.TabIndex = 0;
            this.licenseAgreementTxtBox.Text = "";
            // 
            // closeBtn
            // 
            this.closeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeBtn.Location = new System.Drawing.Point(417, 352);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(75, 23);
            this.closeBtn.TabIndex = 13;
            this.closeBtn.Text = "Close";
            this.closeBtn.UseVisualStyleBackColor = true;
            this.closeBtn.Click += new System.EventHandler(this.closeBtn_Click_1);
            // 
            // saveBtn
            // 
            this.saveBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.saveBtn.Location = new System.Drawing.Point(331, 352);
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Size = new System.Drawing.Size(75, 23);
            this.saveBtn.TabIndex = 12;
            this.saveBtn.Text = "Save";
            this.saveBtn.UseVisualStyleBackColor = true;
            this.saveBtn.Click += new System.EventHandler(this.saveBtn_Click_1);
            // 
            // Configurator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(504, 381);
            this.Controls.Add(this.closeBtn);
            this.Controls.Add(this.saveBtn);
            this.Controls.Add(this.settingsTabCtrl);
            this.Name = "Configurator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Wind SFTP Server Configuration";
            this.Load += new System.EventHandler(this.Configurator_Load);
            this.settingsTabCtrl.ResumeLayout(false);
            this.hostSettingsTab.ResumeLayout(false);
            this.dsaGrpBox.ResumeLayout(false);
            this.ftpProtocolGrpBox.ResumeLayout(false);
            this.ftpProtocolGrpBox.PerformLayout();
            this.logGroupBox.ResumeLayout(false);
            this.logGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logDaysNumeric)).EndInit();
            this.hostSettingsGroupBox.ResumeLayout(false);
            this.hostSettingsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.portTxtBox)).EndInit();
            this.userSettingsTab.ResumeLayout(false);
            this.userSettingsGroupBox.ResumeLayout(false);
            this.userSettingsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.usersDataGridView)).EndInit();
            this.ipRestrictionSettingsTab.ResumeLayout(false);
            this.allowedIpGrpBox.ResumeLayout(false);
            this.allowedIpGrpBox.PerformLayout();
            this.blockedIPGrpBox.ResumeLayout(false);
            this.blockedIPGrpBox.PerformLayout();
            this.licenseTab.ResumeLayout(false);
            this.licenseGrpBox.ResumeLayout(false);
            this.licenseGrpBox.PerformLayout();
            this.licenseAgreementGrpBox.ResumeLayout(false);
            this.licenseAgreementGrpBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl settingsTabCtrl;
        private System.Windows.Forms.TabPage hostSettingsTab;
        private System.Windows.Forms.TabPage userSettingsTab;
        private System.Windows.Forms.GroupBox hostSettingsGroupBox;
        private System.Windows.Forms.GroupBox userSettingsGroupBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox ipInterfaceComboBox;
        private System.Windows.Forms.Label portNumberLbl;
        private System.Windows.Forms.GroupBox logGroupBox;
        private System.Windows.Forms.Button logDirBrowseBtn;
        private System.Windows.Forms.Label logDirLbl;
        private System.Windows.Forms.TextBox logDirTextBox;
        private System.Windows.Forms.Label logDaysLbl;
        private System.Windows.Forms.NumericUpDown logDaysNumeric;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox loggingLvlComboBox;
        private System.Windows.Forms.NumericUpDown portTxtBox;
        private System.Windows.Forms.Button closeBtn;
        private System.Windows.Forms.Button saveBtn;
        private System.Windows.Forms.DataGridView usersDataGridView;
        private System.Windows.Forms.Label passwordLbl;
        private System.Windows.Forms.Label usernameLbl;
        private System.Windows.Forms.TextBox usernameTxtBox;
        private System.Windows.Forms.TextBox passwordTxtBox;
        private System.Windows.Forms.Label sftpRootDirLbl;
        private System.Windows.Forms.TextBox sftpRootDirTxtBox;
        private System.Windows.Forms.Button deleteUserBtn;
        private System.Windows.Forms.Button addUserBtn;
        private System.Windows.Forms.Button sftpRootDirectoryBrowseBtn;
        private System.Windows.Forms.Button editUserBtn;
        private System.Windows.Forms.CheckBox fullAccessChkBox;
        private System.Windows.Forms.CheckBox readOnlyChkBox;
        private System.Windows.Forms.TextBox confirmPasswordTxtBox;
        private System.Windows.Forms.Label confirmPasswordLbl;
        private System.Windows.Forms.CheckBox changePasswordChkBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn Username;
        private System.Windows.Forms.DataGridViewTextBoxColumn Password;
        private System.Windows.Forms.DataGridViewTextBoxColumn rootDirectory;
        private System.Windows.Forms.DataGridViewTextBoxColumn readAccess;
        private System.Windows.Forms.DataGridViewTextBoxColumn writeAccess;
        private System.Windows.Forms.DataGridViewTextBoxColumn fullAccess;
        private System.Windows.Forms.DataGridViewTextBoxColumn Salt;
        private System.Windows.Forms.CheckBox writeOnlyChkBox;
        private System.Windows.Forms.GroupBox dsaGrpBox;
        private System.Windows.Forms.Button recreateKey;
        private System.Windows.Forms.GroupBox ftpProtocolGrpBox;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox sftpProtocol;
        private System.Windows.Forms.CheckBox ftpProtocol;
        private System.Windows.Forms.CheckBox ftpsProtocol;
        private System.Windows.Forms.TabPage ipRestrictionSettingsTab;
        private System.Windows.Forms.GroupBox blockedIPGrpBox;
        private System.Windows.Forms.ListBox blockedIPList;
        private System.Windows.Forms.MaskedTextBox blockedipAddressTextBox;
        private System.Windows.Forms.Button removeBlockedIPBtn;
        private System.Windows.Forms.Button addBlockedIPBtn;
        private System.Windows.Forms.Label blockedIpLabel;
        private System.Windows.Forms.GroupBox allowedIpGrpBox;
        private System.Windows.Forms.Button removeAllowedIPBtn;
        private System.Windows.Forms.Button addAllowedIPBtn;
        private System.Windows.Forms.Label allowedIpLabel;
        private System.Windows.Forms.MaskedTextBox allowedIPAddressTextBox;
        private System.Windows.Forms.ListBox allowedIpListBox;
        private System.Windows.Forms.CheckBox whiteListChkBox;
        private System.Windows.Forms.CheckBox blockedListChkBox;
        private System.Windows.Forms.TabPage licenseTab;
        private System.Windows.Forms.GroupBox licenseGrpBox;
        private System.Windows.Forms.TextBox licenseCodeTxtBox;
        private System.Windows.Forms.GroupBox licenseAgreementGrpBox;
        private System.Windows.Forms.Label licenseCodeLbl;
        private System.Windows.Forms.CheckBox licenseAgreementChkBox;
        private System.Windows.Forms.RichTextBox licenseAgreementTxtBox;
        private System.Windows.Forms.ComboBox productTypeCombo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button validateLicenseBtn;
    }
}
