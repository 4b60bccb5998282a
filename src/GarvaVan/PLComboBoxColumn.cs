/*
 * A grid combo-box column that carries the IGridViewCols validation settings and uses
 * PLComboBoxColumnCell as its cell template. IsValidOutPut is fixed at true. Clone passes
 * IsMandatory, SavingRequired and ErrorMessage on to each copy that the grid makes.
 */
using System.Windows.Forms;
using System.ComponentModel;
namespace GarvaVan
{
	#region PLComboxBoxColumn
	public class PLComboxBoxColumn : DataGridViewComboBoxColumn,DORLETIX.IGridViewCols
	{
		private bool	_isMandatory		= false;
		private bool	_savingRequired		= true;
		private string	_errorMessage	= "Please Enter A Value";
		/// <summary>
		/// Constructor
		/// </summary>
		public PLComboxBoxColumn()
		{	
			this.CellTemplate = new PLComboBoxColumnCell();
		}
		#region DORLETIX Properties
		[Category("DORLETIX"),Browsable(true),DefaultValue(false)]
		public bool IsMandatory
		{
			get {			return _isMandatory;}
			set {_isMandatory = value;}
		}
		[Category("DORLETIX"),Browsable(false),DefaultValue(true)]
		public bool IsValidOutPut
		{
			get {			return true;}
		}
		[Category("DORLETIX"),DefaultValue(true)]
		public bool SavingRequired
		{
			get {			return _savingRequired;}
			set {_savingRequired = value;}
		}
		
		[Category("DORLETIX"),Browsable(true),DefaultValue("Please Enter A Value")]
		public string ErrorMessage
		{
			get {			return _errorMessage;}
			set {_errorMessage = value;}
		}
		#endregion

		public override object Clone()
		{

			try
			{
				// The cast holds when the base clone has this column's type. The three settings
				// are then set on it because the base copy does not carry them. Any exception
				// gives a plain base clone instead.
				GarvaVan.PLComboxBoxColumn result= (PLComboxBoxColumn)base.Clone();
				result.IsMandatory = _isMandatory ;
				result.SavingRequired  = _savingRequired ;
				result.ErrorMessage  = _errorMessage ;
				return result;
			}
			catch
			{
				return base.Clone();
			}

		}
	}
	#endregion
	#region PLComboBoxColumnCell
	public class PLComboBoxColumnCell : DataGridViewComboBoxCell
	{
		public PLComboBoxColumnCell()
		{
		}
	}
	#endregion
}
