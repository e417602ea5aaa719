/*
 * Holds one user-control attribute record in memory. A constructor fills the fields from a
 * DataRow, which is either fetched through Provider by id or passed in. Insert, Update and Delete
 * hand the object or its id back to Provider and return the bool Provider reports. A null row
 * leaves the fields at their defaults and sets the inherited haveError flag instead.
 */
using System;
using System.Data;

namespace TalleLor.Components.Business.Control
{

	public class Attribute : DbBaseClass
	{
		private int			id, userControlID;
		private string		type, name, explan, backup;

		public Attribute( int id )
		{ 
			InitData( Provider.GetUserControlAttribute( id ) );
		}

		/// <summary>
		/// Leaves id at 0 and the strings null, for building a new record to pass to Insert.
		/// </summary>
		public Attribute()
		{
		}


		public Attribute( DataRow dr )
		{ 
			InitData( dr );
		}

		private void InitData( DataRow dr )
		{
			if( dr != null )
			{
				// A DBNull in either integer column makes Convert.ToInt32 throw, while DBNull text
				// columns become empty strings through ToString.
				id			= Convert.ToInt32( dr["id"] );
				userControlID	= Convert.ToInt32( dr["userControlID"] );
				name			= dr["name"].ToString();
				type			= dr["type"].ToString();
				explan			= dr["explan"].ToString();
				backup			= dr["backup"].ToString();
			}
			else
			{
				haveError	= true;
			}
		}
		/// <summary>
		/// »ñÈ¡¿Ø¼þid
		/// </summary>
		public int ID
		{
			get{ return id; }
			set{ id = value; }
		}
		/// <summary>
		/// »ñÈ¡¿Ø¼þ×éID
		/// </summary>
		public int UserControlID
		{
			get{ return userControlID; }
			set{ userControlID = value; }
		}
		/// <summary>
		/// Ãû³
		/// </summary>
		public string Name
		{
			get{ return name; }
			set{ name = value; }
		}
		/// <summary>
		/// Ãû³
		/// </summary>
		public string Type
		{
			get{ return type; }
			set{ type = value; }
		}
		/// <summary>
		/// Ëµ¸Ä
		/// </summary>
		public string Explan
		{
			get{ return explan; }
			set{ explan = value; }
		}
		/// <summary>
		/// Ä£±åÒýÓÃ
		/// </summary>
		public string Backup
		{
			get{ return backup; }
			set{ backup = value; }
		}


		/// <summary>
		/// Ìí¼Ó¼ÇÂ¼
		/// </summary>
		public bool Insert()
		{
			return Provider.UserControlAttributeInsert( this );
		}

		/// <summary>
		/// ¸üÐÂ¼ÇÂ¼
		/// </summary>
		public bool Update()
		{
			return Provider.UserControlAttributeUpdate( this );
		}

		/// <summary>
		/// É¾³ý¼ÇÂ¼
		/// </summary>
		public bool Delete()
		{
			// Deletes by the current id field, so it acts on whatever ID holds at call time.
			return Delete( id );
		}

		/// <summary>
		/// É¾³ý¼ÇÂ¼
		/// </summary>
		/// <param name="_id">¿Ø¼þid</param>
		/// <returns></returns>
		public bool Delete( int _id )
		{
			return Provider.UserControlAttributeDelete( _id );
		}
	}

}
