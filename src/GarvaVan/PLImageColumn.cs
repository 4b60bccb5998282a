/*
 * A grid image column that carries the IGridViewCols validation settings and uses
 * PLImageColumnCell as its cell template. IsValidOutPut always returns true. Clone copies
 * IsMandatory, SavingRequired and ErrorMessage, so a duplicated column keeps them.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Imaging;
namespace GarvaVan
{
	#region PLImageColumn
	public class PLImageColumn : DataGridViewImageColumn,DORLETIX.IGridViewCols
	{
		private bool	_isMandatory		= false;
		private bool	_savingRequired		= true;
		private string	_errorMessage	= "Please Enter A Value";
		/// <summary>
		/// Constructor
		/// </summary>
		public PLImageColumn()
		{	
			this.CellTemplate = new PLImageColumnCell();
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
				// The settings are copied explicitly because the base copy does not carry them. On
				// an exception, the catch returns a new base clone in which the three settings
				// keep their field defaults.
				GarvaVan.PLImageColumn result= (PLImageColumn)base.Clone();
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
	#region PLImageColumnCell
	public class PLImageColumnCell : DataGridViewImageCell
	{
		public PLImageColumnCell()
		{
		}
	}
	#endregion
}
