/*
 * Drives the Configurator settings form through the helpers it inherits from FormTest. Each test
 * opens a form and changes its controls by their names: setting text, ticking boxes and clicking
 * buttons. Most tests then open a second form, which can only get its state back from the files
 * the first one saved under Dir (settings.xml, users.xml, DSAKey.dsa). Along the way they check
 * the recorded message-box texts in Messages, in the order they appeared. These texts must match
 * the form's strings exactly, so a change in wording on the form fails these tests.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using WindSFTP;
using Xunit;

public class ConfiguratorTests : FormTest
{
    /// <summary>
    /// The first-start test expects the log folder box to default to this folder.
    /// </summary>
    static readonly string AppDataDir = Configurator.appDataDir;

    /// <summary>
    /// Only the License tab is enabled until the agreement box is ticked, so every test that edits
    /// another tab starts here.
    /// </summary>
    Form OpenAgreed()
    {
        Form form = Open();
        Tick(form, "licenseAgreementChkBox", true);
        return form;
    }

    /// <summary>
    /// The confirm text falls back to the password, so callers pass it only to test a mismatch. The
    /// root folder must exist, or the form refuses the user.
    /// </summary>
    static void AddUser(Form form, string name, string password, string root, string confirm = null)
    {
        Set(form, "usernameTxtBox", name);
        Set(form, "passwordTxtBox", password);
        Set(form, "confirmPasswordTxtBox", confirm ?? password);
        Set(form, "sftpRootDirTxtBox", root);
        Click(form, "addUserBtn");
    }

    /// <summary>
    /// Setting Selected alone raises no Click. The protected OnClick is invoked by reflection so
    /// the form's click handler for the grid runs as if the row had been clicked.
    /// </summary>
    static void SelectUser(Form form, int row)
    {
        DataGridView grid = Get<DataGridView>(form, "usersDataGridView");
        grid.Rows[row].Selected = true;
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { System.EventArgs.Empty });
    }

    /// <summary>
    /// Reads users.xml straight from disk, so assertions see what Save wrote rather than what the
    /// grid shows.
    /// </summary>
    static usersUser[] SavedUsers()
    {
        using (FileStream file = File.OpenRead(Dir + "users.xml")) {
            return ((users)new XmlSerializer(typeof(users)).Deserialize(file)).user;
        }
    }

    [Fact]
    public void FirstStartThanksSetsDefaultsAndLocksTabsUntilAgreed()
    {
        Form form = Open();

        // Single fails if any message other than the thanks text was shown during the first start.
        Assert.StartsWith("Thank You for choosing WindSFTP.", Messages.Single());
        Assert.Equal(0, Get<ComboBox>(form, "ipInterfaceComboBox").SelectedIndex);
        Assert.Equal(22, Get<NumericUpDown>(form, "portTxtBox").Value);
        Assert.Equal(AppDataDir, Get<TextBox>(form, "logDirTextBox").Text);
        Assert.Equal(7, Get<NumericUpDown>(form, "logDaysNumeric").Value);
        Assert.Equal(0, Get<ComboBox>(form, "loggingLvlComboBox").SelectedIndex);
        Assert.True(Get<CheckBox>(form, "sftpProtocol").Checked);
        Assert.Equal("Free", Get<ComboBox>(form, "productTypeCombo").Text);
        Assert.NotEmpty(Get<RichTextBox>(form, "licenseAgreementTxtBox").Text);
        TabControl tabs = Get<TabControl>(form, "settingsTabCtrl");
        // Before agreement, the enabled tabs must be exactly the License tab.
        Assert.Equal(new[] { "License" }, tabs.TabPages.Cast<TabPage>().Where(p => p.Enabled).Select(p => p.Text));

        Tick(form, "licenseAgreementChkBox", true);

        Assert.All(tabs.TabPages.Cast<TabPage>(), p => Assert.True(p.Enabled));
    }

    [Fact]
    public void SavedSettingsAndUsersComeBackOnTheNextStart()
    {
        string root = TempDir();
        Form form = OpenAgreed();
        Get<ComboBox>(form, "ipInterfaceComboBox").SelectedIndex = 1;
        Get<NumericUpDown>(form, "portTxtBox").Value = 2222;
        Set(form, "logDirTextBox", root);
        Get<NumericUpDown>(form, "logDaysNumeric").Value = 30;
        Get<ComboBox>(form, "loggingLvlComboBox").SelectedIndex = 2;
        Tick(form, "ftpProtocol", true);
        Tick(form, "whiteListChkBox", true);
        Set(form, "allowedIPAddressTextBox", "192.0.2.1");
        Click(form, "addAllowedIPBtn");
        Tick(form, "blockedListChkBox", true);
        Set(form, "blockedipAddressTextBox", "192.0.2.2");
        Click(form, "addBlockedIPBtn");
        Get<ComboBox>(form, "productTypeCombo").Text = "Basic";
        Set(form, "licenseCodeTxtBox", "KEY-123");
        AddUser(form, "alice", "pw", root);
        Click(form, "saveBtn");

        // A fresh form, so every value below must have come back from the saved files.
        Form again = Open();

        Assert.Equal(1, Get<ComboBox>(again, "ipInterfaceComboBox").SelectedIndex);
        Assert.Equal(2222, Get<NumericUpDown>(again, "portTxtBox").Value);
        Assert.Equal(root, Get<TextBox>(again, "logDirTextBox").Text);
        Assert.Equal(30, Get<NumericUpDown>(again, "logDaysNumeric").Value);
        Assert.Equal(2, Get<ComboBox>(again, "loggingLvlComboBox").SelectedIndex);
        Assert.True(Get<CheckBox>(again, "ftpProtocol").Checked);
        Assert.False(Get<CheckBox>(again, "sftpProtocol").Checked);
        Assert.True(Get<CheckBox>(again, "licenseAgreementChkBox").Checked);
        Assert.True(Get<CheckBox>(again, "whiteListChkBox").Checked);
        Assert.Equal(new[] { "192.0.2.1" }, Get<ListBox>(again, "allowedIpListBox").Items.Cast<string>());
        Assert.True(Get<CheckBox>(again, "blockedListChkBox").Checked);
        Assert.Equal(new[] { "192.0.2.2" }, Get<ListBox>(again, "blockedIPList").Items.Cast<string>());
        Assert.Equal("Basic", Get<ComboBox>(again, "productTypeCombo").Text);
        Assert.Equal("KEY-123", Get<TextBox>(again, "licenseCodeTxtBox").Text);
        DataGridViewRow user = Get<DataGridView>(again, "usersDataGridView").Rows.Cast<DataGridViewRow>().Single();
        // Cells 1 and 6 hold the password hash and salt, as the edit test shows, and are checked
        // elsewhere. Cells 0, 2, 3 and 5 give the name, the root folder and two flags, stored as
        // strings.
        Assert.Equal(new object[] { "alice", root, "False", "True" }, new[] { 0, 2, 3, 5 }.Select(i => user.Cells[i].Value));
    }

    [Fact]
    public void AddRefusesIncompleteUsersAndEditKeepsThePasswordUnlessChanged()
    {
        string root = TempDir();
        Form form = OpenAgreed();
        // Only this first add succeeds; the next five are each refused for one reason.
        AddUser(form, "alice", "pw1", root);
        AddUser(form, "alice", "pw2", root);
        AddUser(form, "", "pw", root);
        AddUser(form, "bob", "", root);
        AddUser(form, "bob", "pw", Path.Combine(root, "missing"));
        AddUser(form, "bob", "pw", root, "other");

        Assert.Equal(1, Get<DataGridView>(form, "usersDataGridView").Rows.Count);
        // Skip(1) drops the first-start thanks text. The rest follow the refused adds in order:
        // duplicate name, empty name, empty password, missing root folder, differing confirm.
        Assert.Equal(new[] { "A user with the same username already exists", "Incomplete user configuration", "Incomplete user configuration",
            "Incomplete user configuration", "The entered passwords do no match" }, Messages.Skip(1));

        Click(form, "saveBtn");
        Form again = Open();
        DataGridView grid = Get<DataGridView>(again, "usersDataGridView");
        usersUser saved = SavedUsers().Single();

        SelectUser(again, 0);
        // The edit button works in two steps: the first click loads the selected user, and a later
        // click applies the fields. Without changePasswordChkBox the password box stays disabled.
        Click(again, "editUserBtn");
        Assert.False(Get<TextBox>(again, "passwordTxtBox").Enabled);
        Tick(again, "readOnlyChkBox", true);
        Click(again, "editUserBtn");
        // An edit that does not touch the password keeps the saved hash and salt; only the flag in
        // cell 3 changes.
        Assert.Equal(new object[] { saved.password, "True", saved.salt }, new[] { 1, 3, 6 }.Select(i => grid.Rows[0].Cells[i].Value));

        SelectUser(again, 0);
        Click(again, "editUserBtn");
        Tick(again, "changePasswordChkBox", true);
        Set(again, "passwordTxtBox", "new");
        Set(again, "confirmPasswordTxtBox", "other");
        // A refused apply leaves the form in edit mode, so the next click tries to apply again.
        Click(again, "editUserBtn");
        Set(again, "passwordTxtBox", "");
        Set(again, "confirmPasswordTxtBox", "");
        Click(again, "editUserBtn");
        // These are the last two messages: the mismatch first, then the empty password.
        Assert.Equal(new[] { "The entered passwords do no match", "Incomplete user configuration" }, Messages.Skip(Messages.Count - 2));
        Assert.Equal(saved.password, grid.Rows[0].Cells[1].Value);
        Set(again, "passwordTxtBox", "new");
        Set(again, "confirmPasswordTxtBox", "new");
        Click(again, "editUserBtn");
        string salt = (string)grid.Rows[0].Cells[6].Value;
        // A changed password gets a new salt, and cell 1 must equal hash("new", salt) with that
        // salt.
        Assert.NotEqual(saved.salt, salt);
        Assert.Equal(new Encryption().hash("new", salt), grid.Rows[0].Cells[1].Value);

        SelectUser(again, 0);
        Click(again, "deleteUserBtn");
        Assert.Equal(0, grid.Rows.Count);
        Click(again, "saveBtn");
        // Saving after the delete leaves no users, so a fresh form shows an empty grid.
        Assert.Empty(Get<DataGridView>(Open(), "usersDataGridView").Rows);
    }

    [Fact]
    public void IpListsAddRemoveRefuseMalformedAndSwitchWithTheirBox()
    {
        Form form = OpenAgreed();
        // Each group is read as: the switch box, address box, add button, remove button and list,
        // so both lists go through the same steps.
        foreach (string[] group in new[] {
            new[] { "whiteListChkBox", "allowedIPAddressTextBox", "addAllowedIPBtn", "removeAllowedIPBtn", "allowedIpListBox" },
            new[] { "blockedListChkBox", "blockedipAddressTextBox", "addBlockedIPBtn", "removeBlockedIPBtn", "blockedIPList" } }) {
            ListBox list = Get<ListBox>(form, group[4]);
            Tick(form, group[0], true);
            Assert.True(list.Enabled);

            Set(form, group[1], "192.0.2.10");
            Click(form, group[2]);
            // Three parts only, so this is refused and the list keeps just the first address.
            Set(form, group[1], "192.0.2");
            Click(form, group[2]);
            Assert.Equal(new[] { "192.0.2.10" }, list.Items.Cast<string>());
            Assert.Equal("Invalid IP Address", Messages.Last());

            list.SelectedIndex = 0;
            Click(form, group[3]);
            Assert.Empty(list.Items);

            // Unticking the switch disables both the list and its add button.
            Tick(form, group[0], false);
            Assert.False(list.Enabled);
            Assert.False(Get<Button>(form, group[2]).Enabled);
        }
    }

    [Fact]
    public void ProtocolAndAccessBoxesActAsRadioButtons()
    {
        Form form = OpenAgreed();
        string[] protocols = { "sftpProtocol", "ftpsProtocol", "ftpProtocol" };
        string[] access = { "readOnlyChkBox", "fullAccessChkBox" };
        foreach (string[] boxes in new[] { protocols, access }) {
            foreach (string ticked in boxes) {
                Tick(form, ticked, true);
                // After each tick, only the box just ticked is checked in its group.
                Assert.Equal(new[] { ticked }, boxes.Where(b => Get<CheckBox>(form, b).Checked));
            }
        }
    }

    [Fact]
    public void FreeLicenseIsAcceptedAndKeysAreRefusedByTheCheck()
    {
        // Opened without agreeing, since the License tab is usable before that. On first start the
        // key box is green for the Free product.
        Form form = Open();
        ComboBox product = Get<ComboBox>(form, "productTypeCombo");
        TextBox key = Get<TextBox>(form, "licenseCodeTxtBox");
        Assert.Equal(Color.Green, key.BackColor);

        foreach (string paid in new[] { "Basic", "Professional" }) {
            product.Text = paid;
            Set(form, "licenseCodeTxtBox", "ANY-KEY");
            Click(form, "validateLicenseBtn");
            // Any key for a paid product fails the check and turns the box red.
            Assert.Equal(Color.Red, key.BackColor);
        }
        product.Text = "Free";
        Assert.Equal("Free", key.Text);
        Assert.Equal(Color.Green, key.BackColor);
        // The only message is the first-start thanks, so neither the failed checks nor the switch
        // back to Free showed a message.
        Assert.Single(Messages);
    }

    [Fact]
    public void SaveWritesHashedPasswordsAndKeepsSavedOnes()
    {
        string root = TempDir();
        Form form = OpenAgreed();
        AddUser(form, "alice", "pw", root);
        Click(form, "saveBtn");

        Assert.StartsWith("Successfully Saved.", Messages.Last());
        Assert.DoesNotContain("WARNING", Messages.Last());
        Assert.True(File.Exists(Dir + "settings.xml"));
        usersUser saved = SavedUsers().Single();
        // The stored password is the hash of the typed one with the stored salt, not the plain
        // text.
        Assert.Equal(new Encryption().hash("pw", saved.salt), saved.password);

        Form again = Open();
        AddUser(again, "bob", "pw2", root);
        Click(again, "saveBtn");
        usersUser[] both = SavedUsers();
        // The second save keeps alice's hash and salt as they were, so an already-hashed password
        // is not hashed again. Only bob's is hashed, with his own salt.
        Assert.Equal(new[] { saved.password, saved.salt }, new[] { both[0].password, both[0].salt });
        Assert.Equal(new Encryption().hash("pw2", both[1].salt), both[1].password);
    }

    [Fact]
    public void SaveWarnsWithoutUsersAndRefusesWithoutAProtocol()
    {
        Form form = OpenAgreed();
        Click(form, "saveBtn");
        Assert.EndsWith("WARNING: You have not configured any users.", Messages.Last());

        // The file is deleted first so the next assertion can show that the refused save writes
        // nothing.
        File.Delete(Dir + "settings.xml");
        // With SFTP unticked and no other protocol ticked, Save refuses.
        Tick(form, "sftpProtocol", false);
        Click(form, "saveBtn");
        Assert.Equal("Invalid Protocol configuration", Messages.Last());
        Assert.False(File.Exists(Dir + "settings.xml"));
    }

    [Fact]
    public void CloseAsksToSaveUnsavedChangesAndSavesOnYes()
    {
        Form form = OpenAgreed();
        // The Yes answer goes to the save prompt that Close shows, so the form saves before
        // closing.
        Answer = DialogResult.Yes;
        Click(form, "closeBtn");
        // Application.Exit leaves a quit message for this thread, which would end the next
        // message box at once.
        Application.DoEvents();

        Assert.Equal("Save Changes?", Messages.Last());
        Assert.True(File.Exists(Dir + "settings.xml"));
    }

    [Fact]
    public void RecreateKeyDeletesTheKeyAndDisablesItself()
    {
        // A placeholder key file is written so the form opens with the recreate button enabled.
        File.WriteAllText(Dir + "DSAKey.dsa", "key");
        Form form = OpenAgreed();
        Assert.True(Get<Button>(form, "recreateKey").Enabled);

        Click(form, "recreateKey");

        Assert.False(File.Exists(Dir + "DSAKey.dsa"));
        Assert.False(Get<Button>(form, "recreateKey").Enabled);
        // The key file is gone, the button is disabled, and a message says the service must
        // restart.
        Assert.Equal("Restart service to complete key recreation", Messages.Last());
    }
}
