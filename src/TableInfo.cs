namespace SqlAudit
{
    using System;

    /// <summary>
    /// Value of TableInfoCollection: the table that a SchemaTablePair names.
    /// </summary>
    [Serializable]
    public class TableInfo
    {
        /// <summary>
        /// Needed by XmlSerializer, which writes and reads this class as a dictionary value.
        /// </summary>
        public TableInfo()
        {
            this.schemaName = String.Empty;
            this.tableName = String.Empty;
        }

        public TableInfo(string schemaName, string tableName)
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
    }
}
