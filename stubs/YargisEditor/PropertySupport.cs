// Stand-in for the maker's editor library (YargisEditor.PropertySupport), which cannot be had:
// only the types that the level rotation editor names, with the members it calls.
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace YargisEditor.PropertySupport
{
    /// <summary>
    /// The base of the program's property grid editors.
    /// </summary>
    public abstract class ContextSupportUITypeEditor : UITypeEditor
    {
    }

    /// <summary>
    /// Marks a form that edits a property's value.
    /// </summary>
    public interface IEditorForm
    {
    }

    /// <summary>
    /// A form that is handed a value to edit and gives back the edited value.
    /// </summary>
    public interface IValueForm
    {
        void SetData(ITypeDescriptorContext context, IWindowsFormsEditorService service, object value);

        object GetValue();
    }
}
