/*
 * Holds the options for a connector view: which entity types to show (services for API
 * interconnections, connectors for data interconnections, composites) and flags that hide or show
 * parts of the tree. The Showing properties read EntitiesToShow, and GetChoiceIndex and
 * SetChoiceFromIndex map that list to and from a three-way index. IsCoherent rejects a choice that
 * shows neither kind of interconnection, VerboseChoice renders the options as text, and
 * SpawnAssetsChoice copies them into an AssetTreeDisplayChoice for a realm. A static LastUsed
 * instance is shared and replaced through SetLastUsed.
 */
using SoaScapeLib;

using System.Collections.Generic;
using System.Text;

namespace SoaGui {
  public partial class ConnectorDisplayChoice : System.IComparable {
    public bool HideExtBusinessUnits {
      get;
      set;
    } = false;

    public bool HideExtApps {
      get;
      set;
    } = false;


    public bool ShowCompositeConsumers {
      get;
      set;
    } = false;

    public bool ShowCompositeOrApps {
      get;
      set;
    } = false;

    public bool ShowCompositesOnly {
      get;
      set;
    } = false;

    public bool ShowUnconnected {
      get;
      set;
    } = false;

    public bool ShowConsumedAsLinks {
      get;
      set;
    } = false;

    #region static members

    /// <summary>
    /// Replaces the shared LastUsed instance with the given reference; the result is false in every
    /// case.
    /// </summary>
    public static bool SetLastUsed(ConnectorDisplayChoice lastUsed) {
      ConnectorDisplayChoice.LastUsed = lastUsed;
      return false;
    }

    /// <summary>
    /// Starts as a default choice, so reading it before any SetLastUsed call gives services and
    /// connectors with the default flags.
    /// </summary>
    public static ConnectorDisplayChoice LastUsed {
      get;
      private set;
    } = new ConnectorDisplayChoice();

    /// <summary>
    /// Preset for the graphics tree: composites, services and connectors are listed, external
    /// business units are hidden, and unconnected items and mediated endpoints are not shown.
    /// </summary>
    public static ConnectorDisplayChoice GetNewGraphicsTreeChoice(Realm realm, ServiceDomainEntity dom = null) {
      ConnectorDisplayChoice choice = new ConnectorDisplayChoice() {
        ShowCompositeConsumers = true,
        ShowCompositeOrApps = true,
        ShowCompositesOnly = false, 
        ShowOnlyCompositeContainers = false,
        HideGenericElts = false,
        HideExtBusinessUnits = true,
        HideExtApps = false
      };
      List<System.Type> types = new List<System.Type> {
        typeof(CompositeApplEntity),
        typeof(ServiceEntity),
        typeof(ConnectorEntity)
      };
      choice.EntitiesToShow = types;

      choice.ShowUnconnected = false;
      choice.ShowMediatedEndpoints = false;

      return choice;
    }

    #endregion

    #region  methods
    /// <summary>
    /// True only when both services and connectors are listed; GetChoiceIndex tests this before the
    /// API-only case so that the pair maps to index 0.
    /// </summary>
    public bool ShowingAllInterconnections {
      get {
        return EntitiesToShow.Contains(typeof(ServiceEntity)) && EntitiesToShow.Contains(typeof(ConnectorEntity));
      }
    }
    public bool ShowingApiInterconnections {
      get {
        return EntitiesToShow.Contains(typeof(ServiceEntity));
      }
    }

    public bool ShowingDataInterconnections {
      get {
        return EntitiesToShow.Contains(typeof(ConnectorEntity));
      }
    }
    public bool ShowingComposites {
      get {
        return EntitiesToShow.Contains(typeof(CompositeApplEntity));
      }
    }

    /// <summary>
    /// Coherent when the list holds ServiceEntity or ConnectorEntity; a list with just
    /// CompositeApplEntity fails and sets the message, otherwise the message is empty.
    /// </summary>
    public bool IsCoherent(out string inconsistencies) {
      bool noData = EntitiesToShow.Find(t => t == typeof(ConnectorEntity)) == null;
      bool noApi = EntitiesToShow.Find(t => t == typeof(ServiceEntity)) == null;

      if (noData && noApi) {
        inconsistencies = $"Cannot keep this choice. You need to show either API Interconnections or Data Interconnections!";
        return false;
      } else {
        inconsistencies = "";
        return true;
      }
    }
    /// <summary>
    /// Defaults to services plus connectors, which GetChoiceIndex reads as 0; SetChoiceFromIndex
    /// clears and refills this same list object.
    /// </summary>
    public List<System.Type> EntitiesToShow {
      get;
      set;
    } = new List<System.Type> {
      typeof(ServiceEntity),
      typeof(ConnectorEntity)
    };

    

    public bool HideGenericElts {
      get;
      set;
    } = true;

    public bool ShowMediatedEndpoints {
      get;
      set;
    } = true;

    public bool ShowOnlyCompositeContainers {
      get;
      set;
    } = true;

    public string ChoiceName {
      get;
      private set;
    } = "";

    /// <summary>
    /// 0 means services and connectors, 1 services only, 2 anything else, so a list with neither
    /// type (for example only composites) also reads as 2.
    /// </summary>
    public int GetChoiceIndex() {
      if (ShowingAllInterconnections) {
        return 0;
      } else if (ShowingApiInterconnections) {
        return 1;
      } else {
        return 2;
      }
    }

    /// <summary>
    /// Values above 2 throw before the list is touched; any other value, including negatives such
    /// as -1, falls to the default branch and leaves connectors only. Clear also removes any
    /// composite type that was listed.
    /// </summary>
    public void SetChoiceFromIndex(int idx) {
      if (idx > 2) {
        throw new System.NotSupportedException();
      }
      this.EntitiesToShow.Clear();
      switch (idx) {
        case 0:
          EntitiesToShow.Add(typeof(ServiceEntity));
          EntitiesToShow.Add(typeof(ConnectorEntity));
          break;
        case 1:
          EntitiesToShow.Add(typeof(ServiceEntity));
          break;
        default:
          EntitiesToShow.Add(typeof(ConnectorEntity));
          break;
      }
    }

    /// <summary>
    /// Composite lines appear only when CompositeApplEntity is listed; the hiding section starts
    /// after a line break and ends each hidden kind with "; ".
    /// </summary>
    public string VerboseChoice() {
      StringBuilder choice = new StringBuilder("");

      if (ShowingApiInterconnections && ShowMediatedEndpoints) {
        choice.Append(">> API-endpoints are visible.\r\n");
      }

      if (ShowingComposites) {
        if (ShowOnlyCompositeContainers) {
          choice.Append(">> Composites are shown only as a container.\r\n");
        }
        if (ShowCompositesOnly) {
          choice.Append(">> Only the Composites are shown in the hierarchy tree.\r\n");
        }
        if (ShowCompositeOrApps) {
          choice.Append(">> Composites or Applications are shown in the hierarchy tree.\r\n");
        }
      } else {
        choice.Append(">> Composite Components are not shown.\r\n");
      }

      if (ShowConsumedAsLinks) {
        choice.Append(">> Consumed APIs are are associated with Consuming Relations (can delete!)");
      } else {
        choice.Append(">> Consumed APIs are are associated with Deployed Services");
      }
      if (ShowCompositeConsumers) {
        choice.Append(">> Attached components (consumers) are shown as Composites if applicable");
      }

      if (HideExtApps || HideExtBusinessUnits || HideGenericElts) {
        choice.Append("\r\n>> HIDING: ");
        if (HideExtApps) {
          choice.Append("External API Providers; ");
        }
        if (HideExtBusinessUnits) {
          choice.Append("External Business Units; ");
        }
        if (HideGenericElts) {
          choice.Append("Generic Elements; ");
        }
      }

      return choice.ToString();
    }

    /// <summary>
    /// Services and links are added when API interconnections are shown; endpoints are added only
    /// in the physical realm with ShowMediatedEndpoints, and dom joins the domain choice only for
    /// the physical realm.
    /// </summary>
    public AssetTreeDisplayChoice SpawnAssetsChoice(Realm realm, ServiceDomainEntity dom) {
      AssetTreeDisplayChoice assetsChoice = new AssetTreeDisplayChoice("spawned");
      assetsChoice.PathSwitch = realm;

      if (realm == Realm.Physical) {
        assetsChoice.DomainsChoice.Add(dom);
      }

      if (ShowingApiInterconnections) {
        assetsChoice.AddEntityType(realm, typeof(ServiceEntity));
        assetsChoice.AddEntityType(realm, typeof(LinkEntity));
        if (realm == Realm.Physical && ShowMediatedEndpoints) {
          assetsChoice.AddEntityType(realm, typeof(EndpointEntity));
        }
      }

      // ApplEntity is added when composites are hidden, or when they are shown with
      // ShowOnlyCompositeContainers; ShowCompositeOrApps is copied only when composites are shown.
      if (ShowingComposites) {
        assetsChoice.AddEntityType(realm, typeof(CompositeApplEntity));
        if (ShowOnlyCompositeContainers) {
          assetsChoice.AddEntityType(realm, typeof(ApplEntity));
        }
        assetsChoice.ShowCompositeOrApps = ShowCompositeOrApps;
      } else {
        assetsChoice.AddEntityType(realm, typeof(ApplEntity));
      }
      // Consumer and hiding flags are copied whatever the realm or entity types.
      assetsChoice.ShowCompositeConsumers = this.ShowCompositeConsumers;
      assetsChoice.HideExtApps = this.HideExtApps;
      assetsChoice.HideExtBusinessUnits = this.HideExtBusinessUnits;
      assetsChoice.HideGenericElts = this.HideGenericElts;

      return assetsChoice;
    }

    #endregion
  }
}
