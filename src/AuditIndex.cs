/*
 * Describes one database index (its name, primary-key flag, ordered column names and an
 * IndexGenerateAction) as a serializable object for a property grid. ExpandableObjectConverter
 * lets it expand there, and IndexColumnTypeEditor supplies the drop-down for Columns. Only the
 * IndexGeneration setter reports changes through SqlAuditENS.Signal; the other setters assign
 * silently.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SqlAudit.Design;
using System.Drawing.Design;

namespace SqlAudit
{
    /// <summary>
    /// This class defines a SQL Server database index.
    /// </summary>
    [Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
    public class AuditIndex
    {
        /// <summary>
        /// Starts with an empty name and an empty column list rather than nulls, so Columns can be
        /// enumerated at once, as the column editor does.
        /// </summary>
        public AuditIndex()
        {
            indexName = string.Empty;
            columns = new List<string>();
            indexGeneration = IndexGenerateAction.Inherited;
            isPrimaryKey = false;
        }

        /// <summary>
        /// The caller's list is stored by reference, so later changes made through either holder
        /// are seen by both.
        /// </summary>
        public AuditIndex(string indexName, bool isPrimaryKey, List<string> columns)
        {
            this.indexName = indexName;
            this.isPrimaryKey = isPrimaryKey;
            this.columns = columns;
            this.indexGeneration = IndexGenerateAction.Inherited;
        }

        /// <summary>
        /// Copies the params array into a new list, so this index does not share the caller's
        /// array.
        /// </summary>
        public AuditIndex(string indexName, bool isPrimaryKey, params string[] columns)
        {
            this.indexName = indexName;
            this.isPrimaryKey = isPrimaryKey;
            // indexGeneration is not set here, so it holds the enum's zero value, Inherited.
            this.columns = new List<string>(columns);
        }

        private string indexName;
        private bool isPrimaryKey;
        private List<string> columns;

        private IndexGenerateAction indexGeneration;
        [DefaultValue(IndexGenerateAction.Inherited)]
        [ReadOnly(false)]
        public IndexGenerateAction IndexGeneration
        {
            get { return indexGeneration; }
            set 
            {
                // Signal is raised before the field changes, so a PropertyChanged handler that
                // reads IndexGeneration still sees the old value.
                SqlAuditENS.Signal(this, "IndexGeneration");
                indexGeneration = value; 
            }
        }

        /// <summary>
        /// ReadOnly(true) only stops editing in the property grid; code can still assign IndexName.
        /// </summary>
        [ReadOnly(true)]
        public string IndexName
        {
            get { return indexName; }
            set { indexName = value; }
        }

        [Editor(typeof(IndexColumnTypeEditor), typeof(UITypeEditor))]
        [ReadOnly(false)]
        public List<string> Columns
        {
            get { return columns; }
            set { columns = value; }
        }

        [ReadOnly(true)]
        [DefaultValue(false)]
        public bool IsPrimaryKey
        {
            get { return isPrimaryKey; }
            set { isPrimaryKey = value; }
        }
    }
}
