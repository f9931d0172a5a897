/*
 * Static hub that forwards property-change notifications from audit objects to one shared
 * PropertyChanged event, gated by emitSignal.
 */
namespace SqlAudit
{
    public static class SqlAuditENS
    {
        public static event PropertyChangedSignal PropertyChanged;

        internal static bool emitSignal;

        static SqlAuditENS()
        {
            emitSignal = true;
        }

        public static void Signal(object sender, string propertyName)
        {
            if (PropertyChanged != null && emitSignal) PropertyChanged(sender, propertyName);
        }
    }
}
