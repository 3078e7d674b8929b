/*
 * Checks the shared infrastructure in SoaScapeLib and InstallUtil: OutputLog writing an operation
 * log file and a text box, turning exceptions into messages, and saving settings as text lines;
 * SoaScapeAuth serialization with and without the password; and ClickOnceUtil expanding archives
 * into a work folder. OutputLog is static, so the class's collection keeps it from running
 * alongside other tests of that collection. Each test that writes files uses its own fresh
 * temporary folder.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.Json;
using System.Windows.Forms;
using InstallUtil;
using SoaScapeLib;

namespace Tests.SoaScapeLibTests;

[Collection("OutputLog")]
public class InfraTests {
    /// <summary>
    /// A fresh, uniquely named folder under the temp path, so tests never read each other's files.
    /// </summary>
    private static string newTempDir() {
        var dir = Path.Combine(Path.GetTempPath(), "infra-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    [Fact]
    public void OutputLog_WritesTheOperationLogFileAndTheTextBox() {
        var dir = newTempDir();
        var box = new TextBox();
        // The text box output and the log folder are set before OPEN_LOG, which creates a file in
        // that folder named after the operation with a .log extension.
        OutputLog.Initialize(new LogTextBoxOutput());
        OutputLog.SET_TEXTBOX(box);
        OutputLog.SetLogDirectoryPath(dir);

        OutputLog.OPEN_LOG("DB_Load", null, null);
        OutputLog.LOG_TIME("Database Load Start", OutputLog.LOG_TYPE.STANDARD);
        // Warnings are written with a "WARNING: " prefix, as the file check below shows.
        OutputLog.LOG("Entity deleted", OutputLog.LOG_TYPE.WARNING);
        OutputLog.CLOSE_LOG();
        // After CLOSE_LOG a message still reaches the text box but no longer the file.
        OutputLog.LOG("after the load");

        var file = File.ReadAllText(Path.Combine(dir, "DB_Load.log"));
        Assert.Contains("Database Load Start", file);
        Assert.Contains("WARNING: Entity deleted", file);
        Assert.DoesNotContain("after the load", file);
        Assert.Contains("Database Load Start", box.Text);
        Assert.Contains("after the load", box.Text);
    }

    [Fact]
    public void ProcessException_ReturnsTheMessagesAndLogsTheStackOnlyWhenAsked() {
        var box = new TextBox();
        OutputLog.SET_TEXTBOX(box);
        Exception ex;
        // Thrown and caught so the exception carries a stack trace to log.
        try { throw new InvalidOperationException("outer", new IOException("inner")); } catch (Exception e) { ex = e; }

        // The returned text joins the outer and inner messages with a space; with false, the box
        // gets the caption and the messages but no stack lines.
        Assert.Equal("outer inner", OutputLog.PROCESS_EXCEPTION("Grid", ex, false));
        Assert.Contains("Grid: outer inner", box.Text);
        Assert.DoesNotContain(">>", box.Text);
        // Without the flag the stack is logged as well, on lines that start with ">>" and spaces.
        OutputLog.PROCESS_EXCEPTION("Saving XML error", ex);
        Assert.Contains(">>   ", box.Text);
    }

    /// <summary>
    /// Settings of three types: a bool, a string whose default contains ';', and a
    /// StringCollection, so that each type name and its JSON are covered.
    /// </summary>
    private class TestSettings : ApplicationSettingsBase {
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool CheckPublishedDB { get => (bool)this[nameof(CheckPublishedDB)]; set => this[nameof(CheckPublishedDB)] = value; }
        [UserScopedSetting, DefaultSettingValue("http://host/api;x")]
        public string SoaScapeWebUrl { get => (string)this[nameof(SoaScapeWebUrl)]; set => this[nameof(SoaScapeWebUrl)] = value; }
        [UserScopedSetting]
        public StringCollection FormsLayout { get => (StringCollection)this[nameof(FormsLayout)]; set => this[nameof(FormsLayout)] = value; }
    }

    [Fact]
    public void SaveSettings_WritesGroupsAndPropertiesInTheFormatFormSettingsReads() {
        var settings = new TestSettings { FormsLayout = new StringCollection { "Form1=0,1,2,3,4", "FormArchi2=0,5,6,7,8" } };
        var file = Path.Combine(newTempDir(), "settings.txt");

        OutputLog.SaveSettings(file, new Dictionary<string, ApplicationSettingsBase> { { "General", settings } });

        // Read back as FormSettings.loadProperties does: ">Group", then "Name;Type;Json".
        var lines = File.ReadAllLines(file);
        Assert.Equal(">General", lines[0]);
        var values = new Dictionary<string, string[]>();
        foreach (var line in lines.Skip(1)) {
            // Splitting into at most three parts keeps a ';' inside the JSON value, as in the
            // string default, in the third part.
            var splits = line.Split(new[] { ';' }, 3);
            values.Add(splits[0].Trim(), splits);
        }
        // There is one line per property after the group header.
        Assert.Equal(3, values.Count);
        Assert.Equal("System.Boolean", values["CheckPublishedDB"][1]);
        Assert.True((bool)JsonSerializer.Deserialize(values["CheckPublishedDB"][2], typeof(bool)));
        Assert.Equal("http://host/api;x", JsonSerializer.Deserialize<string>(values["SoaScapeWebUrl"][2]));
        // The type column holds the full .NET type name.
        Assert.Equal(typeof(StringCollection).ToString(), values["FormsLayout"][1]);
        Assert.Equal(new List<string> { "Form1=0,1,2,3,4", "FormArchi2=0,5,6,7,8" }, JsonSerializer.Deserialize<List<string>>(values["FormsLayout"][2]));
    }

    [Fact]
    public void SoaScapeAuth_RoundTripsAndKeepsThePasswordOnlyWhenAsked() {
        // Password authentication with a user and a domain, and KeepPassword on so that the
        // password goes into the serialized form.
        var auth = new SoaScapeAuth("default") { IntegratedAuth = false, UserId = "jdoe", Domain = "CORP", KeepPassword = true };
        auth.SetPassword("s3cret");

        // Serialize gives Base64 JSON; FromBase64Json reads it back and reports success in ok.
        var back = SoaScapeAuth.FromBase64Json(auth.Serialize(), out bool ok);
        Assert.True(ok);
        Assert.Equal("default", back.Name);
        Assert.Equal("default>CORP\\jdoe", back.DisplayString(">"));
        Assert.Equal("s3cret", back.GetPassword(out bool has));
        Assert.True(has);

        auth.KeepPassword = false;
        // With KeepPassword off, the read-back object has no password, although the parse itself
        // succeeds.
        SoaScapeAuth.FromBase64Json(auth.Serialize(), out ok).GetPassword(out has);
        Assert.True(ok);
        Assert.False(has);
    }

    [Fact]
    public void SoaScapeAuth_FailedParseStillReturnsAnObjectWithTheError() {
        // Input that is not Base64 JSON still yields an object, with ok false and the reason in
        // GetLastError.
        var auth = SoaScapeAuth.FromBase64Json("not base64 json!", out bool ok);
        Assert.False(ok);
        Assert.NotNull(auth);
        Assert.NotEqual("", auth.GetLastError());
    }

    [Fact]
    public void ClickOnceUtil_ExpandsArchivesIntoTheWorkFolderAndReportsAMissingOne() {
        var workDir = newTempDir();
        var zips = newTempDir();
        var webZip = Path.Combine(zips, "web.zip");
        var workZip = Path.Combine(zips, "work.zip");
        // The web archive holds five pages; the work archive holds only the database under DB/.
        using (var zip = ZipFile.Open(webZip, ZipArchiveMode.Create)) {
            for (int i = 0; i < 5; i++) using (var w = new StreamWriter(zip.CreateEntry("page" + i + ".html").Open())) w.Write("<p/>");
        }
        using (var zip = ZipFile.Open(workZip, ZipArchiveMode.Create)) {
            using (var w = new StreamWriter(zip.CreateEntry("DB/SoaBrowserDB.json").Open())) w.Write("{}");
        }
        // The doc archive path is never created, to check how a missing archive is reported.
        var inst = new ClickOnceUtil(workDir, workZip, webZip, Path.Combine(zips, "doc.zip"));

        // The first expansion reports the file count and writes the five pages to a web subfolder
        // of the work folder; a second call returns false with an empty message.
        Assert.True(inst.OnSetupExpandWeb(out var msg));
        Assert.Contains("5 files", msg);
        Assert.Equal(5, Directory.GetFiles(Path.Combine(workDir, "web")).Length);
        Assert.False(inst.OnSetupExpandWeb(out msg));
        Assert.Equal("", msg);

        Assert.False(inst.OnSetupExpandDoc(out msg));
        Assert.Contains("doc.zip not found", msg);

        // ExpandWORK unpacks the work archive into the work folder and keeps its DB subfolder.
        Assert.True(inst.ExpandWORK(out msg, "C:\\R\\Reconciler-WORK", "C:\\tryHere"));
        Assert.True(File.Exists(Path.Combine(workDir, "DB", "SoaBrowserDB.json")));
        // Under the test runner the process is not a network deployment.
        Assert.False(ClickOnceUtil.IsNetworkDeployedEx());
    }
}
