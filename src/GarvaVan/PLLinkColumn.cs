/*
 * A grid link column that carries the IGridViewCols validation settings and uses PLLinkColumnCell
 * as its cell template. Its output is always reported valid. Clone copies the mandatory flag,
 * saving flag and error text onto each duplicate the grid makes.
 */
using System.Windows.Forms;
using System.ComponentModel;
namespace GarvaVan
{
	#region PLLinkColumn
	public class PLLinkColumn : DataGridViewLinkColumn,DORLETIX.IGridViewCols
	{
		private bool	_isMandatory		= false;
		private bool	_savingRequired		= true;
		private string	_errorMessage	= "Please Enter A Value";
		/// <summary>
		/// Constructor
		/// </summary>
		public PLLinkColumn()
		{	
			this.CellTemplate = new PLLinkColumnCell();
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
				// The three settings are set on the clone because the base copy does not carry
				// them. If anything here throws, the catch returns a plain base clone instead.
				GarvaVan.PLLinkColumn result= (PLLinkColumn)base.Clone();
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
	#region PLLinkColumnCell
	public class PLLinkColumnCell : DataGridViewLinkCell
	{
		public PLLinkColumnCell()
		{
		}
	}
	#endregion
}
