/*
 * Holds named sets of options for what an asset tree shows: which (Realm, entity type) pairs,
 * which service domains, a path realm and several hide/show flags. Two static lists hold them.
 * GenericChoices is rebuilt by EnsureChoices from the service domains SoaBrowser currently
 * reports. UserChoices is loaded from and saved to a StringCollection of JSON strings through
 * AssetTreeDisplayChoiceProxy. LastUsed names the active choice, and the rename and delete helpers
 * keep it pointing at a choice that exists. EnsureChoices must run before SetLastUsed, and before
 * anything that falls back to GenericChoices[0].
 */
using SoaScapeLib;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Text.Json;


namespace SoaGui
{
public class AssetTreeDisplayChoice : System.IComparable
	{
	/// <summary>
	/// Generic choices have names that start with a single underscore, and GetChoice routes lookups
	/// by that prefix. EnsureChoices puts "_Default" at index 0, which is the fallback used by
	/// SetLastUsed and the delete helpers.
	/// </summary>
	public    static List<AssetTreeDisplayChoice>	GenericChoices = new List<AssetTreeDisplayChoice>();
	/// <summary>
	/// User-defined choices, persisted as JSON strings. The reserved "__unnamed__" entry also lives
	/// here but is never serialized or deleted.
	/// </summary>
	public    static List<AssetTreeDisplayChoice>	UserChoices = new List<AssetTreeDisplayChoice>();

	    // if some choice has this an interconnections gnenerator will handle the interconnections and this reserved chocie need not exist
		// this way the Settings already actively handle the related serialization / deserialization
	public	  static AssetTreeDisplayChoice InterconnectionsDisplay = null;

	/// <summary>
	/// Name of the active choice, looked up by GetCurrentChoice. It starts empty until SetLastUsed
	/// is called.
	/// </summary>
	public static string LastUsed { get; set; } = "";
	public static string UnNamedChoiceName { get; } = "__unnamed__";

	public const string DefaultChoiceName = "_Default";
	public	string	ChoiceName { get; private set; } = "";
	/// <summary>
	/// Tuple equality is structural, so AddEntityType and RemoveEntityType can match pairs by
	/// value, not by reference.
	/// </summary>
	public  List<Tuple<Realm, Type>> EntitiesToShow { get; set; } = new List<Tuple<Realm, Type>>();
	public  Realm PathSwitch { get; set; } // if set to more than default : 2 the namespace names disappear
	public	List<ServiceDomainEntity> DomainsChoice { get; set; } = new List<ServiceDomainEntity>();


	public bool UndefinedUseAsHost { get; set; } = false;
	public bool HideGenericElts { get; set; } = true  ;
	public bool HideExtBusinessUnits { get; set; } = false;
	public bool HideExtApps { get; set; } = false;
	public bool ShowCompositeConsumers { get; set; } = false;
	public bool ShowCompositeOrApps { get; set; } = true; // ShowCompositeOrApplications : show composite or application entities when we meet an endpoint. Otherwise we display endpoints only...
	public bool IsShowingComposites
		{
		get
			{
			return EntitiesToShow.Find(t => t.Item2 == typeof(CompositeApplEntity)) != null;
			}
		}
	public bool IsShowingEndpoints
		{
		get
			{
			return EntitiesToShow.Find(t => t.Item2 == typeof(EndpointEntity)) != null;
			}
		}
	public bool IsShowingApplications
		{
		get
			{
			return EntitiesToShow.Find(t => t.Item2 == typeof(ApplEntity)) != null;
			}
		}
	/// <summary>
	/// Rebuilds the generic choices only when needed, and always returns true. If a "_Default"
	/// entry exists and its domain names match the active ones, nothing changes. If they differ, or
	/// no default exists, the list is cleared and rebuilt. For example, with domains A and B the
	/// list becomes "_Default", "_A", "_B".
	/// </summary>
	static public   bool EnsureChoices(bool showComposites)
		{
		// check if default generic choice correct 
		if (GenericChoices.Count > 0)
			{
			foreach (var item in GenericChoices)
				{
				if (item.ChoiceName.Equals(DefaultChoiceName))
					{
					// the test. currently active domains
					HashSet<string> currentlyActiveDomains = SoaBrowser.AllServiceDomainNames().ToHashSet();

					// the default generic choice
					HashSet<string> defaultDomains = item.DomainsChoice.ConvertAll(d => d.Name).ToHashSet();

					// SequenceEqual compares the two sets element by element in their enumeration
					// order.
					bool identical = currentlyActiveDomains.SequenceEqual(defaultDomains);
					if (! identical)
						{
						break; // will trigger the comparaison and reset of genetic chocies
						}
					return true;
					}
				}
		
			// Reached when no "_Default" entry was found or its domains differ, so the whole list
			// is regenerated.
			GenericChoices.Clear();
			}
			
		// create the default choice
		var defChoice = new AssetTreeDisplayChoice(DefaultChoiceName);
		defChoice.SetDefault(showComposites);
		GenericChoices.Add(defChoice);

		foreach (var sd in SoaBrowser.AllServiceDomains)
			{
			var genChoice = new AssetTreeDisplayChoice("_" + sd.Name);
			genChoice.SetGenericDomainChoice(sd);
			GenericChoices.Add(genChoice);
			}
		return true;
		}
	/// <summary>
	/// Builds a throwaway choice named "dyn" showing services, links, endpoints and applications in
	/// the given realm. It is not added to either list.
	/// </summary>
	static public AssetTreeDisplayChoice GetInterconnectionsChoice(Realm realm, ServiceDomainEntity dom)
		{
		var choice = new AssetTreeDisplayChoice("dyn");
		choice.AddEntityType(realm, typeof(ServiceEntity));
		choice.AddEntityType(realm, typeof(LinkEntity));
		choice.AddEntityType(realm, typeof(EndpointEntity));
		choice.AddEntityType(realm, typeof(ApplEntity));
		return choice;
		}
	/// <summary>
	/// Builds a throwaway physical-realm choice limited to one domain, without services. It is not
	/// added to either list.
	/// </summary>
	static public AssetTreeDisplayChoice GetInfraServiceChoice(ServiceDomainEntity dom)
		{
		Realm realm = Realm.PHYSICAL;
		var choice = new AssetTreeDisplayChoice("infra");
		choice.AddEntityType(realm, typeof(EndpointEntity));
		choice.AddEntityType(realm, typeof(ApplEntity));
		choice.AddEntityType(realm, typeof(LinkEntity));
		choice.DomainsChoice = new() { dom };
		choice.PathSwitch = Realm.PHYSICAL;
		return choice;
		}

	/// <summary>
	/// GetChoice is asked not to throw, so a missing name surfaces here as an exception carrying
	/// the LastUsed value.
	/// </summary>
	public static AssetTreeDisplayChoice? GetCurrentChoice() // this is an ugly quick fix to some even more ugly issue during the SettingsLoad and the views creation (create the default view, use it before the real ones are loaded...).
		{
		AssetTreeDisplayChoice? result = GetChoice(LastUsed, false);
		if (result == null)
			throw new Exception("Missing 'LastUsed'! value=" + LastUsed);

		return result;
		}
	/// <summary>
	/// The name must have at least two characters, because both leading characters are indexed. A
	/// single leading underscore selects GenericChoices, and anything else selects UserChoices. For
	/// example, "_Default" goes to the generic list, while "__unnamed__" and "MyView" go to the
	/// user list.
	/// </summary>
	public static AssetTreeDisplayChoice? GetChoice(string choiceName, bool notFoundException = true)
		{
		AssetTreeDisplayChoice? result = (choiceName[0] == '_' && choiceName[1] != '_' ? GenericChoices : UserChoices).Find(c => { return c.ChoiceName.Equals(choiceName); });
		if (result == null && notFoundException)
			throw new Exception("Missing choice with the name " + choiceName);

		return result;
		}
	/// <summary>
	/// Replaces all user choices with those parsed from settings. Each entry that fails to parse is
	/// silently dropped, so one bad string does not block the rest.
	/// </summary>
	static public void		UserChoicesFromSettings(StringCollection fromSettings)
		{
		UserChoices.Clear();
		foreach (var jsonString in fromSettings)
			{
			var retrievedChoice = new AssetTreeDisplayChoice("?");
			if (retrievedChoice.UpdateFromJSON(jsonString))
				UserChoices.Add(retrievedChoice);
			}
		}

	/// <summary>
	/// Accepts the name only if it exists in either list. Otherwise it resets LastUsed to
	/// GenericChoices[0] and returns false, so LastUsed always ends up naming an existing choice.
	/// </summary>
	public static bool SetLastUsed(string lastUsed)
		{
		if (GenericChoices.Count == 0)
			throw new Exception("Must invoke EnsureChoices first!");

		if (GenericChoices.Find(c => { return c.ChoiceName.Equals(lastUsed); }) != null)
				{
				LastUsed = lastUsed;
				return true;
				}
		if (UserChoices.Find(c => { return c.ChoiceName.Equals(lastUsed); }) != null)
				{
				LastUsed = lastUsed;
				return true;
				}
		// the choice was not found
		LastUsed = GenericChoices[0].ChoiceName; // keep the default one
		return false;
		}

	/// <summary>
	/// Shows applications in all three realms plus physical services, endpoints and links across
	/// every current domain. Composites are added only when requested. HideGenericElts is left
	/// untouched.
	/// </summary>
	void SetDefault(bool showComposites)
		{
		// if we are deploying we are in Realm 2, otherwise we would need a service deployment
		EntitiesToShow = new List<Tuple<Realm, Type>>()
			{
			Tuple.Create(Realm.DECLARATIVE, typeof(ApplEntity)),
			Tuple.Create(Realm.LOGICAL,     typeof(ApplEntity)),
			Tuple.Create(Realm.PHYSICAL,    typeof(ApplEntity)),
			Tuple.Create(Realm.PHYSICAL,    typeof(ServiceEntity)),
			Tuple.Create(Realm.PHYSICAL,    typeof(EndpointEntity)),
			Tuple.Create(Realm.PHYSICAL,    typeof(LinkEntity)),
			};
		if (showComposites)
			AddEntityType(Realm.DECLARATIVE, typeof(CompositeApplEntity));
		
		PathSwitch = Realm.PHYSICAL;

		DomainsChoice.Clear();
		foreach (ServiceDomainEntity dom in SoaBrowser.AllServiceDomains)
			DomainsChoice.Add(dom);

		UndefinedUseAsHost = false;
		HideExtBusinessUnits = false;
		HideExtApps = false;
		ShowCompositeConsumers = false;
		ShowCompositeOrApps = true;
		}
	/// <summary>
	/// Both IsUnnamed and IsGeneric need more than two characters. The non-short-circuit &amp;
	/// gives the same result here as &amp;&amp;. "__unnamed__" counts as unnamed and "_Default" as
	/// generic.
	/// </summary>
	public bool IsUnnamed()
		{
		return ChoiceName.Length > 2 && ChoiceName[0] == '_' & ChoiceName[1] == '_';
		}
	public bool IsGeneric()
		{
		return ChoiceName.Length > 2 && ChoiceName[0] == '_' & ChoiceName[1] != '_';
		}

	/// <summary>
	/// Per-domain preset: physical applications, services, endpoints and links restricted to a
	/// single domain, with every flag set explicitly.
	/// </summary>
	void SetGenericDomainChoice(ServiceDomainEntity dom)
		{
		EntitiesToShow = new List<Tuple<Realm, Type>>()
			{
			Tuple.Create(Realm.PHYSICAL,	typeof(ApplEntity)),
			Tuple.Create(Realm.PHYSICAL,	typeof(ServiceEntity)),
			Tuple.Create(Realm.PHYSICAL,	typeof(EndpointEntity)),
			Tuple.Create(Realm.PHYSICAL,	typeof(LinkEntity)),
			};

		PathSwitch = Realm.PHYSICAL;

		DomainsChoice.Clear();
		DomainsChoice.Add(dom);

		UndefinedUseAsHost = false;
		HideGenericElts = true;
		HideExtBusinessUnits = false;
		HideExtApps = false;
		ShowCompositeConsumers = false;
		ShowCompositeOrApps = true;
		}
	public    AssetTreeDisplayChoice(string name)
		{
		ChoiceName = name;
		}
	public	  override string ToString()
		{
		return ChoiceName;
		}
	/// <summary>
	/// Orders choices by name. Any instance sorts after null, and any other object type throws.
	/// </summary>
	public virtual	int CompareTo(object obj)
		{
		if (obj == null)
			return 1;
		AssetTreeDisplayChoice? asSibling = obj as AssetTreeDisplayChoice;
		if (asSibling != null)
			return ChoiceName.CompareTo(asSibling.ChoiceName);
		else
			throw new ArgumentException("Sorting: another object to comapare is not a AssetTreeDisplayChoice");
		}
	/// <summary>
	/// Returns false, leaving the list unchanged, when the same realm/type pair is already present.
	/// </summary>
	public bool AddEntityType(Realm realm, Type soaEntityType)
		{
		Tuple<Realm, Type> addition = Tuple.Create(realm, soaEntityType);
		if (EntitiesToShow.Contains(addition)) return false;
		EntitiesToShow.Add(addition);
		return true;
		}
	public bool RemoveEntityType(Realm realm, Type soaEntityType)
		{
		Tuple<Realm, Type> removal = Tuple.Create(realm, soaEntityType);
		return EntitiesToShow.Remove(removal);
		}
	protected AssetTreeDisplayChoiceProxy Proxy()
		{
		return new AssetTreeDisplayChoiceProxy(this);
		}
	/// <summary>
	/// Compares the lists as unordered collections, using equal counts plus containment of each
	/// element. The name is ignored unless compareName is set, which lets callers detect identical
	/// settings stored under different names.
	/// </summary>
	public bool IsEqual(AssetTreeDisplayChoice other, bool compareName = false)
		{
		if (compareName)
			{
			if (! ChoiceName.Equals(other.ChoiceName))
				return false;
			}
		if (PathSwitch != other.PathSwitch ||
			UndefinedUseAsHost != other.UndefinedUseAsHost ||
			HideExtBusinessUnits != other.HideExtBusinessUnits ||
			HideGenericElts != other.HideGenericElts ||
			HideExtApps != other.HideExtApps ||
			ShowCompositeConsumers != other.ShowCompositeConsumers ||
			ShowCompositeOrApps != other.ShowCompositeOrApps)
				return false;
		if (DomainsChoice.Count != other.DomainsChoice.Count)
			return false;
		if (EntitiesToShow.Count != other.EntitiesToShow.Count)
			return false;

		foreach (ServiceDomainEntity dom in DomainsChoice)
			{
			if (!other.DomainsChoice.Contains(dom))
				return false;
			}
		foreach (Tuple<Realm,Type> tup in EntitiesToShow)
			{
			if (other.EntitiesToShow.Find(t => t.Item1 == tup.Item1 && t.Item2 == tup.Item2) == null)
				return false;
			}
		return true;
		}
	/// <summary>
	/// Serializes through the proxy so that Realm, Type and domain objects become plain strings. On
	/// failure the error is logged and null is returned.
	/// </summary>
	public string Serialize()
		{
		string? output = null;
		try
			{
			// persists the settings into a String collection
			output = JsonSerializer.Serialize(this.Proxy());
			}
		catch (Exception e)
			{
			OutputLog.PROCESS_EXCEPTION("Serialize failed", e, false);
			}
		return output;
		}
	/// <summary>
	/// Returns false, after logging, when the JSON is invalid or any realm or type inside it cannot
	/// be resolved.
	/// </summary>
	public bool UpdateFromJSON(string jsonData)
		{
		try
			{
			AssetTreeDisplayChoiceProxy? proxy = JsonSerializer.Deserialize(jsonData, typeof(AssetTreeDisplayChoiceProxy)) as AssetTreeDisplayChoiceProxy;
			return updateFromProxy(proxy);
			}
		catch (Exception e)
			{
			OutputLog.PROCESS_EXCEPTION("Deserialize failed", e, false);
			return false;
			}
		}
	/// <summary>
	/// ToList gives this instance its own list objects, so later additions or removals on the
	/// peer's lists do not affect it. The domain and tuple objects themselves are shared.
	/// </summary>
	public void UpdateFromPeer(AssetTreeDisplayChoice peer, bool copyName)
		{
		if (copyName)
			ChoiceName = peer.ChoiceName;
		PathSwitch = peer.PathSwitch;
		UndefinedUseAsHost = peer.UndefinedUseAsHost;
		HideGenericElts = peer.HideGenericElts;
		HideExtBusinessUnits = peer.HideExtBusinessUnits;
		HideExtApps = peer.HideExtApps;
		ShowCompositeConsumers = peer.ShowCompositeConsumers;
		ShowCompositeOrApps = peer.ShowCompositeOrApps;
		DomainsChoice = peer.DomainsChoice.ToList();
		EntitiesToShow = peer.EntitiesToShow.ToList();
		}
	/// <summary>
	/// Fields are assigned as parsing proceeds, so a false return can leave this instance partly
	/// updated. Domain names unknown to SoaBrowser are skipped without failing. Unknown realms or
	/// types, however, abort with false.
	/// </summary>
	bool	updateFromProxy(AssetTreeDisplayChoiceProxy proxy)
		{
		ChoiceName = proxy.ChoiceName;
		if (Enum.TryParse(proxy.PathSwitch, out Realm realm))
			{
			PathSwitch = realm; }
		else
			return false;
		UndefinedUseAsHost = proxy.UndefinedUseAsHost;
		HideGenericElts = proxy.HideGenericElts;
		HideExtBusinessUnits = proxy.HideExtBusinessUnits;
		HideExtApps = proxy.HideExtApps;
		ShowCompositeConsumers = proxy.ShowCompositeConsumers;
		ShowCompositeOrApps = proxy.ShowCompositeOrApps;
		DomainsChoice.Clear();
		foreach (var domName in proxy.DomainsChoice)
			{
			ServiceDomainEntity? sd = SoaBrowser.GetServiceDomain(domName);
			if (sd != null)
				DomainsChoice.Add(sd);
			}
		EntitiesToShow = new List<Tuple<Realm, Type>>();
		foreach (var tpl in proxy.EntitiesToShow)
			{
			// Each inner list is expected to hold the realm name at index 0 and the type name at
			// index 1, as written by the proxy constructor.
			if (! Enum.TryParse(tpl[0], out realm))
				return false;
			Type? type = getType(tpl[1]);
			if (type == null)
				return false;
			EntitiesToShow.Add(Tuple.Create(realm, type));
			}

		return true;
		}
	/// <summary>
	/// Resolves a type from the first letter after the first dot, or from the first letter when
	/// there is no dot. For example, "X.ServiceEntity" gives 'S' and maps to ServiceEntity. A
	/// letter outside A, C, S, E and L yields null.
	/// </summary>
	Type?	getType(string typeName)
		{
		int ndxLastFullStop = typeName.IndexOf('.');
		char keyChar = (ndxLastFullStop > 0) ? typeName[ndxLastFullStop + 1] : typeName[0];
		if (keyChar == 'A')
			return typeof(ApplEntity);
		if (keyChar == 'C')
			return typeof(CompositeApplEntity);
		if (keyChar == 'S')
			return typeof(ServiceEntity);
		if (keyChar == 'E')
			return typeof(EndpointEntity);
		if (keyChar == 'L')
			return typeof(LinkEntity);
		return null;
		}
	/// <summary>
	/// The unnamed scratch choice is deliberately excluded from persistence.
	/// </summary>
	static public StringCollection SerializeUserChoices()
		{
		StringCollection result = new StringCollection();
		foreach (AssetTreeDisplayChoice choice in UserChoices)
			if (! choice.IsUnnamed())
				{
				string serialized = choice.Serialize();
				result.Add(serialized);
				}
		return result;
		}
	/// <summary>
	/// Replaces the list instead of clearing it, so callers still holding the old list keep their
	/// view of it. LastUsed falls back to the default unless it already names a generic choice.
	/// </summary>
	static public	void DeleteAllUserChoices()
		{
		UserChoices = new List<AssetTreeDisplayChoice>();
		if (GenericChoices.Find(c => { return c.ChoiceName.Equals(AssetTreeDisplayChoice.LastUsed); }) == null) // the current one
			AssetTreeDisplayChoice.LastUsed = GenericChoices[0].ChoiceName;
		}
	/// <summary>
	/// Only user choices are checked for a name clash. LastUsed is updated before the name changes
	/// so that it keeps following this choice.
	/// </summary>
	public bool		Rename(string newName, out string err)
		{
		if (IsGeneric())
			{
			err = "Cannot rename generic View Options";
			return false;
			}
		var empty = AssetTreeDisplayChoice.UserChoices.Find(c => { return c.ChoiceName.Equals(newName); });
		if (empty != null)
			{
			err = "The name " + newName + " already in use";
			return false; // check name avail.
			}
		if (AssetTreeDisplayChoice.LastUsed.Equals(ChoiceName))
			{
			AssetTreeDisplayChoice.LastUsed = newName;
			}
		// we do not chage the list order, because of 'LastUsed'
		ChoiceName = newName;
		err = "";
		return true;
		}
	/// <summary>
	/// The unnamed choice and instances not in UserChoices are refused. If the deleted choice was
	/// active, LastUsed moves to the default.
	/// </summary>
	public static bool		DeleteUserChoice(AssetTreeDisplayChoice toDelete)
		{
		if (toDelete.IsUnnamed())
			return false;
		if (! UserChoices.Contains(toDelete))
			return false;
		if (AssetTreeDisplayChoice.LastUsed.Equals(toDelete.ChoiceName))
			AssetTreeDisplayChoice.LastUsed = AssetTreeDisplayChoice.GenericChoices[0].ChoiceName;
		UserChoices.Remove(toDelete);
		return true;
		}
	/// <summary>
	/// Throws on a duplicate user name. The new choice has empty domain and entity lists plus the
	/// property defaults, so callers must fill it.
	/// </summary>
	public static  AssetTreeDisplayChoice AddUserChoice(string name)
		{
		if (UserChoices.Find(c => { return c.ChoiceName.Equals(name); }) != null)
			throw new Exception("AssetTreeDisplayChoice with the name '" + name + "' already exists");
		var newChoice = new AssetTreeDisplayChoice(name);
		UserChoices.Add(newChoice);
		return newChoice;
		}
	static public AssetTreeDisplayChoice GetOrCreateUnnamed(out bool created)
		{
		AssetTreeDisplayChoice? current = UserChoices.Find(c => { return c.ChoiceName.Equals(UnNamedChoiceName); });
		if (current != null)
			{
			created = false;
			return current;
			}
		created = true;
		return AddUserChoice(UnNamedChoiceName);
		}
	/// <summary>
	/// The only rule checked: if deployed entities (physical applications, physical services, or
	/// endpoints in any realm) are shown, at least one domain must be selected.
	/// </summary>
	public bool		IsCoherent(out string inconsistencies)
		{
		bool showApps = EntitiesToShow.Find(t => t.Item2 == typeof(CompositeApplEntity)) != null;

		bool showAppsDecl = EntitiesToShow.Find(t => t.Item2 == typeof(ApplEntity) && t.Item1 == Realm.DECLARATIVE) != null;
		bool showAppsLogic = EntitiesToShow.Find(t => t.Item2 == typeof(ApplEntity) && t.Item1 == Realm.LOGICAL) != null;
		bool showAppsPhys = EntitiesToShow.Find(t => t.Item2 == typeof(ApplEntity) && t.Item1 == Realm.PHYSICAL) != null;

		bool showServ = EntitiesToShow.Find(t => t.Item2 == typeof(ServiceEntity) && t.Item1 == Realm.PHYSICAL) != null;
		bool showEndpts = EntitiesToShow.Find(t => t.Item2 == typeof(EndpointEntity)) != null;
		bool showDeployments = showAppsPhys || showServ || showEndpts;

		if (DomainsChoice.Count == 0 && showDeployments)
			{
			inconsistencies = "You are not showing any Service domain while trying to show some deployed entites (Deployed Applications, Deployed Services or Endpoints) \r\nThe current choice cannot be saved.";
			return false;
			}
		inconsistencies = "";
		return true;
		}
	/// <summary>
	/// Copies GenericChoices[0] by a proxy round trip, so domains are re-resolved by name. The name
	/// is then overwritten, and the result is added without a duplicate check.
	/// </summary>
	public static	void	CreateTestUserChoice(string name)
		{
		var prop = GenericChoices[0];
		var ch = new AssetTreeDisplayChoice(name);
		ch.updateFromProxy(prop.Proxy());
		ch.ChoiceName = name;
		UserChoices.Add(ch);
		}
	}
/// <summary>
/// String-only mirror of a choice for System.Text.Json. Realms are stored by enum name, types by
/// Type.ToString() and domains by Name.
/// </summary>
public class AssetTreeDisplayChoiceProxy
	{
	public string			ChoiceName { get; set; }= "";
	public List<List<string>>	EntitiesToShow { get; set; }
	public string			PathSwitch { get; set; }
	public List<string>		DomainsChoice { get; set; }
	public bool				UndefinedUseAsHost { get; set; }
	public bool				HideGenericElts { get; set; } = true;
	public bool				HideExtBusinessUnits { get; set; }
	public bool				HideExtApps   { get; set; }
	public bool				ShowCompositeConsumers { get; set; }
	public bool				ShowCompositeOrApps { get; set; } // ShowCompositeOrApplications : show composite or application entities when we meet an endpoint
	/// <summary>
	/// Parameterless constructor used by JsonSerializer when deserializing.
	/// </summary>
	public AssetTreeDisplayChoiceProxy()
		{
		}
	public AssetTreeDisplayChoiceProxy(AssetTreeDisplayChoice parent)
		{
		ChoiceName = parent.ChoiceName;
		PathSwitch = parent.PathSwitch.ToString();
		UndefinedUseAsHost = parent.UndefinedUseAsHost;
		HideGenericElts = parent.HideGenericElts;
		HideExtBusinessUnits = parent.HideExtBusinessUnits;
		HideExtApps = parent.HideExtApps;
		ShowCompositeConsumers   = parent.ShowCompositeConsumers;
		ShowCompositeOrApps = parent.ShowCompositeOrApps;
		DomainsChoice = parent.DomainsChoice.ConvertAll(d => d.Name);
		EntitiesToShow = new List<List<string>>();
		foreach (var tpl in parent.EntitiesToShow)
			{
			// Each pair becomes a two-element list, realm name then type name, matching the
			// indexes read back in updateFromProxy.
			var asList = new List<string>() { tpl.Item1.ToString(), tpl.Item2.ToString() };
			EntitiesToShow.Add(asList);
			}
		}
	}
}
