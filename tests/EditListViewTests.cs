/*
 * Checks that double-clicking a row's group cell in SMK_EditListView shows its combo box filled
 * with the database's groups, and that picking an entry writes into the row's third cell.
 * ClickedList exists because OnMouseDown and OnDoubleClick are protected and can only be raised
 * from a subclass.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SendAttachMail;
using Xunit;

public class EditListViewTests
{
    private class ClickedList : SMK_EditListView
    {
        public void DoubleClickAt(int x, int y)
        {
            OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            OnDoubleClick(EventArgs.Empty);
        }
    }

    [Fact]
    public void AGroupChosenInTheDropDownSetsTheGroupCell()
    {
        DataAccessLayer dal = new DataAccessLayer();
        dal.TrancateAll("Contacts");
        dal.TrancateAll("Grouptbl");
        dal.AddGroup("Friends");
        dal.AddGroup("Work");

        using (Form form = new Form())
        {
            ClickedList list = new ClickedList { Dock = DockStyle.Fill };
            form.Controls.Add(list);
            form.Show();
            ListViewItem row = list.Items.Add("Ann");
            row.SubItems.Add("ann@example.com");
            row.SubItems.Add("Friends");
            // Showing the form and pumping messages creates the handle and lays out the row, so
            // row.Bounds holds real coordinates.
            Application.DoEvents();

            ComboBox groups = list.Controls.OfType<ComboBox>().Single();
            // A click 100 pixels below the row hits no item, so the box stays hidden. The same x
            // on the row itself opens it.
            list.DoubleClickAt(350, row.Bounds.Bottom + 100);
            Assert.False(groups.Visible);
            list.DoubleClickAt(350, row.Bounds.Y + 2);
            Assert.True(groups.Visible);
            Assert.Equal(new object[] { "Friends", "Work" }, groups.Items.Cast<object>().ToArray());

            groups.SelectedIndex = 1;
            Assert.Equal("Work", row.SubItems[2].Text);
        }
    }
}
