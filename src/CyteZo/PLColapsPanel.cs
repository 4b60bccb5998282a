/*
 * Declares the shared vocabulary for a collapsible panel: enums for its states, styles, draw
 * phases, corner shapes and changeable properties, the two delegate types that report property
 * changes, and the ITextElement contract for a styled piece of text. The change delegates pass a
 * panel or sender with event args, and the property enums identify what changed.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing.Design;


namespace CyteZo
{
	#region enums and delegate
	/// <summary>
	/// Every value is pinned explicitly from 0 to 13, so each member keeps its number even if the
	/// list is reordered.
	/// </summary>
	public enum TextElementProperty
	{
		FontProperty = 0,
		TextColorProperty = 1,
		BackColorProperty = 2,
		HorizontalAlignmentProperty = 3,
		VerticalAlignmentProperty = 4,
		SpacingAdjustmentProperty = 5,
		ImageSetProperty = 6,
		ImageProperty = 7,
		TextProperty = 8,
		PrefixProperty = 9,
		IndentProperty = 10,
		StyleProperty = 11,
		VisibleProperty = 12,
		OtherProperty = 13
	}

	public delegate void TextElementPropertyChangeEventHandler(object sender, TextElementPropertyChangeEventArgs e);

	public enum BackgroundStyle
	{
		Transparent,
		Solid,
		Gradient
	}

	public enum ColapsPanelState
	{
		Expanded,
		Collapsed
	}

	public enum StateImageItemTypes
	{
		/// <summary>
		/// Normal is fixed at 0, so Highlight, Pressed and Disabled take 1, 2 and 3.
		/// </summary>
		Normal = 0,
		Highlight,
		Pressed,
		Disabled
	}

	public enum CoapsPanelDrawState
	{
		Normal,
		Expanding,
		Collapsing,
		Internal
	}



	public enum ColapsPanelStyle
	{
		Custom,
		WindowsXP
	}

	public enum ColapsPanelProperties
	{
		CaptionProperty = 0,
		CaptionGradientProperty,
		CaptionGradientModeProperty,
		CaptionCornerTypeProperty,
		GradientOffsetProperty,
		CaptionUnderlineProperty,
		HorzAlignmentProperty,
		VertAlignmentProperty,
		FontProperty,
		TextColorsProperty,
		TextHighlightColorsProperty,
		CurveRadiusProperty,
		ImageItemsProperty,
		ExpandedGlyphsProperty,
		CollapsedGlyphsProperty,
		SpacingProperty,
		FitToImageProperty,
		PanelStateProperty,
		IsFixedHeightProperty,
		PanelGradientProperty,
		PanelGradientModeProperty,
		PanelOutlineColorProperty,
		EnabledProperty,
		AnimationRateProperty,
		DisabledOpacityProperty,
		PLPanelStyleProperty,
		PanelHeightProperty
	}

	public enum PLPanelGroupProperties
	{
		BorderMarginProperty = 0,
		PanelSpacingProperty,
		PanelGradientProperty
	}

	/// <summary>
	/// The first argument is typed as the panel itself, PLInnerColapsPanel, rather than object as
	/// in the text element handler.
	/// </summary>
	public delegate void PanelPropertyChangeHandler(PLInnerColapsPanel PLPanel,
												  PLPanelPropertyChangeEventArgs e);

 
	/// <summary>
	/// Bit flags with one bit per corner; the combined members are unions of their corners, e.g.
	/// Top is TopLeft|TopRight = 1|2 = 3, Right is TopRight|BottomRight = 2|8 = 10, and All is 15
	/// with every bit set, so test a single corner with a bitwise AND rather than equality.
	/// </summary>
	[Flags]
	public enum CornerType
	{
		None = 0,
		TopLeft = 1,
		TopRight = 2,
		Top = 3,
		BottomLeft = 4,
		BottomRight = 8,
		Bottom = 12,
		Right = 10,
		Left = 5,
		All = 15
	}

	#endregion

	#region ITextElement
	public interface ITextElement
	{
		Font Font { get; }
		Color TextColor { get; }
		Color BackColor { get; }
		string Prefix { get; }
		string Text { get; }
		Image Image { get; }
		StringAlignment HorzAlign { get; }
		StringAlignment VertAlign { get; }
		Size SpacingAdjustment { get; }
		int Indent { get; }
		bool Visible { get; set; }		
		/// <summary>
		/// String-keyed indexer that can be both read and written, unlike the typed members above
		/// it, which only Visible shares.
		/// </summary>
		object this[string key] { get; set; }
		event TextElementPropertyChangeEventHandler PropertyChange;
	}
	#endregion
}
