/*
 * Exercises the SoaScapeLib model on the sample database. It covers loading and load failures; the
 * portfolio of organisations, business units and composites; the realisation chain from outline to
 * endpoint; design-time and runtime consumption; connectors; endpoint policy usage; and the
 * queries behind the tools menu. It also covers editing by splitting and deleting, plus helpers
 * for ids, agent selections, realm aliases and grid fields. xUnit makes a new instance for each
 * test, so the constructor reloads the sample before every test and deletions or moves never reach
 * the next test.
 */
using System.IO;
using SoaScapeLib;

namespace Tests.SoaScapeLib;

/// <summary>The store is static, so every test reloads the sample and the tests run one by one.</summary>
[Collection("SoaBrowser")]
public class ModelTests
{
    /// <summary>
    /// The sample file sits next to the test assembly.
    /// </summary>
    private static readonly string Sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sample.json");

    public ModelTests()
    {
        Assert.True(SoaBrowser.LoadDB(Sample, false), SoaBrowser.LastError);
    }

    /// <summary>
    /// Single fails the test if the name is missing or occurs more than once.
    /// </summary>
    private static ApplEntity App(string name) => SoaBrowser.AllApplications.Single(a => a.Name == name);
    private static ServiceDomainEntity Dom(string name) => SoaBrowser.GetServiceDomain(name);
    /// <summary>
    /// Names are sorted, so expected lists are written in alphabetical order and the model's own
    /// order is not tested.
    /// </summary>
    private static List<string> Names(IEnumerable<Entity> entities) => entities.Select(e => e.Name).OrderBy(n => n).ToList();

    [Fact]
    public void LoadDB_reads_the_sample_and_its_housekeeping()
    {
        Assert.True(SoaBrowser.IsLoaded());
        // DatabaseName is the file name without its folder.
        Assert.Equal("Sample.json", SoaBrowser.DatabaseName);
        Assert.Equal("2026-11-30T17:45:12", Housekeeping.LastSaveTimeDate);
        Assert.Equal("5.2.0", Housekeeping.ProductVersionDB);
        Assert.Equal(["TEST", "PROD"], SoaBrowser.AllServiceDomainNames());
        Assert.True(ApplEntity.HasAddOnProperties);
    }

    /// <summary>
    /// Each case gives the file content (null for no file) and a text the error must contain: a
    /// missing file, truncated JSON, no Housekeeping block, and a host in an unknown domain whose
    /// name must appear in the error.
    /// </summary>
    [Theory]
    [InlineData(null, "not found")]
    [InlineData("{ \"Housekeeping\": { ", "Cannot read")]
    [InlineData("{ \"ServiceDomains\": [] }", "Housekeeping")]
    [InlineData("{ \"Housekeeping\": {}, \"Hosts\": [ { \"Id\": \"H\", \"Domain\": \"NOPE\" } ] }", "NOPE")]
    public void LoadDB_fails_with_a_reason_on_a_missing_or_broken_file(string content, string reason)
    {
        string file = Path.Combine(Path.GetTempPath(), "broken-" + Guid.NewGuid() + ".json");
        if (content != null)
            File.WriteAllText(file, content);
        try
        {
            Assert.False(SoaBrowser.LoadDB(file, false));
            Assert.Contains(reason, SoaBrowser.LastError);
            // A failed load leaves no half-loaded store: nothing counts as loaded and there are no
            // applications.
            Assert.False(SoaBrowser.IsLoaded());
            Assert.Empty(SoaBrowser.AllApplications);
        }
        finally
        {
            // File.Delete does not throw when the file was never written.
            File.Delete(file);
        }
    }

    [Fact]
    public void Portfolio_home_organisation_first_and_collections_are_copies()
    {
        // The home organisation is the first entry of AllOrganizations.
        Assert.Equal(["Northwind Freight", "Acme Payments"], SoaBrowser.AllOrganizations.Select(o => o.Name));
        Assert.Same(SoaBrowser.AllOrganizations[0], SoaBrowser.HomeOrganization);
        Assert.Equal(["Acme Services"], SoaBrowser.AllExternalBusinessUnits.Select(b => b.Name));
        BusinessUnitEntity sales = SoaBrowser.AllInternalBusinessUnits.First(b => b.Name == "Sales");
        // Emptying the returned list leaves the unit's applications untouched, as the next line
        // shows, so the property hands out a separate list.
        sales.Applications.RemoveAll(a => true);
        Assert.Equal(["CRM", "Order Portal"], Names(sales.Applications));
        Assert.True(App("Payment Service").IsExternal);
        // Both applications belong to one composite, while Warehouse Manager's composite is marked
        // redundant.
        Assert.Same(App("CRM").Composite, App("Order Portal").Composite);
        Assert.True(App("Warehouse Manager").Composite.IsRedundant);
        // Business units give the non-redundant composite instead of its members.
        Assert.Equal(["Customer Platform"], Names(sales.GetComponents()));
    }

    [Fact]
    public void Realisation_chain_links_outline_version_deployment_service_and_endpoint()
    {
        ApplEntity crm = App("CRM");
        // Originated steps one level down the chain: from the outline to its single version, then
        // from the version to its deployment in PROD.
        ApplEntity version = crm.Originated.Single();
        ApplEntity prod = version.DeployedInDomain(Dom("PROD")).Single();
        Assert.Equal((Realm.Backlog, Realm.Designed, Realm.Deployed), (crm.EntityRealm, version.EntityRealm, prod.EntityRealm));
        // Origin steps back up one level at a time, while Application jumps straight to the
        // outline.
        Assert.Same(crm, prod.Origin.Origin);
        Assert.Same(crm, prod.Application);
        Assert.Equal("prod-app-01", prod.Host.Name);

        ServiceEntity api = crm.Services.Single();
        // Services follow the same chain: service, then its version, then the deployment in PROD,
        // whose Parent is the deployed application.
        ServiceEntity deployed = api.ServiceVersions.Single().DeployedServices.Single(s => s.ServiceDomain == Dom("PROD"));
        Assert.Same(prod, deployed.Parent);
        Assert.Same(version, deployed.ApplicationVersion);
        Assert.Same(crm, deployed.Application);
        Assert.All(deployed.Children, c => Assert.IsType<EndpointDB>(c));
        EndpointDB gw = (EndpointDB)deployed.Children.Single(c => c.Name == "Customer API" && ((EndpointDB)c).ResolutionPath == "customers/v2");
        Assert.Same(prod, gw.ProvidingApplication);
        Assert.Equal("API Gateway", gw.Intermediary.Name);
        Assert.Equal(["partner/customers"], gw.CascadedFrom.Select(e => e.ResolutionPath));
        Assert.True(((EndpointDB)gw.CascadedFrom[0]).AttachedEndpointRegistry.IsSurrogateEndpoint);
        // The registry link runs both ways: the endpoint's registry entry points back to the
        // endpoint.
        Assert.Same(gw, gw.AttachedEndpointRegistry.AttachedEndpointDB);
    }

    [Fact]
    public void Consumers_at_design_time_and_runtime()
    {
        ServiceEntity customerApi = App("CRM").Services.Single();
        // The service and its application have the same two consumers.
        Assert.Equal(["Billing", "Order Portal"], Names(customerApi.ConsumedByApplications));
        Assert.Equal(["Billing", "Order Portal"], Names(App("CRM").ConsumedByApplications));

        ApplEntity portal = App("Order Portal");
        Assert.Equal(["Customer API", "Invoice API", "Payments API", "Token API"], Names(portal.ConsumedServices));
        // Design-time links point at services in the Designed realm.
        Assert.All(portal.LinksAsConsumer(), l => Assert.Equal(Realm.Designed, l.ConsumedService.EntityRealm));
        List<LinkEntity> prodLinks = portal.LinksAsConsumerInDomain(Dom("PROD"));
        Assert.Equal(4, prodLinks.Count);
        // Each PROD link's endpoint belongs to the deployed service that the link names.
        Assert.All(prodLinks, l => Assert.Same(l.ConsumedEndpoint.Parent, l.ConsumedService));
        // In TEST the portal consumes only one of its four services.
        Assert.Equal(["Customer API"], Names(portal.ServicesConsumedInDomain(Dom("TEST"))));
        Assert.Equal(["Billing", "Order Portal"], Names(customerApi.DeployedServices.Single(s => s.ServiceDomain == Dom("PROD")).ConsumedByApplications));
    }

    [Fact]
    public void Connectors_hosts_contacts_and_gateways()
    {
        ConnectorEntity topic = SoaBrowser.AllConnectors.Single(c => c.Type == ConnType.ctTopic);
        Assert.Equal(["Warehouse Manager"], Names(topic.SourceApps));
        Assert.Equal(["Order Portal", "Route Planner"], Names(topic.SinkApps));
        ConnectorEntity deployedTopic = SoaBrowser.AllDeployedConnectors.Single(c => c.Type == ConnType.ctTopic);
        Assert.Same(Dom("PROD"), deployedTopic.ServiceDomain);

        ApplEntity wh = App("Warehouse Manager").ApplicationsInDomain(Dom("PROD")).Single();
        // Starting from the publisher's PROD deployment, the call puts its own roles in the out
        // list and returns the other deployments on the topic with their roles; only one
        // subscriber comes back in PROD, although the design-time topic has two sinks.
        var others = wh.GetAllNonApiConnected(deployedTopic, out List<ApplRole> roles, Realm.Deployed, Dom("PROD"));
        Assert.Equal([ApplRole.Publisher], roles);
        // Originated[0].Originated[0] is the first deployment of Route Planner's first version.
        Assert.Equal([Tuple.Create(App("Route Planner").Originated[0].Originated[0], ApplRole.Subscriber)], others);
        Assert.Equal([deployedTopic], App("Route Planner").BusinessUnit.ConnectorsInDomain(Dom("PROD")).Where(c => c.Type == ConnType.ctTopic));

        Assert.Contains(wh, wh.Host.Applications);
        Assert.Equal(["Route Planner", "Warehouse Manager"], Names(App("Route Planner").GetOwnContacts().Single().ManagedApplications));
        Assert.Equal(["Alice Smith", "Bob Jones"], Names(App("CRM").GetConsumersContacts()));

        // The domain's API gateway has an infrastructure component with the same name that is
        // flagged as infrastructure.
        IntermediaryEntity gateway = Dom("PROD").ApiGateways.Single();
        Assert.Equal(gateway.Name, gateway.InfraComponent.Name);
        Assert.True(gateway.InfraComponent.Infrastructure);
    }

    [Fact]
    public void Policy_usage_is_analysed_against_registered_consumption()
    {
        // The mediated endpoint whose Tag holds its policy.
        EndpointEntity gw = App("CRM").Services.Single().MediatedEndpts.Single(e => e.Tag != null);
        var policy = (EndpointPolicy)gw.Tag;
        // Use of the endpoint is sorted into registered, deleted and unregistered use, and the
        // unregistered consumer is set to ignore consuming this endpoint.
        Assert.Equal(["Order Portal"], policy.RegisteredUse.Select(l => l.Consumer.Name));
        Assert.Equal(["Billing"], policy.DeletedUse.Select(l => l.Consumer.Name));
        Assert.Equal(["Route Planner"], policy.UnregisteredUse.Select(u => u.Application.Name));
        Assert.True(policy.UnregisteredUse[0].Application.CheckIsIgnoringConsume(gw));
        // Use that matches no consumer is listed by host for IP access and by key for
        // certificates.
        Assert.Equal(["prod-batch-01"], policy.UndefinedUseIp.Select(h => h.Name));
        Assert.Equal(["CN=legacy-batch.northwind.example"], policy.UndefinedUseKey.Select(k => k.ToString()));
        Assert.Equal(2, policy.AccessInfo.CertKeyList.Count);
        Assert.False(policy.AccessInfo.IsOpen);
    }

    [Fact]
    public void Tools_menu_analyses_find_the_suspects()
    {
        // Form1.MenusAndVerifications.cs: unconnected, serviceless, non-mediated, unconsumed, without composite.
        Assert.Equal(["Archive Viewer", "Email Relay", "Ledger"],
            Names(SoaBrowser.AllApplications.FindAll(a => a.ConsumedByApplications.Count == 0 && a.ConsumedServices.Count == 0)));
        Assert.Equal(["Archive Viewer", "Email Relay"],
            Names(SoaBrowser.AllApplications.FindAll(s => !s.HasServices && s.ConsumedServices.Count == 0)));
        // Applications with no mediated deployed service that also consume nothing; this list is
        // wider than the two above.
        Assert.Equal(["Archive Viewer", "Email Relay", "Ledger", "Payment Service", "Warehouse Manager"],
            Names(SoaBrowser.AllApplications.FindAll(s => s.MediatedDeployedServices.Count == 0 && s.ConsumedServices.Count == 0)));
        Assert.Equal(["Ledger API"], Names(SoaBrowser.AllServices.FindAll(s => s.ConsumedBy.Count == 0)));
        Assert.Equal(["Ledger API", "Payments API", "Stock API"], Names(SoaBrowser.AllServices.FindAll(s => !s.HasMediatedEndpoints)));
        // Deployed services that nobody consumes and that have no mediated endpoints.
        Assert.Equal(["Invoice API", "Ledger API", "Stock API"],
            Names(SoaBrowser.AllDeployedServices.FindAll(s => s.ConsumedBy.Count == 0 && !s.HasMediatedEndpoints)));
        // Internal applications that belong to no composite; IsExternal leaves out the external
        // ones.
        Assert.Equal(["API Gateway", "Archive Viewer", "Billing", "Email Relay", "Ledger", "Route Planner"],
            Names(SoaBrowser.AllApplications.FindAll(s => !s.IsExternal && s.Composite == null)));
        // Runtime links that go from a consumer straight to a service, each named "consumer =>
        // service".
        Assert.Equal(["Order Portal => Payments API", "Route Planner => Stock API"], Names(SoaBrowser.DetectRuntimeDirectLinks()));
        // CRM, which has consumers, has dependencies; Email Relay, which neither consumes nor is
        // consumed, has none.
        Assert.True(App("CRM").HasDependencies());
        Assert.False(App("Email Relay").HasDependencies());
    }

    [Fact]
    public void Self_consumption_is_found_at_design_time_and_runtime()
    {
        // A design-time link counts as self-consumption when the consumed service belongs to the
        // consumer's own version, or to the application that version comes from.
        var design = SoaBrowser.AllDesignTimeLinks.FindAll(l => l.ConsumedService.ApplicationVersion == l.Consumer
                                                              || l.ConsumedService.Application == l.Consumer.Origin);
        Assert.Equal(["Billing v4.1 => Invoice API v1.0"], design.Select(l => l.Consumer.VerboseName + " => " + l.ConsumedService.NameAndVersion));
        // At runtime the same holds when the consumed endpoint is provided by the consuming
        // deployment itself.
        var runtime = SoaBrowser.AllRuntimeLinks.FindAll(l => l.ConsumedEndpoint.ProvidingApplication == l.Consumer);
        Assert.Equal(["Billing => Invoice API"], Names(runtime));
    }

    [Fact]
    public void Splitting_an_application_creates_the_chain_and_moves_its_services()
    {
        // The steps of Form1.MenusAndVerifications.cs splitApplication.
        ApplEntity crm = App("CRM");
        ApplEntity newAppl = SoaBrowser.AddApplication(crm.BusinessUnit, crm.Name + " (service provider)", false);
        // The version copies CRM's version number, so the moved service versions find a matching
        // version; the Ledger case below fails for lack of one.
        ApplEntity newVer = SoaBrowser.AddApplicationVersion(newAppl, crm.Originated[0].Version, false);
        foreach (ServiceDomainEntity dom in SoaBrowser.AllServiceDomains)
            SoaBrowser.AddDeployedApplication(newVer, dom, crm.Originated[0].DeployedInDomain(dom)[0].Alias, false);
        ServiceEntity api = crm.Services.Single();
        // MoveTo returns false and fills messages on failure, and the assertion shows those
        // messages.
        Assert.True(api.MoveTo(newAppl, out string messages), messages);

        Assert.Empty(crm.Services);
        Assert.Same(newAppl, api.Application);
        Assert.Same(newVer, api.ServiceVersions[0].ApplicationVersion);
        Assert.Equal(["Billing", "Order Portal"], Names(newAppl.ConsumedByApplications));
        // Both deployments of the new version, one per sample domain, now carry one service each.
        Assert.Equal(2, newVer.Originated.Count(d => d.Services.Count == 1));
        Assert.Contains(newAppl, crm.BusinessUnit.Applications);

        // Ledger's service has version 7.3, which the new application lacks, so the move is
        // refused and the message names the missing version.
        Assert.False(App("Ledger").Services[0].MoveTo(newAppl, out messages));
        Assert.Contains("No version '7.3'", messages);
    }

    [Fact]
    public void Delete_removes_the_entity_with_its_realisations_and_links()
    {
        ApplEntity portal = App("Order Portal");
        int runtimeLinks = SoaBrowser.AllRuntimeLinks.Count;
        // Delete sets Deleting and removes the application together with its deployments and its
        // runtime links.
        portal.Delete();
        Assert.True(portal.Deleting);
        Assert.DoesNotContain(portal, SoaBrowser.AllApplications);
        Assert.Equal(runtimeLinks - 5, SoaBrowser.AllRuntimeLinks.Count);
        Assert.Equal(["Billing"], Names(App("CRM").ConsumedByApplications));
        Assert.DoesNotContain(SoaBrowser.GetServiceDomain("PROD").DeployedApplications, a => a.Name == "Order Portal");
    }

    [Fact]
    public void CheckEnsureUuids_fills_missing_uuids_once()
    {
        // The first pass gives an id to each entity that lacks one and returns how many it filled;
        // the second pass finds none.
        Assert.True(SoaBrowser.CheckEnsureUuids() > 0);
        Assert.Equal(0, SoaBrowser.CheckEnsureUuids());
    }

    [Fact]
    public void Agent_selection_round_trips_and_reports_unknown_agents()
    {
        List<AgentEntity> agents = [App("CRM"), SoaBrowser.HomeOrganization];
        // The selection is saved as a string under a name and a description, then read back as the
        // same agents in the same order.
        string saved = AgentEntity.SerializedAgentsSelection("test", "two agents", agents);
        Assert.Equal(agents, AgentEntity.GetAgentsSelection(saved).GetAgents(out string err));
        Assert.Null(err);

        // Once CRM is deleted, reading the saved selection again returns only the remaining agent
        // and puts CRM's id in the error text.
        App("CRM").Delete();
        Assert.Single(AgentEntity.GetAgentsSelection(saved).GetAgents(out err));
        Assert.Contains("A_CRM", err);
    }

    [Fact]
    public void Realm_aliases_compare_equal_and_parse_by_name()
    {
        // Several names parse to the same enum value, so aliases compare equal.
        Assert.Equal([Realm.Backlog, Realm.Backlog, Realm.Designed, Realm.Deployed, Realm.Deployed],
            new[] { "Origin", "DECLARATIVE", "Realizing", "Target", "PHYSICAL" }.Select(n => (Realm)Enum.Parse(typeof(Realm), n)));
        Assert.Equal(Realm.Deployed, Realm.INTERCONNECTIONS);
        Assert.NotEqual(Realm.INTERCONNECTIONS, Realm.Design);
    }

    [Fact]
    public void Entity_type_names_keep_the_initials_that_saved_view_choices_decode()
    {
        // AssetTreeDisplayChoice.getType reads the letter after the first '.' of the type name.
        Assert.Equal("ACSEL", string.Concat(new[] { typeof(ApplEntity), typeof(CompositeApplEntity), typeof(ServiceEntity),
            typeof(EndpointEntity), typeof(LinkEntity) }.Select(t => t.ToString().Split('.')[1][0])));
    }

    [Fact]
    public void Grid_fields_give_the_matrix_columns_and_keep_each_entity_s_last_values()
    {
        // The special grid fields are a fixed block of width columns followed by one column per
        // service domain.
        List<GridEntry> fields = App("CRM").GetGridFieldsSpecial(false, out int width, true);
        Assert.True(width > 0);
        Assert.Equal(width + SoaBrowser.AllServiceDomains.Count, fields.Count);
        // Each entity keeps the values of its own last call, for the rows after the first.
        List<ApplEntity> versions = App("Billing").Originated;
        // Each version keeps the values of its own last call, so the first version's TEST value
        // survives the second version's call.
        versions[0].GetGridFieldsDeplVers(false, true);
        versions[1].GetGridFieldsDeplVers(false, true);
        Assert.Equal(("billing-old", "4.1"), (versions[0].GridValue("TEST"), versions[1].GridValue("version")));
    }
}
