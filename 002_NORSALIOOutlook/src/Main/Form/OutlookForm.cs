/*
 * Reads a forms UserForm's Controls collection through late-bound reflection, with IgnoreCase on
 * the property name. Controls calls whatever converter the public static implementation field
 * holds, so assigning that field changes the lookup for every caller.
 */
using System;
using System.Reflection;

namespace NORSALIO.Outlook.Main.Form
{
	public class OutlookForm
	{
		public static MSForms.Controls Controls(MSForms.UserForm form)
		{
			return implementation(form);
		}
		
	    static Converter<MSForms.UserForm, MSForms.Controls> defaultImplementation=
	        new Converter<MSForms.UserForm, MSForms.Controls>(
	                delegate (MSForms.UserForm form)
	                {
	                    return (MSForms.Controls)form.GetType().InvokeMember(
	                            "Controls", BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public |
	                            BindingFlags.GetProperty, null, form, null);
	                }
	        );
		
		/// <summary>
		/// Static initializers run in textual order, so this line must stay below
		/// defaultImplementation or it would store null.
		/// </summary>
		public static Converter<MSForms.UserForm, MSForms.Controls> implementation= defaultImplementation;
	}
}
