/*
 * Checks the address rule of SystemClas.IsLegal, that Contact throws on an illegal address, and
 * that Contacts keeps items by index. The assembly attribute puts every test class into one
 * collection, so they run one after another rather than in parallel over the shared database file
 * and Outlook folder.
 */
using System;
using SendAttachMail;
using Xunit;

[assembly: CollectionBehavior(CollectionBehavior.CollectionPerAssembly)]

public class ContactTests
{
    [Fact]
    public void IsLegalTakesOneAtAndPlainCharactersWithNothingEmptyBesideADotOrAt()
    {
        Assert.True(SystemClas.IsLegal("ann.lee_1-x@mail.example.com"));
        Assert.False(SystemClas.IsLegal("ann@b@example.com"));
        Assert.False(SystemClas.IsLegal("ann.example.com"));
        Assert.False(SystemClas.IsLegal("ann lee@example.com"));
        // A non-ASCII letter is refused even though it is a letter.
        Assert.False(SystemClas.IsLegal("zoë@example.com"));
        Assert.False(SystemClas.IsLegal("ann.@example.com"));
        Assert.False(SystemClas.IsLegal("ann@.example.com"));
        Assert.False(SystemClas.IsLegal("ann@example..com"));
        Assert.False(SystemClas.IsLegal(".ann@example.com"));
        Assert.False(SystemClas.IsLegal("ann@example.com."));
    }

    [Fact]
    public void AContactWithAnIllegalAddressIsNotCreated()
    {
        Exception e = Assert.Throws<Exception>(() => new Contact("Ann", "ann@@example.com"));
        Assert.Equal("Illegal Email format.", e.Message);
    }

    [Fact]
    public void ContactsAreAddedReadReplacedAndRemovedByIndex()
    {
        Contacts list = new Contacts();
        Contact ann = new Contact("Ann", "ann@example.com");
        Contact bob = new Contact("Bob", "bob@example.com");
        Assert.Equal(0, list.Add(ann));
        Assert.Equal(1, list.Add(bob));
        Assert.Same(bob, list[1]);

        list[0] = bob;
        Assert.Same(bob, list[0]);

        // After the replacement both slots hold bob. One entry remains, so remove takes out a
        // single occurrence and not every match.
        list.remove(bob);
        Assert.Equal("Name: Bob Email: bob@example.com", Assert.Single(list).ToString());
    }
}
