/*
 * Builds one HTML mail and sends it through Outlook's COM interop. The constructors only store
 * recipients, subject, body and attachments. The two array constructors set MailAttch to "none",
 * and SendMail reads that marker to add every array entry instead of one path. SendMail logs on to
 * MAPI, fills a new MailItem, appends a fixed footer with a link to the body, attaches files, and
 * reads the "SentItems" setting from DataAccessLayer to decide whether Outlook keeps a sent copy.
 */
using Outlook = Microsoft.Office.Interop.Outlook;

namespace SendAttachMail
{
    public class OutLookMail
    {
        private string MailTo;
        private string MailCc;
        private string MailBcc;
        private string MailSubject;
        private string MailBody;
        private string MailAttch; // none = has list: please use arry instead
        private string[] MailAttchArr;
        public OutLookMail(string mailTo, string mailCc, string mailBcc, string mailSubject, string mailBody, string mailAttch)
        {
            this.MailTo = mailTo;
            this.MailCc = mailCc;
            this.MailBcc = mailBcc;
            this.MailSubject = mailSubject;
            this.MailBody = mailBody;
            this.MailAttch = mailAttch;
        }
        /// <summary>
        /// Leaves MailCc null, so the CC line is set to null when sending.
        /// </summary>
        public OutLookMail(string mailTo, string mailbcc, string mailSubject, string mailBody, string[] mailAttch)
        {
            this.MailTo = mailTo;
            this.MailSubject = mailSubject;
            this.MailBody = mailBody;
            this.MailAttchArr = mailAttch;
            this.MailBcc = mailbcc;
            this.MailAttch = "none";
        }
        /// <summary>
        /// Leaves both MailCc and MailBcc null.
        /// </summary>
        public OutLookMail(string mailTo,  string mailSubject, string mailBody, string[] mailAttch)
        {
            this.MailTo = mailTo;
            this.MailSubject = mailSubject;
            this.MailBody = mailBody;
            this.MailAttchArr = mailAttch;
            this.MailAttch = "none";
        }
        public void SendMail()
        {
            DataAccessLayer dal = new DataAccessLayer();

            Outlook.Application outlook = new Outlook.Application();
            Outlook.NameSpace ns = outlook.GetNamespace("MAPI");
            // Logs on with no profile name or password, allowing Outlook to show its profile
            // dialog and start a new session.
            ns.Logon(null, null, true, true);
            Outlook.MailItem outlookMailItem = (Outlook.MailItem)outlook.CreateItem(Outlook.OlItemType.olMailItem);
            outlookMailItem.To = MailTo;
            outlookMailItem.CC = MailCc;
            outlookMailItem.BCC = MailBcc;
            // HTML format is set before HTMLBody, so the body with its markup footer is sent as
            // HTML.
            outlookMailItem.BodyFormat = Outlook.OlBodyFormat.olFormatHTML;
            outlookMailItem.Subject = MailSubject;
            outlookMailItem.HTMLBody = "<span ><font size='2' face='Arial'> " + MailBody + "<br><br>  This mail was sent to you via M2M <br>A simple way of sending many photos to many individuals.</font></span>  <span'><i></i></span><br><a href=http://www.dravinix.com><span lang='en-us'><i><u></u></i><i><u><font color=#0000f0 size='2' face='Arial'>www.dravinix.com</font></u></i><i></i></span></a>";
            // The "none" marker from the array constructors selects the array branch; otherwise
            // MailAttch is treated as one file path.
            if (MailAttch == "none")
            {
                foreach (string Attch in MailAttchArr)
                {
                    // Null slots are skipped, so a partly filled array can be passed.
                    if (Attch != null)
                        outlookMailItem.Attachments.Add(Attch, Outlook.OlAttachmentType.olByValue, 1, "appident");
                }
            }
            else
                outlookMailItem.Attachments.Add(MailAttch, Outlook.OlAttachmentType.olByValue, 1, "appident");

            // A stored value of 0 deletes the item after submission, leaving no copy in Sent
            // Items; any other number keeps it, and a non-numeric value makes int.Parse throw
            // before Send.
            if (int.Parse(dal.GetLvalues("SentItems")) == 0)
                outlookMailItem.DeleteAfterSubmit = true;
            else
                outlookMailItem.DeleteAfterSubmit = false;

            outlookMailItem.Send();

        }
    }
}
