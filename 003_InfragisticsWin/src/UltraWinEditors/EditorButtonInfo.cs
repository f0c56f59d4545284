using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// What the editor buttons measure their size with: the owner, its context, and a graphics and font (released by Dispose).
	/// </summary>
	public class EditorButtonInfo : IDisposable
	{
		private EmbeddableEditorOwnerBase owner;
		private object ownerContext;
		private Graphics graphics;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="owner">The owner of the editor.</param>
		/// <param name="ownerContext">The context of the owner.</param>
		public EditorButtonInfo(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			this.owner = owner;
			this.ownerContext = ownerContext;
		}

		/// <summary>
		/// The font of the owner's control.
		/// </summary>
		public Font Font
		{
			get
			{
				Control control = null == this.owner ? null : this.owner.GetControl(this.ownerContext);

				return null == control ? Control.DefaultFont : control.Font;
			}
		}

		/// <summary>
		/// A graphics to measure with.
		/// </summary>
		public Graphics Graphics
		{
			get
			{
				if (null == this.graphics)
					this.graphics = DrawUtility.GetCachedGraphics(null == this.owner ? null : this.owner.GetControl(this.ownerContext));

				return this.graphics;
			}
		}

		/// <summary>
		/// Releases the graphics.
		/// </summary>
		public void Dispose()
		{
			if (null != this.graphics)
			{
				DrawUtility.ReleaseCachedGraphics(this.graphics);
				this.graphics = null;
			}
		}
	}
}
