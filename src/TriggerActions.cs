/*
 * Flag set of the statement kinds triggers cover; no member is zero, and all three combined are
 * 0x07.
 */
namespace SqlAudit
{
    using System;
    using System.Drawing.Design;
    using System.Xml.Serialization;

    [Serializable]
    [Flags]
    public enum TriggerActions
    {
        Insert = 0x01,
        Update = 0x02,
        Delete = 0x04
    }

}
