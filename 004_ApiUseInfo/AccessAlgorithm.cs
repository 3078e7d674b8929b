using System.Collections.Generic;

namespace ApiUseInfo
{
    public enum MatchingCode
    {
        DenyAlways,
        AllowAlways,
        MatchesAnyCertificate,
        MatchesAnyIpAddress,
        MatchesAnyOtherIpAddress,
        MatchesAnyIpRange,
        MatchesAnyCertificateIpAddress
    }

    /// <summary>
    /// Either one matching condition or a group whose assertions must all match. Holds no parent,
    /// so one assertion may be shared by several groups and algorithms.
    /// </summary>
    public class AccessAssertion
    {
        private MatchingCode m_code;
        private List<AccessAssertion> m_all;

        public static AccessAssertion NewMatchingCondition(MatchingCode code)
        {
            return new AccessAssertion { m_code = code };
        }

        public static AccessAssertion NewAllMatching()
        {
            return new AccessAssertion { m_all = new List<AccessAssertion>() };
        }

        public void AddAssertions(AccessAssertion[] assertions)
        {
            m_all.AddRange(assertions);
        }

        public override string ToString()
        {
            return m_all == null ? m_code.ToString() : "(" + string.Join(" AND ", m_all) + ")";
        }
    }

    /// <summary>
    /// Access is granted when any one of its assertions matches.
    /// </summary>
    public class AccessAlgorithm
    {
        private readonly List<AccessAssertion> m_any = new List<AccessAssertion>();

        public void AddAssertion(AccessAssertion assertion)
        {
            m_any.Add(assertion);
        }

        public override string ToString()
        {
            return string.Join(" OR ", m_any);
        }
    }
}
