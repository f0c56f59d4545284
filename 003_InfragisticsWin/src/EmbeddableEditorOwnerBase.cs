using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// What a host implements to embed editors: for each owner context (a cell, a control) it gives the value, the null text,
	/// the control, the data type and the appearance, and takes back the value that an edit commits.
	/// </summary>
	public abstract class EmbeddableEditorOwnerBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		protected EmbeddableEditorOwnerBase()
		{
		}

		/// <summary>
		/// Returns the value of the context.
		/// </summary>
		public abstract object GetValue(object ownerContext);

		/// <summary>
		/// Called when an edit of the context is committed: stores the value. The default does nothing.
		/// </summary>
		public virtual void SetValue(object ownerContext, object value)
		{
		}

		/// <summary>
		/// Returns the control that shows the context: editors measure with it, add their edit controls to it and drop down under it.
		/// </summary>
		public abstract Control GetControl(object ownerContext);

		/// <summary>
		/// Gives the text shown when the value is null. The default is an empty text.
		/// </summary>
		/// <returns>True if the owner has a null text.</returns>
		public virtual bool GetNullText(object ownerContext, out string nullText)
		{
			nullText = string.Empty;

			return false;
		}

		/// <summary>
		/// Returns the type of the values of the context. The default is the type of the current value, or string.
		/// </summary>
		public virtual Type GetDataType(object ownerContext)
		{
			object value = this.GetValue(ownerContext);

			return null == value || value is DBNull ? typeof(string) : value.GetType();
		}

		/// <summary>
		/// Resolves the appearance of the context. The default resolves nothing.
		/// </summary>
		/// <returns>True if the owner resolved every requested property.</returns>
		public virtual bool ResolveAppearance(object ownerContext, ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			return false;
		}

		/// <summary>
		/// Resolves the appearance of an area of the editor. The default resolves the appearance of the context.
		/// </summary>
		/// <returns>True if the owner resolved every requested property.</returns>
		public virtual bool ResolveAppearance(object ownerContext, ref AppearanceData appData, ref AppearancePropFlags flags, EmbeddableEditorArea area)
		{
			return this.ResolveAppearance(ownerContext, ref appData, ref flags);
		}

		/// <summary>
		/// Returns whether an ampersand in a text underlines the next character. The default is false.
		/// </summary>
		public virtual bool ShowHotkeyPrefix(object ownerContext)
		{
			return false;
		}

		/// <summary>
		/// Called when a mouse button is pressed on an element of an editor that is not in edit mode; a host typically
		/// enters edit mode here with <see cref="EmbeddableEditorBase.EnterEditMode"/>. The default does nothing.
		/// </summary>
		/// <param name="element">The element of the editor.</param>
		/// <param name="e">The mouse event data.</param>
		/// <returns>True if the owner handled the mouse down.</returns>
		public virtual bool OnEditorMouseDown(EmbeddableUIElementBase element, MouseEventArgs e)
		{
			return false;
		}
	}
}
