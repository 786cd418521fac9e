/*
 * Runs a contact list from the command line or as a window. "add GROUP NAME EMAIL" builds a
 * Contact first, so a bad address fails with exit code 1 before the database changes. It then
 * creates the group if GetGroup does not list it, and stores the contact. "send SUBJECT FILE..."
 * mails the files to each row that GetCustomer returns. With no arguments it fills an
 * SMK_EditListView with the contacts. Any other arguments print the usage text and return 2.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SendAttachMail
{
    /// <summary>
    /// A small host of the library: adds contacts, mails files to every active contact, or shows
    /// the contacts in an SMK_EditListView whose Group cells are changed through a drop-down.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            DataAccessLayer dal = new DataAccessLayer();
            if (args.Length == 4 && args[0] == "add")
            {
                Contact contact;
                try
                {
                    contact = new Contact(args[2], args[3]);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e.Message);
                    return 1;
                }
                bool known = false;
                // Column 0 of each GetGroup row is the group name. The group is added only when no
                // row matches, because the tests show that AddCustomer throws for a group that
                // does not exist.
                foreach (string[] group in dal.GetGroup())
                    known = known || group[0] == args[1];
                if (!known)
                    dal.AddGroup(args[1]);
                dal.AddCustomer(contact.Name, contact.Email, args[1]);
                return 0;
            }
            if (args.Length >= 3 && args[0] == "send")
            {
                string[] files = new string[args.Length - 2];
                for (int i = 0; i < files.Length; i++)
                    files[i] = Path.GetFullPath(args[i + 2]);
                foreach (string[] customer in dal.GetCustomer())
                {
                    // Column 1 of a GetCustomer row is the e-mail address. This is the
                    // four-argument form, taking the recipient, subject, an empty body and the
                    // attachments, so args[1] becomes the subject.
                    new OutLookMail(customer[1], args[1], "", files).SendMail();
                    Console.WriteLine(customer[1]);
                }
                return 0;
            }
            if (args.Length > 0)
            {
                Console.Error.WriteLine("usage: Example.exe [add GROUP NAME EMAIL | send SUBJECT FILE...]");
                return 2;
            }

            Form form = new Form();
            form.Text = "Contacts";
            form.Size = new System.Drawing.Size(440, 300);
            SMK_EditListView list = new SMK_EditListView();
            list.Dock = DockStyle.Fill;
            foreach (string[] customer in dal.GetCustomer())
                list.Items.Add(new ListViewItem(new string[] { customer[0], customer[1], customer[3] }));
            form.Controls.Add(list);
            Application.Run(form);
            return 0;
        }
    }
}
