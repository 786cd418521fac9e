/*
 * Reads and writes an Access database through OLE DB for contacts and groups, favorites, file
 * paths batched under integer tags, recipient rows in TransMails, a size limit and named last
 * values. Most methods call open(), build a fresh command whose ? parameters bind in the order
 * they are added, run their statements and call close(). The con, cmd and reader fields are
 * shared, so each call replaces the previous call's objects. GetEname and GetEmailManual join
 * TransMails rows from AddTranCheck to BatchFPath rows from Add2BatchFPath through FileTag =
 * TagKey.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Windows.Forms;


namespace SendAttachMail
{
	public class DataAccessLayer
	{
       /// <summary>
       /// Null until the first open(), so close() needs open() to have run before it.
       /// </summary>
       OleDbConnection con; 
       /// <summary>
       /// Most methods replace this command first; CheckTransMails and GetEmail keep using the
       /// object the previous call left here.
       /// </summary>
       OleDbCommand cmd=new OleDbCommand();
       
       string FPath=Application.StartupPath;
       OleDbDataReader reader;
       OleDbDataAdapter adap=new OleDbDataAdapter();
       public DataAccessLayer()
       {
           adap = new OleDbDataAdapter();
           
       }

       public void open()
       {
            
           
           // Each call creates a new connection to Email.mdb in the startup folder, closing the
           // previous one first, which a query that threw has left open.
           if (con != null)
               con.Close();
           con = new OleDbConnection("Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Database Password=;Data Source=" + FPath + "\\Email.mdb;Password=;Jet OLEDB:Engine Type=5;Jet OLEDB:Global Bulk Transactions=1;Provider=Microsoft.Jet.OLEDB.4.0;Jet OLEDB:System database=;Jet OLEDB:SFP=False;Extended Properties=;Mode=Share Deny None;Jet OLEDB:New Database Password=;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;User ID=Admin;Jet OLEDB:Encrypt Database=False");
           con.Open();


       }

       /// <summary>
       /// Returns one string[4] per active contact: name, email, contact id, group name. The inner
       /// join drops contacts whose Groupid matches no group.
       /// </summary>
       public ArrayList GetCustomer()
       {
           open();
           cmd = new OleDbCommand();
           cmd.Connection = con;
           cmd.CommandText = "SELECT Contacts.Fname, Contacts.Email,Contacts.fldid, Grouptbl.groupName  FROM Contacts INNER JOIN Grouptbl ON Contacts.Groupid = Grouptbl.fldid where active=1";
           reader = cmd.ExecuteReader();
           ArrayList arr = new ArrayList();
           while (reader.Read())
           {
               String[] str = new String [4];
               str[0] = reader["Fname"].ToString();
               str[1] = reader["Email"].ToString();
               str[2] = reader["fldid"].ToString();
               str[3] = reader["groupName"].ToString();
               arr.Add(str);

           }
           close();
           reader.Close();
           return arr;
       }
       /// <summary>
       /// Matches with LIKE, so wildcard characters in GroupName widen the match and the first
       /// matching id is returned. With no match ExecuteScalar gives null and the int cast throws.
       /// </summary>
       public int GetGroupID(string GroupName)
       {
           open();
           cmd = new OleDbCommand();
           cmd.Connection = con;
           cmd.CommandText = @"select fldid from Grouptbl where groupName like ?"; 
           cmd.Parameters.AddWithValue("?", GroupName);
          int Groupid=(int)cmd.ExecuteScalar();
          close();
          return Groupid;

       }
       public void AddCustomer(string Name, string Email,string GroupName)
       {
           // The lookup opens and closes its own connection before the insert opens another.
           int GroupId = GetGroupID(GroupName); 
           open();
           cmd = new OleDbCommand();
           cmd.Connection = con;
           // The new row is marked active and the group id is written into the SQL text; the two ?
           // take Name then Email in that order.
           cmd.CommandText = "Insert into contacts (Fname,Email,Active,Groupid) values(?,?,1,"+GroupId+")"; 
           cmd.Parameters.AddWithValue("?", Name);
           cmd.Parameters.AddWithValue("?", Email);
           cmd.ExecuteNonQuery();
           close(); 

       }
       /// <summary>
       /// Both name and email must match, and inactive rows are deleted as well.
       /// </summary>
       public void DeleteCustomer(string Fname, string Email)
       {
           open();
           cmd = new OleDbCommand();
           cmd.Connection = con;
           cmd.CommandText = "delete from contacts where Fname =? and Email = ?";
           cmd.Parameters.AddWithValue("?", Fname);
           cmd.Parameters.AddWithValue("?", Email);
           cmd.ExecuteNonQuery();
           close(); 
       }


       /// <summary>
       /// LIKE can remove several favorites whose names fit the pattern.
       /// </summary>
       public void DeleteFavoritCustomer(string Ename) {

           open(); 
           cmd = new OleDbCommand();
           cmd.Connection = con;
           cmd.CommandText = "delete from Favorites where Fname like ?";
           cmd.Parameters.AddWithValue("?", Ename);
           cmd.ExecuteNonQuery();
           close(); 

       }


       /// <summary>
       /// The group name is resolved to an id first, then the row with id Id gets new name, email
       /// and group.
       /// </summary>
       public void UpdateCustomer(string Name, string Email,int Id,string GroupName)
       {
           int GroupId = GetGroupID(GroupName); 
           open();
           cmd = new OleDbCommand();
           cmd.Connection = con;
           cmd.CommandText = "Update contacts set Fname =?, Email =?,Groupid="+GroupId+" where fldid =" + Id;
           cmd.Parameters.AddWithValue("?", Name);
           cmd.Parameters.AddWithValue("?", Email);
           cmd.ExecuteNonQuery();
           close(); 

       }

       /// <summary>
       /// Only active contacts, in whatever order the database returns them.
       /// </summary>
       public ArrayList GetComboFname()
       {
           open();
           cmd = new OleDbCommand();
           cmd.Connection = con;
           cmd.CommandText = "select Fname from contacts where active=1";
           reader = cmd.ExecuteReader();
           ArrayList arr = new ArrayList(); 
           while (reader.Read())
           {
               arr.Add(reader["Fname"].ToString());
               
           }
           close();       
           reader.Close();
           return arr; 


       }

       /// <summary>
       /// Returns a flat list of alternating name and email, and also inserts the first match into
       /// Favorites as a side effect; with no match the list is empty and nothing is inserted.
       /// </summary>
       public ArrayList GetFnameRemail(string Name)
       {
          
           open(); 
           cmd = new OleDbCommand();
           cmd.Connection = con;
           cmd.CommandText = "select Fname,Email from contacts where active=1 and Fname like ?";
           cmd.Parameters.AddWithValue("?", Name);
           reader = cmd.ExecuteReader();
           ArrayList arr = new ArrayList();
           while (reader.Read())
           {
               arr.Add(reader["Fname"].ToString());
               arr.Add(reader["Email"].ToString());

           }
           reader.Close();

           // Each row adds two entries, so arr[0] and arr[1] are the first row's name and email;
           // with matches n1/e1 and n2/e2 the list is [n1, e1, n2, e2] and only n1, e1 goes into
           // Favorites.
           if (arr.Count > 0)
           {
               cmd.CommandText = "Insert into Favorites (Fname,Email) values(?,?)";
               // The command still holds the search value; without clearing, that value would bind
               // to the insert's first ?.
               cmd.Parameters.Clear();
               cmd.Parameters.AddWithValue("?", arr[0].ToString());
               cmd.Parameters.AddWithValue("?", arr[1].ToString());
               cmd.ExecuteNonQuery();
           }

           close();       
           reader.Close();
           return arr; 



       }

       /// <summary>
       /// Returns string[3] per favorite: name, email and the favorite's own id, which
       /// DeleteFavorites takes.
       /// </summary>
       public ArrayList GetFavorite()
       {
           open();
           cmd = new OleDbCommand();
           cmd.Connection = con;
           cmd.CommandText = "select * from Favorites";
           reader = cmd.ExecuteReader();
           ArrayList arr = new ArrayList();
           while (reader.Read())
           {
               String[] str = new String[3];
               str[0] = reader["Fname"].ToString();
               str[1] = reader["Email"].ToString();
               str[2] = reader["fldid"].ToString();
               arr.Add (str);

           }
           close();
           reader.Close();
           return arr;


       }
       /// <summary>
       /// Unlike GetCustomer this includes inactive contacts and needs no group; rows are sorted by
       /// name as string[3] of name, email, contact id.
       /// </summary>
       public ArrayList GetAllContacts()
       {
           open();
           cmd = new OleDbCommand();
           cmd.Connection = con;
           cmd.CommandText = "select * from Contacts order by Fname";
           reader = cmd.ExecuteReader();
           ArrayList arr = new ArrayList();
           while (reader.Read())
           {
               String[] str = new String[3];
               str[0] = reader["Fname"].ToString();
               str[1] = reader["Email"].ToString();
               str[2] = reader["fldid"].ToString();
               arr.Add(str);

           }
           close();
           reader.Close();
           return arr;


       }


       /// <summary>
       /// Id is the favorite id from slot 2 of GetFavorite's arrays.
       /// </summary>
       public void DeleteFavorites(int Id)
       {
           open();
           cmd = new OleDbCommand();
           cmd.Connection = con;
           cmd.CommandText = "delete from Favorites where fldid =" + Id;
           cmd.ExecuteNonQuery();
           close(); 

       }

       
       /// <summary>
       /// Closes only the connection; the reader is closed by each caller.
       /// </summary>
       public void close()
       {
           con.Close();
       }

       /// <summary>
       /// Several paths can share one tag. DeleteBatchFPath removes them together, and
       /// GetEmailManual reaches them from TransMails by that tag.
       /// </summary>
       public void Add2BatchFPath(int tag, string FPath, string Size)
       {
           open();
           cmd = new OleDbCommand();
           cmd.Connection = con;
           cmd.CommandText = "Insert into BatchFPath (TagKey,FPath,[Size])  values(" + tag + ",?,?)";
           cmd.Parameters.AddWithValue("?", FPath);
           cmd.Parameters.AddWithValue("?", Size);

           cmd.ExecuteNonQuery();
           close();
       }

       /// <summary>
       /// Removes every path stored under the tag.
       /// </summary>
       public void DeleteBatchFPath(int Id)
       {
           open();
           cmd = new OleDbCommand();
           cmd.Connection = con;
           cmd.CommandText = "delete from BatchFPath where TagKey =" + Id;
           cmd.ExecuteNonQuery();
           close();
       }

       public void TrancateAll(string TableName)
       {
           open();
           cmd = new OleDbCommand();
           cmd.Connection = con;
           // Square brackets are stripped and the name wrapped in one pair, so "Batch]FPath"
           // becomes [BatchFPath]; every row of that table is deleted.
           cmd.CommandText = "delete from [" + TableName.Replace("[", "").Replace("]", "") + "]";
           cmd.ExecuteNonQuery();
           close();
       }

       /// <summary>
       /// For each name, writes one TransMails row per contact whose name matches with LIKE, active
       /// or not, carrying tagStr and that contact's email. A name with no match adds nothing; two
       /// matching contacts add two rows.
       /// </summary>
       public void AddTranCheck(string[] Check,string tagStr)
       {
           cmd = new OleDbCommand();
           open();
           cmd.Connection = con;

           foreach(string ename in Check )
           {
               // The three ? take tagStr, the name stored as Ename, and the same name used as the
               // LIKE pattern.
               cmd.CommandText = @"insert into TransMails (FileTag,Ename,Email) " +
               @" select ?,?,Email from Contacts where Fname like ?";
               // The one command is reused on every pass, so the previous pass's values are
               // cleared first.
               cmd.Parameters.Clear();
               cmd.Parameters.AddWithValue("?", tagStr);
               cmd.Parameters.AddWithValue("?", ename);
               cmd.Parameters.AddWithValue("?", ename);
               cmd.ExecuteNonQuery(); 

           }
           close(); 




       }

       /// <summary>
       /// True when TransMails has at least one row, under any tag.
       /// </summary>
       public Boolean CheckTransMails()
       {
           open();
           cmd.Connection = con;
           cmd.CommandText = "select count(*) from TransMails";
           int A = (int)cmd.ExecuteScalar();
           close();
           if (A > 0) return true ;
           else return false; 

       


       }



       /// <summary>
       /// Removes every recipient row under the tag.
       /// </summary>
       public void DeleteTagdetail(string tagStr)
       {
           cmd = new OleDbCommand();
           open();
           cmd.Connection = con;
           cmd.CommandText = "delete from TransMails where FileTag like ?";
           cmd.Parameters.AddWithValue("?", tagStr);
           cmd.ExecuteNonQuery();          
           close(); 
       }

       /// <summary>
       /// Removes, for each name, only its rows under tagStrNew, leaving its rows under other tags.
       /// </summary>
       public void DeleteTagdetail(string[] tagStr,string tagStrNew) {
           cmd = new OleDbCommand();
           open();
           cmd.Connection = con;
          foreach(string ename in tagStr)
           {
               cmd.CommandText = "delete from TransMails where Ename like ? and FileTag like ?";
               cmd.Parameters.Clear();
               cmd.Parameters.AddWithValue("?", ename);
               cmd.Parameters.AddWithValue("?", tagStrNew);
           cmd.ExecuteNonQuery();

           }
           close(); 

       }



       /// <summary>
       /// Removes the name's rows under every tag.
       /// </summary>
       public void DeleteEname(string Ename)
       {
           cmd = new OleDbCommand();
           open();
           cmd.Connection = con;
           cmd.CommandText = "delete from TransMails where Ename like ?";
           cmd.Parameters.AddWithValue("?", Ename);
           cmd.ExecuteNonQuery();
           close(); 
       }





       /// <summary>
       /// A name appears once per matching row, so a name stored twice under the tag is listed
       /// twice.
       /// </summary>
       public ArrayList ShowChecked(string tagStr)
       {
           cmd = new OleDbCommand();
           open();
           cmd.Connection = con;
          cmd.CommandText = "select Ename from TransMails where FileTag like ? order by Ename";
          cmd.Parameters.AddWithValue("?", tagStr);
          reader = cmd.ExecuteReader();
       
          ArrayList arr = new ArrayList();
          while(reader.Read() )
           {
              arr.Add(reader["Ename"].ToString() );
           }
          close();
          reader.Close();
          return arr;


       } 


       public void UpdateLimitingSize(double size)
       {
           cmd = new OleDbCommand();
           open();
           cmd.Connection = con;
           // Every row of LimitingSize is updated.
           cmd.CommandText = "update LimitingSize set SizeL=?";
           cmd.Parameters.AddWithValue("?", size);
           cmd.ExecuteNonQuery();
           close(); 


       }

       /// <summary>
       /// Returns SizeL from the last row read, or 0 when the table is empty. The cast needs a
       /// double, so a null SizeL throws.
       /// </summary>
       public double SizeLimit()
       {
           cmd = new OleDbCommand();
           double size2return = 0;

           open();
           cmd.Connection = con;
           cmd.CommandText = "select SizeL from LimitingSize";
           reader = cmd.ExecuteReader();

           while (reader.Read())
           {
              size2return = (double) reader["SizeL"];
           }
           close();
           reader.Close();
           return size2return;




       }   



       /// <summary>
       /// Returns string[4] per file for names matching Ename: path, size text, name, email, sorted
       /// by name then size. The size is read by position, reader[1], not by column name.
       /// </summary>
       public ArrayList GetEmailManual( string Ename)
       {
           cmd = new OleDbCommand();
           open();
           cmd.Connection = con;
           cmd.CommandText = @"SELECT BatchFPath.FPath, [BatchFPath.Size], TransMails.Ename, TransMails.Email " +
           	@"FROM TransMails INNER JOIN " +
           	@"BatchFPath ON TransMails.FileTag = BatchFPath.TagKey  where TransMails.Ename like ? order by  TransMails.Ename, [BatchFPath.Size]";
           cmd.Parameters.AddWithValue("?", Ename);

           reader = cmd.ExecuteReader();

           ArrayList arr = new ArrayList();
           while (reader.Read())
           {
           String[] str = new String[4]; 
              str[0]= reader["FPath"].ToString();
              str[1]= reader[1].ToString();
              str[2]= reader["Ename"].ToString();
              str[3]= reader["Email"].ToString();
                 arr.Add(str); 
           }
           close();
           reader.Close();
           return arr;


       }

       /// <summary>
       /// Returns each distinct name in TransMails with at least one file under its tag, in an
       /// array sized by CountReader before reading.
       /// </summary>
       public string[] GetEname()
       {
           // The count keeps, as the following query does, only names with a matching BatchFPath row.
           string sql = "select count(*)  from ( SELECT TransMails.Ename FROM TransMails INNER JOIN BatchFPath ON TransMails.FileTag=BatchFPath.TagKey  group by TransMails.Ename) ";
           int Count2Reader = CountReader(sql); 
           cmd=new OleDbCommand() ;
            int k = 0;
            open();
            cmd.Connection = con;
            cmd.CommandText = @"SELECT TransMails.Ename FROM TransMails INNER JOIN BatchFPath ON TransMails.FileTag=BatchFPath.TagKey  group by TransMails.Ename";
            reader = cmd.ExecuteReader(); 
           // With both queries grouping the same way, for example 3 names, the array has 3 slots
           // filled as k goes 0 to 2.
           string[] enames=new string[Count2Reader]  ;
           while (reader.Read())
           {
               enames [k]= reader["Ename"].ToString();
               k++;
           }
           close();
           reader.Close();
           return enames ;
       }


       /// <summary>
       /// Returns distinct emails across all tags; unlike GetEname there is no join to BatchFPath.
       /// </summary>
       public string[] GetEmail() {
           string sql = "select count(*) from (SELECT email  FROM TransMails group by email ) xx" ;
           int Count2Reader = CountReader(sql);
           int k = 0;
           open();
           cmd.Connection = con;
           cmd.CommandText = "select Email from TransMails group by Email";
           reader = cmd.ExecuteReader();
           string[] emails = new string[Count2Reader]; 
           while (reader.Read())
           {
              emails [k] = reader["Email"].ToString();
               k++; 
           }

          close();
          reader.Close();
          return emails;
          }

       /// <summary>
       /// Runs sql and returns the first column of the last row, or 0 with no rows. The cast needs
       /// an int, which the count(*) queries in this class supply.
       /// </summary>
       public int CountReader(string sql)
       {
       cmd = new OleDbCommand();
        int count=0;
            open();
            cmd.Connection = con;
            cmd.CommandText =sql;
           reader = cmd.ExecuteReader();
        while(reader .Read())
           {
               count = (int) reader [0];
           }
           close();
           reader.Close();
        return count ;


       }


       /// <summary>
       /// Each entry is string[2] holding the group name first and its id second, the reverse of
       /// the usual id-last layout.
       /// </summary>
       public ArrayList GetGroup()
       {
           open();
           cmd = new OleDbCommand();
           cmd.Connection = con;
           cmd.CommandText = "select * from Grouptbl";
           reader = cmd.ExecuteReader();
           ArrayList arr = new ArrayList();
           while (reader.Read())
           {
               String [] str = new string [2]; 
               str[0] = reader["groupName"].ToString();
               str[1] = reader["fldid"].ToString();
               arr.Add(str);

           }
           close();
           reader.Close();
           return arr;


       }

       /// <summary>
       /// Inserts only the name; an existing group with the same name is not checked for.
       /// </summary>
       public void AddGroup(string Group2Add)
       {

           open();
           cmd = new OleDbCommand();
           cmd.Connection = con;
           cmd.CommandText = "insert into Grouptbl (groupName) values( ?)";
           cmd.Parameters.AddWithValue("?", Group2Add);
           cmd.ExecuteNonQuery();
           close(); 
       

       }

       /// <summary>
       /// Deletes the group only when no contact, active or not, refers to it, and returns true.
       /// Otherwise it is kept and false is returned. The count and the delete use separate
       /// connections.
       /// </summary>
       public Boolean RemoveGroup(int Group2Delete)
       {
           open();
           cmd = new OleDbCommand();
           cmd.Connection = con;
           cmd.CommandText = @"select count(*) from Contacts where Groupid =" + Group2Delete;
           int count = (int)cmd.ExecuteScalar();
           close(); 

           if (count == 0)
           {
               open();
               cmd = new OleDbCommand();
               cmd.Connection = con;
               cmd.CommandText = @"delete from Grouptbl where fldid=" + Group2Delete;
               cmd.ExecuteNonQuery();
               close();
               return true;
           }
           else return false; 


       }

       public void UpdateGroup(int fldid, string Group2Update)
       {
           open();
           cmd = new OleDbCommand();
           cmd.Connection = con;
           cmd.CommandText = "Update Grouptbl set groupName=?  where fldid=" + fldid;
           cmd.Parameters.AddWithValue("?", Group2Update);
           cmd.ExecuteNonQuery();
           close();


       }
       /// <summary>
       /// Resolves the name as GetGroupID does, throwing when none matches, then returns each
       /// contact in that group, active or not, as a one-element string[] holding the name, sorted
       /// by name.
       /// </summary>
       public ArrayList GroupSelect(string GroupName)
       {
           open();
           cmd = new OleDbCommand();
           cmd.Connection = con;
           cmd.CommandText = @"select fldid from Grouptbl where groupName like ?";
           cmd.Parameters.AddWithValue("?", GroupName);
           int groupid = (int)cmd.ExecuteScalar();
           close(); 
          open();
          cmd = new OleDbCommand();
          cmd.Connection = con;
          cmd.CommandText = "select * from Contacts where Groupid = "+ groupid + " order by Fname";
          reader = cmd.ExecuteReader();
          ArrayList arr = new ArrayList();
          while (reader.Read())
          {
              String[] str2 = new string[1];

              str2[0] = reader["Fname"].ToString();            
              arr.Add(str2 );
          }
          close();
          reader.Close();
          return arr;

       }

      public System.Collections.ArrayList GetEmail2Send( string FileId)
      {
          open();
          cmd = new OleDbCommand();
          cmd.Connection = con;
            // FileTag is compared with = rather than LIKE, so wildcard characters in FileId are
            // not expanded; the extra * columns are never read.
            cmd.CommandText = "select Ename,Email, * from TransMails where FileTag = ?";
            cmd.Parameters.AddWithValue("?", FileId);
        reader = cmd.ExecuteReader();
        ArrayList arr = new ArrayList();
        while (reader.Read())
        {
            String[] str2 = new string[2];

            str2[0] = reader["Ename"].ToString();
            str2[1] = reader["Email"].ToString(); 
            arr.Add(str2);
        }
        close();
        reader.Close();
        return arr; 
       }
       
      /// <summary>
      /// With no row for ParamterType, ExecuteScalar returns null and the ToString call throws.
      /// </summary>
      public string GetLvalues(string ParamterType)
        {
        open();
       cmd = new OleDbCommand();
       cmd.Connection = con;
       cmd.CommandText = "select LastValueStr from LastValue where ParamterType=?";
       cmd.Parameters.AddWithValue("?", ParamterType);
           string Lvalue = cmd.ExecuteScalar().ToString();
           close();
           return Lvalue  ; 
       }

      /// <summary>
      /// Only updates an existing row, so a ParamterType with no row changes nothing. values is
      /// added first because its ? comes first in the statement.
      /// </summary>
      public void SetLvalues(string ParamterType,string values)
      {
          open();
          cmd = new OleDbCommand();
          cmd.Connection = con;
          cmd.CommandText = "Update LastValue set LastValueStr=? where ParamterType=?";
          cmd.Parameters.AddWithValue("?", values);
          cmd.Parameters.AddWithValue("?", ParamterType);
          cmd.ExecuteNonQuery();

          close();
      
      
      }

      /// <summary>
      /// LIKE is used, so a path with wildcard characters can match other stored paths.
      /// </summary>
      public bool Compare2LV(string path)
      {
      open();
      cmd = new OleDbCommand();
          cmd.Connection = con;
      cmd.CommandText = "select count(*) from BatchFPath where FPath like ?";
      cmd.Parameters.AddWithValue("?", path);
             int count = (int)cmd.ExecuteScalar();
           close();
           if (count > 0)  return true ;
           else  return false ;


       }

       /// <summary>
       /// Returns the tag of the first row whose path equals path. When none does the scalar is
       /// null, and calling ToString on it throws.
       /// </summary>
       public int ReturnTag(string path)
       {
           open();
           cmd = new OleDbCommand();
           cmd.Connection = con;
           cmd.CommandText = "select TagKey from BatchFPath where FPath=?";
           cmd.Parameters.AddWithValue("?", path);
           int returnInt  = int.Parse (cmd.ExecuteScalar().ToString());
           close();
           return returnInt;

       }

	}
}
