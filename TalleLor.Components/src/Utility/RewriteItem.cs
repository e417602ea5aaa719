/*
 * Holds one rewrite entry read from an XML element: its name, its value, an editable string with
 * its comma-split parts, and the keys taken from attributes key0, key1 and so on, kept in that
 * order. The XML constructor fills all of these through InitData, while the parameterless one
 * leaves empty strings, an empty key array and null Editables.
 */
#region System Namespace
using System;
using System.Collections;
#endregion

#region Microsoft Namespace
using System.Xml;
#endregion

namespace TalleLor.Components.Utility
{
    public class RewriteItem
    {
        private string name = string.Empty;
        private string _value = string.Empty;
        private string editable = "";

        private string[] editables = null;
        private string[] keys = new string[] { };

        #region RewriteItem
        public RewriteItem()
        {
        }

        public RewriteItem(XmlNode ex)
        {
            InitData(ex);
        }
        #endregion

        #region InitData
        private void InitData(XmlNode ex)
        {
            int count = 0;
            Hashtable ht = new Hashtable();
            // Reading stops at the first missing index, so key0 and key2 without key1 yield only
            // key0.
            while (ex.Attributes["key" + count] != null)
            {
                ht.Add("key" + count, ex.Attributes["key" + count].Value);
                count++;
            }
            count = 0;
            keys = new string[ht.Count];
            for (int i = 0; i < ht.Keys.Count; i++)
            {
                // Indexing by suffix keeps numeric order, which Hashtable enumeration would not.
                keys[count] = ht["key" + count].ToString();

                count++;
            }
            // The name, value and editable attributes must be present, or the indexer returns null
            // and reading Value throws.
            this.Name = ex.Attributes["name"].Value;
            this.Value = ex.Attributes["value"].Value;
            this.editable = ex.Attributes["editable"].Value;
            this.editables = this.editable.Split(',');
        }
        #endregion
        #region Get, Set
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public string KeyString
        {
            // Joined with no separator, so keys ["a","b"] give "ab".
            get { return string.Join("", keys); }
        }

        public string Editable
        {
            get { return editable; }
            set { editable = value; }
        }

        public string[] Keys
        {
            get { return keys; }
            set { keys = value; }
        }

        public string[] Editables
        {
            get { return editables; }
            set { editables = value; }
        }

        #endregion
    }
}
