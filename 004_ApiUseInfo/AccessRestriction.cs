using System;
using System.Collections.Generic;

namespace ApiUseInfo
{
    /// <summary>
    /// Kinds of access restriction; combined bitwise in masks such as PluginIgnoredMask.
    /// </summary>
    [Flags]
    public enum RestrictionType
    {
        None = 0,
        IpWhiteList = 1,
        CertificateSubjectDN = 2,
        IpRangeWhiteList = 4,
        VDIAccess = 8
    }

    /// <summary>
    /// Where an IP address or certificate was whitelisted; combined when the same entry is found twice.
    /// </summary>
    [Flags]
    public enum CombiUse
    {
        Simple = 1,
        CLIENT = 2,
        CertIP = 4
    }

    /// <summary>
    /// One whitelist entry: a certificate subject DN, an IP address, an IP range or a custom key.
    /// </summary>
    public class AccessRestriction
    {
        /// <summary>
        /// Display names per type; hosts add the plug-in's custom names
        /// (ILayer7PolicyPlugin.GetCustomRestrictionTypeNames).
        /// </summary>
        public static readonly Dictionary<RestrictionType, string> RestrictionNames = new Dictionary<RestrictionType, string>
        {
            { RestrictionType.IpWhiteList, "IP Address" },
            { RestrictionType.CertificateSubjectDN, "Certificate" },
            { RestrictionType.IpRangeWhiteList, "IP Range" }
        };

        public AccessRestriction(RestrictionType type)
        {
            Type = type;
        }

        public RestrictionType Type { get; }
        public string Key { get; set; }
        public string Comment { get; set; }
    }

    public class IpRestriction : AccessRestriction
    {
        public IpRestriction() : base(RestrictionType.IpWhiteList)
        {
        }

        /// <summary>
        /// The IP address; the same value as Key.
        /// </summary>
        public string IpNumber { get => Key; set => Key = value; }
        public CombiUse CombinedUse { get; set; }
    }

    public class IpRangeRestriction : AccessRestriction
    {
        public IpRangeRestriction() : base(RestrictionType.IpRangeWhiteList)
        {
        }

        /// <summary>
        /// The IP range; the same value as Key.
        /// </summary>
        public string IpRange { get => Key; set => Key = value; }
    }
}
