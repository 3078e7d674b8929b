// Stands in for the WebView2 browser control (packages Microsoft.Web.WebView2.WinForms and .Core),
// which renders only on Windows. This control shows the page at Source as plain text, raises
// NavigationStarting/NavigationCompleted and keeps a back/forward history.
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.WinForms
{
    public class CoreWebView2CreationProperties
    {
    }

    public class WebView2 : Control, ISupportInitialize
    {
        private readonly TextBox m_text = new() { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };
        private readonly List<Uri> m_history = new();
        private int m_current = -1;

        public WebView2()
        {
            Controls.Add(m_text);
        }

        public event EventHandler<CoreWebView2NavigationStartingEventArgs> NavigationStarting;
        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

        public bool AllowExternalDrop { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CoreWebView2CreationProperties CreationProperties { get; set; }
        public Color DefaultBackgroundColor { get => m_text.BackColor; set => m_text.BackColor = value; }
        public double ZoomFactor { get; set; } = 1D;

        /// <summary>
        /// Setting an address navigates to it and drops the forward history, as a browser does.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Uri Source
        {
            get => m_current < 0 ? null : m_history[m_current];
            set
            {
                if (value == null)
                    throw new ArgumentNullException(nameof(value));
                if (!value.IsAbsoluteUri)
                    throw new ArgumentException("The Source must be an absolute URI.", nameof(value));
                m_history.RemoveRange(m_current + 1, m_history.Count - m_current - 1);
                m_history.Add(value);
                show(m_history.Count - 1);
            }
        }

        /// <summary>
        /// The designer code brackets its settings with these; there is nothing to defer.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        public bool CanGoBack => m_current > 0;
        public bool CanGoForward => m_current < m_history.Count - 1;

        public void GoBack()
        {
            if (CanGoBack)
                show(m_current - 1);
        }

        public void GoForward()
        {
            if (CanGoForward)
                show(m_current + 1);
        }

        /// <summary>
        /// There is no browser engine to start, so the control is ready at once.
        /// </summary>
        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment = null)
        {
            return Task.CompletedTask;
        }

        private void show(int index)
        {
            m_current = index;
            Uri uri = m_history[index];
            NavigationStarting?.Invoke(this, new CoreWebView2NavigationStartingEventArgs());
            string text;
            try
            {
                string page = uri.IsFile ? File.ReadAllText(uri.LocalPath) : new WebClient().DownloadString(uri);
                // Scripts and styles go with their content, other tags alone; the lines of text
                // that remain are shown without the blank ones.
                page = Regex.Replace(page, @"<(script|style)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                page = WebUtility.HtmlDecode(Regex.Replace(page, "<[^>]*>", ""));
                text = string.Join(Environment.NewLine, page.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0));
            }
            catch (Exception ex)
            {
                text = uri.AbsoluteUri + Environment.NewLine + ex.Message;
            }
            m_text.Text = text;
            NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs());
        }
    }
}

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2NavigationStartingEventArgs : EventArgs
    {
    }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
    }

    public class CoreWebView2EnvironmentOptions
    {
        public CoreWebView2EnvironmentOptions(string additionalBrowserArguments = null) { }
        public bool AllowSingleSignOnUsingOSPrimaryAccount { get; set; }
    }

    public class CoreWebView2Environment
    {
        private CoreWebView2Environment() { }

        /// <summary>
        /// Makes the user data folder, as the browser does on its first start.
        /// </summary>
        public static Task<CoreWebView2Environment> CreateAsync(string browserExecutableFolder = null, string userDataFolder = null, CoreWebView2EnvironmentOptions options = null)
        {
            if (!string.IsNullOrEmpty(userDataFolder))
                Directory.CreateDirectory(userDataFolder);
            return Task.FromResult(new CoreWebView2Environment());
        }
    }

    public class CoreWebView2ClientCertificate
    {
        private readonly X509Certificate2 m_certificate;
        public CoreWebView2ClientCertificate(X509Certificate2 certificate) { m_certificate = certificate; }
        public X509Certificate2 ToX509Certificate2() => m_certificate;
    }

    public class CoreWebView2ClientCertificateRequestedEventArgs : EventArgs
    {
        public CoreWebView2ClientCertificateRequestedEventArgs(IReadOnlyList<CoreWebView2ClientCertificate> certificates)
        {
            MutuallyTrustedCertificates = certificates;
        }
        public IReadOnlyList<CoreWebView2ClientCertificate> MutuallyTrustedCertificates { get; }
        public CoreWebView2ClientCertificate SelectedCertificate { get; set; }
        public bool Handled { get; set; }
    }

    public class CoreWebView2BasicAuthenticationResponse
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }

    public class CoreWebView2BasicAuthenticationRequestedEventArgs : EventArgs
    {
        public CoreWebView2BasicAuthenticationResponse Response { get; } = new();
    }
}
