/*
 * Drives the two property-grid type editors through GridHost, which acts as both the descriptor
 * context and the drop-down service. A drop-down action stands in for the user: it reads and
 * changes the control synchronously. A host without an action offers no service, which exercises
 * each editor's fallback.
 */
namespace SqlAudit.Tests
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using SqlAudit.Design;
    using Xunit;

    /// <summary>
    /// These tests make Windows Forms controls, so they need a display (xvfb-run under Mono).
    /// </summary>
    public class EditorTests
    {
        /// <summary>
        /// Hands the editor its context and, when given a drop-down action, the editor service, as
        /// a property grid would.
        /// </summary>
        private class GridHost : ITypeDescriptorContext, IWindowsFormsEditorService
        {
            /// <summary>
            /// This runs in place of showing the drop-down. When it is null, GetService hands out
            /// no editor service.
            /// </summary>
            private readonly Action<Control> dropDown;

            public GridHost(object instance, Action<Control> dropDown)
            {
                Instance = instance;
                this.dropDown = dropDown;
            }

            public object Instance { get; private set; }
            public IContainer Container { get { return null; } }
            public PropertyDescriptor PropertyDescriptor { get { return null; } }
            public bool OnComponentChanging() { return true; }
            public void OnComponentChanged() { }

            public object GetService(Type serviceType)
            {
                return dropDown != null && serviceType == typeof(IWindowsFormsEditorService) ? this : null;
            }

            /// <summary>
            /// The action runs before this returns, so when EditValue resumes the control already
            /// holds whatever text the action wrote.
            /// </summary>
            public void DropDownControl(Control control) { dropDown(control); }
            public void CloseDropDown() { }
            public DialogResult ShowDialog(Form dialog) { return DialogResult.Cancel; }
        }

        [Fact]
        public void IndexColumnEditorListsTheColumnsAndKeepsThem()
        {
            AuditIndex index = new AuditIndex("IX_OrderDate", false, "OrderDate", "CustomerId");
            IndexColumnTypeEditor editor = new IndexColumnTypeEditor();
            object[] shown = null;
            // Records the items the list box showed when the drop-down opened.
            GridHost host = new GridHost(index, control => shown = ((ListBox)control).Items.Cast<object>().ToArray());

            // The editor shows the columns and returns the same list instance, so the index's
            // columns are kept as they were.
            Assert.Same(index.Columns, editor.EditValue(host, host, index.Columns));
            Assert.Equal(new object[] { "OrderDate", "CustomerId" }, shown);

            GridHost noService = new GridHost(index, null);
            // Without an editor service this editor returns null, whereas the excluded-column
            // editor returns the value it was given (see the last assertion below).
            Assert.Null(editor.EditValue(noService, noService, index.Columns));
        }

        [Fact]
        public void ExcludedColumnEditorReturnsTheEditedNames()
        {
            ExcludedColumnCollection excluded = new ExcludedColumnCollection();
            excluded.Add("CreatedBy");
            excluded.Add("Notes");
            ExcludedColumnCollectionTypeEditor editor = new ExcludedColumnCollectionTypeEditor();
            string shown = null;
            // The action records the text it received, then replaces it. The spaces around
            // "CreatedBy" and the blank line check trimming and line skipping.
            GridHost host = new GridHost(null, delegate(Control control)
            {
                shown = control.Text;
                control.Text = " CreatedBy \r\n\r\nModifiedBy\r\n";
            });

            ExcludedColumnCollection edited = (ExcludedColumnCollection)editor.EditValue(host, host, excluded);
            // Each name is written followed by a newline, so the split drops the trailing empty
            // entry.
            Assert.Equal(new[] { "CreatedBy", "Notes" }, shown.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
            // "Notes" is gone because it is absent from the new text; "ModifiedBy" is new.
            Assert.Equal(new[] { "CreatedBy", "ModifiedBy" }, edited.Cast<string>());

            GridHost noService = new GridHost(null, null);
            Assert.Same(excluded, editor.EditValue(noService, noService, excluded));
        }
    }
}
