/*
 * Lets a property grid show a GradientColor as an expandable entry with a fixed label and rebuild
 * it from edited sub-properties. Because CreateInstance is reported as supported, an edit of Start
 * or End makes the grid build a new GradientColor from both current values.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;

namespace CyteZo.Designers
{
    internal class GradientColorConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType != typeof(string) || !(value is GradientColor))
            {
                return base.ConvertTo(context, culture, value, destinationType);
            }
            return "Gradient Color";
        }
        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            GradientColor grClr = new GradientColor();
            // A missing or non-Color entry for either key makes the unboxing cast throw.
            grClr.Start = (Color)propertyValues["Start"];
            grClr.End = (Color)propertyValues["End"];
            return grClr;
        }
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
