/*
 * Shows a details-view list with Name, Email and Group columns, in which double-clicking a Group
 * cell opens a drop-down list of groups from DataAccessLayer over that cell. MouseDown records the
 * item and point under the cursor; DoubleClick then maps that X to a column by adding up column
 * widths and uses the saved item. Picking a group writes it into the cell at once, and Enter,
 * Escape or losing focus hides the list. The group names are loaded in the constructor and loaded
 * again each time the list drops down.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;

namespace SendAttachMail
{
       public class SMK_EditListView : ListView
       {
              /// <summary>
              /// Cursor position of the last mouse-down, read by SMKDoubleClick to find the clicked
              /// column.
              /// </summary>
              private int X = 0;
              private int Y = 0;
              /// <summary>
              /// Item under the last mouse-down; null when the press was over empty space.
              /// </summary>
              private ListViewItem li;
              /// <summary>
              /// Column index found by the last double-click; every write-back handler uses it to
              /// pick the sub-item to change.
              /// </summary>
              private int subItemSelected = 0;
              private string subItemText;
              private ColumnHeader columnHeader1;
              private ColumnHeader columnHeader2;
              private ColumnHeader columnHeader3;
              private TextBox editBox = new TextBox();
              /// <summary>
              /// Child control laid over a Group cell while choosing; hidden otherwise.
              /// </summary>
              private ComboBox cmbBox = new ComboBox();
              private DataAccessLayer dal = new DataAccessLayer();

              public SMK_EditListView()
              {
                     // Each row is a string array whose element 0 is the group name shown in the
                     // list.
                     ArrayList TheGroup = dal.GetGroup();
                     cmbBox.Items.Clear();
                     foreach (string[] gp in TheGroup)
                            cmbBox.Items.Add(gp[0]);

                     // Zero size until SMKDoubleClick sizes and places it over a cell.
                     cmbBox.Size = new Size(0, 0);
                     cmbBox.Location = new Point(0, 0);

                     this.Controls.AddRange(new Control[] { cmbBox });
                     cmbBox.SelectedIndexChanged += new EventHandler(CmbSelected);
                     cmbBox.LostFocus += new EventHandler(CmbFocusOver);
                     cmbBox.KeyPress += new KeyPressEventHandler(CmbKeyPress);
                     cmbBox.DropDown += new EventHandler(cmbBox_DropDown);
                     cmbBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                     cmbBox.BackColor = Color.SkyBlue;
                     // DropDownList allows only listed groups, never typed text.
                     cmbBox.DropDownStyle = ComboBoxStyle.DropDownList;
                     cmbBox.Hide();



                     columnHeader1 = new System.Windows.Forms.ColumnHeader();
                     columnHeader2 = new System.Windows.Forms.ColumnHeader();
                     columnHeader3 = new System.Windows.Forms.ColumnHeader();

                     // Column order matters: SMKDoubleClick maps clicks by index and opens the
                     // list only for the column titled "Group".
                     this.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeader1, columnHeader2, columnHeader3 });
                     this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

                     this.FullRowSelect = true;
                     this.Name = "listView1";
                     this.Size = new System.Drawing.Size(0, 0);
                     this.TabIndex = 0;
                     this.View = System.Windows.Forms.View.Details;
                     // MouseDown fires before DoubleClick, so li, X and Y are current when the
                     // double-click handler runs.
                     this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SMKMouseDown);
                     this.DoubleClick += new System.EventHandler(this.SMKDoubleClick);
                     this.GridLines = true;
                     // ColumnHeader
                     columnHeader1.Text = "Name";
                     columnHeader1.Width = 150;
                     columnHeader2.Text = "Email";
                     columnHeader2.Width = 150;
                     columnHeader3.Text = "Group";
                     columnHeader3.Width = 107;
              }

              private void CmbKeyPress(object sender, KeyPressEventArgs e)
              {
                     // Enter or Escape closes the combo box; the cell has already been changed by
                     // CmbSelected, so Escape does not undo a choice.
                     if (e.KeyChar == (char)Keys.Enter || e.KeyChar == (char)Keys.Escape)
                            cmbBox.Hide();
              }
              /// <summary>
              /// Writes the choice to the cell as soon as the selection changes; an index of -1
              /// means nothing is selected and is ignored.
              /// </summary>
              private void CmbSelected(object sender, System.EventArgs e)
              {
                     int i = cmbBox.SelectedIndex;

                     if (i >= 0)
                     {
                            li.SubItems[subItemSelected].Text = cmbBox.Items[i].ToString();
                     }
              }

              /// <summary>
              /// Only hides the list; any choice was already written by CmbSelected.
              /// </summary>
              private void CmbFocusOver(object sender, System.EventArgs e)
              {
                     cmbBox.Hide();
              }

              /// <summary>
              /// Enter copies the text box into the cell before hiding it; Escape hides it without
              /// writing.
              /// </summary>
              private void EditOver(object sender, KeyPressEventArgs e)
              {
                     if (e.KeyChar == (char)Keys.Enter)
                     {
                            li.SubItems[subItemSelected].Text = editBox.Text;
                            editBox.Hide();
                     }
                     if (e.KeyChar == (char)Keys.Escape)
                            editBox.Hide();

              }
              /// <summary>
              /// Leaving the text box keeps its text in the cell, unlike Escape.
              /// </summary>
              private void FocusOver(object sender, System.EventArgs e)
              {
                     li.SubItems[subItemSelected].Text = editBox.Text;
                     editBox.Hide();
              }

              public void SMKDoubleClick(object sender, System.EventArgs e)
              {

                     // With widths 150, 150 and 107, X = 200 fails 0–150, then matches 150–300 as
                     // column 1 (Email). X = 410 matches nothing, so the loop ends with StartX and
                     // EndX both 407 and the check below returns.
                     int StartX = 0;
                     int EndX = this.Columns[0].Width;

                     for (int i = 0; i < this.Columns.Count; i++)
                     {

                            // Strict bounds mean a click exactly on a column border matches no
                            // column.
                            if (X > StartX && X < EndX)
                            {
                                   subItemSelected = i;
                                   break;
                            }
                            StartX = EndX;
                            if (i + 1 < this.Columns.Count)
                                   EndX += this.Columns[i + 1].Width;
                     }
                     // li comes from SMKMouseDown and is null over empty space. A double-click
                     // there, on a column border or right of the last column opens nothing.
                     if (li == null || X <= StartX || X >= EndX)
                            return;
                     System.Console.WriteLine("SUB ITEM SELECTED = " + li.SubItems[subItemSelected].Text);
                     subItemText = li.SubItems[subItemSelected].Text;
                     string TheHeader = this.Columns[subItemSelected].Text;

                     // Only the Group column opens an editor; Name and Email cells are not changed
                     // here.
                     if (TheHeader == "Group")
                     {
                            // The width of the matched column and the height of the item's row
                            // make the list cover exactly that cell.
                            cmbBox.Size = new Size(EndX - StartX, li.Bounds.Bottom - li.Bounds.Top);
                            cmbBox.Location = new Point(StartX, li.Bounds.Y);
                            cmbBox.Show();
                            cmbBox.Text = subItemText;
                            cmbBox.SelectAll();
                            cmbBox.Focus();
                     }

              }

              private void cmbBox_DropDown(object sender, EventArgs e)
              {
                     // Reloading on each drop-down shows groups added after the control was
                     // created.
                     ArrayList TheGroup = dal.GetGroup();
                     cmbBox.Items.Clear();
                     foreach (string[] gp in TheGroup)
                            cmbBox.Items.Add(gp[0]);
              }

              public void SMKMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
              {
                     // Recorded on every press, so a later double-click always uses the latest
                     // item and position.
                     li = this.GetItemAt(e.X, e.Y);
                     X = e.X;
                     Y = e.Y;
              }
       }
}
