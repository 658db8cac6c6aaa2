using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;

/// <summary>
/// Provides a custom type descriptor for level rotation lists that adds a custom Editor attribute onto them,
/// which makes the appearance of an ellipsis (...) button when viewed in a PropertyGrid.
/// For example, this changes a list of LevelRotationEntry to appear as a button that when clicked,
/// displays the level rotation editor.
/// </summary>
public sealed class RotationListTypeProvider : TypeDescriptionProvider
{
    internal RotationListTypeProvider(TypeDescriptionProvider prov)
        : base(prov)
    {
    }

    public static void RegisterRotationListProvider()
    {
        // The new provider wraps the current one for the type, so all existing descriptors are
        // kept and only the editor attribute is added.
        TypeDescriptor.AddProvider(new RotationListTypeProvider(
            TypeDescriptor.GetProvider(typeof(List<YargisServer.LevelRotationEntry>))),
            typeof(List<YargisServer.LevelRotationEntry>));
    }

    public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
    {
        return new EditorAttributeDescriptor(base.GetTypeDescriptor(objectType, instance));
    }
}

sealed class EditorAttributeDescriptor : CustomTypeDescriptor
{
    internal EditorAttributeDescriptor(ICustomTypeDescriptor desc)
        : base(desc)
    {
    }

    public override AttributeCollection GetAttributes()
    {
        EditorAttribute editorAttr = new EditorAttribute(StringLookup.GetString(255063669), 
                                                            StringLookup.GetString(255062507));
        AttributeCollection attrs = base.GetAttributes();
        // One extra slot at the end for the editor attribute; for example 3 existing attributes
        // give an array of 4 with the editor last.
        Attribute[] newattrs = new Attribute[attrs.Count + 1];
        attrs.CopyTo(newattrs, 0);
        newattrs[newattrs.Length - 1] = editorAttr;

        return new AttributeCollection(newattrs);
    }
}
