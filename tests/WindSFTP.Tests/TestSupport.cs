using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The tests share the app data dir, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Gives each test an empty app data dir and puts back what was there before.
/// </summary>
public abstract class AppDataTest : IDisposable
{
    protected static readonly string Dir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/WindSFTP/";
    static readonly string Backup = Dir.TrimEnd('/') + ".testbackup";
    readonly List<string> tempDirs = new List<string>();

    protected AppDataTest()
    {
        if (Directory.Exists(Dir)) Directory.Move(Dir, Backup);
        Directory.CreateDirectory(Dir);
    }

    public virtual void Dispose()
    {
        Directory.Delete(Dir, true);
        if (Directory.Exists(Backup)) Directory.Move(Backup, Dir);
        foreach (string dir in tempDirs) Directory.Delete(dir, true);
    }

    protected string TempDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(dir);
        tempDirs.Add(dir);
        return dir;
    }
}

/// <summary>
/// Drives the real settings window. A message box is modal under Mono, so a timer on the test's
/// thread records each one's text and answers it with Answer.
/// </summary>
public abstract class FormTest : AppDataTest
{
    protected readonly List<string> Messages = new List<string>();
    protected DialogResult Answer = DialogResult.OK;
    readonly Timer timer = new Timer { Interval = 50 };
    readonly List<Form> forms = new List<Form>();

    protected FormTest()
    {
        timer.Tick += (s, e) => {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList()) {
                Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                box.DialogResult = Answer;
            }
        };
        timer.Start();
    }

    protected Form Open()
    {
        Form form = new WindSFTP.Configurator();
        forms.Add(form);
        form.Show();
        return form;
    }

    protected static T Get<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true).Single();
    }

    protected static void Set(Form form, string name, string text)
    {
        Get<Control>(form, name).Text = text;
    }

    protected static void Tick(Form form, string name, bool value)
    {
        Get<CheckBox>(form, name).Checked = value;
    }

    /// <summary>Brings the button's tab to the front, as a user would, and clicks it.</summary>
    protected static void Click(Form form, string name)
    {
        Button button = Get<Button>(form, name);
        for (Control parent = button.Parent; parent != null; parent = parent.Parent) {
            if (parent is TabPage) ((TabControl)parent.Parent).SelectedTab = (TabPage)parent;
        }
        button.PerformClick();
    }

    public override void Dispose()
    {
        timer.Dispose();
        foreach (Form form in forms) form.Dispose();
        base.Dispose();
    }
}
