namespace SoaScapeLib;

/// <summary>
/// Level of an entity in the realisation chain: outline (0), realisation/version (1) and
/// runtime/deployment (2). The views name the levels in several families; names of one level
/// are aliases with the same value, so they compare equal and all parse by name.
/// </summary>
public enum Realm
{
    Backlog = 0, OUTLINE = 0, Origin = 0, DECLARATIVE = 0, Functional = 0, Design = 0,
    Designed = 1, LOGICAL = 1, Realizing = 1, Version = 1, Virtual = 1, SYSTEM = 1,
    Deployed = 2, DEPLOYED = 2, Runtime = 2, RUNTIME = 2, PHYSICAL = 2, Physical = 2, Target = 2,
    HARDWARE = 2, INTERCONNECTIONS = 2,
}

/// <summary>Kind of a grid cell; the upper-case names of the versions grid alias the plain ones.</summary>
public enum GridCellCode
{
    String = 0, STRING = 0, gccString = 0,
    Text = 1, TEXT = 1,
    Url = 2, LINK = 2,
    Boolean = 3, BOOL = 3,
    CheckBox1, CheckBox2, ComboBox, UInt64, DATE, COMBINED,
    gccOwnedIcon, gccStringList, gccEntityName,
}

/// <summary>Type of a non-API connector; the order is the order of the connectors tree.</summary>
public enum ConnType
{
    ctUndetermined, ctPubSub, ctTopic, IP, VPN,
}

/// <summary>Role of an application on a connector.</summary>
public enum ApplRole
{
    Producer, Consumer, Publisher, Subscriber, WriteConn, ReadConn, ReadWriteConn, AccessConn,
}
