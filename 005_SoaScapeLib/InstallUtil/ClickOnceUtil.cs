using System;
using System.IO;
using System.IO.Compression;

namespace InstallUtil {
    /// <summary>
    /// Fills the work folder from the archives shipped beside the program: web.zip into web,
    /// doc.zip into DOC, work.zip (all subfolders) into the work folder itself. Files already
    /// there are kept.
    /// </summary>
    public class ClickOnceUtil {
        private readonly string m_workDir;
        private readonly string m_workZip;
        private readonly string m_webZip;
        private readonly string m_docZip;

        public ClickOnceUtil(string workDir, string workZip, string webZip, string docZip) {
            m_workDir = workDir;
            m_workZip = workZip;
            m_webZip = webZip;
            m_docZip = docZip;
        }

        /// <summary>True when the program runs from a ClickOnce deployment (which sets this variable).</summary>
        public static bool IsNetworkDeployedEx() {
            return bool.TryParse(Environment.GetEnvironmentVariable("ClickOnce_IsNetworkDeployed"), out var deployed) && deployed;
        }

        public bool OnSetupExpandWeb(out string msg) {
            var web = Path.Combine(m_workDir, "web");
            // A new work folder (no web folder yet) first gets the whole work archive, sample database included.
            if (!Directory.Exists(web) && expand(m_workDir, m_workZip, out msg) && Directory.Exists(web))
                return true;
            return expandInto(web, m_webZip, out msg);
        }

        public bool OnSetupExpandDoc(out string msg) {
            return expandInto(Path.Combine(m_workDir, "DOC"), m_docZip, out msg);
        }

        /// <summary>
        /// Expands work.zip into the work folder. sourceDir and targetDir are not used: the
        /// archive beside the program is the source and the work folder the target.
        /// </summary>
        public bool ExpandWORK(out string msg, string sourceDir, string targetDir) {
            return expand(m_workDir, m_workZip, out msg);
        }

        /// <summary>Nothing to do (false, empty message) when the folder already has files.</summary>
        private bool expandInto(string dir, string zipName, out string msg) {
            msg = "";
            if (Directory.Exists(dir) && Directory.GetFiles(dir).Length > 0) {
                return false;
            }
            return expand(dir, zipName, out msg);
        }

        private bool expand(string dir, string zipName, out string msg) {
            var zipPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, zipName);
            if (!File.Exists(zipPath)) {
                msg = "Cannot fill " + dir + ": archive " + zipPath + " not found";
                return false;
            }
            try {
                int count = 0;
                using (var archive = ZipFile.OpenRead(zipPath)) {
                    foreach (var entry in archive.Entries) {
                        var path = Path.Combine(dir, entry.FullName);
                        if (entry.FullName.EndsWith("/")) {
                            Directory.CreateDirectory(path);
                        } else if (!File.Exists(path)) {
                            Directory.CreateDirectory(Path.GetDirectoryName(path));
                            entry.ExtractToFile(path);
                            count++;
                        }
                    }
                }
                msg = zipName + " expanded into " + dir + " (" + count + " files)";
                return true;
            } catch (Exception ex) {
                msg = "Cannot expand " + zipPath + " into " + dir + ": " + ex.Message;
                return false;
            }
        }
    }
}
