/*
 * Represents one user control record together with its attributes and child controls. The id
 * constructor loads the row through Provider, and the Attributes and Controls arrays are filled on
 * first read by querying Provider with the current id and wrapping each row. Because the arrays
 * are kept once built, changing ID afterwards does not reload them; assigning null through a
 * setter makes the next read query again. Insert, Update and Delete pass the object or its id to
 * Provider.
 */
using System;
using System.Data;

namespace TalleLor.Components.Business.Control
{

	public class UserControl : DbBaseClass
	{
		private int			id;
		private string		name, pageCommand, explan, reference, instance, backup;
		private BasicControl[] controls;
		private Attribute[]	attributes;

		public UserControl()
		{ 
		}

		public UserControl( int id )
		{ 
			InitData( Provider.GetUserControl( id ) );
		}

		/// <summary>
		/// Public here, unlike the other record classes, so a caller can refill this object from a
		/// row it already has; a null row sets haveError and leaves the fields unchanged.
		/// </summary>
		public void InitData( DataRow dr )
		{
			if( dr != null )
			{
				id				= Convert.ToInt32( dr["id"] );
				name			= dr["name"].ToString();
				pageCommand		= dr["pageCommand"].ToString();
				explan			= dr["explan"].ToString();
				reference		= dr["reference"].ToString();
				instance		= dr["instance"].ToString();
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
		/// Ãû³
		/// </summary>
		public string Name
		{
			get{ return name; }
			set{ name = value; }
		}
		/// <summary>
		/// µ÷ÓÃÃüÁî
		/// </summary>
		public string PageCommand
		{
			get{ return pageCommand; }
			set{ pageCommand = value; }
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
		public string Reference
		{
			get{ return reference; }
			set{ reference = value; }
		}
		/// <summary>
		/// ½»»¥Ä£°å
		/// </summary>
		public string Instance
		{
			get{ return instance; }
			set{ instance = value; }
		}
		/// <summary>
		/// ±¸×¢
		/// </summary>
		public string Backup
		{
			get{ return backup; }
			set{ backup = value; }
		}
		/// <summary>
		/// »ñÈ¡¼ÇÂ¼¼¯
		/// </summary>
		/// <returns></returns>
		public DataTable GetControlList()
		{
			// Returns the full list from Provider and ignores this object's id.
			return Provider.GetUserControls();
		}
		/// <summary>
		/// »ñÈ¡¿Ø¼þÊôÐÔ¼¯
		/// </summary>
		public DataTable GetAttributesTable()
		{
			return Provider.GetUserControlAttributes( id );
		}

		/// <summary>
		/// ¿Ø¼þÊôÐÔ
		/// </summary>
		private void InitAttributes()
		{
			DataTable dt = GetAttributesTable();
			// A null table from Provider becomes an empty one, so the array ends up with zero
			// elements rather than staying null, and the getter will not query again.
			if( dt == null )	dt = new DataTable();

			attributes = new Attribute[ dt.Rows.Count ];

			for( int i = 0; i < attributes.Length; i ++ )
			{
				attributes[i] = new Attribute( dt.Rows[i] );
			}
		}
		/// <summary>
		/// ¿Ø¼þÊéÐÔ¾ØÕó
		/// </summary>
		public DataTable GetControlsTable()
		{
			return Provider.GetControlsOfUserControl( id );
		}

		/// <summary>
		/// ¿Ø¼þÊôÐÔ
		/// </summary>
		private void InitControls()
		{
			DataTable dt = GetControlsTable();
			if( dt == null )	dt = new DataTable();

			// The array is sized from the row count so each row maps to the element at the same
			// index; for example, three rows give controls[0] through controls[2].
			controls = new BasicControl[ dt.Rows.Count ];

			for( int i = 0; i < controls.Length; i ++ )
			{
				controls[i] = new BasicControl( dt.Rows[i] );
			}
		}

		/// <summary>
		/// ÊôÐÔ¼¯
		/// </summary>
		public Attribute[] Attributes
		{
			get
			{
				if( attributes == null ) InitAttributes();

				return attributes;
			}
			set{ attributes = value; }
		}

		/// <summary>
		/// ÊéÐÔ¼¯
		/// </summary>
		public BasicControl[] Controls
		{
			get
			{
				if( controls == null ) InitControls();

				return controls;
			}
			set{ controls = value; }
		}

		/// <summary>
		/// Ìí¼Ó¼ÇÂ¼
		/// </summary>
		public bool Insert()
		{
			return Provider.UserControlInsert( this );
		}

		/// <summary>
		/// ¸üÐÂ¼ÇÂ¼
		/// </summary>
		public bool Update()
		{
			return Provider.UserControlUpdate( this );
		}

		/// <summary>
		/// É¾³ý¼ÇÂ¼
		/// </summary>
		public bool Delete()
		{
			return Provider.UserControlDelete( id );
		}
	}

}
