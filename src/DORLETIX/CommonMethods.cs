/*
 * Contracts for grid columns and input controls that take part in validating and saving a form,
 * each exposing whether it is mandatory, whether it must be saved and the error text to show.
 */
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.Win32;




namespace DORLETIX
{
	#region PartnerListGridCols

	public interface IGridViewCols
	{
		bool IsMandatory { get; set; }
		bool SavingRequired { get; set; }
		string ErrorMessage { get; set; }
	}
	#endregion

	#region PLEvents

	public delegate void InvEventHandler(object sender, InvEventArgs e);

	public class InvEventArgs : System.EventArgs
	{
	}

	#endregion

	#region Interfaces
	/// <summary>
	/// Repeats the three IGridViewCols members and adds clearing, change tracking, a string value,
	/// a default and a stored procedure parameter name; the two ClearControl overloads differ only
	/// by an explicit default text.
	/// </summary>
	public interface IPLComProp
	{
		bool IsMandatory { get; set; }
		bool IsValidOutPut { get; }
		bool SmartTab { get; set; }
		bool SavingRequired { get; set; }
		bool ClearingRequired { get; set; }
		bool ValueChanged { get; set; }
		string ErrorMessage { get; set; }
		string ControlValue { get; set; }
		string SpParameter { get; set; }
		string DefaultValue { get; set; }
		void ClearControl(bool ClearingRequired);
		void ClearControl(bool ClearingRequired, string DefaultText);
	}
	#endregion
}
