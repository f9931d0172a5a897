/*
 * Checks SqlAuditSettings through TypeDescriptor. Fresh instances must match every
 * DefaultValueAttribute. The connection string is stored only when well formed. Writing each
 * property back must signal every property name except the booleans.
 */
namespace SqlAudit.Tests
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Xunit;

    public class SqlAuditSettingsTests
    {
        [Fact]
        public void NewSettingsHoldEveryDefaultValueAttribute()
        {
            SqlAuditSettings settings = new SqlAuditSettings();
            // This constructor sets the connection string and leaves every other property at its
            // default. ConnectionString is skipped for this instance below, because its value
            // differs from its default.
            SqlAuditSettings withConnection = new SqlAuditSettings("Data Source=db1");
            int defaults = 0;
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(typeof(SqlAuditSettings)))
            {
                DefaultValueAttribute attribute = (DefaultValueAttribute)property.Attributes[typeof(DefaultValueAttribute)];
                if (attribute == null) continue;
                defaults++;
                Assert.Equal(attribute.Value, property.GetValue(settings));
                if (property.Name != "ConnectionString")
                    Assert.Equal(attribute.Value, property.GetValue(withConnection));
            }
            // Exactly 17 properties carry a default; adding or removing one changes this count.
            Assert.Equal(17, defaults);
            Assert.Equal("Data Source=db1", withConnection.ConnectionString);
        }

        [Fact]
        public void ConnectionStringIsStoredOnlyWhenWellFormed()
        {
            SqlAuditSettings settings = new SqlAuditSettings();
            settings.ConnectionString = "Data Source=db1;Initial Catalog=Sales;Integrated Security=true";

            // The malformed string throws, and the earlier value remains stored.
            Assert.Throws<ArgumentException>(() => settings.ConnectionString = "nonsense");
            Assert.Equal("Data Source=db1;Initial Catalog=Sales;Integrated Security=true", settings.ConnectionString);
        }

        [Fact]
        public void EverySetterButTheBooleansSignalsItsName()
        {
            SqlAuditSettings settings = new SqlAuditSettings();
            List<string> names = Signals.Of(settings, delegate
            {
                // Each property gets its own value back, so a signal is raised even when nothing
                // changes.
                foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(settings))
                    property.SetValue(settings, property.GetValue(settings));
            });

            // Sorting ordinally makes the check independent of the order TypeDescriptor lists
            // properties in. Boolean properties are absent from the expected list because they
            // raise no signal.
            names.Sort(StringComparer.Ordinal);
            Assert.Equal(new[] {
                "AuditColumns", "AuditColumnsPrefix", "AuditTableSuffix", "AuditTriggerSuffix",
                "ConnectionString", "IndexesAction", "IndexesFileGroupName", "PostAuditCreateScript",
                "PostAuditDropScript", "PreAuditCreateScript", "PreAuditDropScript", "ScriptAction",
                "TablesFileGroupName", "TransactionsAuditTableName", "TriggerActions" }, names);
        }
    }
}
