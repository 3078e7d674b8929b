namespace ArchiMateExchange
{
    /// <summary>
    /// ArchiMate element and relation types offered by the exchange definition, plus the
    /// representation codes of the definition. "No relation" has three names (None, NotSet and
    /// ArchiRelType.Mute) that all share one value.
    /// </summary>
    public enum ArchiEltType
    {
        None = 0,
        NotSet = None,

        ApplicationComponent,
        ApplicationCollaboration,
        ApplicationInterface,
        ApplicationService,
        DataObject,
        BusinessActor,
        Node,
        SystemSoftware,
        TechnologyInterface,
        CommunicationNetwork,

        ServingRelation,
        TriggeringRelation,
        FlowRelation,

        /// <summary>Intermediaries drawn as System Software on their node.</summary>
        RepEPserver = SystemSoftware,
        /// <summary>Intermediaries drawn as a plain Node, without a product.</summary>
        RepEPnone = Node,
        /// <summary>Endpoints drawn as independent application components, triggered by consumers.</summary>
        RepEPEindependent = 100,
    }

    /// <summary>The relation codes that are not ArchiEltType names.</summary>
    public static class ArchiRelType
    {
        /// <summary>No relation exported; equal to ArchiEltType.None and NotSet.</summary>
        public const ArchiEltType Mute = ArchiEltType.None;
    }

    /// <summary>
    /// Buckets of the reconciled elements. Each component kind has three names: the applications
    /// (ArchiApplication) and the aggregates, business units and composites (ArchiComposite).
    /// </summary>
    public enum EntityType
    {
        ApplicationComponent,
        APPLICATION_COMPONENT = ApplicationComponent,
        SystemComponent = ApplicationComponent,

        CompositeApplicationComponent,
        BUSINESS_UNIT = CompositeApplicationComponent,
        ApplicationProcess = CompositeApplicationComponent,

        Api,
        Endpoint,
        Intermediary,
        Host,
        Connector,
        /// <summary>Elements of the imported file that SoaScape does not produce.</summary>
        Other,
    }

    /// <summary>What an export subset holds.</summary>
    [Flags]
    public enum ExportSubset
    {
        NoSubset = 0,
        /// <summary>The applications the user selected.</summary>
        TopLevelSelected = 1,
        /// <summary>The elements matched with (or kept from) the imported file.</summary>
        Merged = 2,
        /// <summary>The context (services and connectors) of the selection.</summary>
        Context = 4,
    }
}
