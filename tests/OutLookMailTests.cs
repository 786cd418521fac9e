/*
 * Sends three mails through three OutLookMail constructor forms and inspects what lands under the
 * Outlook folder beside the tests. The SentItems setting is read at send time: with "1" a copy
 * goes to Sent Items, with "0" none does. Sent finds a mail's folder by its subject line, because
 * folder names are built from the time and a GUID. It returns null when nothing matches.
 */
using System;
using System.IO;
using SendAttachMail;
using Xunit;

public class OutLookMailTests
{
    private static string Here(string name)
    {
        return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
    }

    private static string Sent(string folder, string subject)
    {
        foreach (string dir in Directory.GetDirectories(Here(Path.Combine("Outlook", folder))))
            if (File.ReadAllText(Path.Combine(dir, "message.txt")).Contains("Subject: " + subject + "\r\n"))
                return dir;
        return null;
    }

    [Fact]
    public void EachMailLeavesWithItsFilesAndACopyStaysUnlessSentItemsIsZero()
    {
        // Clearing earlier runs ensures the Single check counts only this run's copies.
        if (Directory.Exists(Here("Outlook")))
            Directory.Delete(Here("Outlook"), true);
        File.WriteAllText(Here("photo.jpg"), "photo");
        DataAccessLayer dal = new DataAccessLayer();

        dal.SetLvalues("SentItems", "1");
        new OutLookMail("ann@example.com", "cc@example.com", "bcc@example.com", "Kept", "Hi <b>Ann</b>", Here("photo.jpg")).SendMail();
        dal.SetLvalues("SentItems", "0");
        // In this form the second address lands in BCC, and a null entry in the file list does not
        // stop the send.
        new OutLookMail("bob@example.com", "boss@example.com", "Not kept", "Hi", new[] { Here("photo.jpg"), null }).SendMail();
        new OutLookMail("cy@example.com", "Also not kept", "Hi", new[] { Here("photo.jpg") }).SendMail();
        // Leaves SentItems at "1" for the tests that follow.
        dal.SetLvalues("SentItems", "1");

        string kept = File.ReadAllText(Path.Combine(Sent("Outbox", "Kept"), "message.txt"));
        Assert.StartsWith("To: ann@example.com\r\nCC: cc@example.com\r\nBCC: bcc@example.com\r\n", kept);
        // The HTML body is followed by two line breaks.
        Assert.Contains("Hi <b>Ann</b><br><br>", kept);
        Assert.Contains("BCC: boss@example.com\r\n", File.ReadAllText(Path.Combine(Sent("Outbox", "Not kept"), "message.txt")));
        foreach (string subject in new[] { "Kept", "Not kept", "Also not kept" })
            Assert.Equal("photo", File.ReadAllText(Path.Combine(Sent("Outbox", subject), "photo.jpg")));

        Assert.Equal(Path.GetFileName(Sent("Outbox", "Kept")), Path.GetFileName(Assert.Single(Directory.GetDirectories(Here("Outlook/Sent Items")))));
    }
}
