using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using SDEF;
using SoaGui;
using SoaScapeLib;

// Forms of every test class share Application.OpenForms and the one X display, and a test
// that looks up "the form just opened" there must not meet another class's form: the tests run
// one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests.SoaGui;

/// <summary>
/// The program's part for the forms library: a master form that keeps its settings in memory
/// (FsB reaches the tree-choice statics by reflection on the master's type), and the sample
/// database loaded into the static store.
/// </summary>
public class TestMaster : FormMaster
{
    private static StringCollection s_choices, s_layouts;
    private static bool s_saveOnChange;
    private static string s_lastUsed = "";

    public override BaseSettings UserSettings { get; } = new BaseSettings();

    public TestMaster()
    {
        var hidden = new HiddenGuiSettings();
        UserSettings.InitializeSettings(new() { ["General"] = new GuiSettings(), ["Hidden"] = hidden }, [hidden]);
    }
    public override void SaveArchiSettings() { }
    // A work folder of the tests' own with the LOG subfolder the forms' browsers expect.
    private static readonly string s_workDir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "soagui-tests", "LOG")).Parent.FullName + Path.DirectorySeparatorChar;
    public override string GetWorkDirectory() => s_workDir;
    protected override void SetWorkDirectory(string path) { }
    public override StringCollection GetAllFormsLayouts() => s_layouts;
    public override void SaveAllFormsLayouts(StringCollection layouts) => s_layouts = layouts;
    public override void CopySoaScapeMenuItems(Form destinationForm, ToolStripDropDownButton targetButton, EventHandler handler, bool removeFirst = true) { }

    public static StringCollection GetTreeDisplayChoices() => s_choices;
    public static void SaveTreeDisplayChoices(StringCollection choices) => s_choices = choices;
    public static bool GetSaveOnSelectionChange() => s_saveOnChange;
    public static void SaveSaveOnSelectionChange(bool save) => s_saveOnChange = save;
    public static string GetLastUsedTreeChoice() => s_lastUsed;
    public static void SaveLastUsedTreeChoice(string lastUsed) => s_lastUsed = lastUsed;

    public static string Sample => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sample.json");

    /// <summary>
    /// Loads the sample through the program's path, as at the program's start (no view choice
    /// left from an earlier test), and makes a master form current.
    /// </summary>
    public static TestMaster Start()
    {
        AssetTreeDisplayChoice.GenericChoices.Clear();
        Assert.True(FsB.LoadSoabrowserDatabase(false, Sample), SoaBrowser.LastError);
        AssetTreeDisplayChoice.DeleteAllUserChoices();
        AssetTreeDisplayChoice.SetLastUsed(AssetTreeDisplayChoice.DefaultChoiceName);
        var master = new TestMaster();
        FsB.SetMasterForm(master);
        return master;
    }
}

public class GuiSettings : ApplicationSettingsBase
{
    [UserScopedSetting, DefaultSettingValue("False")]
    public bool EnableDpiSettingsChange { get => (bool)this[nameof(EnableDpiSettingsChange)]; set => this[nameof(EnableDpiSettingsChange)] = value; }
}

public class HiddenGuiSettings : ApplicationSettingsBase
{
    [UserScopedSetting, DefaultSettingValue("1")]
    public int DpiMode { get => (int)this[nameof(DpiMode)]; set => this[nameof(DpiMode)] = value; }
}
