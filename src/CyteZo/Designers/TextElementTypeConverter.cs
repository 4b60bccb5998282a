/*
 * Lets the designer's code serializer write a TextElement as a constructor call. CanConvertTo
 * advertises InstanceDescriptor, and ConvertTo describes the element as its public (string,
 * string, Image) constructor fed with its current values.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;
using System.Reflection;

namespace CyteZo.Designers
{
    public class TextElementTypeConverter : TypeConverter
    {
        public TextElementTypeConverter()
        {
        }
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor)) return true;
            return base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor) && value is TextElement)
            {
                TextElement element = value as TextElement;
                ConstructorInfo ci = typeof(TextElement).GetConstructor(new Type[] { typeof(string), typeof(string), typeof(Image) });
                // Without a matching public constructor, the request falls through to the base
                // converter.
                if (ci != null)
                {
                    // The argument order must match the constructor signature: Prefix, Text, then
                    // CustomImage. Passing false lets the serializer still write other properties
                    // afterward.
                    return new InstanceDescriptor(ci, new object[] { element.Prefix, element.Text, element.CustomImage }, false);
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
