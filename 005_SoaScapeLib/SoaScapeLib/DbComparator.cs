using System;
using System.IO;
using System.Net;
using System.Text.Json;

namespace SoaScapeLib {
    /// <summary>
    /// Compares the local database with the one published on SoaScapeWeb and downloads it.
    /// SoaScapeWeb answers GET {apiUrl}/PublishedDb with a JSON object holding the published
    /// database's file Name, its LastSaveTimeDate (as in its Housekeeping) and the VirtualDir
    /// under which the server offers the file: {server}/{VirtualDir}/{Name}.
    /// </summary>
    public class DbComparator {
        private static string s_publishedDbUrl = "";

        public static string ServerDbDate { get; private set; } = "";
        public static string ServerDbName { get; private set; } = "";
        public static string ServerDbVirtualDir { get; private set; } = "";

        /// <summary>The published database's address; when empty, the address is the default one the server names.</summary>
        public static void SetPublishedDbUrl(string url) {
            s_publishedDbUrl = url ?? "";
        }

        /// <summary>The DB subfolder of the work folder.</summary>
        public static string GetWorkdirDbPath(string workDir) {
            return Path.Combine(workDir ?? "", "DB");
        }

        /// <summary>True when dbPath lies in the DB subfolder of workDir.</summary>
        public static bool IsUsingDbDirectory(string dbPath, string workDir) {
            if (string.IsNullOrWhiteSpace(dbPath) || string.IsNullOrWhiteSpace(workDir)) {
                return false;
            }
            var dbDir = Path.GetFullPath(GetWorkdirDbPath(workDir)).TrimEnd(Path.DirectorySeparatorChar);
            return string.Equals(Path.GetDirectoryName(Path.GetFullPath(dbPath)), dbDir, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Asks the server for the published database's name and save date (ServerDbName, ServerDbDate, ServerDbVirtualDir).</summary>
        public bool GetPublishedDbInfo(string apiUrl, SoaScapeAuth auth) {
            try {
                using (var response = request(apiUrl.TrimEnd('/') + "/PublishedDb", auth))
                using (var doc = JsonDocument.Parse(response.GetResponseStream())) {
                    var info = doc.RootElement;
                    ServerDbName = info.GetProperty("Name").GetString();
                    ServerDbDate = info.GetProperty("LastSaveTimeDate").GetString();
                    ServerDbVirtualDir = info.GetProperty("VirtualDir").GetString();
                }
                OutputLog.LOG("Published database on SoaScapeWeb: " + ServerDbName + " (created " + ServerDbDate + ")", OutputLog.LOG_TYPE.INFO);
                return true;
            } catch (Exception ex) {
                OutputLog.PROCESS_EXCEPTION("Failed to get the published database information from " + apiUrl, ex, false);
                return false;
            }
        }

        /// <summary>Reachability of SoaScapeWeb with these credentials: the published database information is read.</summary>
        public bool CheckWebAccessibility(string apiUrl, SoaScapeAuth auth) {
            return GetPublishedDbInfo(apiUrl, auth);
        }

        /// <summary>
        /// Downloads the published database into the DB subfolder of workDir, replacing a file of
        /// the same name, and returns its path.
        /// </summary>
        public bool DownloadDatabase(string apiUrl, string workDir, out string downloadPath, SoaScapeAuth auth) {
            downloadPath = "";
            try {
                var url = s_publishedDbUrl;
                if (string.IsNullOrWhiteSpace(url)) {
                    if (string.IsNullOrEmpty(ServerDbName) && !GetPublishedDbInfo(apiUrl, auth)) {
                        return false;
                    }
                    url = new Uri(apiUrl).GetLeftPart(UriPartial.Authority) + "/" + ServerDbVirtualDir + "/" + ServerDbName;
                }
                var segments = new Uri(url).Segments;
                var target = Path.Combine(GetWorkdirDbPath(workDir), Uri.UnescapeDataString(segments[segments.Length - 1]));
                var temp = target + ".download";
                using (var response = request(url, auth))
                using (var file = File.Create(temp)) {
                    response.GetResponseStream().CopyTo(file);
                }
                File.Copy(temp, target, true);
                File.Delete(temp);
                downloadPath = target;
                OutputLog.LOG("Published database downloaded from " + url + " to " + target, OutputLog.LOG_TYPE.STATUS);
                return true;
            } catch (Exception ex) {
                OutputLog.PROCESS_EXCEPTION_NOTIFY("Failed to download the published database", ex);
                return false;
            }
        }

        /// <summary>GET with the credentials of auth: default ones when integrated, else user/domain/password, plus its client certificate.</summary>
        private static HttpWebResponse request(string url, SoaScapeAuth auth) {
            var req = (HttpWebRequest)WebRequest.Create(url);
            if (auth != null) {
                if (auth.IntegratedAuth) {
                    req.UseDefaultCredentials = true;
                } else if (!string.IsNullOrEmpty(auth.UserId)) {
                    req.Credentials = new NetworkCredential(auth.UserId, auth.GetPassword(out _), auth.Domain);
                }
                if (auth.UseCertificate) {
                    req.ClientCertificates.Add(auth.GetCertificate());
                }
            }
            return (HttpWebResponse)req.GetResponse();
        }
    }
}
