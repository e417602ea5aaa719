/*
 * Base type for business objects. It holds ADO.NET data holders (table, set, row, view, row
 * array), a cache slot, error and cache flags and a row filter. It also holds a data provider that
 * is created only on first access through Provider.
 */
using TalleLor.Components.DBProvider;

namespace TalleLor.Components.Business
{
    public class DbBaseClass
    {
        protected System.Data.DataTable dataTable= new System.Data.DataTable();
        protected System.Data.DataSet dataSet = new System.Data.DataSet();
        protected System.Data.DataRow dataRow;
        protected System.Data.DataView dataView;
        protected System.Data.DataRow[] dataRows;

        protected object dataCache;


        private TalleLor.Components.DBProvider.IDataProvider provider = null;
        protected bool haveError = false;
        protected bool isCache = false;
        protected string rowFilter = "";

        protected TalleLor.Components.DBProvider.IDataProvider Provider
        {
            get
            {
                if (this.provider == null)
                {
                    // Utils.DbProvider() runs at most once per instance while it returns non-null;
                    // later reads reuse the stored provider.
                    this.provider = Utils.DbProvider();
                }
                return this.provider;
            }
        }


        public bool HaveError
        {
            get { return this.haveError; }
            set { this.haveError=value;}
        }

        /// <summary>
        /// The finalizer only drops references to the set, table and view; it releases nothing
        /// else.
        /// </summary>
        ~DbBaseClass()
        {
            dataSet = null;
            dataTable = null;
            dataView = null;
        }
    }
}
