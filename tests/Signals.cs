namespace SqlAudit.Tests
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Records the names that one sender signals through SqlAuditENS while an action runs, and
    /// unsubscribes afterwards, so no test hears another's signals.
    /// </summary>
    internal static class Signals
    {
        public static List<string> Of(object sender, Action action)
        {
            List<string> names = new List<string>();
            PropertyChangedSignal record = delegate(object signalSender, string propertyName)
            {
                if (ReferenceEquals(signalSender, sender)) names.Add(propertyName);
            };
            SqlAuditENS.PropertyChanged += record;
            try
            {
                action();
            }
            finally
            {
                SqlAuditENS.PropertyChanged -= record;
            }
            return names;
        }
    }
}
