using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms.Design;

using YargisServer;

using YargisEditor.PropertySupport;
using System.Drawing.Design;

namespace YargisServerConfig.RotationEditor {

    /// <summary>
    /// A custom UITypeEditor for Yargis custom Level Rotation lists which links into
    /// a custom PropertyGrid control via a custom GUI form. Shows an "ellipsis" (...)
    /// button when listed on a PropertyGrid object, and clicking this shows our
    /// level rotation editor form as a modal dialog.
    /// </summary>
    public sealed class RotationEditor : ContextSupportUITypeEditor
    {
        //
        // Initialization
        //

        public RotationEditor() { }

        /// <summary>
        /// Gets the desired edit style - in this case we request a modal dialog that blocks all user input
        /// until the dialog is closed.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Requests that we edit a level rotation object and returns back the modified object after all user input
        /// is complete.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="provider"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The component is told of the change before the dialog opens and again after it
            // closes, bracketing the edit.
            context.OnComponentChanging();

            if (provider != null)
            {
                IWindowsFormsEditorService svc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                // Without the editor service no dialog can be shown, so the value is returned
                // unchanged.
                if (svc == null)
                    return value;

                // Create a level rotation editor dialog to edit the user's object.
                IEditorForm form = new LevelRotationEditor();
                // A null list becomes an empty one so the dialog always has a list to edit.
                if (value == null)
                {
                    value = new List<LevelRotationEntry>();
                }

                ((IValueForm)form).SetData(context, svc, value);
                // Blocks until the dialog closes; the result is read back afterwards whether or
                // not it was confirmed.
                svc.ShowDialog((System.Windows.Forms.Form)form);

                // The value of the dialog will be the edited object.
                value = ((IValueForm)form).GetValue();
                ((System.Windows.Forms.Form)form).Dispose();
                context.OnComponentChanged();
            }

            return value;
        }
    }
}
