/*
 * Drives a settings window for a file-transfer server. On load it reads settings.xml and users.xml
 * from a shared application-data folder into the controls. On Save, or on a confirmed Close, it
 * rebuilds both files from the controls. Users live as rows in the grid, and every method reads
 * their seven cells by position: 0 username, 1 password, 2 root, 3 read, 4 write, 5 full, 6 salt.
 * Passwords pass through Encryption.encrypt with a fresh salt, either when an edited password is
 * confirmed or, for rows with no salt yet, when the file is written. Tabs other than License stay
 * disabled until the agreement box is checked, and license codes are checked by a native library
 * call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.IO;
using System.Xml.Serialization;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;


namespace WindSFTP
{ 
    public partial class Configurator : Form
    {
        /// <summary>
        /// False after an add, edit, delete or the default-settings path of Load. Close reads it to
        /// decide whether to ask "Save Changes?". Only a successful write from Save sets it back to
        /// true.
        /// </summary>
        bool saved = true;
        /// <summary>
        /// Index of the grid row being edited, or -1 when no edit is in progress. editUserBtn_Click
        /// uses it to tell a Start click from a Done click. While it is set, the grid and the Add
        /// and Delete buttons are disabled, so the row cannot move or vanish.
        /// </summary>
        int editingIndex = -1;
        string title = string.Empty;
        AppDomain currentDomain = AppDomain.CurrentDomain;

        public Configurator()
        {
            // Any exception the application domain reports as unhandled is shown in a message box
            // by unhandledException.
            currentDomain.UnhandledException += new UnhandledExceptionEventHandler(unhandledException);
            InitializeComponent();
            // The title becomes the designer text followed by " v" and the four-part version of
            // the running assembly.
            this.Text = this.Text + " v" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(); 
            title = this.Text;
        }
    
        private void Configurator_Load(object sender, EventArgs e)
        {
            try
            {
                // Reads the agreement text from the embedded resource set with this name, under
                // the key "LicenseAgreement". If the resource set is missing, an exception goes to
                // the catch below and the remaining settings are not loaded.
                ResourceManager rm = new ResourceManager("WindSFTP.Configurator.License", GetType().Assembly);
          
                licenseAgreementTxtBox.Text = rm.GetString("LicenseAgreement");
          
                // Raises changePasswordChkBox_CheckedChanged, which enables both password boxes so
                // new users can be added.
                changePasswordChkBox.Checked = true;

                // readXMLConfig leaves settingFile non-null on every path, and disableEnableTabs
                // depends on that. So this call must come before any line that checks or unchecks
                // the agreement box. A false result covers both a missing file, after a welcome
                // message, and a file that fails to deserialize.
                if (readXMLConfig(ref settingFile) == false)
                {
                    //Default Settings
                    ipInterfaceComboBox.SelectedIndex = 0;
                    portTxtBox.Text = "22";
                    logDirTextBox.Text = appDataDir;
                    logDaysNumeric.Value = 7;
                    loggingLvlComboBox.SelectedIndex = 0;
                    sftpProtocol.Checked = true;
                    ftpsProtocol.Checked = false;
                    ftpProtocol.Checked = false;
                    licenseAgreementChkBox.Checked = false;
                    // The agreement box is clear, so this disables every tab except License and
                    // selects License.
                    disableEnableTabs();
                    // These defaults have never been written, so Close will offer to save them.
                    saved = false;
                    // Selecting "Free" raises productTypeCombo_SelectedIndexChanged, which fills
                    // the code box with "Free", makes it read-only and validates.
                    productTypeCombo.Text = "Free";             
                }
                else
                {
                    // ipinterface holds the saved combo index as text, as writeXML stores it. "0"
                    // selects all interfaces and "1" selects the local one.
                    ipInterfaceComboBox.SelectedIndex = Convert.ToInt32(settingFile.ipinterface);
                    portTxtBox.Value = Convert.ToDecimal(settingFile.port);
                    logDirTextBox.Text = settingFile.logdir;
                    logDaysNumeric.Value = Convert.ToDecimal(settingFile.logdays);
                    loggingLvlComboBox.SelectedIndex = Convert.ToInt32(settingFile.loglevel);
                    sftpProtocol.Checked = settingFile.sftp;
                    ftpsProtocol.Checked = settingFile.ftps;
                    ftpProtocol.Checked = settingFile.ftp;
                    // The file stores whether to prompt while the box shows acceptance, hence the
                    // negation. The change event also runs disableEnableTabs.
                    licenseAgreementChkBox.Checked = !settingFile.promptForLicense;
                    disableEnableTabs();
                    // The code is set before the product type, so choosing "Free" on the next line
                    // overwrites it with "Free". validateLicense then colours the box for the
                    // final pair of values.
                    licenseCodeTxtBox.Text = settingFile.licenseKey;
                    productTypeCombo.Text = settingFile.licenseType;
                    validateLicense();
                    // When a file lacks these sections, both blocks are skipped and the lists stay
                    // empty and disabled, as the designer left them.
                    if (settingFile.allowed != null && settingFile.allowed.IPAddress != null)
                    {
                        // Checking the box raises whiteListChkBox_CheckedChanged, which enables
                        // the group's other controls. If the stored value is false, no event fires
                        // and they stay disabled.
                        whiteListChkBox.Checked = settingFile.allowed.enabled;
                        allowedIpListBox.Items.AddRange(convertStringArrayToListBox(settingFile.allowed.IPAddress).Items);
                    }
                    if (settingFile.blocked != null && settingFile.blocked.IPAddress != null)
                    {
                        blockedListChkBox.Checked = settingFile.blocked.enabled;
                        blockedIPList.Items.AddRange(convertStringArrayToListBox(settingFile.blocked.IPAddress).Items);
                    }
                }      

                // users.xml is absent when the last write had no users, so the grid stays empty
                // and the entry fields stay blank.
                if (readXMLUsers(ref usersFile) == false)
                {
                    //Default Settings
                    usernameTxtBox.Text = "";
                    passwordTxtBox.Text = "";
                    sftpRootDirTxtBox.Text = "";
                    fullAccessChkBox.Checked = true;
                }
                else
                {
                    for (int i = 0; i < usersFile.user.Length; i++)
                    {
                        // The stored password and salt are loaded as they are. Because the salt
                        // cell is filled, writeXML later writes them back without encrypting
                        // again.
                        string[] rowValues = {usersFile.user[i].username, usersFile.user[i].password, usersFile.user[i].root, usersFile.user[i].@readonly, usersFile.user[i].writeonly, usersFile.user[i].fullaccess, usersFile.user[i].salt };
                        usersDataGridView.Rows.Add(rowValues);
                    }
                }

                // Recreate is offered only while the key file exists, since the button works by
                // deleting it.
                if (System.IO.File.Exists(appDataDir + "\\DSAKey.dsa"))
                {
                    recreateKey.Enabled = true;
                }
                else
                {
                    recreateKey.Enabled = false;
                }
             }
             catch (Exception ex)
             {
                // Any failure here stops the loading steps that follow, for example a non-numeric
                // or out-of-range index in settings.xml.
                MessageBox.Show(ex.ToString());
             }
        }
    

        public static string appDataDir
        {
            get
            {
                // A folder under CommonApplicationData, ending in a backslash. Callers append file
                // names to it.
                return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WindSFTP\\";
            }
    
        }

        /// <summary>
        /// Returns true only when the log directory exists (it is created if needed) and at least
        /// one protocol is checked. Checks run in that order and stop at the first failure. A
        /// failed field is named in missingField and painted red; a passing field is painted white.
        /// </summary>
        private bool validateConfigFields(ref string missingField)
        {
            try
            {
            
                // Cleared first so that an exception returns with it empty. saveBtn_Click_1 then
                // skips its "Invalid ..." message after the one shown in the catch.
                missingField = string.Empty;

                // Creating before the Exists test means a path that does not exist yet but can be
                // created passes. An empty or malformed path throws and lands in the catch.
                System.IO.Directory.CreateDirectory(logDirTextBox.Text);

                if (System.IO.Directory.Exists(logDirTextBox.Text) == false)
                {
                    missingField = "Log Directory";
                    logDirTextBox.BackColor = Color.Red;
                    return false;
                }
                else
                {
                    logDirTextBox.BackColor = Color.White;
                }

                // The protocol boxes act as a radio group, but unchecking the checked one leaves
                // none checked; this test covers that case.
                if (sftpProtocol.Checked == false && ftpsProtocol.Checked == false && ftpProtocol.Checked == false)
                {
                    missingField = "Protocol";
                    sftpProtocol.BackColor = Color.Red;
                    ftpsProtocol.BackColor = Color.Red;
                    ftpProtocol.BackColor = Color.Red;
                    return false;
                }
                else
                {
                    sftpProtocol.BackColor = Color.White;
                    ftpsProtocol.BackColor = Color.White;
                    ftpProtocol.BackColor = Color.White;
                }
                
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// True when at least one user row exists. Save uses it only to choose between the plain
        /// and the warning success message, never to block the write.
        /// </summary>
        private bool validateUserFields()
        {
            if (usersDataGridView.Rows.Count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        
        }

        private void logDirTextBox_TextChanged(object sender, EventArgs e)
        {
            saved = false;
        }

        /// <summary>
        /// Checks run in this order: a unique username, then the required fields with an existing
        /// root directory and one access box, then matching passwords. The first failure shows a
        /// message and nothing is added.
        /// </summary>
        private void addUserBtn_Click(object sender, EventArgs e)
        {
            if (userAlreadyExists(usernameTxtBox.Text))
            {
                MessageBox.Show("A user with the same username already exists");
                return;
            }

            if (usernameTxtBox.Text == "" || passwordTxtBox.Text == "" || System.IO.Directory.Exists(sftpRootDirTxtBox.Text) == false || (readOnlyChkBox.Checked == false && writeOnlyChkBox.Checked == false && fullAccessChkBox.Checked == false))
            {
                MessageBox.Show("Incomplete user configuration", "Invalid Configuration");
                return;
            }

            if (passwordTxtBox.Text != confirmPasswordTxtBox.Text)
            {
                MessageBox.Show("The entered passwords do no match");
                return;
            }

            // Only six values are given, so the salt cell stays null and the password is kept as
            // typed. writeXML sees the empty salt and encrypts the password when the file is
            // written.
            string[] rowValues = { usernameTxtBox.Text, passwordTxtBox.Text, sftpRootDirTxtBox.Text, readOnlyChkBox.Checked.ToString(), writeOnlyChkBox.Checked.ToString(), fullAccessChkBox.Checked.ToString()};
            usersDataGridView.Rows.Add(rowValues);
            
            //Reset User Config Entry fields
            usernameTxtBox.Text = "";
            passwordTxtBox.Text = "";
            confirmPasswordTxtBox.Text = "";
            sftpRootDirTxtBox.Text = "";
            readOnlyChkBox.Checked = false;
            writeOnlyChkBox.Checked = false;
            // Resetting to full access raises its handler, which also clears the read and write
            // boxes.
            fullAccessChkBox.Checked = true;

            saved = false;
            // On the User Settings tab, Enter presses Add (see settingsTabCtrl_Selecting), so
            // returning focus here lets users be entered one after another.
            usernameTxtBox.Focus(); //focus in the users text box
        }

        private bool userAlreadyExists(string user)
        {
            foreach (DataGridViewRow row in usersDataGridView.Rows)
            {
                // A plain string comparison of column 0 against every row, so "Bob" and "bob"
                // count as different users.
                if (row.Cells[0].Value.ToString() == user)
                {
                    return true;
                }
            }

            return false;
        }
        

        private void logDirBrowseBtn_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowser = new FolderBrowserDialog();

            if (folderBrowser.ShowDialog() == DialogResult.OK)
            {
                logDirTextBox.Text = folderBrowser.SelectedPath; 
            }
        }

        private void sftpRootDirectoryBrowseBtn_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowser = new FolderBrowserDialog();

            if (folderBrowser.ShowDialog() == DialogResult.OK)
            {
                sftpRootDirTxtBox.Text = folderBrowser.SelectedPath; 
            }
        }

        private void saveBtn_Click_1(object sender, EventArgs e)
        {
            string missingField = string.Empty;

            // Fields are validated before anything is written, and the no-users warning comes only
            // after a successful write. If writeXML fails it has already shown its exception, and
            // saved stays unchanged.
            if (validateConfigFields(ref missingField) == true)
            {
                if (writeXML() == true)
                {
                    if (validateUserFields() == true)
                    {
                        MessageBox.Show("Successfully Saved.\nRestart sFTP service for changes to take effect.", "Success");
                        saved = true;
                    }
                    else
                    {
                        MessageBox.Show("Successfully Saved.\nRestart sFTP service for changes to take effect.\n\n WARNING: You have not configured any users.", "Success");
                        saved = true;
                    }               
                }
            }
            else if (missingField != string.Empty)
            {
                MessageBox.Show("Invalid " + missingField + " configuration");
            }
        }
        
        private void closeBtn_Click_1(object sender, EventArgs e)
        {

            // Yes writes both files without the field checks that Save runs, and exits only if the
            // write succeeds; otherwise the form stays open. No exits without writing.
            if (saved == false)
            {
                DialogResult result =  MessageBox.Show("Save Changes?", "Save Changes?", MessageBoxButtons.YesNo);
                
                if (result == DialogResult.Yes)
                {
                    if (writeXML() == true)
                    {
                        Application.Exit();
                    }
                }
                else if (result == DialogResult.No)
                {
                    Application.Exit();
                }
            }
            else
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// One button works in two phases. The first click copies the selected row into the entry
        /// fields and locks the other user controls. The second click, labelled "Done", validates
        /// the fields and writes them back into the same row.
        /// </summary>
        private void editUserBtn_Click(object sender, EventArgs e)
        {
            
            string salt = string.Empty;
            // Used only when a changed password is confirmed.
            Encryption encryption = new Encryption();

            if (editingIndex == -1)//start editing
            {
               // Edit is enabled only after a click on a grid that has rows, and MultiSelect is
               // off, so the first selected row is the one to edit.
               DataGridViewSelectedRowCollection rowCollection = usersDataGridView.SelectedRows;
               
                usernameTxtBox.Text = rowCollection[0].Cells[0].Value.ToString();

                // The stored value is encrypted, so it is not shown, and the password stays
                // untouched unless Change is ticked. Unticking Change also runs its handler, which
                // disables both boxes.
                passwordTxtBox.Text = "";
                passwordTxtBox.Enabled = false;
                confirmPasswordTxtBox.Text = "";
                confirmPasswordTxtBox.Enabled = false;
                changePasswordChkBox.Checked = false;

                sftpRootDirTxtBox.Text = rowCollection[0].Cells[2].Value.ToString();
                // Access cells hold bool.ToString() text, "True" or "False", which
                // Convert.ToBoolean turns back into bools. Setting each box raises the exclusion
                // handlers, so only one box stays checked.
                readOnlyChkBox.Checked = Convert.ToBoolean(rowCollection[0].Cells[3].Value.ToString());
                writeOnlyChkBox.Checked = Convert.ToBoolean(rowCollection[0].Cells[4].Value.ToString());
                fullAccessChkBox.Checked = Convert.ToBoolean(rowCollection[0].Cells[5].Value.ToString());

                editingIndex = rowCollection[0].Index;

                editUserBtn.Text = "Done";

                //disable any other user control until this user has finished editing
                deleteUserBtn.Enabled = false;
                usersDataGridView.Enabled = false;
                addUserBtn.Enabled = false;

            }
            else
            {
                // The duplicate check is skipped when the name is unchanged, because otherwise the
                // row being edited would match itself.
                if (usernameTxtBox.Text != usersDataGridView.Rows[editingIndex].Cells[0].Value.ToString() && userAlreadyExists(usernameTxtBox.Text))
                {
                    MessageBox.Show("A user with the same username already exists");
                    return;
                }

                // Unlike Add, this step does not check the root directory or the access boxes.
                if (usernameTxtBox.Text == "" || (changePasswordChkBox.Checked && passwordTxtBox.Text == ""))
                {
                    MessageBox.Show("Incomplete user configuration", "Invalid Configuration");
                    return;
                }

                if (changePasswordChkBox.Checked && passwordTxtBox.Text != confirmPasswordTxtBox.Text)
                {
                    MessageBox.Show("The entered passwords do no match");
                    return;
                }

                usersDataGridView.Rows[editingIndex].Cells[0].Value = usernameTxtBox.Text;
                if (changePasswordChkBox.Checked)
                {
                    // The password is encrypted now and its salt stored in column 6, so writeXML
                    // treats the row as already encrypted and copies both cells unchanged.
                    usersDataGridView.Rows[editingIndex].Cells[1].Value = encryption.encrypt(passwordTxtBox.Text, ref salt);
                    usersDataGridView.Rows[editingIndex].Cells[6].Value = salt;
                }
                usersDataGridView.Rows[editingIndex].Cells[2].Value = sftpRootDirTxtBox.Text;
                usersDataGridView.Rows[editingIndex].Cells[3].Value = readOnlyChkBox.Checked.ToString();
                usersDataGridView.Rows[editingIndex].Cells[4].Value = writeOnlyChkBox.Checked.ToString();
                usersDataGridView.Rows[editingIndex].Cells[5].Value = fullAccessChkBox.Checked.ToString();
      
                //Reset User Config Entry fields
                usernameTxtBox.Text = "";
                passwordTxtBox.Text = "";
                confirmPasswordTxtBox.Text = "";
                sftpRootDirTxtBox.Text = "";
                readOnlyChkBox.Checked = false;
                writeOnlyChkBox.Checked = false;
                fullAccessChkBox.Checked = false;

                // Clearing the index ends edit mode. Edit stays disabled until the next grid click
                // picks a row.
                editingIndex = -1;
                editUserBtn.Text = "Edit";
                // Its handler re-enables the password boxes for the next Add.
                changePasswordChkBox.Checked = true;
                editUserBtn.Enabled = false;
                //reenable user control
                usersDataGridView.Enabled = true;
                addUserBtn.Enabled = true;
                //Reset User Config Entry fields
                usernameTxtBox.Text = "";
                passwordTxtBox.Text = "";
                sftpRootDirTxtBox.Text = "";
                readOnlyChkBox.Checked = false;
                writeOnlyChkBox.Checked = false;
                fullAccessChkBox.Checked = false;

                saved = false;
            }
        }

        private void usersDataGridView_Click(object sender, EventArgs e)
        {
            // The designer leaves Edit and Delete disabled; they are enabled once a click lands on
            // a grid that has rows.
            if (usersDataGridView.Rows.Count > 0)
            {
                editUserBtn.Enabled = true;
                deleteUserBtn.Enabled = true;
            }
        }

        private void deleteUserBtn_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection rowCollection = usersDataGridView.SelectedRows;
            
            // Removes the row from the grid only; users.xml changes on the next write.
            usersDataGridView.Rows.RemoveAt(rowCollection[0].Index);

            deleteUserBtn.Enabled = false;
            editUserBtn.Enabled = false;
            saved = false;
        }

        /// <summary>
        /// The three access handlers make the boxes mutually exclusive. Checking one clears the
        /// other two, whose own handlers then do nothing because they act only on becoming checked.
        /// Unchecking a box clears nothing, so all three can end up clear, which Add rejects.
        /// </summary>
        private void fullAccessChkBox_CheckedChanged(object sender, EventArgs e)
        {
            if (fullAccessChkBox.Checked == true)
            {
                writeOnlyChkBox.Checked = false;
                readOnlyChkBox.Checked = false;
            }
        }

        private void writeOnlyChkBox_CheckedChanged(object sender, EventArgs e)
        {
            if (writeOnlyChkBox.Checked == true)
            {
                fullAccessChkBox.Checked = false;
                readOnlyChkBox.Checked = false;
            }
        }

        private void readOnlyChkBox_CheckedChanged(object sender, EventArgs e)
        {
            if (readOnlyChkBox.Checked == true)
            {
                fullAccessChkBox.Checked = false;
                writeOnlyChkBox.Checked = false;
            }
        }

        /// <summary>
        /// Deserializes settings.xml into settingsFile. On every path settingsFile ends non-null,
        /// as a fresh settings object when the file is missing or unreadable. Only the missing-file
        /// case shows a message, the free-use notice; a parse failure is silent.
        /// </summary>
        private bool readXMLConfig(ref settings settingsFile)
        {
            string file = appDataDir + "\\settings.xml";
            XmlSerializer serializer = new XmlSerializer(typeof(settings));
            try
            {
                if (System.IO.File.Exists(file) == true)
                {
                    // The using block closes the stream even when Deserialize throws.
                    using (FileStream fs = new FileStream(file, System.IO.FileMode.Open))
                    {
                        settingsFile = (settings)serializer.Deserialize(fs);
                        return true;
                    }
                }
                else
                {
                    MessageBox.Show("Thank You for choosing WindSFTP. " + Environment.NewLine+ "This product is free for private use only. " + Environment.NewLine + "Business/Commercial use requires a license key.");
                    settingsFile = new settings();
                    return false;
                }
            }
            catch (Exception)
            {
                settingsFile = new settings();
                return false;
            }
        }

        /// <summary>
        /// Gets the Configuration from the XML file
        /// </summary>
        /// <param name="usersFile">Structure containing the configuration from the XML file</param>
        /// <returns>Was able to read the XMl file configuration (true/false)</returns>
        private bool readXMLUsers(ref users usersFile)
        {
            string file = appDataDir + "\\users.xml";
            XmlSerializer serializer = new XmlSerializer(typeof(users));
            try
            {
                if (System.IO.File.Exists(file) == true)
                {
                    using (FileStream fs = new FileStream(file, System.IO.FileMode.Open))
                    {
                        usersFile = (users)serializer.Deserialize(fs);
                        return true;
                    }
                }
                else
                {
                    return false;
                }
               
            }
            catch (Exception ex)
            {
                // Unlike readXMLConfig, a failure to read users.xml is shown in full.
                MessageBox.Show(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Builds a fresh settings object from the controls and a users array from the grid, then
        /// writes settings.xml before users.xml. settingFile itself is not what gets written. Any
        /// exception is shown and returns false; if writing users.xml fails, the new settings.xml
        /// stays in place.
        /// </summary>
        private bool writeXML()
        {
            string configPath = appDataDir + "\\settings.xml";
            string usersPath = appDataDir + "\\users.xml";
 
            Encryption encrypt = new Encryption();

            users users= new users();
            usersUser userInfo = new usersUser();

            // One slot per grid row, filled in row order through i.
            users.user = new usersUser[usersDataGridView.Rows.Count];

            System.Xml.Serialization.XmlSerializer settingsSerializer = new XmlSerializer(typeof(settings));
            System.Xml.Serialization.XmlSerializer usersSerializer = new XmlSerializer(typeof(users));
            try
            {
                int i = 0;
                string salt;


                settings config = new settings();
                // Values are stored as strings: the combo index, and decimals such as "22" and
                // "7", which Load converts back with Convert.
                config.ipinterface = ipInterfaceComboBox.SelectedIndex.ToString();
                config.logdays = logDaysNumeric.Value.ToString();
                config.logdir = logDirTextBox.Text;
                config.loglevel = loggingLvlComboBox.SelectedIndex.ToString();
                config.port = portTxtBox.Value.ToString();
                config.sftp = sftpProtocol.Checked;
                config.ftps = ftpsProtocol.Checked;
                config.ftp = ftpProtocol.Checked;



                // convertListBoxToStringArray returns an empty array for an empty list, so these
                // sections are written even when nothing is listed.
                config.allowed = new settingsAllowed()
                {
                    enabled = whiteListChkBox.Checked,
                    IPAddress = convertListBoxToStringArray(allowedIpListBox)
                };

                config.blocked = new settingsBlocked()
                {
                    enabled = blockedListChkBox.Checked,
                    IPAddress = convertListBoxToStringArray(blockedIPList)
                };

                // Inverted to match Load, which sets the box from !promptForLicense.
                config.promptForLicense = !licenseAgreementChkBox.Checked;
                config.licenseKey = licenseCodeTxtBox.Text;
                config.licenseType = productTypeCombo.Text;

                foreach (DataGridViewRow row in usersDataGridView.Rows)
                {
                    salt = "";

                    userInfo.username = row.Cells[0].Value.ToString();

                    // A missing or empty salt marks a password still in plain text, such as a row
                    // added this session; it is encrypted here with a new salt. Rows loaded from
                    // file, or edited with Change ticked, already carry a salt and are copied
                    // unchanged. The grid is not updated, so a plain-text row is encrypted again
                    // with a new salt on each later write.
                    if (row.Cells[6].Value == null || row.Cells[6].Value.ToString() == string.Empty)
                    {
                        userInfo.password = encrypt.encrypt(row.Cells[1].Value.ToString(), ref salt);
                        userInfo.salt = salt;
                    }
                    else
                    {
                        userInfo.password = row.Cells[1].Value.ToString();
                        userInfo.salt = row.Cells[6].Value.ToString();
                    }
                    userInfo.root = row.Cells[2].Value.ToString();
                    userInfo.@readonly = row.Cells[3].Value.ToString();
                    userInfo.writeonly = row.Cells[4].Value.ToString();
                    userInfo.fullaccess = row.Cells[5].Value.ToString();

                    users.user[i] = userInfo;

                    // Each row needs a new object; without this line every array slot would point
                    // at one instance holding the last row's values.
                    userInfo = new usersUser();

                    i++;
                }
           
                // StreamWriter creates the file or overwrites it.
                using (StreamWriter outfile = new StreamWriter(configPath))
                {
                    settingsSerializer.Serialize(outfile, config);
                } 
                // With no rows, users.xml is deleted, so users removed in the grid don't come back.
                if (usersDataGridView.Rows.Count > 0)
                {
                    using (StreamWriter outfile = new StreamWriter(usersPath))
                    {
                        usersSerializer.Serialize(outfile, users);
                    }
                }
                else
                {
                    System.IO.File.Delete(usersPath);
                }
    
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return false;
            }
            return true;
        }

        private void changePasswordChkBox_CheckedChanged(object sender, EventArgs e)
        {
            // Both password boxes are enabled only while Change is ticked. Add needs them enabled;
            // Edit leaves them disabled unless the password is being changed.
            if (changePasswordChkBox.Checked)
            {
                passwordTxtBox.Enabled = true;
                confirmPasswordTxtBox.Enabled = true;
            }
            else
            {
                passwordTxtBox.Enabled = false;
                confirmPasswordTxtBox.Enabled = false;
            }
        }

        private void settingsTabCtrl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Index 1 is the User Settings tab in designer order (Host, User, IP Restrictions,
            // License). There Enter triggers Add; on the other tabs there is no default button.
            if(e.TabPageIndex == 1)
            {
                this.AcceptButton = addUserBtn;
            }
            else
            {
                this.AcceptButton = null;
            }
       
        }

        private void recreateKey_Click(object sender, EventArgs e)
        {
            try
            {
                // Deleting the key file is the whole action here; the message tells the user that
                // a service restart completes recreation. File.Delete does not throw when the file
                // is already absent.
                System.IO.File.Delete(appDataDir + "\\DSAKey.dsa");
                recreateKey.Enabled = false;
                MessageBox.Show("Restart service to complete key recreation", "Success");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// The three protocol handlers make the boxes act like radio buttons. Checking one clears
        /// the others, whose handlers then return because they act only on becoming checked.
        /// Reassigning the box's own true value changes nothing and raises no further event.
        /// </summary>
        private void sftpProtocol_CheckedChanged(object sender, EventArgs e)
        {
            if(sftpProtocol.Checked == true)
            {
                sftpProtocol.Checked = true;
                ftpsProtocol.Checked = false;
                ftpProtocol.Checked = false;
            }
        }

        private void ftpsProtocol_CheckedChanged(object sender, EventArgs e)
        {
            if(ftpsProtocol.Checked == true)
            {
                sftpProtocol.Checked = false;
                ftpsProtocol.Checked = true;
                ftpProtocol.Checked = false;
            }
        }

        private void ftpProtocol_CheckedChanged(object sender, EventArgs e)
        {
            if(ftpProtocol.Checked == true)
            {
                sftpProtocol.Checked = false;
                ftpsProtocol.Checked = false;
                ftpProtocol.Checked = true;
            }
        }

        private void unhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Shows the full text of the exception object, including its stack trace.
            MessageBox.Show(e.ExceptionObject.ToString());
        }

        private void addBlockedIPBtn_Click(object sender, EventArgs e)
        {

            // The text is validated as typed, then trimmed before it is added. Duplicates are not
            // checked, so the same address can appear twice.
            if (validateIPEntry(blockedipAddressTextBox.Text))
            {
                blockedIPList.Items.Add(blockedipAddressTextBox.Text.Trim());
                blockedipAddressTextBox.Text = String.Empty;
            }
            else
            {
                MessageBox.Show("Invalid IP Address");
                return;
            }
        }

        private void removeBlockedIPBtn_Click(object sender, EventArgs e)
        {
            // -1 means nothing is selected, so Remove without a selection does nothing.
            if(blockedIPList.SelectedIndex != -1)
            {
                blockedIPList.Items.RemoveAt(blockedIPList.SelectedIndex);
            }
        }

        private void whiteListChkBox_CheckedChanged(object sender, EventArgs e)
        {
            // Enables or disables every control in the group except CheckBoxes (the label, address
            // box, buttons and list) to follow the box. The exact type comparison keeps the
            // checkbox itself enabled.
            foreach (Control control in allowedIpGrpBox.Controls)
            {
                if (control.GetType() != typeof(CheckBox))
                {
                    control.Enabled = whiteListChkBox.Checked;
                }
            }
        }

        private void removeAllowedIPBtn_Click(object sender, EventArgs e)
        {
            if(allowedIpListBox.SelectedIndex != -1)
            {
                allowedIpListBox.Items.RemoveAt(allowedIpListBox.SelectedIndex);
            }
        }

        private void addAllowedIPBtn_Click(object sender, EventArgs e)
        {
            if(validateIPEntry(allowedIPAddressTextBox.Text))
            {
                allowedIpListBox.Items.Add(allowedIPAddressTextBox.Text.Trim());
                allowedIPAddressTextBox.Text = String.Empty;
            }
            else
            {
                MessageBox.Show("Invalid IP Address");
                return;
            }
        }

        /// <summary>
        /// Copies the items in display order, and an empty list gives an empty array rather than
        /// null. The foreach casts each item to string, which holds for items added by the add
        /// handlers.
        /// </summary>
        private string[] convertListBoxToStringArray(ListBox lb)
        {
            string[] values;

            if (lb.Items.Count > 0)
            {
                values = new string[lb.Items.Count];
                int i = 0;
                foreach (string value in lb.Items)
                {
                    values[i++] = value;
                }

            }
            else
            {
                values = new string[] { };
            }

            return values;
        }

        /// <summary>
        /// Wraps the strings in a throwaway ListBox so Load can pass its Items to AddRange. sa must
        /// be non-null, which Load checks before calling.
        /// </summary>
        private ListBox convertStringArrayToListBox(string[] sa)
        {
            ListBox lb = new ListBox();

            foreach(string str in sa)
            {
                lb.Items.Add(str);
            }

            return lb;
        }

        private void blockedListChkBox_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as the white list, applied to the blocked group.
            foreach (Control control in blockedIPGrpBox.Controls)
            {
                if (control.GetType() != typeof(CheckBox))
                {
                    control.Enabled = blockedListChkBox.Checked;
                }
            }
        }

        /// <summary>
        /// Validates a IP Address
        /// </summary>
        /// <param name="ipAddress">IP Address to validate</param>
        /// <returns>Valid IP Address (true/false)</returns>
        private bool validateIPEntry(string ipAddress)
        {
            //Expression to check if an IP Address is valid
            Regex reValidateIP = new Regex(@"\b\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}\b"); 
                     
            // Finds dotted groups of one to three digits bounded by word boundaries.
            MatchCollection mc = reValidateIP.Matches(ipAddress);

            if(mc.Count == 1)
            {
                if (mc[0].Value.Trim() == ipAddress && Array.TrueForAll(ipAddress.Split('.'), octet => Convert.ToInt32(octet) <= 255))
                {
                    return true;
                }
            }

            return false;
        }

        private void licenseAgreementChkBox_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps tab access and settingFile.promptForLicense in step with the box.
            disableEnableTabs();
        }

        /// <summary>
        /// While prompting, disables every tab except the one whose Text is exactly "License" and
        /// selects that one; once the agreement is accepted, all tabs are enabled. The flag is
        /// written into settingFile, so settingFile must already exist.
        /// </summary>
        private void disableEnableTabs()
        {
            settingFile.promptForLicense = !licenseAgreementChkBox.Checked;

            foreach (TabPage tabPage in settingsTabCtrl.Controls)
            {
                if(settingFile.promptForLicense)
                {
                    if (tabPage.Text != "License")
                    {
                        tabPage.Enabled = false;
                    }
                    else
                    {
                        settingsTabCtrl.SelectTab(tabPage.Name);
                    }
                }
                else
                {
                    tabPage.Enabled = true;
                }               
            }         
        }

        private void validateLicenseBtn_Click(object sender, EventArgs e)
        {
            validateLicense();
        }

        /// <summary>
        /// Appends a product letter to the code, "B" for Basic or "P" for Professional, and passes
        /// the result to the native validate; code "ABC" with Basic sends "ABCB". A result of 1
        /// paints the box green and any other result paints it red. Free always counts as valid,
        /// and any other product text as invalid.
        /// </summary>
        private void validateLicense()
        {
            try
            {
                int result = 0;

                string licenseKey = licenseCodeTxtBox.Text;

                switch (productTypeCombo.Text)
                {
                    case "Basic":
                        licenseKey += "B";
                        char[] cLicenseKey = licenseKey.ToCharArray();
                        result = validate(cLicenseKey);
                        break;
                    case "Professional":
                        licenseKey += "P";
                        cLicenseKey = licenseKey.ToCharArray();
                        result = validate(cLicenseKey);
                        break;
                    case "Free":
                        result = 1;
                        break;
                    default:
                        result = 0;
                        break;

                }

                if (result == 1)
                {
                    licenseCodeTxtBox.BackColor = Color.Green;
                }
                else
                {
                    licenseCodeTxtBox.BackColor = Color.Red;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the native call, including a failure to load DC32.dll, are shown
                // here and leave the colour unchanged.
                MessageBox.Show(ex.ToString());
            }
        }

        private void productTypeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Free forces the code text to "Free" and locks the box. Setting the text raises
            // licenseCodeTxtBox_TextChanged, so validation runs there as well as in the explicit
            // call below.
            if(productTypeCombo.Text == "Free")
            {
                licenseCodeTxtBox.Text = "Free";
                licenseCodeTxtBox.ReadOnly = true;
            }
            else
            {
                licenseCodeTxtBox.ReadOnly = false;
            }
            validateLicense();
        }

        private void licenseCodeTxtBox_TextChanged(object sender, EventArgs e)
        {
            // Revalidates on every keystroke, so the colour tracks the current code.
            validateLicense();
        }


        /// <summary>
        /// Native entry point in DC32.dll that takes the code as a char array; validateLicense
        /// treats a return of 1 as valid.
        /// </summary>
        [DllImport("DC32.dll")]
        static extern int validate(char[] licenseString);

        /// <summary>
        /// Filled by readXMLConfig in Load and non-null after that. disableEnableTabs writes
        /// promptForLicense into it, but writeXML saves a new object built from the controls.
        /// </summary>
        private settings settingFile;

        /// <summary>
        /// Filled by readXMLUsers; Load copies its users into the grid, which then holds the
        /// working copy.
        /// </summary>
        private users usersFile;
    }
}
