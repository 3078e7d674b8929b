namespace ApiUseInfo
{
    public enum RoutingType
    {
        PushJMS,
        PushFTP,
        PushSSH
    }

    /// <summary>
    /// A routing other than HTTP: the destination and, as comment, the assertion it came from.
    /// </summary>
    public class SpecialRouting
    {
        private readonly RoutingType m_type;

        public SpecialRouting(RoutingType type)
        {
            m_type = type;
        }

        public string Endpoint { get; set; }
        public string Comment { get; set; }

        public override string ToString()
        {
            return m_type.ToString() + " " + Endpoint;
        }
    }
}
