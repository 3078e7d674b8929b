/*
 * Exercises the Layer7 policy plug-in as a host loads it through Layer7Host. The plug-in reads an
 * exclusions JSON file. It turns Base64 SetVariable assertions into certificate, IP and IP-range
 * lists with comments, drops excluded entries, and chooses an access algorithm index. It also
 * reports routing, warnings and errors. Each test builds its own plug-in and writes into a fresh
 * temporary directory. The dialog test drives the WinForms editor from a timer, because opening
 * the UI blocks until the form closes.
 */
using ApiUseInfo;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static Tests.Layer7.Layer7Host;

namespace Tests.Layer7
{
    public class Layer7PluginTests
    {
        const string Exclusions = "{\"Certificates\":[\"CN=Old\"],\"IPv4Addresses\":[\"10.0.0.9\"],\"IpRanges\":[\"10.9.0.0/16\"]}";

        /// <summary>
        /// Flattens a restriction list into key|comment pairs so that a whole list compares as one
        /// string.
        /// </summary>
        static string Keys(List<AccessRestriction> list) => string.Join(",", list.Select(r => r.Key + "|" + r.Comment));

        // Initialise with an exclusions JSON file.
        [Fact]
        public void InitializeReadsExclusionsFile()
        {
            // The plug-in remembers the file it was initialised with and exposes each exclusion
            // list under its JSON key.
            ILayer7PolicyPlugin plugin = Load(Exclusions, out string file);
            Assert.Equal(file, plugin.ExclusionsFile);
            Dictionary<string, List<string>> dict = plugin.ExclusionsToDict();
            Assert.Equal(new[] { "CN=Old" }, dict["Certificates"]);
            Assert.Equal(new[] { "10.0.0.9" }, dict["IPv4Addresses"]);
            Assert.Equal(new[] { "10.9.0.0/16" }, dict["IpRanges"]);
        }

        [Fact]
        public void InitializeSeedsFromInitTxtElseCreatesEmptyFile()
        {
            string dir = TempDir();
            // An init.txt beside the target path seeds the new exclusions file, and the blank line
            // is not kept.
            File.WriteAllText(Path.Combine(dir, "init.txt"), "CN=A\n\nCN=B\n");
            ILayer7PolicyPlugin plugin = Load();
            Assert.True(plugin.InitializeLayer7Plugin(Path.Combine(dir, "excl.json"), out string info), info);
            Assert.Contains("created from", info);
            // The created JSON is given to a second plug-in to prove the seeded entries were
            // written.
            Assert.Equal(new[] { "CN=A", "CN=B" }, Load(File.ReadAllText(Path.Combine(dir, "excl.json")), out _).ExcludedKeys);

            string none = Path.Combine(TempDir(), "excl.json");
            plugin = Load();
            // With neither the file nor init.txt present, the first call fails with not found and
            // leaves ExclusionsFile null. A later call with the same path succeeds and reports all
            // lists empty.
            Assert.False(plugin.InitializeLayer7Plugin(none, out info));
            Assert.Contains("not found", info);
            Assert.Null(plugin.ExclusionsFile);
            plugin = Load();
            Assert.True(plugin.InitializeLayer7Plugin(none, out info), info);
            Assert.Contains("All exclusion lists are empty.", info);
            Assert.Equal(none, plugin.ExclusionsFile);

            // An empty path is accepted, and the plug-in then runs without an exclusion file.
            Assert.True(Load().InitializeLayer7Plugin("", out info));
            Assert.Contains("No exclusion file specified.", info);
        }

        // Process a policy.
        [Fact]
        public void ProcessFillsListsDropsExclusionsAndWarnsDuplicates()
        {
            ILayer7PolicyPlugin plugin = Load(Exclusions, out _);
            // Each line of a variable is key|comment, and lines are separated by \r. CN=Off,
            // written with a leading #, never reaches a list.
            EndpointAccessInfo info = plugin.Process(out List<string> errors,
                Var("SSL", "COMBI"), Var("IP_RANGES_COMBI", "CLIENT"),
                Var("CERTS_CLIENT", "CN=Shop|shop\r#CN=Off|comment\rcn=old|excluded"),
                Var("SOURCEIP", "10.0.0.1|web\r10.0.0.1|again\r10.0.0.9|excluded\rhost|no digit"),
                Var("IP_RANGES", "10.1.0.0/16|lan\r10.9.0.0/16|excluded"),
                Var("CLIENT_CERT_IP", "10.0.0.1|gateway"),
                Var("CERTS_ACCESS", "CN=Audit|audit"));
            Assert.Empty(errors);
            // cn=old is dropped even though the exclusion reads CN=Old, so certificate exclusions
            // ignore case.
            Assert.Equal("CN=Shop|shop", Keys(info.CertKeyList));
            // CERTS_ACCESS fills the second certificate list, and CLIENT_CERT_IP fills the second
            // IP list.
            Assert.Equal("CN=Audit|audit", Keys(info.CertKeyList2));
            Assert.Equal("10.0.0.1|web", Keys(info.IpList));
            Assert.Equal("10.0.0.1|gateway", Keys(info.IpList2));
            Assert.Equal("10.1.0.0/16|lan", Keys(info.IpRangeList));
            // COMBI with CLIENT gives 5 here, while the theory below gives 3 for the same pair
            // with only SOURCEIP set, so the index also depends on which lists are filled.
            Assert.Equal(5, info.AccessAlgorithmIdx);
            // The three flags match the three lists that lost an excluded entry.
            Assert.Equal(RestrictionType.IpWhiteList | RestrictionType.CertificateSubjectDN | RestrictionType.IpRangeWhiteList, info.PluginIgnoredMask);
            Assert.True(info.AnyPluginIgnored);
            Assert.Equal(new[] { "Duplicated: 10.0.0.1 (Simple)" }, info.Warnings);
        }

        /// <summary>
        /// The index follows the SSL value and IP_RANGES_COMBI. Values are case-sensitive:
        /// lowercase client gives 0.
        /// </summary>
        [Theory]
        [InlineData("YES", null, 2)]
        [InlineData("COMBI", null, 3)]
        [InlineData("COMBI", "CLIENT", 3)]
        [InlineData("COMBI", "NO", 6)]
        [InlineData("CLIENT", null, 7)]
        [InlineData("client", null, 0)]
        public void SslAndCombiChooseTheAlgorithm(string ssl, string combi, int expected)
        {
            // An absent combination is passed as an empty string, which Policy concatenates to
            // nothing.
            EndpointAccessInfo info = Load().Process(out _, Var("SSL", ssl), combi == null ? "" : Var("IP_RANGES_COMBI", combi), Var("SOURCEIP", "10.0.0.1"));
            Assert.Equal(expected, info.AccessAlgorithmIdx);
        }

        [Fact]
        public void AlgorithmFallsBackToCertsAccessOpenOrNone()
        {
            // Without SSL, a CERTS_ACCESS list alone gives 4. IP_RANGES_ALLOWED gives 1 only when
            // it is exactly ALLOWED; yes leaves 0.
            Assert.Equal(4, Load().Process(out _, Var("CERTS_ACCESS", "CN=Audit")).AccessAlgorithmIdx);
            Assert.Equal(1, Load().Process(out _, Var("SSL", "YES"), Var("IP_RANGES_ALLOWED", "ALLOWED")).AccessAlgorithmIdx);
            Assert.Equal(0, Load().Process(out _, Var("SSL", "YES"), Var("IP_RANGES_ALLOWED", "yes")).AccessAlgorithmIdx);
        }

        [Fact]
        public void WarningsAndBase64Errors()
        {
            // The third assertion is written by hand with a value that is not Base64. The error
            // quotes that value, and processing still returns a result.
            EndpointAccessInfo info = Load().Process(out List<string> errors, Var("SSL", "CLIENT"), Var("CERTS_ACCESS", "CN=Audit"),
                "<L7p:SetVariable><L7p:Base64Expression stringValue=\"no*base64\"/><L7p:VariableToSet stringValue=\"SOURCEIP\"/></L7p:SetVariable>");
            // CERTS_ACCESS under SSL CLIENT draws a warning, and its list stays empty.
            Assert.Equal(new[] { "CERTS_ACCESS set while SSL is CLIENT" }, info.Warnings);
            Assert.Empty(info.CertKeyList2);
            Assert.Contains("Error converting Base64 string:'no*base64'", Assert.Single(errors));

            // CLIENT_CERT_IP under SSL YES draws a warning too.
            info = Load().Process(out _, Var("SSL", "YES"), Var("CLIENT_CERT_IP", "10.0.0.2"));
            Assert.Equal(new[] { "CLIENT_CERT_IP set while SSL is YES" }, info.Warnings);
        }

        [Fact]
        public void RoutingVdiAndPushMessages()
        {
            // The disabled JMS routing is not used, and FTP becomes AlternativeRouting. The
            // protected endpoint is the first HTTP URL, with its spaces trimmed.
            EndpointAccessInfo info = Load().Process(out _,
                "<L7p:JmsRoutingAssertion L7p:Enabled=\"false\"><L7p:EndpointName stringValue=\"Q\"/></L7p:JmsRoutingAssertion>",
                "<L7p:FtpRoutingAssertion><L7p:HostName stringValue=\"ftp.example\"/></L7p:FtpRoutingAssertion>",
                "<L7p:SshRouteAssertion><L7p:HostName stringValue=\"ssh.example\"/></L7p:SshRouteAssertion>",
                "<L7p:HttpRoutingAssertion><L7p:ProtectedServiceUrl stringValue=\" https://a/ \"/></L7p:HttpRoutingAssertion>",
                "<wsp:All><L7p:Enabled booleanValue=\"false\"/><L7p:HttpRoutingAssertion><L7p:ProtectedServiceUrl stringValue=\"https://b/\"/></L7p:HttpRoutingAssertion></wsp:All>");
            Assert.Equal("PushFTP ftp.example", info.AlternativeRouting.ToString());
            Assert.Equal("https://a/", info.InferredProtectedEndpoint);

            // Under SSL NO, the SSH routing is ignored with a warning and InternalPushMessages is
            // set. The VDI include adds a custom key built from the service name Orders, and both
            // HTTP URLs are listed.
            info = Load().Process(out _, Var("SSL", "NO"), Var("SOURCEIP", "127.0.0.1"),
                "<L7p:SshRouteAssertion/>",
                "<L7p:Include><L7p:PolicyName stringValue=\"SourceIP_KAWerkplekIncVDI\"/></L7p:Include>",
                "<L7p:HttpRoutingAssertion><L7p:ProtectedServiceUrl stringValue=\"https://a/\"/></L7p:HttpRoutingAssertion>",
                "<L7p:HttpRoutingAssertion><L7p:ProtectedServiceUrl stringValue=\"https://b/\"/></L7p:HttpRoutingAssertion>");
            Assert.Null(info.AlternativeRouting);
            Assert.Contains("'PushSSH' ignored", Assert.Single(info.Warnings));
            Assert.True(info.InternalPushMessages);
            Assert.Equal("VDI-Orders", Assert.Single(info.CustomKeyList).Key);
            Assert.Equal(RestrictionType.VDIAccess, info.ExtAssertions);
            Assert.Equal(new[] { "https://a/", "https://b/" }, info.MultipleHttpRoutings);
        }

        // Preset algorithms, then processing with a trace recorder.
        [Fact]
        public void TraceRecordsAlgorithmAndVariables()
        {
            ILayer7PolicyPlugin plugin = Load();
            // Preset 7 is the algorithm the theory above chooses for SSL CLIENT, and its text is
            // written into the trace.
            AccessAlgorithm[] presets = plugin.GetPresetAlgorithms();
            Assert.Equal("(MatchesAnyIpRange AND MatchesAnyCertificate) OR (MatchesAnyIpRange AND MatchesAnyIpAddress) OR MatchesAnyOtherIpAddress", presets[7].ToString());
            var recorder = new Layer7TraceRecorder { TraceInfo = "Orders" };
            // Names already in the recorder stay, and the plug-in appends the variables it meets,
            // in order.
            recorder.PolicyVariables.Add("EARLIER");
            plugin.ProcessLayer7Policy("Orders", "1", Policy(Var("SSL", "CLIENT"), Var("SOURCEIP", "10.0.0.1|a\r\n10.0.0.2|b;c")), recorder, out _);
            Assert.Equal(new[] { "EARLIER", "SSL", "SOURCEIP" }, recorder.PolicyVariables);
            // Trace fields are separated by semicolons and values are quoted. Inside a value, \r
            // becomes ~ and both \n and ; become spaces, so the separator stays unambiguous.
            Assert.Equal("Orders;" + presets[7] + ";;\"CLIENT\";\"10.0.0.1|a~ 10.0.0.2|b c\"", recorder.TraceInfo);
        }

        [Fact]
        public void TraceBeforePresetsIsNotWritten()
        {
            var recorder = new Layer7TraceRecorder { TraceInfo = "Orders" };
            // Presets were never requested, so policy.xml cannot be read. The trace stays exactly
            // as given, and one error is returned.
            Load().ProcessLayer7Policy("Orders", "1", Policy(Var("SSL", "CLIENT")), recorder, out List<string> errors);
            Assert.Equal("Orders", recorder.TraceInfo);
            Assert.Contains("Failed reading policy.xml", Assert.Single(errors));
        }

        [Fact]
        public void ExclusionsSaveBackupReloadAndErrors()
        {
            ILayer7PolicyPlugin plugin = Load(Exclusions, out string file);
            var dict = new Dictionary<string, List<string>> { { "Certificates", new List<string> { "CN=X", "CN=X" } }, { "IPv4Addresses", new List<string>() }, { "IpRanges", new List<string>() } };
            // The duplicate CN=X is stored once.
            Assert.True(plugin.ExclusionsFromDict(dict, out _));
            Assert.Equal(new[] { "CN=X" }, plugin.ExcludedKeys);
            string backup = Path.Combine(Path.GetDirectoryName(file), "backup.json");
            // SaveBackup writes the current lists to another file, which a new plug-in can load.
            Assert.True(plugin.SaveBackup(backup, out _));
            Assert.Equal(new[] { "CN=X" }, Load(File.ReadAllText(backup), out _).ExcludedKeys);

            dict.Remove("IpRanges");
            // All three keys are required. Without IpRanges the call fails with the
            // KeyNotFoundException message.
            Assert.False(plugin.ExclusionsFromDict(dict, out string err));
            Assert.Contains("The given key", err);

            File.WriteAllText(file, "{\"Certificates\":[\"CN=Y\"],\"Other\":[]}");
            // An unknown key still lets the reload succeed; it is reported in err while the known
            // list is loaded.
            Assert.True(plugin.ReloadExclusionsFile(out err));
            Assert.Equal("Ilegal key in exclusions file: Other", err);
            Assert.Equal(new[] { "CN=Y" }, plugin.ExcludedKeys);
            // The optional argument reloads from another path, and a path that does not exist
            // returns false.
            Assert.False(plugin.ReloadExclusionsFile(out err, file + ".missing"));
        }

        // Edit the exclusions in the dialog, save, reload; a failing call shows its err.
        [Fact]
        public void DialogEditsSavesAndReloads()
        {
            ILayer7PolicyPlugin plugin = Load(Exclusions, out string file);
            string saved = null, status = null;
            object[] reloaded = null;
            RunDialog(plugin, form =>
            {
                // Find searches child controls recursively, and [0] throws when no control has the
                // name.
                Control c(string name) => form.Controls.Find(name, true)[0];
                Assert.Equal(file, c("textBoxFile").Text);
                ((TabControl)c("tabLists")).SelectedIndex = 1;
                ((ListBox)c("IPv4Addresses")).SelectedIndex = 0;
                c("textBoxEntry").Text = "10.0.0.8";
                ((Button)c("buttonChange")).PerformClick();
                c("textBoxEntry").Text = "10.0.0.7";
                ((Button)c("buttonAdd")).PerformClick();
                ((Button)c("buttonSave")).PerformClick();
                saved = File.ReadAllText(file);
                File.WriteAllText(file, "{\"IpRanges\":[\"10.5.0.0/16\"]}");
                ((Button)c("buttonReload")).PerformClick();
                reloaded = ((ListBox)c("IpRanges")).Items.Cast<object>().ToArray();
                status = c("textBoxStatus").Text;
            });
            // Save writes indented JSON. \r is removed so the check holds for either line ending.
            Assert.Contains("\"IPv4Addresses\": [\n    \"10.0.0.8\",\n    \"10.0.0.7\"\n  ]", saved.Replace("\r", ""));
            Assert.Equal(new object[] { "10.5.0.0/16" }, reloaded);
            Assert.Equal("Reloaded from " + file, status);

            // A plug-in without an exclusion file fails on save, and the dialog shows the
            // exception text in its status box instead of throwing.
            plugin = Load();
            plugin.InitializeLayer7Plugin("", out _);
            RunDialog(plugin, form =>
            {
                ((Button)form.Controls.Find("buttonSave", true)[0]).PerformClick();
                status = form.Controls.Find("textBoxStatus", true)[0].Text;
            });
            Assert.StartsWith("EXCEPTION in Layer7 Policy Plugin: Value cannot be null", status);
        }

        /// <summary>
        /// OpenLayer7PluginUI blocks while its form is open. A WinForms timer ticks on the UI
        /// thread, so it can run act on the newest open form and then close it.
        /// </summary>
        static void RunDialog(ILayer7PolicyPlugin plugin, Action<Form> act)
        {
            Exception failure = null;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Stopping first keeps the tick from firing again while act runs.
                timer.Stop();
                Form form = Application.OpenForms.Cast<Form>().Last();
                // The exception is stored and thrown after the dialog returns, so it fails the
                // test rather than escaping into the message loop.
                try { act(form); }
                catch (Exception ex) { failure = ex; }
                form.Close();
            };
            timer.Start();
            plugin.OpenLayer7PluginUI();
            timer.Dispose();
            // throw failure resets the stack trace to this method, but the exception type and
            // message are kept.
            if (failure != null)
                throw failure;
        }
    }
}
