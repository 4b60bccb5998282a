/*
 * Lets the designer's code serializer write a PLInnerColapsPanel as a constructor call.
 * CanConvertTo advertises InstanceDescriptor, and ConvertTo describes the panel as its public int
 * constructor fed with the current ExpandedHeight.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace CyteZo.Designers
{
    public class PLPanelTypeConverter : TypeConverter
    {
        public PLPanelTypeConverter()
        {
        }
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor)) return true;
            return base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor) && value is PLInnerColapsPanel)
            {
                PLInnerColapsPanel plpanel = value as PLInnerColapsPanel;
                Type type = typeof(PLInnerColapsPanel);
                ConstructorInfo ci = type.GetConstructor(new Type[] { typeof(int) });
                // Without a public constructor taking one int, the request falls through to the
                // base converter.
                if (ci != null)
                {
                    // Passing false marks the description incomplete, so the serializer may still
                    // write the panel's other properties after construction.
                    return new InstanceDescriptor(ci, new object[] { plpanel.ExpandedHeight }, false);
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
