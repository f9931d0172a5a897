/*
 * Checks the arguments, stores the connection string, prints the one signal raised by a setter,
 * and fills a table collection from schema.table arguments. It then looks up the first table by
 * its upper-cased name and writes the whole collection to standard output as XML. The exit code is
 * 2 for a usage error or a malformed name, 1 for a rejected connection string, and 0 on success.
 */
namespace SqlAudit.Example
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Sets a connection string, prints the signals of one changed option, fills a table
    /// collection, looks a table up by its upper-case name and writes the collection as XML.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // At least a connection string and one table name are needed.
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: SqlAudit.Example.exe \"connection string\" schema.table [schema.table ...]");
                return 2;
            }

            SqlAuditSettings settings = new SqlAuditSettings();
            try
            {
                // The setter throws ArgumentException for a malformed string, so a bad first
                // argument ends the run here.
                settings.ConnectionString = args[0];
            }
            catch (ArgumentException ex)
            {
                Console.WriteLine("Invalid connection string: " + ex.Message);
                return 1;
            }

            PropertyChangedSignal print = delegate(object sender, string propertyName)
            {
                Console.WriteLine("Signal: {0} {1}", sender.GetType().Name, propertyName);
            };
            // The handler is attached only around this one assignment and removed right after, so
            // later changes print nothing.
            SqlAuditENS.PropertyChanged += print;
            settings.AuditTablesSuffix = "_History";
            SqlAuditENS.PropertyChanged -= print;

            TableInfoCollection tables = new TableInfoCollection();
            for (int i = 1; i < args.Length; i++)
            {
                // A name with no dot or with two dots gives one or three parts: "Orders" or
                // "a.b.c" is rejected.
                string[] names = args[i].Split('.');
                if (names.Length != 2)
                {
                    Console.Error.WriteLine("Not a schema.table name: " + args[i]);
                    return 2;
                }
                tables.Add(new SchemaTablePair(names[0], names[1]), new TableInfo(names[0], names[1]));
            }

            // The name was already checked above, so it has two parts. "dbo.Orders" becomes
            // "DBO.ORDERS" and is still found, because lookups ignore case. The indexer returns
            // null for an unknown key.
            string[] first = args[1].ToUpperInvariant().Split('.');
            TableInfo found = tables[new SchemaTablePair(first[0], first[1])];
            Console.WriteLine("Lookup {0}.{1}: {2}", first[0], first[1],
                found == null ? "not found" : "found " + found.SchemaName + "." + found.TableName);

            new XmlSerializer(typeof(TableInfoCollection)).Serialize(Console.Out, tables);
            Console.WriteLine();
            return 0;
        }
    }
}
