/*
 * Holds the credentials of one named connection and turns them into a Base64 string and back.
 * Serialize copies the public settings into the private Stored shape. It encrypts the password
 * with the Windows data protection API only when KeepPassword is set and a password exists, and
 * keeps only the certificate's thumbprint. FromBase64Json reverses each step: it decrypts the
 * password and looks the thumbprint up again in the current user's personal store.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;

namespace SoaScapeLib {
    /// <summary>
    /// Credentials for SoaScapeWeb, the server publishing the database: integrated (default)
    /// credentials or basic user/domain/password, optionally a client certificate. Kept in the
    /// settings as Base64 of JSON; the password is stored (encrypted for the current user) only
    /// when KeepPassword is set.
    /// </summary>
    public class SoaScapeAuth {
        /// <summary>
        /// Never null, because SetPassword turns null into "". GetPassword can therefore test for
        /// an empty string only.
        /// </summary>
        private string m_password = "";
        private X509Certificate2 m_certificate;
        private string m_lastError = "";

        public string Name { get; private set; }
        public bool IntegratedAuth { get; set; }
        public string UserId { get; set; } = "";
        public string Domain { get; set; } = "";
        public bool KeepPassword { get; set; }
        /// <summary>
        /// Derived from the certificate field, so a thumbprint that FromBase64Json cannot find
        /// leaves this false.
        /// </summary>
        public bool UseCertificate => m_certificate != null;

        public SoaScapeAuth() : this("") {
        }

        public SoaScapeAuth(string name) {
            Name = name;
        }

        public string GetPassword(out bool hasPassword) {
            hasPassword = !string.IsNullOrEmpty(m_password);
            return m_password;
        }

        public void SetPassword(string password) {
            m_password = password ?? "";
        }

        public X509Certificate2 GetCertificate() {
            return m_certificate;
        }

        public void SetCertificate(X509Certificate2 certificate) {
            m_certificate = certificate;
        }

        public void ClearCertificate() {
            m_certificate = null;
        }

        public string GetLastError() {
            return m_lastError;
        }

        public string DisplayString(string separator) {
            return Name + separator + (IntegratedAuth ? "integrated" : Domain + "\\" + UserId)
                + (UseCertificate ? separator + m_certificate.Subject : "");
        }

        /// <summary>
        /// Flat shape that JsonSerializer writes and fills through public properties. The password
        /// is held as Base64 of protected bytes, and the certificate only as its thumbprint.
        /// </summary>
        private class Stored {
            public string Name { get; set; }
            public bool IntegratedAuth { get; set; }
            public string UserId { get; set; }
            public string Domain { get; set; }
            public bool KeepPassword { get; set; }
            public string Password { get; set; }
            public string Certificate { get; set; }
        }

        public string Serialize() {
            // Password stays null unless KeepPassword is set and the password is not empty, so a
            // reload then keeps the "" default. The CurrentUser scope lets only the same Windows
            // user decrypt it.
            var stored = new Stored {
                Name = Name, IntegratedAuth = IntegratedAuth, UserId = UserId, Domain = Domain, KeepPassword = KeepPassword,
                Password = KeepPassword && m_password != "" ? Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(m_password), null, DataProtectionScope.CurrentUser)) : null,
                Certificate = m_certificate?.Thumbprint
            };
            // The JSON is encoded as UTF-8, then as Base64, so the stored value contains only
            // Base64 characters.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonSerializer.Serialize(stored)));
        }

        /// <summary>
        /// Reads what Serialize wrote. Returns an object even when ok is false (then with the
        /// reason in GetLastError).
        /// </summary>
        public static SoaScapeAuth FromBase64Json(string s, out bool ok) {
            // Created before the try so that the caller always gets an object. After a failure,
            // the fields assigned before the exception keep their values.
            var auth = new SoaScapeAuth();
            try {
                // Text that is not Base64, or not JSON of this shape, throws here and ends in the
                // catch with ok false.
                var stored = JsonSerializer.Deserialize<Stored>(Encoding.UTF8.GetString(Convert.FromBase64String(s)));
                auth.Name = stored.Name;
                auth.IntegratedAuth = stored.IntegratedAuth;
                auth.UserId = stored.UserId;
                auth.Domain = stored.Domain;
                auth.KeepPassword = stored.KeepPassword;
                if (stored.Password != null) {
                    // Unprotect throws when run under another user profile, so ok becomes false
                    // although the name and user fields are already filled.
                    auth.m_password = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(stored.Password), null, DataProtectionScope.CurrentUser));
                }
                if (stored.Certificate != null) {
                    // A certificate that is not found is not a failure: ok stays true, the reason
                    // goes to GetLastError, and UseCertificate is false.
                    auth.m_certificate = findCertificate(stored.Certificate);
                    if (auth.m_certificate == null) {
                        auth.m_lastError = "Certificate " + stored.Certificate + " not found";
                    }
                }
                ok = true;
            } catch (Exception ex) {
                auth.m_lastError = ex.Message;
                ok = false;
            }
            return auth;
        }

        private static X509Certificate2 findCertificate(string thumbprint) {
            using (var store = new X509Store(StoreName.My, StoreLocation.CurrentUser)) {
                store.Open(OpenFlags.ReadOnly);
                // validOnly false also returns expired or untrusted certificates; the first match
                // is used.
                var found = store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, false);
                return found.Count > 0 ? found[0] : null;
            }
        }
    }
}
