/*
 * Exercises DataAccessLayer on the real database file: contacts and groups, favorites recorded by
 * lookups, files queued by tag, per-recipient send lists, and stored settings. xUnit creates a new
 * instance for each test, so the constructor's truncation runs before every test. Join flattens
 * one column of the string-array rows that most queries return into a comma-separated string for
 * compact comparison.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Threading;
using SendAttachMail;
using Xunit;

/// <summary>
/// Runs on the Email.mdb that the build puts beside the tests; each test starts from empty tables.
/// </summary>
public class DataAccessLayerTests
{
    private DataAccessLayer dal = new DataAccessLayer();

    public DataAccessLayerTests()
    {
        // These are all the tables the tests write to, so no rows carry over between tests.
        foreach (string table in new[] { "Contacts", "Grouptbl", "Favorites", "BatchFPath", "TransMails" })
            dal.TrancateAll(table);
    }

    private static string Join(ArrayList rows, int column)
    {
        ArrayList cells = new ArrayList();
        foreach (string[] row in rows)
            cells.Add(row[column]);
        // ToArray(typeof(string)) yields the string[] that string.Join needs. For rows Bob and Ann
        // and column 0, the result is "Bob,Ann".
        return string.Join(",", (string[])cells.ToArray(typeof(string)));
    }

    private void AddAnnAndBob()
    {
        dal.AddGroup("Friends");
        dal.AddCustomer("Bob", "bob@example.com", "Friends");
        dal.AddCustomer("Ann", "ann@example.com", "Friends");
    }

    [Fact]
    public void ContactsAreAddedReadUpdatedAndDeleted()
    {
        AddAnnAndBob();
        dal.AddGroup("Work");
        // GetCustomer keeps insertion order, Bob before Ann, and puts the group name in column 3.
        Assert.Equal("Bob,Ann", Join(dal.GetCustomer(), 0));
        Assert.Equal("Friends,Friends", Join(dal.GetCustomer(), 3));
        Assert.Equal(new object[] { "Bob", "Ann" }, dal.GetComboFname().ToArray());

        // GetAllContacts orders by name, so index 1 is Bob. Its column 2 is the id that
        // UpdateCustomer takes.
        string[] bob = (string[])dal.GetAllContacts()[1];
        dal.UpdateCustomer("Robert", "rob@example.com", int.Parse(bob[2]), "Work");
        string[] robert = (string[])dal.GetCustomer()[0];
        // The updated row keeps Bob's id while name, email and group all change.
        Assert.Equal(new[] { "Robert", "rob@example.com", bob[2], "Work" }, robert);

        dal.DeleteCustomer("Ann", "ann@example.com");
        Assert.Equal("Robert", Join(dal.GetAllContacts(), 0));
    }

    [Fact]
    public void AContactOfAnUnknownGroupIsNotAdded()
    {
        Assert.ThrowsAny<Exception>(() => dal.AddCustomer("Ann", "ann@example.com", "Nobody"));
        // The failed insert leaves no partial row behind.
        Assert.Empty(dal.GetAllContacts());
    }

    [Fact]
    public void GroupsAreKeptAndOneInUseIsNotRemoved()
    {
        AddAnnAndBob();
        dal.AddGroup("Work");
        int friends = dal.GetGroupID("Friends");
        Assert.Equal("Friends,Work", Join(dal.GetGroup(), 0));
        // Column 1 of a GetGroup row is the group id as a string.
        Assert.Equal(friends.ToString(), ((string[])dal.GetGroup()[0])[1]);
        Assert.Equal("Ann,Bob", Join(dal.GroupSelect("Friends"), 0));

        dal.UpdateGroup(friends, "Family");
        Assert.Equal(friends, dal.GetGroupID("Family"));
        // Friends, now renamed Family, still holds Ann and Bob, so RemoveGroup refuses and returns
        // false. Work holds nobody and is removed.
        Assert.False(dal.RemoveGroup(friends));
        Assert.True(dal.RemoveGroup(dal.GetGroupID("Work")));
        Assert.Equal("Family", Join(dal.GetGroup(), 0));
    }

    [Fact]
    public void FavoritesRememberTheContactLookedUp()
    {
        AddAnnAndBob();
        // Each successful lookup also records a favorite. A name that matches nothing returns an
        // empty list and records none.
        Assert.Equal(new object[] { "Ann", "ann@example.com" }, dal.GetFnameRemail("Ann").ToArray());
        dal.GetFnameRemail("Bob");
        Assert.Equal("Ann,Bob", Join(dal.GetFavorite(), 0));
        Assert.Empty(dal.GetFnameRemail("Nobody"));
        Assert.Equal("Ann,Bob", Join(dal.GetFavorite(), 0));

        // Column 2 of a favorite row is the id that DeleteFavorites takes. DeleteFavoritCustomer
        // removes a favorite by name instead.
        dal.DeleteFavorites(int.Parse(((string[])dal.GetFavorite()[0])[2]));
        Assert.Equal("Bob", Join(dal.GetFavorite(), 0));
        dal.DeleteFavoritCustomer("Bob");
        Assert.Empty(dal.GetFavorite());
    }

    [Fact]
    public void FilesToSendAreKeptByTag()
    {
        // Arguments are tag, path and size as text. Compare2LV reports whether a path is queued,
        // and ReturnTag gives its tag.
        dal.Add2BatchFPath(7, "/photos/a.jpg", "1200");
        Assert.True(dal.Compare2LV("/photos/a.jpg"));
        Assert.False(dal.Compare2LV("/photos/b.jpg"));
        Assert.Equal(7, dal.ReturnTag("/photos/a.jpg"));

        dal.DeleteBatchFPath(7);
        Assert.False(dal.Compare2LV("/photos/a.jpg"));
    }

    [Fact]
    public void RecipientsGetTheirFilesSmallestFirst()
    {
        AddAnnAndBob();
        dal.Add2BatchFPath(1, "/photos/big.jpg", "3000");
        dal.Add2BatchFPath(2, "/photos/small.jpg", "200");
        // This links Ann to tags 1 and 2 and Bob to tag 1, making three TransMails rows, which the
        // count query below confirms.
        dal.AddTranCheck(new[] { "Ann", "Bob" }, "1");
        dal.AddTranCheck(new[] { "Ann" }, "2");

        Assert.True(dal.CheckTransMails());
        Assert.Equal(new object[] { "Ann", "Bob" }, dal.ShowChecked("1").ToArray());
        Assert.Equal("ann@example.com,bob@example.com", Join(dal.GetEmail2Send("1"), 1));
        // Ann gets small.jpg (200) before big.jpg (3000), even though big.jpg was queued first.
        Assert.Equal("/photos/small.jpg,/photos/big.jpg", Join(dal.GetEmailManual("Ann"), 0));
        Assert.Equal("200", ((string[])dal.GetEmailManual("Ann")[0])[1]);
        Assert.Equal(new[] { "Ann", "Bob" }, dal.GetEname());
        Assert.Equal(new[] { "ann@example.com", "bob@example.com" }, dal.GetEmail());
        Assert.Equal(3, dal.CountReader("select count(*) from TransMails"));

        // One overload removes the named recipients from a tag. The other empties the whole tag.
        dal.DeleteTagdetail(new[] { "Bob" }, "1");
        Assert.Equal(new object[] { "Ann" }, dal.ShowChecked("1").ToArray());
        dal.DeleteTagdetail("2");
        Assert.Empty(dal.ShowChecked("2"));
        // This removes Ann's remaining tag-1 row, which leaves TransMails empty.
        dal.DeleteEname("Ann");
        Assert.False(dal.CheckTransMails());

        // No file has the tag 9, so Bob has nothing to be sent.
        dal.AddTranCheck(new[] { "Bob" }, "9");
        Assert.Empty(dal.GetEname());
    }

    [Fact]
    public void SettingsAreKept()
    {
        dal.UpdateLimitingSize(2.5);
        Assert.Equal(2.5, dal.SizeLimit());
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        // Under de-DE, 1.5 would print as "1,5". Reading back 1.5 shows the size is stored
        // independent of the culture.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            dal.UpdateLimitingSize(1.5);
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }
        Assert.Equal(1.5, dal.SizeLimit());

        dal.SetLvalues("SentItems", "0");
        Assert.Equal("0", dal.GetLvalues("SentItems"));
        dal.SetLvalues("SentItems", "1");
        Assert.Equal("1", dal.GetLvalues("SentItems"));
        // An unknown key throws rather than returning null or an empty string.
        Assert.ThrowsAny<Exception>(() => dal.GetLvalues("Unknown"));
    }

    [Fact]
    public void ATableIsEmptiedByName()
    {
        AddAnnAndBob();
        dal.TrancateAll("Contacts");
        Assert.Empty(dal.GetAllContacts());
        Assert.Equal("Friends", Join(dal.GetGroup(), 0));
        // Emptying Contacts leaves Grouptbl intact, and an unknown table name throws.
        Assert.ThrowsAny<Exception>(() => dal.TrancateAll("NoSuchTable"));
    }
}
