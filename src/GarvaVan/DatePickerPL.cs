using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GarvaVan
{
	/// <summary>
	/// Date picker that shows "dd-MMM-yyyy" like the other controls. OnValueChangedEvent is raised
	/// only when the user changes the date, not when Value is set from code.
	/// </summary>
	public class DatePickerPL : DateTimePicker
	{
		private bool _settingValue = false;

		[Category("DORLETIXAdds")]
		public event EventHandler OnValueChangedEvent;

		public DatePickerPL()
		{
			this.Format = DateTimePickerFormat.Custom;
			this.CustomFormat = "dd-MMM-yyyy";
		}

		[Category("DORLETIXAdds")]
		public new DateTime Value
		{
			get { return base.Value; }
			set
			{
				_settingValue = true;
				try
				{
					base.Value = value;
				}
				finally
				{
					_settingValue = false;
				}
			}
		}

		protected override void OnValueChanged(EventArgs eventargs)
		{
			if (!_settingValue && OnValueChangedEvent != null)
				OnValueChangedEvent(this, eventargs);
			base.OnValueChanged(eventargs);
		}
	}
}
