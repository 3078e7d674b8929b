/*
 * Checks DbComparator against a local SoaScapeWeb.Server that serves a published database from a
 * temporary pub folder. xUnit builds a new instance for each test, so each test gets its own
 * folders, port and server, and Dispose stops that server afterwards. One test downloads the
 * published database into the work folder's DB subfolder; the other checks that a wrong address, a
 * stopped server or an empty published address all give false.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using SoaScapeLib;

namespace Tests.SoaScapeLibTests;

/// <summary>DbComparator against the SoaScapeWeb stand-in on a free loopback port.</summary>
[Collection("OutputLog")]
public class DbComparatorTests : IDisposable {
    /// <summary>
    /// A minimal published database with housekeeping and no entities; the download test compares
    /// the downloaded file with this text.
    /// </summary>
    private const string PublishedDb = "{ \"Housekeeping\": { \"LastSaveTimeDate\": \"2026-11-30T10:15:00\", \"ProductVersion\": \"1.0\" }, \"Entities\": [] }";
    private readonly string m_apiUrl;
    private readonly string m_workDir;
    private readonly SoaScapeWeb.Server m_server;
    private readonly SoaScapeAuth m_auth = new SoaScapeAuth("default") { IntegratedAuth = true };

    public DbComparatorTests() {
        var root = Path.Combine(Path.GetTempPath(), "dbcmp-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(root, "pub"));
        File.WriteAllText(Path.Combine(root, "pub", "SoaBrowserDB.json"), PublishedDb);
        m_workDir = Path.Combine(root, "work");
        Directory.CreateDirectory(Path.Combine(m_workDir, "DB"));

        // Binding port 0 lets the system pick a free port; the probe is stopped at once so the
        // server can bind that same port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        m_server = new SoaScapeWeb.Server(port, Path.Combine(root, "pub"));
        m_server.Start();
        m_apiUrl = "http://127.0.0.1:" + port + "/api";
    }

    public void Dispose() => m_server.Stop();

    [Fact]
    public void Download_ReplacesTheLocalDatabaseInTheDbFolder() {
        var local = Path.Combine(m_workDir, "DB", "SoaBrowserDB.json");
        // The local copy differs only in its save time, so a successful download shows up in the
        // file's content.
        File.WriteAllText(local, PublishedDb.Replace("2026-11-30", "2025-01-01"));
        var comparator = new DbComparator();
        Assert.True(comparator.GetPublishedDbInfo(m_apiUrl, m_auth));
        // The address FormAccessPub derives from the API address by default.
        DbComparator.SetPublishedDbUrl(new Uri(m_apiUrl).GetLeftPart(UriPartial.Authority) + "/" + DbComparator.ServerDbVirtualDir + "/" + DbComparator.ServerDbName);

        // The download goes to the work folder's DB subfolder under the same file name and
        // replaces the older local copy.
        Assert.True(comparator.DownloadDatabase(m_apiUrl, m_workDir, out var path, m_auth));
        Assert.Equal(local, path);
        Assert.Equal(PublishedDb, File.ReadAllText(path));
        Assert.True(DbComparator.IsUsingDbDirectory(path, m_workDir));
    }

    [Fact]
    public void WrongUrlOrStoppedServer_ReturnsFalse() {
        var comparator = new DbComparator();
        Assert.False(comparator.GetPublishedDbInfo(m_apiUrl + "/wrong", m_auth));
        // Once the server is stopped, the address that worked before also gives false.
        m_server.Stop();
        Assert.False(comparator.GetPublishedDbInfo(m_apiUrl, m_auth));
        // With an empty published address the download returns false.
        DbComparator.SetPublishedDbUrl("");
        Assert.False(comparator.DownloadDatabase(m_apiUrl, m_workDir, out var path, m_auth));
    }
}
