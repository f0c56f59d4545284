using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Base class of the editors that a host embeds through an <see cref="EmbeddableEditorOwnerBase"/>. The editor creates the
	/// element that shows a value of the owner; the host enters edit mode on an element, and exiting edit mode commits the
	/// edited value to the owner.
	/// </summary>
	public abstract class EmbeddableEditorBase : SubObjectBase
	{
		private EmbeddableEditorOwnerBase defaultOwner;
		private EmbeddableUIElementBase elementBeingEdited;
		private bool isEnteringEditMode;
		private object editorValue;

		/// <summary>
		/// Constructor
		/// </summary>
		protected EmbeddableEditorBase()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="defaultOwner">The owner used when none is given.</param>
		protected EmbeddableEditorBase(EmbeddableEditorOwnerBase defaultOwner)
		{
			this.defaultOwner = defaultOwner;
		}

		#region Properties

		/// <summary>
		/// The owner used when none is given.
		/// </summary>
		public EmbeddableEditorOwnerBase DefaultOwner
		{
			get
			{
				return this.defaultOwner;
			}
		}

		/// <summary>
		/// True while an element is being edited.
		/// </summary>
		public bool IsInEditMode
		{
			get
			{
				return null != this.elementBeingEdited;
			}
		}

		/// <summary>
		/// True while the editor enters edit mode.
		/// </summary>
		public bool IsEnteringEditMode
		{
			get
			{
				return this.isEnteringEditMode;
			}
		}

		/// <summary>
		/// The element in edit mode, or null.
		/// </summary>
		public EmbeddableUIElementBase ElementBeingEdited
		{
			get
			{
				return this.elementBeingEdited;
			}
		}

		/// <summary>
		/// The value being edited, as the editor holds it.
		/// </summary>
		protected object EditorValue
		{
			get
			{
				return this.editorValue;
			}
			set
			{
				this.editorValue = value;
			}
		}

		/// <summary>
		/// The value being edited.
		/// </summary>
		public virtual object Value
		{
			get
			{
				return this.editorValue;
			}
			set
			{
				this.editorValue = value;
			}
		}

		/// <summary>
		/// True if the value being edited can be committed.
		/// </summary>
		public virtual bool IsValid
		{
			get
			{
				return true;
			}
		}

		#endregion Properties

		#region Events

		/// <summary>
		/// Occurs when the user changes the value being edited.
		/// </summary>
		public event EventHandler ValueChanged;

		/// <summary>
		/// Raises <see cref="ValueChanged"/>.
		/// </summary>
		protected virtual void OnValueChanged(EventArgs e)
		{
			EventHandler handler = this.ValueChanged;

			if (null != handler)
				handler(this, e);
		}

		#endregion Events

		#region Abstract and virtual members

		/// <summary>
		/// Returns the type of the element that the editor creates.
		/// </summary>
		public abstract Type GetEmbeddableElementType();

		/// <summary>
		/// Returns the element that shows the value of the owner context: the previous element if it still fits, or else a new one.
		/// </summary>
		/// <param name="parentElement">The parent of the element.</param>
		/// <param name="owner">The owner, or null for the default owner.</param>
		/// <param name="ownerContext">The context of the owner.</param>
		/// <param name="previousElement">The element returned last time for this place, or null.</param>
		public abstract EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, EmbeddableUIElementBase previousElement);

		/// <summary>
		/// Returns true if the editor takes the key itself (rather than the host).
		/// </summary>
		public virtual bool IsInputKey(Keys keyData)
		{
			return false;
		}

		/// <summary>
		/// Returns true if the editor can show values of the type.
		/// </summary>
		public abstract bool CanRenderType(Type type);

		/// <summary>
		/// Returns true if the editor can edit values of the type.
		/// </summary>
		public abstract bool CanEditType(Type type);

		/// <summary>
		/// Returns a copy of the editor.
		/// </summary>
		/// <param name="defaultOwner">The default owner of the copy.</param>
		public abstract EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase defaultOwner);

		/// <summary>
		/// Copies the settings of another editor.
		/// </summary>
		protected virtual void InitializeFrom(EmbeddableEditorBase source)
		{
		}

		/// <summary>
		/// Returns the size that the element needs to show the value of the owner context.
		/// </summary>
		/// <param name="owner">The owner.</param>
		/// <param name="ownerContext">The context of the owner.</param>
		/// <param name="valueOnly">True for the size of the value alone.</param>
		/// <param name="full">True to allow for several lines of text.</param>
		/// <param name="includeBorders">True to include the borders.</param>
		/// <param name="maxTextWidth">The largest width of the text, or 0.</param>
		public abstract Size GetSize(EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool full, bool includeBorders, int maxTextWidth);

		/// <summary>
		/// Returns true if the previous element can be returned again by <see cref="GetEmbeddableElement"/>.
		/// </summary>
		protected bool CanReuseElement(EmbeddableUIElementBase previousElement, UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return null != previousElement && previousElement.GetType() == this.GetEmbeddableElementType() && previousElement.Editor == this
				&& previousElement.Parent == parentElement && previousElement.Owner == owner && object.Equals(previousElement.OwnerContext, ownerContext);
		}

		#endregion Abstract and virtual members

		#region Edit mode

		/// <summary>
		/// Starts editing the value of an element of this editor, after exiting edit mode (with commit) on another element.
		/// </summary>
		/// <returns>True if the element is in edit mode.</returns>
		public bool EnterEditMode(EmbeddableUIElementBase element)
		{
			if (null == element || element.Editor != this)
				return false;

			if (element == this.elementBeingEdited)
				return true;

			if (null != this.elementBeingEdited)
				this.ExitEditMode(true);

			this.elementBeingEdited = element;
			this.isEnteringEditMode = true;

			try
			{
				this.editorValue = element.Owner.GetValue(element.OwnerContext);

				this.OnEnterEditMode();

				element.DirtyChildElements();
				element.VerifyChildElements();
			}
			finally
			{
				this.isEnteringEditMode = false;
			}

			this.OnAfterEnterEditMode();

			return true;
		}

		/// <summary>
		/// Stops editing. With commit, a valid value is given to the owner; a value that does not convert to the owner's
		/// data type is not, and the owner keeps its value.
		/// </summary>
		/// <param name="commit">True to commit the value to the owner.</param>
		public void ExitEditMode(bool commit)
		{
			EmbeddableUIElementBase element = this.elementBeingEdited;

			if (null == element)
				return;

			this.OnExitEditMode();

			if (commit && this.IsValid)
			{
				object value = null;
				bool converted = true;

				try
				{
					value = this.Value;
				}
				catch (Exception)
				{
					converted = false;
				}

				if (converted)
					element.Owner.SetValue(element.OwnerContext, value);
			}

			this.elementBeingEdited = null;
			this.editorValue = null;

			element.DirtyChildElements();
		}

		/// <summary>
		/// Called while entering edit mode, before the element is positioned: creates the edit controls.
		/// </summary>
		protected virtual void OnEnterEditMode()
		{
		}

		/// <summary>
		/// Called once the element is in edit mode.
		/// </summary>
		protected virtual void OnAfterEnterEditMode()
		{
		}

		/// <summary>
		/// Called when edit mode ends, before the value is committed: closes the edit controls.
		/// </summary>
		protected virtual void OnExitEditMode()
		{
		}

		#endregion Edit mode

		#region Conversions

		/// <summary>
		/// Converts a value to the data type of the owner. A text equal to the null text becomes null.
		/// </summary>
		/// <exception cref="Exception">The value does not convert to the data type.</exception>
		public object ValueToDataValue(object value, Type dataType, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			if (null == value || value is DBNull || null == dataType || typeof(object) == dataType || dataType.IsInstanceOfType(value))
				return value;

			Type type = Nullable.GetUnderlyingType(dataType);

			if (null == type)
				type = dataType;

			string text = value as string;

			if (null != text)
			{
				string nullText = string.Empty;

				if (null != owner)
					owner.GetNullText(ownerContext, out nullText);

				if (0 == text.Length || text == nullText)
					return null;
			}

			TypeConverter converter = TypeDescriptor.GetConverter(type);

			if (converter.CanConvertFrom(value.GetType()))
				return converter.ConvertFrom(null, CultureInfo.CurrentCulture, value);

			TypeConverter valueConverter = TypeDescriptor.GetConverter(value);

			if (valueConverter.CanConvertTo(type))
				return valueConverter.ConvertTo(null, CultureInfo.CurrentCulture, value, type);

			return Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Converts a value of the owner to the text that shows it.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="owner">The owner.</param>
		/// <param name="ownerContext">The context of the owner.</param>
		/// <param name="useNullText">True to show a null value as the null text of the owner, false as an empty text.</param>
		public string DataValueToText(object value, EmbeddableEditorOwnerBase owner, object ownerContext, bool useNullText)
		{
			if (null == value || value is DBNull)
			{
				string nullText = string.Empty;

				if (useNullText && null != owner)
					owner.GetNullText(ownerContext, out nullText);

				return nullText;
			}

			string text = value as string;

			if (null != text)
				return text;

			return TypeDescriptor.GetConverter(value).ConvertToString(null, CultureInfo.CurrentCulture, value);
		}

		#endregion Conversions

		#region Base class overrides

		/// <summary>
		/// Positions the element in edit mode again when a sub-object (such as an editor button) changes.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (null != this.elementBeingEdited)
				this.elementBeingEdited.DirtyChildElements();
		}

		/// <summary>
		/// Exits edit mode without committing.
		/// </summary>
		protected override void OnDispose()
		{
			this.ExitEditMode(false);
		}

		#endregion Base class overrides
	}
}
