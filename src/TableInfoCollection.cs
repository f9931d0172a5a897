/*
 * Maps schema and table name pairs to table information, matching names without regard to case.
 * ContainsKey, ContainsValue, the indexer and Remove each scan the whole collection, comparing
 * SchemaName and TableName with String.Compare ignoring case, rather than using the dictionary's
 * own key lookup. A miss gives false or null, except in Remove, which throws ArgumentException.
 */
namespace SqlAudit
{
    using System;
    using System.Windows.Forms;
    using System.Drawing.Design;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.Collections.Generic;

    [
    ReadOnly(true),
    Localizable(true)
    ]
    public class TableInfoCollection : SerializableDictionary<SchemaTablePair, TableInfo>
    {
        public TableInfoCollection() : base()
        {
        }

        /// <summary>
        /// Runs in time proportional to the count; for example, dbo.Orders matches DBO.ORDERS.
        /// Calls made through the base type bypass this method and use the dictionary's exact
        /// lookup.
        /// </summary>
        public new bool ContainsKey(SchemaTablePair schemaTablePair)
        {
            foreach (SchemaTablePair keySchemaTablePair in this.Keys)
            {
                if(String.Compare(keySchemaTablePair.SchemaName, schemaTablePair.SchemaName, true) == 0 &&
                   String.Compare(keySchemaTablePair.TableName,  schemaTablePair.TableName, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Matches on the values' SchemaName and TableName only; every other part of a TableInfo is
        /// ignored.
        /// </summary>
        public new bool ContainsValue(TableInfo tableInfo)
        {
            foreach (TableInfo valueTableInfo in this.Values)
            {
                if(String.Compare(valueTableInfo.SchemaName, tableInfo.SchemaName, true) == 0 &&
                   String.Compare(valueTableInfo.TableName,  tableInfo.TableName, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null on a miss rather than throwing; if two keys differ only in case, the first
        /// one the enumeration reaches is used.
        /// </summary>
        public new TableInfo this[SchemaTablePair schemaTablePair]
        {
            get
            {
                foreach(SchemaTablePair keySchemaTablePair in this.Keys)
                {
                    if(String.Compare(keySchemaTablePair.SchemaName, schemaTablePair.SchemaName, true) == 0 &&
                       String.Compare(keySchemaTablePair.TableName,  schemaTablePair.TableName, true) == 0)
                    {
                        return base[keySchemaTablePair];
                    }
                }
                return null;
            }
        }

        public new void Remove(SchemaTablePair schemaTablePair)
        {
            foreach(SchemaTablePair keySchemaTablePair in this.Keys)
            {
                if(String.Compare(keySchemaTablePair.SchemaName, schemaTablePair.SchemaName, true) == 0 &&
                   String.Compare(keySchemaTablePair.TableName,  schemaTablePair.TableName, true) == 0)
                {
                    // Removes by the stored key, not the argument, so the dictionary's exact match
                    // succeeds; returning at once ends the loop before it can resume over the
                    // modified Keys, which would throw InvalidOperationException.
                    base.Remove(keySchemaTablePair);
                    return;
                }
            }
            // Reached only when no key matched, so a missing table raises an error here instead of
            // being ignored.
            throw new ArgumentException(String.Format("Unable to find table {0}.{1}.", SqlAuditUtilities.EnclosedName(schemaTablePair.SchemaName), SqlAuditUtilities.EnclosedName(schemaTablePair.TableName)));
        }
        
    }
}
