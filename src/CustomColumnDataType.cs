/*
 * Lists SQL Server column types with implicit values, Bigint 0 through Xml 20, so inserting a
 * member renumbers every member after it.
 */
namespace SqlAudit
{
    using System;

    [Serializable]
    public enum CustomColumnDataType
    {
          Bigint, Binary, Bit, Char, DateTime, Decimal, Float, Int, Money, NChar, Numeric,
          NVarChar, Real, SmallDateTime, SmallInt, SmallMoney, TinyInt, UniqueIdentifier, VarBinary,
          VarChar, Xml
    }
}
