namespace SoaScapeLib;

/// <summary>Endpoint through which a deployed service is consumed: the provider's own (direct)
/// or one exposed by an intermediary (gateway).</summary>
public class EndpointEntity : SoaEntity
{
    internal List<EndpointEntity> m_cascadedFrom;

    public IntermediaryEntity Intermediary { get; internal set; }
    public bool IsDirectEndpoint { get; internal set; }
    public bool IsEnabled { get; internal set; }
    public string ResolutionPath { get; internal set; }
    /// <summary>Endpoints cascading into this one (null when none).</summary>
    public List<EndpointEntity> CascadedFrom => m_cascadedFrom == null ? null : [.. m_cascadedFrom];

    /// <summary>The deployment providing it.</summary>
    public ApplEntity ProvidingApplication => m_parent?.m_parent as ApplEntity;
    public override string EntityClassName => "Endpoint";
    protected override string ShortName => Intermediary.Name + "/" + ResolutionPath;
    public override string VerboseName => ShortName + " <<" + m_parent?.VerboseName;

    public override string DisplayImageKey() =>
        !IsEnabled ? "disabled" : Application?.IsExternal == true ? "EndpointEntityExt" : "EndpointEntity";

    /// <summary>Text of the access policy attached to the endpoint.</summary>
    public string PolicyRuleText() => (Tag as EndpointPolicy)?.RuleText ?? "no policy";

    protected override List<GridEntry> verboseGridFields() =>
    [
        new GridEntry("intermediary", "Intermediary", GridCellCode.String, Intermediary.Name),
        new GridEntry("path", "Resolution Path", GridCellCode.String, ResolutionPath),
        new GridEntry("direct", "Direct", GridCellCode.Boolean, IsDirectEndpoint),
        new GridEntry("enabled", "Enabled", GridCellCode.Boolean, IsEnabled),
    ];
}

/// <summary>Endpoint stored in the database, child of a deployed service.</summary>
public class EndpointDB : EndpointEntity
{
    public EndpointEntity CascadedTo { get; internal set; }
    public EndpointRegistry AttachedEndpointRegistry { get; internal set; }
}

/// <summary>Endpoint as read from the gateway (API) registry; attached to the matching EndpointDB.</summary>
public class EndpointRegistry : EndpointEntity
{
    public EndpointDB AttachedEndpointDB { get; internal set; }
    public bool IsSurrogateEndpoint { get; internal set; }
    public string IntermediaryGivenName { get; internal set; }
    public string ServiceName { get; internal set; }
    public string ApplicationName { get; internal set; }

    public bool IsAttached => AttachedEndpointDB != null;
    public override SoaEntity Parent => AttachedEndpointDB?.Parent;
    public override ApplEntity Application => Parent?.Application;
    public override string VerboseName => Intermediary.Name + ": " + IntermediaryGivenName + " <= " + ServiceName + " <= " + ApplicationName;
}
