/*
 * Keeps a list of excluded column names that calls SqlAuditENS.Signal with "ExcludedColumn" before
 * each add, remove or indexed assignment.
 */
namespace SqlAudit
{
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.Windows.Forms;
    using System.Collections.Specialized;
    using System.Drawing.Design;
    using SqlAudit.Design;

    [
    Editor(typeof(ExcludedColumnCollectionTypeEditor), typeof(System.Drawing.Design.UITypeEditor)),
    Category("Auditing Options"),
    Localizable(true)
    ]
    public class ExcludedColumnCollection : StringCollection
    {
        public ExcludedColumnCollection() : base()
        {
          
        }
 
        /// <summary>
        /// The new modifier only hides the base members, so calls made through a StringCollection
        /// or IList reference reach the base directly and send no signal.
        /// </summary>
        public new int Add(string columnName)
        {
            SqlAuditENS.Signal(this, "ExcludedColumn");
            return base.Add(columnName);
        }

        public new void Remove(string columnName)
        {
            // Signal is called before the removal is attempted, and whether or not the name is
            // present.
            SqlAuditENS.Signal(this, "ExcludedColumn");
            base.Remove(columnName);
        }

        public new string this[int index]
        {
            get
            {
                return base[index];
            }
            set
            {
                // The signal goes out before the assignment, and so also before the base indexer
                // checks that the index is in range.
                SqlAuditENS.Signal(this, "ExcludedColumn");
                base[index] = value;
            }
        }
    }
}
