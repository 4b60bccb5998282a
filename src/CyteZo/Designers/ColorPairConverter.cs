/*
 * Lets a property grid show a ColorPair as an expandable entry with a fixed label and rebuild it
 * from edited sub-properties. Because CreateInstance is reported as supported, an edit of
 * Foreground or Background makes the grid call CreateInstance with both current values.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;

namespace CyteZo.Designers
{
    internal class ColorPairConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType != typeof(string) || !(value is ColorPair))
            {
                return base.ConvertTo(context, culture, value, destinationType);
            }
            return "Color Pair";
        }
        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            ColorPair clrPr = new ColorPair();
            // A missing or non-Color entry for either key makes the unboxing cast throw.
            clrPr.Foreground = (Color)propertyValues["Foreground"];
            clrPr.Background = (Color)propertyValues["Background"];
            return clrPr;
        }
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
