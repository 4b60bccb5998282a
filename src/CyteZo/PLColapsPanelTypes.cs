using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CyteZo.Designers;

namespace CyteZo
{
	#region PLInnerColapsPanel
	/// <summary>
	/// Panel of the collapsible group. The designer writes it as new PLInnerColapsPanel(height)
	/// through PLPanelTypeConverter.
	/// </summary>
	[TypeConverter(typeof(PLPanelTypeConverter))]
	public class PLInnerColapsPanel : Panel
	{
		private int _expandedHeight = 0;

		public PLInnerColapsPanel(int expandedHeight)
		{
			_expandedHeight = expandedHeight;
			this.Height = expandedHeight;
		}

		[Category("DORLETIX")]
		public int ExpandedHeight
		{
			get { return _expandedHeight; }
		}
	}
	#endregion

	#region TextElement
	[TypeConverter(typeof(TextElementTypeConverter))]
	public class TextElement
	{
		private string _prefix = "";
		private string _text = "";
		private Image _customImage = null;

		public TextElement(string prefix, string text, Image customImage)
		{
			_prefix = prefix;
			_text = text;
			_customImage = customImage;
		}

		public string Prefix
		{
			get { return _prefix; }
		}

		public string Text
		{
			get { return _text; }
		}

		public Image CustomImage
		{
			get { return _customImage; }
		}
	}
	#endregion

	#region ImageSet
	[TypeConverter(typeof(ImageSetTypeConverter))]
	public class ImageSet
	{
		private Size _size = Size.Empty;
		private Color _transparentColor = Color.Empty;

		public ImageSet(Size size, Color transparentColor)
		{
			_size = size;
			_transparentColor = transparentColor;
		}

		public Size Size
		{
			get { return _size; }
		}

		public Color TransparentColor
		{
			get { return _transparentColor; }
		}
	}
	#endregion

	#region ColorPair and GradientColor
	[TypeConverter(typeof(ColorPairConverter))]
	public class ColorPair
	{
		private Color _foreground = Color.Empty;
		private Color _background = Color.Empty;

		public Color Foreground
		{
			get { return _foreground; }
			set { _foreground = value; }
		}

		public Color Background
		{
			get { return _background; }
			set { _background = value; }
		}
	}

	[TypeConverter(typeof(GradientColorConverter))]
	public class GradientColor
	{
		private Color _start = Color.Empty;
		private Color _end = Color.Empty;

		public Color Start
		{
			get { return _start; }
			set { _start = value; }
		}

		public Color End
		{
			get { return _end; }
			set { _end = value; }
		}
	}
	#endregion

	#region Event arguments
	public class PLPanelPropertyChangeEventArgs : EventArgs
	{
	}

	public class TextElementPropertyChangeEventArgs : EventArgs
	{
	}
	#endregion
}
