/*
 * Property-grid editor for AuditIndex.Columns that shows the index's column names in a drop-down
 * list box. It only displays them: EditValue returns the same list it read, so a selection never
 * changes the value.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace SqlAudit.Design
{
	/// <summary>
	/// This class defines a type editor for AuditIndex.Columns collections.
	/// </summary>
	public class IndexColumnTypeEditor : UITypeEditor
	{
		public IndexColumnTypeEditor() {}
		
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{ return UITypeEditorEditStyle.DropDown; }
		
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Returns null when the host offers no drop-down service; context.Instance must be an
			// AuditIndex or the cast throws.
			IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if( edSvc == null )
				return null;
			AuditIndex ai = (AuditIndex)context.Instance;
			ListBox lstColumns = new ListBox();
			foreach(string column in ai.Columns)
				lstColumns.Items.Add(column);
			edSvc.DropDownControl(lstColumns);
			lstColumns.Dispose();
			return ai.Columns;
		}
	}
}
