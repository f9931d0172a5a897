/*
 * Flag set of the standard audit columns: each column owns one bit, so all six together are 0x3F.
 */
namespace SqlAudit
{
    using System;

    [Serializable]
    [Flags]
    public enum AuditColumns
    {
        None            = 0x00,
        UserSID         = 0x01,
        UserName        = 0x02, 
        HostId          = 0x04,
        ApplicationName = 0x08,
        HostName        = 0x10,
        AuditDateTime   = 0x20
    }
}
