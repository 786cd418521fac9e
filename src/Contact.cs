/*
 * Holds a contact's name and email, rejecting any email that SendAttachMail.SystemClas.IsLegal
 * turns down, and keeps contacts in a typed list built on CollectionBase.
 */
using System;
using System.Collections.Generic;
using System.Collections;


namespace SendAttachMail
{
	public class Contact 
	{   
      
        public string Name;
        private string email; 

        public string Email
        {
            get
            {
                return email; 
            }
            set
            {
                if (!SendAttachMail.SystemClas.IsLegal(value)) throw new Exception("Illegal Email format.");
                email = value; 
            }
        }
       
		public Contact(string name,string email)
		{
            Name = name;
            // Assigning through the Email property rather than the field means the constructor
            // throws on an email IsLegal rejects, so no Contact is built with one.
            Email = email; 

		}
		public override string ToString()
		{
            return  "Name: " +Name+" Email: " + email ;
			
		}
		
	}

    public class Contacts : System.Collections.CollectionBase
    {
        public int Add(Contact C2add)
        {
            // Returns the index the contact was stored at; the list takes duplicates without
            // complaint.
            return InnerList.Add(C2add);
        }

        public void remove(Contact C2Remove)
        {
            InnerList.Remove(C2Remove);
        }

        public Contact this[int Index]
        {
            get
            {
                return ((Contact)InnerList[Index]);
            }
            set
            {
                InnerList[Index] = value;
            }
        }
    }


}
