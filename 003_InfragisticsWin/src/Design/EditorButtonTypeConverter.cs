using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;

using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.Design
{
	/// <summary>
	/// Converts an editor button to the instance descriptor with which the designer persists it.
	/// </summary>
	public class EditorButtonTypeConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// Returns true for InstanceDescriptor.
		/// </summary>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return typeof(InstanceDescriptor) == destinationType || base.CanConvertTo(context, destinationType);
		}

		/// <summary>
		/// Converts an editor button to its instance descriptor.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			EditorButtonBase button = value as EditorButtonBase;

			if (typeof(InstanceDescriptor) == destinationType && null != button)
				return button.GetInstanceDescriptor(context);

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
