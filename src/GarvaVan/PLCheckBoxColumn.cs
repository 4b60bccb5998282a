/*
 * A grid check-box column that carries the IGridViewCols validation settings and uses
 * PLCheckBoxColumnCell as its cell template. It always reports valid output. Clone carries the
 * mandatory flag, the saving flag and the error text over to the copy when the grid duplicates the
 * column.
 */
using System.Windows.Forms;
using System.ComponentModel;
namespace GarvaVan
{
	#region PLCheckBoxColumn
	public class PLCheckBoxColumn : DataGridViewCheckBoxColumn,DORLETIX.IGridViewCols
	{
		private bool	_isMandatory		= false;
		private bool	_savingRequired		= true;
		private string	_errorMessage	= "Please Enter A Value";
		/// <summary>
		/// Constructor
		/// </summary>
		public PLCheckBoxColumn()
		{	
			this.CellTemplate = new PLCheckBoxColumnCell();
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
				// The three settings are copied by hand because the base clone does not carry
				// them. If the cast or a copy throws, the catch falls back to a plain base clone
				// without them.
				GarvaVan.PLCheckBoxColumn result= (PLCheckBoxColumn)base.Clone();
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
	#region PLCheckBoxColumnCell
	public class PLCheckBoxColumnCell : DataGridViewCheckBoxCell
	{
		public PLCheckBoxColumnCell()
		{
		}
	}
	#endregion
}
