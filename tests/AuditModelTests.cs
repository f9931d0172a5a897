/*
 * Checks the audit model types. For custom columns it covers which sizes a data type keeps, name
 * bracketing and copying. For indexes it covers construction, generation signals and keying by
 * name. It also checks that excluded-column edits signal. Signal checks go through Signals.Of,
 * which records only the names raised by the given sender.
 */
namespace SqlAudit.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Xunit;

    public class AuditModelTests
    {
        [Fact]
        public void ConstructorKeepsOnlyTheSizesItsTypeUses()
        {
            // NVarChar gets precision 10 and scale 2 as well, but keeps only the size 100; the
            // unused values become -1.
            CustomAuditColumn name = new CustomAuditColumn("[Name]", CustomColumnDataType.NVarChar, 100, 10, 2, "", "N'x'");
            Assert.Equal(new[] { 100, -1, -1 }, new[] { name.ColumnSize, name.NumericPrecision, name.NumericScale });

            // Decimal is the reverse case: it keeps precision 10 and scale 2 and drops the size
            // 100.
            CustomAuditColumn amount = new CustomAuditColumn("[Amount]", CustomColumnDataType.Decimal, 100, 10, 2, "", "");
            Assert.Equal(new[] { -1, 10, 2 }, new[] { amount.ColumnSize, amount.NumericPrecision, amount.NumericScale });

            // This overload takes a single size plus an expression and a default expression, and
            // it is expected to throw for this NVarChar column.
            Assert.Throws<InvalidOperationException>(() =>
                new CustomAuditColumn("[Host]", CustomColumnDataType.NVarChar, 128, "HOST_NAME()", "N'x'"));
        }

        [Fact]
        public void DataTypeSetterSetsOrResetsSizes()
        {
            CustomAuditColumn column = new CustomAuditColumn("[Id]", CustomColumnDataType.Int, "");

            // Switching to Decimal fills in precision 18 and scale 0, and the size stays -1.
            column.DataType = CustomColumnDataType.Decimal;
            Assert.Equal(new[] { -1, 18, 0 }, new[] { column.ColumnSize, column.NumericPrecision, column.NumericScale });

            // Switching to VarChar sets the size to 50 and resets precision and scale to -1.
            column.DataType = CustomColumnDataType.VarChar;
            Assert.Equal(new[] { 50, -1, -1 }, new[] { column.ColumnSize, column.NumericPrecision, column.NumericScale });

            // Precision and scale are set on a VarChar column and then the type changes to Int.
            // All three sizes reset to -1, so earlier values do not carry over.
            column.NumericPrecision = 10;
            column.NumericScale = 2;
            column.DataType = CustomColumnDataType.Int;
            Assert.Equal(new[] { -1, -1, -1 }, new[] { column.ColumnSize, column.NumericPrecision, column.NumericScale });
        }

        [Fact]
        public void ColumnNameIsStoredTrimmedAndBracketedAndCopyIsSeparate()
        {
            CustomAuditColumn column = new CustomAuditColumn("[Amount]", CustomColumnDataType.Decimal, -1, 12, 4, "", "0");
            // Surrounding spaces are trimmed and brackets added, so "  Total " is stored as
            // "[Total]".
            column.ColumnName = "  Total ";
            Assert.Equal("[Total]", column.ColumnName);

            // The copy is a new object holding all seven values. Renaming it leaves the original's
            // name unchanged.
            CustomAuditColumn copy = column.Copy();
            Assert.NotSame(column, copy);
            Assert.Equal(new object[] { "[Total]", CustomColumnDataType.Decimal, -1, 12, 4, "", "0" },
                new object[] { copy.ColumnName, copy.DataType, copy.ColumnSize, copy.NumericPrecision,
                    copy.NumericScale, copy.Expression, copy.DefaultExpression });
            copy.ColumnName = "Other";
            Assert.Equal("[Total]", column.ColumnName);
        }

        [Fact]
        public void AuditIndexSignalsItsGenerationAndIsKeyedByName()
        {
            List<string> columns = new List<string> { "OrderId" };
            // The list constructor keeps the list it was given, as the same instance. The params
            // overload builds a list in argument order.
            AuditIndex primaryKey = new AuditIndex("PK_Orders", true, columns);
            AuditIndex byDate = new AuditIndex("IX_OrderDate", false, "OrderDate", "CustomerId");
            Assert.Same(columns, primaryKey.Columns);
            Assert.Equal(new[] { "OrderDate", "CustomerId" }, byDate.Columns);
            Assert.Equal(IndexGenerateAction.Inherited, byDate.IndexGeneration);

            // Setting IndexGeneration raises exactly one signal, with the index itself as the
            // sender.
            Assert.Equal(new[] { "IndexGeneration" },
                Signals.Of(byDate, () => byDate.IndexGeneration = IndexGenerateAction.SkipIndex));
            Assert.Equal(IndexGenerateAction.SkipIndex, byDate.IndexGeneration);

            AuditIndexCollection indexes = new AuditIndexCollection();
            indexes.Add(primaryKey.IndexName, primaryKey);
            indexes.Add(byDate.IndexName, byDate);
            Assert.Same(byDate, indexes["IX_OrderDate"]);
        }

        [Fact]
        public void ExcludedColumnChangesSignal()
        {
            ExcludedColumnCollection excluded = new ExcludedColumnCollection();
            // Add, Add, the indexer set and Remove each signal "ExcludedColumn" once, giving four
            // signals. "Notes" at position 1 becomes "Comments", then "CreatedBy" is removed,
            // leaving only "Comments".
            List<string> names = Signals.Of(excluded, delegate
            {
                excluded.Add("CreatedBy");
                excluded.Add("Notes");
                excluded[1] = "Comments";
                excluded.Remove("CreatedBy");
            });

            Assert.Equal(new[] { "ExcludedColumn", "ExcludedColumn", "ExcludedColumn", "ExcludedColumn" }, names);
            Assert.Equal(new[] { "Comments" }, excluded.Cast<string>());
        }
    }
}
