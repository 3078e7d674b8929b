using System.Windows.Forms;
using System.IO.Compression;
using System.Reflection;
using System.Threading;
using SoaBrowser2;
using SoaGui;
using SoaScapeLib;

namespace Tests.SoaBrowser2;

/// <summary>
/// Starts SoaBrowser2 once as Program does (Program.doOnStart on an STA thread of its own), with
/// a new, empty work folder and the sample database of work.zip as the last database, so the start
/// fills the folder and loads the database without a dialog. Tests act on the form through Ui.
/// </summary>
public sealed class AppFixture : IDisposable
{
    public string WorkDir { get; }
    public string SampleDb { get; }
    public Form1 Form { get; private set; }

    public AppFixture()
    {
        if (Environment.OSVersion.Platform == PlatformID.Unix && Environment.GetEnvironmentVariable("MONO_IOMAP") != "all")
            throw new InvalidOperationException("SoaBrowser2 needs MONO_IOMAP=all under Mono (paths with backslashes)");
        WorkDir = Path.Combine(Path.GetTempPath(), "sb2-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(WorkDir);
        string dbEntry;
        using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "work.zip")))
            dbEntry = zip.Entries.First(e => e.FullName.StartsWith("DB/") && e.FullName.EndsWith(".json")).FullName;
        SampleDb = Path.Combine(WorkDir, dbEntry);

        global::SoaBrowser2.Properties.Settings.Default.WorkDirectory = WorkDir;
        global::SoaBrowser2.Properties.Settings.Default.OpenDatabaseDialog = false;
        global::SoaBrowser2.Properties.Settings.Default.CheckPublishedDB = false;
        DatabaseSettings.Default.LastDatabase = SampleDb;
        DatabaseSettings.Default.DatabaseDirectory = Path.GetDirectoryName(SampleDb);
        HiddenSettings.Default.FormsLayout = null;
        HiddenSettings.Default.TreeDisplayChoices = null;
        HiddenSettings.Default.Authentications = null;
        // Mono's file dialog opens in the folder it last used (~/.mono/mwf_config); where that is
        // gone, it falls back to ~/Desktop and, where that is missing too, shows an error box.
        typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig")?.GetMethod("SetValue").Invoke(null, new object[] { "FileDialog", "LastFolder", WorkDir });

        Thread ui = new Thread(() => typeof(Program).GetMethod("doOnStart", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
        ui.SetApartmentState(ApartmentState.STA);
        ui.IsBackground = true;
        ui.Start();
        for (int i = 0; i < 600 && (Form == null || !Form.IsHandleCreated); i++)
        {
            Thread.Sleep(100);
            Form = FsB.MasterForm as Form1;
        }
        // Once the Shown handler has begun, an Invoke runs after it (work folder, database, first
        // display) is done.
        for (int i = 0; i < 600 && !Field<bool>("m_activated"); i++)
            Thread.Sleep(100);
        Ui(() => 0);
    }

    /// <summary>
    /// Runs f on the UI thread; a dialog left open there makes this fail after a minute instead
    /// of hanging the run.
    /// </summary>
    public T Ui<T>(Func<T> f)
    {
        if (!Form.InvokeRequired)
            return f();
        IAsyncResult call = Form.BeginInvoke(f);
        if (!call.AsyncWaitHandle.WaitOne(60000))
        {
            string open = string.Join(", ", Application.OpenForms.Cast<Form>().Select(o => o.Text));
            closeLeftOpen(call.AsyncWaitHandle);
            throw new TimeoutException("the UI thread is blocked, by a dialog: " + open);
        }
        return (T)Form.EndInvoke(call);
    }

    public void Ui(Action a) => Ui(() => { a(); return 0; });

    public T Field<T>(string name) => Ui(() => (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(Form));

    public object Call(string method, params object[] args) =>
        Ui(() => typeof(Form1).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args));

    /// <summary>
    /// Starts action on the UI thread and answers every dialog it opens with answer, which gets
    /// the dialog (on the UI thread) and closes it. Returns the dialogs met, in order, as their
    /// types and texts (a message box gives its message).
    /// </summary>
    public List<(Form form, string text)> Dialogs(Action action, Action<Form> answer = null, int timeoutMs = 30000)
    {
        List<(Form, string)> met = new();
        ManualResetEventSlim done = new();
        Exception failure = null;
        Form.BeginInvoke(new Action(() =>
        {
            try { action(); }
            catch (Exception ex) { failure = ex; }
            finally { done.Set(); }
        }));
        var watch = System.Diagnostics.Stopwatch.StartNew();
        try
        {
            while (!done.Wait(200))
            {
                if (watch.ElapsedMilliseconds > timeoutMs)
                    throw new TimeoutException("dialogs still open: " + string.Join(", ", met.Select(m => m.Item2)));
                Ui(() =>
                {
                    Form dlg = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != Form && f.Visible && f.Modal);
                    if (dlg == null)
                        return;
                    // Mono's message box draws its message; it is read from the form's own field.
                    object message = dlg.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(dlg);
                    string text = dlg.Text + " " + message + " " + string.Join(" ", All(dlg).Select(c => c.Text));
                    met.Add((dlg, text));
                    if (answer != null)
                        answer(dlg);
                    if (!dlg.IsDisposed && dlg.Visible)
                        dlg.Close();
                });
            }
        }
        catch (Exception)
        {
            // What the action left open would block the tests after this one.
            closeLeftOpen(done.WaitHandle);
            throw;
        }
        if (failure != null)
            throw new InvalidOperationException("the action failed: " + failure.GetBaseException().Message, failure);
        return met;
    }

    /// <summary>Answers Mono's open or save file dialog: path in its file name box, then its Open or Save button.</summary>
    public static void ChooseFile(Form dlg, string path)
    {
        All(dlg).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
        All(dlg).OfType<Button>().First(b => b.Text.Contains("Save") || b.Text.Contains("Open")).PerformClick();
    }

    /// <summary>Closes the modal dialogs on the UI thread until call has ended, for at most ten seconds.</summary>
    private void closeLeftOpen(WaitHandle call)
    {
        for (int i = 0; i < 50 && !call.WaitOne(200); i++)
            Form.BeginInvoke(new Action(() =>
            {
                foreach (Form dlg in Application.OpenForms.Cast<Form>().Where(f => f != Form && f.Modal).ToList())
                    dlg.Close();
            }));
    }

    public static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

    public void Dispose()
    {
        // Form1_Load lets OutputLog show message boxes; no test after these may meet one.
        OutputLog.AllowMessageBox = false;
        try
        {
            Ui(() => Form.Close());
        }
        catch (Exception)
        {
            // the form may already be gone
        }
        try { Directory.Delete(WorkDir, true); } catch (IOException) { }
    }
}

// Run alone: Mono's WinForms copes badly with a second UI thread at the same time.
[CollectionDefinition("SoaBrowser2", DisableParallelization = true)]
public class AppCollection : ICollectionFixture<AppFixture>
{
}
