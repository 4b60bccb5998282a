/*
 * A grid button column that carries the IGridViewCols validation settings and uses
 * PLButtonColumnCell as its cell template. IsValidOutPut always reports true. Clone copies
 * IsMandatory, SavingRequired and ErrorMessage onto the copy, so these settings survive when the
 * grid duplicates the column.
 */
using System.Windows.Forms;
using System.ComponentModel;
namespace GarvaVan
{
	#region PLButtonColumn
	public class PLButtonColumn : DataGridViewButtonColumn,DORLETIX.IGridViewCols
	{
		private bool	_isMandatory		= false;
		private bool	_savingRequired		= true;
		private string	_errorMessage	= "Please Enter A Value";
		/// <summary>
		/// Constructor
		/// </summary>
		public PLButtonColumn()
		{	
			this.CellTemplate = new PLButtonColumnCell();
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
				// are then copied, since the base copy does not carry them. On any exception, the
				// catch returns a fresh base clone without them.
				GarvaVan.PLButtonColumn result= (PLButtonColumn)base.Clone();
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
	#region PLButtonColumnCell
	public class PLButtonColumnCell : DataGridViewButtonCell
	{
		public PLButtonColumnCell()
		{
		}
	}
	#endregion
}
