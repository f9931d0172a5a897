namespace SqlAudit
{
    using System;

    /// <summary>
    /// Key of TableInfoCollection: a schema name and a table name, ordered by schema first, then
    /// table, with case-sensitive comparisons.
    /// </summary>
    [Serializable]
    public class SchemaTablePair : IComparable<SchemaTablePair>
    {
        /// <summary>
        /// Needed by XmlSerializer, which writes and reads this class as a dictionary key.
        /// </summary>
        public SchemaTablePair()
        {
            this.schemaName = String.Empty;
            this.tableName = String.Empty;
        }

        public SchemaTablePair(string schemaName, string tableName)
        {
            this.schemaName = schemaName;
            this.tableName = tableName;
        }

        private string schemaName;
        private string tableName;

        public string SchemaName
        {
            get { return schemaName; }
            set { schemaName = value; }
        }

        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }

        public int CompareTo(SchemaTablePair other)
        {
            int result = String.CompareOrdinal(this.schemaName, other.schemaName);
            if (result != 0) return result;
            return String.CompareOrdinal(this.tableName, other.tableName);
        }
    }
}
