/*
 * Per-index choice; Inherited is 0, so it is also the value of any field of this type left unset.
 */
namespace SqlAudit
{
    public enum IndexGenerateAction
    {
        Inherited    = 0x00,
        CreateIndex  = 0x01,
        SkipIndex    = 0x02
    }
}
