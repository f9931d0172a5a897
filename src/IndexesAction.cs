/*
 * Chooses which indexes audit tables receive; NoIndexes is 0, so an unset field of this type reads
 * NoIndexes.
 */
namespace SqlAudit
{
    public enum IndexesAction
    {
        NoIndexes = 0x00,
        IndexesForSourcePrimaryKey = 0x01,
        SameIndexesAsSourceTable = 0x02
    }
}
