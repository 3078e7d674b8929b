using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace SoaScapeLib {
    public static class NetUtil {
        /// <summary>
        /// The current user's certificates that can authenticate a client: with a private key,
        /// valid now, and allowed for client authentication (or for any use). Keyed by
        /// "subject{separator}issuer{separator}expiry".
        /// </summary>
        public static Dictionary<string, X509Certificate2> AllEligibleClientCertificates(string separator) {
            var result = new Dictionary<string, X509Certificate2>();
            using (var store = new X509Store(StoreName.My, StoreLocation.CurrentUser)) {
                store.Open(OpenFlags.ReadOnly);
                foreach (var cert in store.Certificates) {
                    if (!cert.HasPrivateKey || cert.NotBefore > DateTime.Now || cert.NotAfter < DateTime.Now) {
                        continue;
                    }
                    var usage = cert.Extensions["2.5.29.37"] as X509EnhancedKeyUsageExtension;
                    if (usage != null && usage.EnhancedKeyUsages["1.3.6.1.5.5.7.3.2"] == null) {
                        continue;
                    }
                    result[cert.GetNameInfo(X509NameType.SimpleName, false) + separator + cert.GetNameInfo(X509NameType.SimpleName, true)
                           + separator + cert.NotAfter.ToString("yyyy-MM-dd")] = cert;
                }
            }
            return result;
        }
    }
}
