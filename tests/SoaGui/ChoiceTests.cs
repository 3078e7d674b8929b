/*
 * Checks the view choices behind the program's trees: the asset-tree choices kept by
 * AssetTreeDisplayChoice, connector choices, the asset choices a connector choice spawns per
 * realm, and the name filter. Both the choices and the model store are static, so tests that need
 * data first call TestMaster.Start, which reloads the sample and resets the tree choices. Saving
 * goes through FsB into the master form's settings, and reading back rebuilds the user choices
 * from there.
 */
using System.IO;
using SoaGui;
using SoaScapeLib;

namespace Tests.SoaGui;

/// <summary>The view choices that the trees of the program are drawn from.</summary>
[Collection("SoaBrowser")]
public class ChoiceTests
{
    /// <summary>
    /// Keeps the choice's own domain order rather than sorting, so the assertions below check order
    /// as well as content.
    /// </summary>
    private static List<string> Names(IEnumerable<ServiceDomainEntity> doms) => doms.Select(d => d.Name).ToList();

    [Fact]
    public void Tree_choices_are_saved_and_read_back_and_lose_what_a_new_database_lacks()
    {
        TestMaster.Start();
        AssetTreeDisplayChoice.DeleteAllUserChoices();
        var mine = AssetTreeDisplayChoice.AddUserChoice("mine");
        // Copies the default choice's settings into the new one; the flag set on the next line
        // must then survive the save and reload as well.
        mine.UpdateFromPeer(AssetTreeDisplayChoice.GetChoice(AssetTreeDisplayChoice.DefaultChoiceName), false);
        mine.HideExtApps = true;
        // An unnamed choice is created too, yet after the reload UserChoices holds exactly one
        // entry, so only the named choice comes back as a user choice.
        AssetTreeDisplayChoice.GetOrCreateUnnamed(out _);

        FsB.SaveTreeDisplayChoices();
        // Clearing between saving and reading means whatever comes back can only have come from
        // the stored settings.
        AssetTreeDisplayChoice.DeleteAllUserChoices();
        FsB.GetTreeChoicesFromSettings();
        // Serialized forms are compared, so every saved setting, not just the name, has to match.
        Assert.Equal(mine.Serialize(), AssetTreeDisplayChoice.GetChoice("mine").Serialize());
        Assert.Single(AssetTreeDisplayChoice.UserChoices);
        // The generic choices are the default plus one per service domain, each with a leading
        // underscore, in the sample's domain order: TEST, then PROD.
        Assert.Equal(["_Default", "_TEST", "_PROD"], AssetTreeDisplayChoice.GenericChoices.Select(c => c.ChoiceName));

        // A database without the PROD domain: the generic choices are made again, and the saved
        // choice comes back without that domain.
        string file = Path.Combine(Path.GetTempPath(), "test-only-" + Guid.NewGuid() + ".json");
        // The smallest database the loader takes: the Housekeeping block is required, and the one
        // domain is TEST, so PROD is absent.
        File.WriteAllText(file, "{ \"Housekeeping\": { \"LastSaveTimeDate\": \"x\", \"ProductVersion\": \"1\" }, " +
                                "\"ServiceDomains\": [ { \"Id\": \"D_TEST\", \"Name\": \"TEST\" } ] }");
        try
        {
            Assert.True(FsB.LoadSoabrowserDatabase(false, file), SoaBrowser.LastError);
            // Loading rebuilds the generic choices from the new domains, so the PROD choice is
            // gone.
            Assert.Equal(["_Default", "_TEST"], AssetTreeDisplayChoice.GenericChoices.Select(c => c.ChoiceName));
            FsB.GetTreeChoicesFromSettings();
            Assert.Equal(["TEST"], Names(AssetTreeDisplayChoice.GetChoice("mine").DomainsChoice));
        }
        finally
        {
            // Deleted in finally so a failed assertion leaves no file in the temp folder.
            File.Delete(file);
        }
    }

    [Fact]
    public void Connector_choice_index_round_trips_and_a_choice_without_links_is_refused()
    {
        var choice = new ConnectorDisplayChoice();
        // Indices 0 to 2 map to a choice and back; index 3 has none and is refused with
        // NotSupportedException.
        for (int idx = 0; idx < 3; idx++)
        {
            choice.SetChoiceFromIndex(idx);
            Assert.Equal(idx, choice.GetChoiceIndex());
        }
        Assert.Throws<NotSupportedException>(() => choice.SetChoiceFromIndex(3));

        // Showing only composites makes the choice incoherent, and the reason text mentions
        // Interconnections.
        choice.EntitiesToShow = [typeof(CompositeApplEntity)];
        Assert.False(choice.IsCoherent(out string why));
        Assert.Contains("Interconnections", why);
        // SetLastUsed reports the incoherent choice with false yet still stores it, as the next
        // assertion shows.
        Assert.False(ConnectorDisplayChoice.SetLastUsed(choice));
        Assert.Same(choice, ConnectorDisplayChoice.LastUsed);
    }

    [Fact]
    public void Spawned_asset_choice_has_the_domain_and_endpoints_only_in_the_physical_realm()
    {
        TestMaster.Start();
        ServiceDomainEntity prod = SoaBrowser.GetServiceDomain("PROD");
        var choice = ConnectorDisplayChoice.GetNewGraphicsTreeChoice(Realm.Physical);
        choice.ShowMediatedEndpoints = true;

        var physical = choice.SpawnAssetsChoice(Realm.Physical, prod);
        Assert.Equal(["PROD"], Names(physical.DomainsChoice));
        Assert.True(physical.IsShowingEndpoints && physical.IsShowingComposites);
        Assert.False(physical.IsShowingApplications);
        Assert.True(physical.HideExtBusinessUnits);

        // In the designed realm the same call leaves the domain list empty and endpoints off, even
        // though the parent shows mediated endpoints.
        var designed = choice.SpawnAssetsChoice(Realm.Designed, prod);
        Assert.Empty(designed.DomainsChoice);
        Assert.False(designed.IsShowingEndpoints);
    }

    [Fact]
    public void Filter_keeps_the_selection_or_everything_but_it()
    {
        var filter = new Filter { Selection = ["a", "b"] };
        Assert.True(filter.IsActive && filter.IsIncluded("a"));
        Assert.False(filter.IsIncluded("c"));

        // Exclusion inverts the test, and ToString then lists the selection after an "Excluded:"
        // prefix.
        filter.Exclusion = true;
        Assert.False(filter.IsIncluded("a"));
        Assert.True(filter.IsIncluded("c"));
        Assert.Equal("Excluded: a, b", filter.ToString());
        // With inclusion off and nothing selected, any item passes.
        Assert.True(new Filter { Inclusion = false }.IsIncluded("x"));
    }
}
