// Stand-in for Microsoft Outlook and its interop assembly, neither of which exists here: only
// the members that OutLookMail calls. Send() does a mail client's part with plain files: it
// writes the message and its attached files into Outlook/Outbox beside the running program,
// and a copy into Outlook/Sent Items unless DeleteAfterSubmit is set.
using System;
using System.Collections;
using System.IO;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem }

    public enum OlBodyFormat { olFormatHTML }

    public enum OlAttachmentType { olByValue }

    public class Application
    {
        public NameSpace GetNamespace(string type)
        {
            return new NameSpace();
        }

        public object CreateItem(OlItemType itemType)
        {
            return new MailItem();
        }
    }

    public class NameSpace
    {
        // There is no profile to choose and no session to open here.
        public void Logon(object profile, object password, object showDialog, object newSession)
        {
        }
    }

    public class Attachments
    {
        internal ArrayList Files = new ArrayList();

        public void Add(object source, object type, object position, object displayName)
        {
            if (!File.Exists((string)source))
                throw new FileNotFoundException("Cannot find this file.", (string)source);
            Files.Add(source);
        }
    }

    public class MailItem
    {
        public string To;
        public string CC;
        public string BCC;
        public string Subject;
        public string HTMLBody;
        public OlBodyFormat BodyFormat;
        public bool DeleteAfterSubmit;
        public Attachments Attachments = new Attachments();

        public void Send()
        {
            string name = DateTime.Now.ToString("yyyyMMdd-HHmmss-") + Guid.NewGuid().ToString("N");
            Write(Path.Combine("Outbox", name));
            if (!DeleteAfterSubmit)
                Write(Path.Combine("Sent Items", name));
        }

        private void Write(string folder)
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Outlook", folder);
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "message.txt"), "To: " + To + "\r\nCC: " + CC + "\r\nBCC: " + BCC
                + "\r\nSubject: " + Subject + "\r\n\r\n" + HTMLBody);
            foreach (string file in Attachments.Files)
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)), true);
        }
    }
}
