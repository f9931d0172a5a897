using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace SqlAudit.Design
{
	/// <summary>
	/// This class defines a type editor for ExcludedColumnCollection values: one column name a line.
	/// </summary>
	public class ExcludedColumnCollectionTypeEditor : UITypeEditor
	{
		public ExcludedColumnCollectionTypeEditor() {}
		
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{ return UITypeEditorEditStyle.DropDown; }
		
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Without the editor service no drop-down can be shown, so the value stays as it is.
			IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if( edSvc == null )
				return value;
			TextBox txtColumns = new TextBox();
			txtColumns.Multiline = true;
			foreach(string column in (ExcludedColumnCollection)value)
				txtColumns.AppendText(column + Environment.NewLine);
			// Blocks until the drop-down closes; the new collection is filled through its own Add,
			// so the "ExcludedColumn" signal fires.
			edSvc.DropDownControl(txtColumns);
			ExcludedColumnCollection columns = new ExcludedColumnCollection();
			foreach(string line in txtColumns.Lines)
				if( line.Trim().Length > 0 )
					columns.Add(line.Trim());
			txtColumns.Dispose();
			return columns;
		}
	}
}
