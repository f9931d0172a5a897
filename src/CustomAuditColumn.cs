/*
 * Models a user-defined extra column for audit tables: its name, SQL data type, size, precision,
 * scale, and either an Expression or a DefaultExpression. The full constructor keeps size only for
 * length-bearing types and precision and scale only for Decimal and Numeric, writing -1 otherwise.
 * It also rejects a non-empty Expression together with a non-empty DefaultExpression. The DataType
 * setter repeats that normalization while filling defaults of 50, 18 and 0, and each property
 * setter raises SqlAuditENS.Signal before storing. Copy builds a new instance through a
 * constructor, then overwrites the fields that constructor normalized.
 */
using System;
using System.ComponentModel;

namespace SqlAudit
{
    [Serializable]
    public class CustomAuditColumn
    {
        /// <summary>
        /// Fields are written directly, so "[Column Name]" is not passed through EnclosedName. The
        /// -1 precision and scale mark the VarChar default as having none, and handlers then
        /// receive ".cctor" as the property name for construction.
        /// </summary>
        public CustomAuditColumn()
        {
            this.columnName = "[Column Name]";
            this.columnSize = 50;
            this.numericPrecision = -1;
            this.numericScale = -1;
            this.defaultExpression = "'My Value'";
            this.expression = String.Empty;
            this.dataType = CustomColumnDataType.VarChar;
            SqlAuditENS.Signal(this, ".cctor");
        }

        /// <summary>
        /// Passes -1 as size, so a length type such as VarChar built with this overload ends with
        /// size -1, not 50.
        /// </summary>
        public CustomAuditColumn(string columnName, CustomColumnDataType dataType,
            string expression)
            : this(columnName, dataType, -1, -1, -1, expression, String.Empty)
        {
        }

        public CustomAuditColumn(string columnName, CustomColumnDataType dataType, int columnSize,
            string expression)
            : this(columnName, dataType, columnSize, -1, -1, expression, string.Empty)
        {
        }

        public CustomAuditColumn(string columnName, CustomColumnDataType dataType, int columnSize,
            string expression, string defaultExpression)
            : this(columnName, dataType, columnSize, -1, -1, expression, defaultExpression)
        {
        }


        /// <summary>
        /// Writes fields directly without Signal or EnclosedName, so columnName is kept exactly as
        /// passed.
        /// </summary>
        public CustomAuditColumn(string columnName, CustomColumnDataType dataType, int columnSize, int numericPrecision, 
            int numericScale, string expression, string defaultExpression)
        {
            this.columnName = columnName;
            // Xml is absent here, unlike in the DataType setter, so an Xml column built by this
            // constructor gets size -1 while setting DataType to Xml gives 50.
            if (dataType == CustomColumnDataType.Binary ||
                dataType == CustomColumnDataType.Char ||
                dataType == CustomColumnDataType.NChar ||
                dataType == CustomColumnDataType.NVarChar ||
                dataType == CustomColumnDataType.VarBinary ||
                dataType == CustomColumnDataType.VarChar)
                this.columnSize = columnSize;
            else
                this.columnSize = -1;

            if (dataType == CustomColumnDataType.Decimal ||
                dataType == CustomColumnDataType.Numeric)
            {
                this.numericPrecision = numericPrecision;
                this.numericScale = numericScale;
            }
            else
            {
                this.numericPrecision = -1;
                this.numericScale = -1;
            }

            this.dataType = dataType;
            this.expression = expression;
            // Example: expression "GETDATE()" with defaultExpression "'x'" throws, while either
            // one empty passes. A null expression also counts as non-empty here, because null !=
            // string.Empty.
            if (this.expression != string.Empty && defaultExpression != string.Empty)
            {
                throw new InvalidOperationException("Cannot set either Expression and DefaultExpression values.");
            } 
            this.defaultExpression = defaultExpression;
        }

        private string columnName;
        private int columnSize;
        private int numericPrecision;
        private int numericScale;
        private CustomColumnDataType dataType;
        private string defaultExpression;
        private string expression;

        public CustomColumnDataType DataType
        {
            get { return dataType; }
            // Example: VarChar size 50 switched to Int sets ColumnSize to -1, and switching back
            // gives 50. Switching to Decimal with precision -1 gives precision 18 and scale 0.
            // ColumnSize and NumericScale change through their setters and raise their own
            // signals, but numericPrecision is written to the field with no signal.
            set
            {
                SqlAuditENS.Signal(this, "DataType");
                dataType = value;
                if (dataType == CustomColumnDataType.Binary ||
                    dataType == CustomColumnDataType.Char ||
                    dataType == CustomColumnDataType.NChar ||
                    dataType == CustomColumnDataType.NVarChar ||
                    dataType == CustomColumnDataType.VarBinary ||
                    dataType == CustomColumnDataType.VarChar ||
                    dataType == CustomColumnDataType.Xml)
                {
                    if (this.ColumnSize == -1) this.ColumnSize = 50;
                }
                else
                {
                    this.ColumnSize = -1;
                }

                if (dataType == CustomColumnDataType.Decimal ||
                    dataType == CustomColumnDataType.Numeric)
                {
                    if (numericPrecision == -1) numericPrecision = 18;
                }
                else
                {
                    numericPrecision = -1;
                }
                if (dataType == CustomColumnDataType.Decimal ||
                    dataType == CustomColumnDataType.Numeric)
                {
                    if (this.numericScale == -1) this.NumericScale = 0;
                }
                else
                {
                    this.NumericScale = -1;
                }
            }
        }

        [DefaultValue("")]
        public string ColumnName
        {
            get { return columnName; }
            set 
            {
                SqlAuditENS.Signal(this, "ColumnName");
                // " Amount " becomes "[Amount]", and "[Amount]" stays unchanged; a null value
                // throws at Trim.
                columnName = SqlAuditUtilities.EnclosedName(value.Trim());
            }
        }

        [DefaultValue(-1)]
        public int ColumnSize
        {
            get { return columnSize; }
            set 
            {
                SqlAuditENS.Signal(this, "ColumnSize");
                columnSize = value;
            }
        }

        [DefaultValue(-1)]
        public int NumericPrecision
        {
            get { return numericPrecision; }
            set 
            {
                SqlAuditENS.Signal(this, "NumericPrecision");
                numericPrecision = value;
            }
        }

        [DefaultValue(-1)]
        public int NumericScale
        {
            get { return numericScale; }
            set 
            {
                SqlAuditENS.Signal(this, "NumericScale");
                numericScale = value;
            }
        }

        [DefaultValue("")]
        public string Expression
        {
            get { return expression; }
            set 
            {
                SqlAuditENS.Signal(this, "Expression");
                // Only the full constructor enforces that Expression and DefaultExpression are not
                // both set; these setters just trim.
                expression = value.Trim();
            }
        }

        [DefaultValue("'My Value'")]
        public string DefaultExpression
        {
            get { return defaultExpression; }
            set 
            {
                SqlAuditENS.Signal(this, "DefaultExpression");
                defaultExpression = value.Trim();
            }
        }

        public CustomAuditColumn Copy()
        {
            // This overload passes an empty default expression, so the exclusivity check cannot
            // throw even when expression is set.
            CustomAuditColumn dup = new CustomAuditColumn(this.columnName, this.DataType,
                this.columnSize, this.expression);
            // Overwrites the fields the constructor may have reset to -1 or emptied, so the copy
            // matches the source for every data type; direct writes raise no signals.
            dup.columnSize = this.columnSize;
            dup.defaultExpression = this.defaultExpression;
            dup.numericPrecision = this.numericPrecision;
            dup.numericScale = this.numericScale;

            return dup;
        }
    }
}
