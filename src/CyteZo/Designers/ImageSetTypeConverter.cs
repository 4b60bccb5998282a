/*
 * Lets the designer's code serializer write an ImageSet as a constructor call. CanConvertTo
 * advertises InstanceDescriptor, and ConvertTo describes the value as the public (Size, Color)
 * constructor fed with its current Size and TransparentColor.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;
using System.Reflection;

namespace CyteZo.Designers
{
    public class ImageSetTypeConverter : TypeConverter
    {
        public ImageSetTypeConverter()
        {
        }
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor)) return true;
            return base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor) && value is ImageSet)
            {
                ImageSet imgSt = value as ImageSet;
                ConstructorInfo ci = typeof(ImageSet).GetConstructor(new Type[] { typeof(Size), typeof(Color) });
                // Without a matching public constructor the request falls through to the base
                // converter.
                if (ci != null)
                {
                    // Passing false marks the description incomplete, so the serializer may still
                    // write other properties after the constructor call.
                    return new InstanceDescriptor(ci, new object[] { imgSt.Size, imgSt.TransparentColor }, false);
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
