/*
 * Holds the options for generating audit tables, triggers and views, edited through a property
 * grid. The parameterless constructor sets every default, and those defaults repeat the
 * DefaultValue attributes, which the grid uses to show a property as changed and to decide what
 * Reset restores. Most setters call SqlAuditENS.Signal with a name before storing the new value;
 * FireUpdateTriggerForDifferentValuesOnly and AuditUpdatedColumnsOnly do not. ConnectionString is
 * the only property whose setter checks its input.
 */
namespace SqlAudit
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Data.SqlClient;
    using System.Xml.Serialization;
    /// <summary>
    /// Serializable makes binary serialization copy every private field below by name, so renaming
    /// a field stops older serialized settings from loading; DefaultProperty makes ScriptAction the
    /// property a grid selects first.
    /// </summary>
    [Serializable]
    [DefaultProperty("ScriptAction")]
    public class SqlAuditSettings
    {
        /// <summary>
        /// Held as given: only the ConnectionString setter checks its format, and the string
        /// constructor bypasses that check.
        /// </summary>
        private string _connectionString;

        private string _transactionsAuditTableName;
        /// <summary>
        /// AuditColumns bits; the constructor turns on all six (0x3F).
        /// </summary>
        private AuditColumns _auditColumns;
        /// <summary>
        /// TriggerActions bits; the constructor sets Insert|Update|Delete, which is 0x07.
        /// </summary>
        private TriggerActions _triggersActions;

        private string _auditTablesSuffix;
        private string _auditTriggersSuffix;

        /// <summary>
        /// Both file group names are stored with their square brackets as part of the string; the
        /// default for each is [PRIMARY].
        /// </summary>
        private string _tablesFileGroupName; 
        private string _indexesFileGroupName;

        private ScriptAction _scriptAction;

        /// <summary>
        /// The four script fields start as String.Empty; their setters store whatever they are
        /// given, null included.
        /// </summary>
        private string _preAuditCreateScript;
        private string _postAuditCreateScript;

        private string _preAuditDropScript;
        private string _postAuditDropScript;

        private IndexesAction _indexesAction;

        private string _auditColumnsPrefix;

        /// <summary>
        /// These two booleans are the only settings whose setters make no Signal call.
        /// </summary>
        private bool _auditUpdatedColumnsOnly;
        private bool _fireUpdateTriggerForDifferentValuesOnly;

        /// <summary>
        /// Every default here must equal its property's DefaultValue attribute, or a fresh object
        /// shows as modified in a grid and Reset changes it.
        /// </summary>
        public SqlAuditSettings()
        {
            // All six flags: 0x01|0x02|0x04|0x08|0x10|0x20 = 0x3F, the same combination named in
            // the AuditColumns property's DefaultValue.
            this._auditColumns             = AuditColumns.UserSID | AuditColumns.UserName | AuditColumns.HostId | AuditColumns.ApplicationName | AuditColumns.HostName | AuditColumns.AuditDateTime;
            this._triggersActions          = TriggerActions.Insert | TriggerActions.Update | TriggerActions.Delete;
            // The default is IndexesForSourcePrimaryKey (1), not the enum's zero member NoIndexes,
            // so this line is needed; without it the field would read NoIndexes.
            this._indexesAction            = IndexesAction.IndexesForSourcePrimaryKey;
            this._auditTablesSuffix        = "_Audit";
            this._auditTriggersSuffix      = "_AuditTrigger";
            this._auditColumnsPrefix       = "Audit_";
            // CreateAllAuditTablesTriggersAndViews is ScriptAction's zero member, so this line
            // states the same value an unset field would hold.
            this._scriptAction             = ScriptAction.CreateAllAuditTablesTriggersAndViews;
            // The brackets belong to the default value itself; no setter adds or removes them.
            this._tablesFileGroupName      = "[PRIMARY]";
            this._indexesFileGroupName     = "[PRIMARY]";
            this._transactionsAuditTableName = "Transactions_Audit";

            this._preAuditCreateScript     = String.Empty;
            this._postAuditCreateScript    = String.Empty;

            this._preAuditDropScript       = String.Empty;
            this._postAuditDropScript      = String.Empty;

            this._connectionString         = String.Empty;

            this._auditUpdatedColumnsOnly  = false;
            // The only boolean that defaults to true, matching DefaultValue(true) on its property.
            this._fireUpdateTriggerForDifferentValuesOnly = true;
        }

        /// <summary>
        /// Assigns the field directly after this() has set the defaults, so the string is neither
        /// validated nor signalled, unlike through the ConnectionString setter.
        /// </summary>
        public SqlAuditSettings(string connectionString) : this()
        {
            this._connectionString         = connectionString;
        }

        [
        DefaultValue(""),
        Description("The Sql Audit Connection String"),
        Category("Audit Settings"),
        Localizable(true),
        ReadOnly(false)
        ]
        public string ConnectionString
        {
            get
            {
                return this._connectionString;
            }
            // The builder object is discarded; it is built only so that parsing happens before
            // anything is signalled or stored.
            set
            {
                // Validate the Connection String
                new SqlConnectionStringBuilder(value);

                // Reached only when SqlConnectionStringBuilder accepted the string, so a malformed
                // connection string throws ArgumentException, is never stored and is not signalled.
                SqlAuditENS.Signal(this, "ConnectionString");
                // Stored exactly as passed, not in the builder's normalized form.
                this._connectionString = value;
            }
        }
  
        [
        Category("Behavior"),
        ReadOnly(false),
        DefaultValue(true),
        Description("Fire Update Trigger for different values only."),
        Localizable(true)
        ]
        public bool FireUpdateTriggerForDifferentValuesOnly
        {
            get
            {
                return this._fireUpdateTriggerForDifferentValuesOnly;
            }
            // Unlike most setters here, no Signal call is made, so changes to this flag are not
            // reported by name.
            set
            {
                this._fireUpdateTriggerForDifferentValuesOnly = value;
            }
        }

        [
        Description("Audit Only Updated Columns or All Columns."),
        DefaultValue(false),
        Category("Behavior"),
        Localizable(true),
        ReadOnly(false)
        ]
        public bool AuditUpdatedColumnsOnly
        {
            get
            {
                return this._auditUpdatedColumnsOnly;
            }
            set
            {
                // Also stored without a Signal call, like FireUpdateTriggerForDifferentValuesOnly.
                this._auditUpdatedColumnsOnly = value;
            }
        }

        [
        Category("Behavior"),
        Description("Gets or sets the wich default Audit Columns must be used."),
        DefaultValue(AuditColumns.UserSID|AuditColumns.UserName|AuditColumns.HostId|AuditColumns.ApplicationName|AuditColumns.HostName|AuditColumns.AuditDateTime),
        Localizable(true)
        ]
        public AuditColumns AuditColumns
        {
            get
            {
                return this._auditColumns;
            }
            set
            {
                // Signal is called before the field changes, even when the new value equals the
                // old, so during the call the getter still returns the previous bits.
                SqlAuditENS.Signal(this, "AuditColumns");
                this._auditColumns = value;
            }
        }

        [
        Category("Naming"),
        DefaultValue("_Audit"),
        Description("Gets or sets the Audit Tables suffix."),
        Localizable(true)
        ]
        public string AuditTablesSuffix
        {
            get
            {
                return this._auditTablesSuffix;
            }
            set
            {
                // The signalled name is AuditTableSuffix, without the s of the property name, so
                // anything matching on names must use this exact string.
                SqlAuditENS.Signal(this, "AuditTableSuffix");
                this._auditTablesSuffix = value;
            }
        }

        [
        Localizable(true),
        DefaultValue("Audit_"),
        Description("Gets or sets the Audit Columns prefix."),
        Category("Naming")
        ]
        public string AuditColumnsPrefix
        {
            get
            {
                return this._auditColumnsPrefix;
            }
            set
            {
                // Signalled under the property's own name; any string is accepted, including empty
                // or null.
                SqlAuditENS.Signal(this, "AuditColumnsPrefix");
                this._auditColumnsPrefix = value;
            }
        }

        [
            Description("Gets or sets the Transactions Audit Table Name"),
            Localizable(true),
            DefaultValue("Transactions_Audit"),
            Category("Naming")
        ]
        public string TransactionsAuditTableName
        {
            get
            {
                return this._transactionsAuditTableName;
            }
            set
            {
                // Signalled under the property's own name; the value is stored without checking
                // that it is a usable table name.
                SqlAuditENS.Signal(this, "TransactionsAuditTableName");
                this._transactionsAuditTableName = value;
            }
        }

        [
        DefaultValue("_AuditTrigger"),
        Localizable(true),
        Description("Gets or sets the Audit Triggers suffix."),
        Category("Naming")
        ]
        public string AuditTriggersSuffix
        {
            get
            {
                return this._auditTriggersSuffix;
            }
            set
            {
                // Signalled as AuditTriggerSuffix, singular, not under the property's name
                // AuditTriggersSuffix.
                SqlAuditENS.Signal(this, "AuditTriggerSuffix");
                this._auditTriggersSuffix = value;
            }
        }

        /// <summary>
        /// The DefaultValue is 0x07; because no TriggerActions member is zero, an empty set can
        /// only be written as a cast of 0.
        /// </summary>
        [
        Category("Behavior"),
        Description("Gets or sets the Triggers actions (INSERT, UPDATE, DELETE)."),
        DefaultValue(SqlAudit.TriggerActions.Insert | SqlAudit.TriggerActions.Update | SqlAudit.TriggerActions.Delete),
        Localizable(true)
        ]
        public TriggerActions TriggersActions
        {
            get
            {
                return this._triggersActions;
            }
            set
            {
                // Signalled as TriggerActions, the enum's name, not the property name
                // TriggersActions.
                SqlAuditENS.Signal(this, "TriggerActions");
                this._triggersActions = value;
            }
        }

        [
        Localizable(true),
        DefaultValue(SqlAudit.ScriptAction.CreateAllAuditTablesTriggersAndViews),
        Category("Behavior"),
        Description("Gets or sets the Script Action for Audit.")
        ]
        public ScriptAction ScriptAction
        {
            get
            {
                return this._scriptAction;
            }
            set
            {
                // ScriptAction values are not flags, so assign a single member rather than a
                // combination.
                SqlAuditENS.Signal(this, "ScriptAction");
                this._scriptAction = value;
            }
        }

        [
        Localizable(true),
        Description("Gets or sets the name of the Tables File Group."),
        DefaultValue("[PRIMARY]"),
        Category("Naming")
        ]
        public string TablesFileGroupName
        {
            get
            {
                return this._tablesFileGroupName;
            }
            set
            {
                // Stored as given; a name without brackets stays without them, so it differs from
                // the [PRIMARY] form of the default.
                SqlAuditENS.Signal(this, "TablesFileGroupName");
                this._tablesFileGroupName = value;
            }
        }

        [
        Localizable(true),
        DefaultValue("[PRIMARY]"),
        Category("Naming"),
        Description("Gets or sets the name of the Indexes File Group.")
        ]
        public string IndexesFileGroupName
        {
            get
            {
                return this._indexesFileGroupName;
            }
            set
            {
                // Signalled under its own name; like the tables file group, the value is not
                // checked or quoted here.
                SqlAuditENS.Signal(this, "IndexesFileGroupName");
                this._indexesFileGroupName = value;
            }
        }

        /// <summary>
        /// The MultilineStringEditor, named by an assembly-qualified string, lets the grid edit the
        /// script over several lines; the other three script properties use the same editor.
        /// </summary>
        [
          DefaultValue(""),
          Localizable(true),
          Description("Gets or sets the Pre Audit Create script."),
          Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)),
          Category("Behavior")
        ]
        public string PreAuditCreateScript
        {
            get
            {
                return this._preAuditCreateScript;
            }
            set
            {
                // Each of the four script properties is signalled under its own property name.
                SqlAuditENS.Signal(this, "PreAuditCreateScript");
                this._preAuditCreateScript = value;
            }
        }

        [
        DefaultValue(""),
        Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)),
        Category("Behavior"),
        Localizable(true),
        Description("Gets or sets the Post Audit Create script.")
        ]
        public string PostAuditCreateScript
        {
            get
            {
                return this._postAuditCreateScript;
            }
            set
            {
                SqlAuditENS.Signal(this, "PostAuditCreateScript");
                this._postAuditCreateScript = value;
            }
        }

        [
        Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)),
        Description("Gets or sets the Pre Audit Drop script."),
        Category("Behavior"),
        Localizable(true),
        DefaultValue("")
        ]
        public string PreAuditDropScript
        {
            get
            {
                return this._preAuditDropScript;
            }
            set
            {
                SqlAuditENS.Signal(this, "PreAuditDropScript");
                this._preAuditDropScript = value;
            }
        }

        [
        Description("Gets or sets the Post Audit Drop script."),
        DefaultValue(""),
        Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)),
        Category("Behavior"),
        Localizable(true)
        ]
        public string PostAuditDropScript
        {
            get
            {
                return this._postAuditDropScript;
            }
            set
            {
                SqlAuditENS.Signal(this, "PostAuditDropScript");
                this._postAuditDropScript = value;
            }
        }

        [
        Description("Gets or sets the Index Action."),
        Category("Behavior"),
        Localizable(true),
        DefaultValue(SqlAudit.IndexesAction.IndexesForSourcePrimaryKey)
        ]
        public IndexesAction IndexesAction
        {
            get
            {
                return this._indexesAction;
            }
            set
            {
                // Signalled under the property's own name, before the field is updated.
                SqlAuditENS.Signal(this, "IndexesAction");
                this._indexesAction = value;
            }
        }

    }
}
