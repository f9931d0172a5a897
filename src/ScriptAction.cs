/*
 * Values are sequential, not bits: DropAll (1) combined with CreateTriggersOnly (2) gives 3, which
 * is DropTriggersOnly.
 */
namespace SqlAudit
{
    using System;

    [Serializable]
    public enum ScriptAction
    {
        CreateAllAuditTablesTriggersAndViews = 0x00,
        DropAllAuditTablesTriggersAndViews   = 0x01,
        CreateTriggersOnly                   = 0x02,
        DropTriggersOnly                     = 0x03
    }
}
