/*
 * Int-backed enums used as option values for layout, buttons, event modes, stored procedure
 * parameter types, text input rules and calendar days. Most take default numbering from 0 in
 * declaration order, so inserting a member shifts every value after it.
 */
using System;

namespace PLEnums
{
	public enum Orientations : int
	{
		Vertical,
		Horizontal
	}
	public enum ButtonTypes : int
	{
		Normal,
		Save,
		SaveAs,
		Ok,
		Clear,
		Delete,
		Exit,
		Print,
		Cancel
	}
	public enum XmlOutPutType : int
	{
		AllItems,
		CheckedItems
	}
	public enum GridPosition : int
	{
		BottomLeft,
		BottomRight,
		TopLeft,
		TopRight
	}
	public enum VoucherType : int
	{
		Payment,
		Receipt,
		Journal,
		Contra
	}
	public enum SPDataTypes : int
	{
		VARCHAR,
		DOUBLE,
		INTEGER,
		DATETIME,
		CHAR,
		XML,
		TEXT,
		NTEXT,
		Bool,
		Blob
	}
	/// <summary>
	/// Values are set explicitly with None as 0; the two show options are 1 and 2, separate bits,
	/// though the enum carries no Flags attribute.
	/// </summary>
	public enum DateOption : int
	{
		ShowPreviousDates = 1,
		ShowFutureDates = 2,
		None = 0
	}
	public enum ListViewDataTypes : int
	{
		String,
		Amount,
		Int,
		DateTime
	}
	public enum TextDataType : int
	{
		Email,
		WebSite,
		General,
		Integer,
		Double,
		DoubleMinus
	}
	public enum TextDataCase : int
	{
		None,
		Sentencecase,
		UPPERCASE,
		Lowercase
	}
	public enum DataSourceMode : int
	{
		LocalSource,
		DataSource
	}
	public enum ColumnDisplayTypes : int
	{
		Code,
		Description,
		Both
	}
	public enum CloseMode : int
	{
		Normal,
		Exit
	}
	/// <summary>
	/// Shares names with ButtonTypes but not numbers: Update sits after SaveAs, so Ok is 4 here and
	/// 3 there, and casting EventModes.Ok to ButtonTypes yields Clear.
	/// </summary>
	public enum EventModes : int
	{
		Normal,
		Save,
		SaveAs,
		Update,
		Ok,
		Clear,
		Delete,
		Exit
	}

	public enum ControlSearchType : int
	{
		TypeAndSearch,
		Address,
		Service,
		Search,
		User,
		Dollar,
		Pound,
		Walkin,
		Package,
		TruckOut,
		TruckIn
	}

	/// <summary>
	/// Days in DayOfWeek's order, so each value is the calendar column it names (Sunday is 0).
	/// </summary>
	public enum Days : int
	{
		Sunday,
		Monday,
		Tuesday,
		Wednesday,
		Thursday,
		Friday,
		Saturday
	}
	
}
