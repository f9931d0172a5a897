/*
 * Checks TableInfoCollection: case-insensitive lookups and removal, and the error for an unknown
 * table. It also checks name bracketing in SqlAuditUtilities and XML round trips of both
 * collections, which must read back in key order.
 */
namespace SqlAudit.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Xml.Serialization;
    using Xunit;

    public class TableInfoCollectionTests
    {
        /// <summary>
        /// Each name must contain a dot, since the second part is indexed directly.
        /// </summary>
        private static TableInfoCollection Tables(params string[] names)
        {
            TableInfoCollection tables = new TableInfoCollection();
            foreach (string name in names)
            {
                string[] parts = name.Split('.');
                tables.Add(new SchemaTablePair(parts[0], parts[1]), new TableInfo(parts[0], parts[1]));
            }
            return tables;
        }

        /// <summary>
        /// Serializes to a string and reads it back, so assertions see only what survives the XML.
        /// </summary>
        private static T RoundTrip<T>(T value)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, value);
            return (T)serializer.Deserialize(new StringReader(writer.ToString()));
        }

        [Fact]
        public void LookupsIgnoreCase()
        {
            TableInfoCollection tables = Tables("dbo.Orders", "Sales.Customers");

            // Both parts match without regard to case. Sales.Customers exists, but dbo.Customers
            // does not match it, because the schema differs.
            Assert.True(tables.ContainsKey(new SchemaTablePair("DBO", "orders")));
            Assert.False(tables.ContainsKey(new SchemaTablePair("dbo", "Customers")));
            // ContainsValue also compares schema and table ignoring case, so a table name under
            // the wrong schema is not found.
            Assert.True(tables.ContainsValue(new TableInfo("sales", "CUSTOMERS")));
            Assert.False(tables.ContainsValue(new TableInfo("Sales", "Orders")));
            Assert.Equal("Orders", tables[new SchemaTablePair("DBO", "ORDERS")].TableName);
            // A missing key gives null rather than an exception.
            Assert.Null(tables[new SchemaTablePair("dbo", "Missing")]);
        }

        [Fact]
        public void RemoveIgnoresCaseAndNamesAnUnknownTable()
        {
            TableInfoCollection tables = Tables("dbo.Orders", "Sales.Customers");
            tables.Remove(new SchemaTablePair("DBO", "orders"));
            Assert.Equal(new[] { "Customers" }, tables.Values.Select(t => t.TableName));

            // Removing an unknown key throws, and the message names the table as
            // "[dbo].[Missing]".
            ArgumentException error = Assert.Throws<ArgumentException>(() => tables.Remove(new SchemaTablePair("dbo", "Missing")));
            Assert.Contains("[dbo].[Missing]", error.Message);
        }

        [Fact]
        public void NamesAreEnclosedAndUnenclosed()
        {
            // EnclosedName trims the name and adds whichever bracket is missing. "[]" stays as it
            // is.
            Assert.Equal(new[] { "[Name]", "[Name]", "[Name]", "[Name]", "[]" },
                new[] { "Name", "[Name", "Name]", "  [Name] ", "[]" }.Select(SqlAuditUtilities.EnclosedName));
            // UnEnclosedName strips brackets only when both are present, after trimming.
            // Half-bracketed names are returned unchanged, and "[]" becomes empty.
            Assert.Equal(new[] { "Name", "Name", "[Name", "Name]", "" },
                new[] { "[Name]", "  [Name] ", "[Name", "Name]", "[]" }.Select(SqlAuditUtilities.UnEnclosedName));
        }

        [Fact]
        public void CollectionsReadBackFromXmlInKeyOrder()
        {
            // Keys come back in ordinal order, schema first. "Sales" precedes "dbo" because 'S'
            // (0x53) sorts before 'd' (0x64). dbo.Customers then precedes dbo.Orders.
            TableInfoCollection tables = RoundTrip(Tables("dbo.Orders", "Sales.Customers", "dbo.Customers"));
            string[] inKeyOrder = { "Sales.Customers", "dbo.Customers", "dbo.Orders" };
            Assert.Equal(inKeyOrder, tables.Keys.Select(k => k.SchemaName + "." + k.TableName));
            Assert.Equal(inKeyOrder, tables.Values.Select(v => v.SchemaName + "." + v.TableName));

            AuditIndexCollection indexes = new AuditIndexCollection();
            indexes.Add("PK_Orders", new AuditIndex("PK_Orders", true, "OrderId"));
            indexes.Add("IX_OrderDate", new AuditIndex("IX_OrderDate", false, "OrderDate", "CustomerId"));
            indexes["IX_OrderDate"].IndexGeneration = IndexGenerateAction.SkipIndex;
            indexes = RoundTrip(indexes);
            // Ordinal order again: 'I' sorts before 'P', so "IX_OrderDate" comes first.
            Assert.Equal(new[] { "IX_OrderDate", "PK_Orders" }, indexes.Keys);
            Assert.Equal(new[] { "OrderDate", "CustomerId" }, indexes["IX_OrderDate"].Columns);
            Assert.Equal(IndexGenerateAction.SkipIndex, indexes["IX_OrderDate"].IndexGeneration);
            Assert.True(indexes["PK_Orders"].IsPrimaryKey);

            // An empty collection reads back empty.
            Assert.Empty(RoundTrip(new TableInfoCollection()));
        }
    }
}
