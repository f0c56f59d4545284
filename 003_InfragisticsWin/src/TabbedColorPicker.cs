using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The drop-down of the <see cref="ColorPickerEditor"/>: tabs with the custom colour box, the web colours and the system colours.
	/// Clicking a colour (or Enter) chooses it and raises <see cref="MouseUpOnColor"/>; Escape restores the colour it was given.
	/// </summary>
	public class TabbedColorPicker : Control
	{
		private TabControl tabControl;
		private CustomColorBox customColorBox;
		private ListBox webColorsList;
		private ListBox systemColorsList;
		private Color color = Color.Empty;
		/// <summary>
		/// The colour last set through Color, which Escape restores. color moves with every
		/// selection, while this stays put.
		/// </summary>
		private Color initialColor = Color.Empty;

		/// <summary>
		/// Constructor
		/// </summary>
		public TabbedColorPicker()
		{
			ArrayList webColors = new ArrayList();
			ArrayList systemColors = new ArrayList();

			// System colours go to the System tab and every other known colour goes to the Web
			// tab.
			foreach (KnownColor knownColor in Enum.GetValues(typeof(KnownColor)))
			{
				Color known = Color.FromKnownColor(knownColor);

				if (known.IsSystemColor)
					systemColors.Add(known);
				else
					webColors.Add(known);
			}

			this.customColorBox = new CustomColorBox();
			this.customColorBox.Location = new Point(0, 0);
			this.customColorBox.ColorChanged += new EventHandler(this.OnCustomColorBoxColorChanged);
			this.customColorBox.ColorChosen += new MouseEventHandler(this.OnColorChosen);

			this.webColorsList = this.CreateColorList(webColors);
			this.systemColorsList = this.CreateColorList(systemColors);

			this.tabControl = new TabControl();
			this.tabControl.Dock = DockStyle.Fill;
			this.tabControl.TabPages.Add(this.CreatePage("Custom", this.customColorBox));
			this.tabControl.TabPages.Add(this.CreatePage("Web", this.webColorsList));
			this.tabControl.TabPages.Add(this.CreatePage("System", this.systemColorsList));

			this.Controls.Add(this.tabControl);
			// This leaves 12 pixels of width and 34 of height around the custom box. For example,
			// a 150 by 130 box gives 162 by 164.
			this.Size = new Size(this.customColorBox.Width + 12, this.customColorBox.Height + 34);
		}

		#region Properties

		/// <summary>
		/// The custom colour box of the first tab.
		/// </summary>
		[Browsable(false)]
		public CustomColorBox CustomColorBox
		{
			get
			{
				return this.customColorBox;
			}
		}

		/// <summary>
		/// The colour: setting it shows it (and Escape comes back to it); choosing a colour changes it.
		/// </summary>
		public Color Color
		{
			get
			{
				return this.color;
			}
			set
			{
				this.color = value;
				this.initialColor = value;

				// Colours that are not known colours, such as those made from ARGB values equal to
				// a named colour, are shown on the Custom tab.
				ListBox list = value.IsKnownColor ? (value.IsSystemColor ? this.systemColorsList : this.webColorsList) : null;

				if (null == list)
				{
					this.tabControl.SelectedIndex = 0;
					this.customColorBox.CustomColorBoxUIElement.SelectedColor = value;
					return;
				}

				// Indexes 1 and 2 follow the order in which the pages are added in the
				// constructor.
				this.tabControl.SelectedIndex = list == this.webColorsList ? 1 : 2;
				list.SelectedItem = value;
			}
		}

		/// <summary>
		/// The customizable colours of the custom colour box.
		/// </summary>
		public CustomColor[] CustomColors
		{
			get
			{
				return this.customColorBox.CustomColors;
			}
			set
			{
				this.customColorBox.CustomColors = value;
			}
		}

		#endregion Properties

		#region Events

		/// <summary>
		/// Occurs when a colour is chosen with the mouse (or Enter).
		/// </summary>
		public event MouseEventHandler MouseUpOnColor;

		private void OnColorChosen(object sender, MouseEventArgs e)
		{
			MouseEventHandler handler = this.MouseUpOnColor;

			if (null != handler)
				handler(this, e);
		}

		#endregion Events

		#region Methods

		/// <summary>
		/// Returns true for the keys that the picker handles: the arrows, Enter and Escape.
		/// </summary>
		public bool InternalIsInputKey(Keys keyData)
		{
			// Modifiers are masked off, so Shift+Up also counts.
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
				case Keys.Enter:
				case Keys.Escape:
					return true;
			}

			return false;
		}

		/// <summary>
		/// Escape restores the colour that the picker was given.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// The whole of keyData is compared, so Escape with a modifier does not restore. Only
			// the colour is restored; the list selection is unchanged.
			if (Keys.Escape == keyData)
				this.color = this.initialColor;

			return base.ProcessDialogKey(keyData);
		}

		private TabPage CreatePage(string text, Control control)
		{
			TabPage page = new TabPage(text);

			page.Controls.Add(control);

			return page;
		}

		private ListBox CreateColorList(ArrayList colors)
		{
			ListBox list = new ListBox();

			list.Dock = DockStyle.Fill;
			list.IntegralHeight = false;
			list.DrawMode = DrawMode.OwnerDrawFixed;
			list.ItemHeight = 16;
			list.Items.AddRange(colors.ToArray());
			list.DrawItem += new DrawItemEventHandler(this.OnDrawColorItem);
			list.MouseUp += new MouseEventHandler(this.OnColorListMouseUp);
			list.KeyDown += new KeyEventHandler(this.OnColorListKeyDown);
			list.SelectedIndexChanged += new EventHandler(this.OnColorListSelectedIndexChanged);

			return list;
		}

		private void OnDrawColorItem(object sender, DrawItemEventArgs e)
		{
			e.DrawBackground();

			// The background is drawn first so that an item with index -1 is still cleared.
			if (e.Index < 0)
				return;

			Color itemColor = (Color)((ListBox)sender).Items[e.Index];
			// The swatch is 22 pixels wide and inset by 2. With an item height of 16 it is 12
			// pixels tall.
			Rectangle swatch = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 22, e.Bounds.Height - 4);

			using (SolidBrush brush = new SolidBrush(itemColor))
				e.Graphics.FillRectangle(brush, swatch);

			e.Graphics.DrawRectangle(SystemPens.WindowText, swatch);

			using (SolidBrush brush = new SolidBrush(e.ForeColor))
				e.Graphics.DrawString(itemColor.Name, e.Font, brush, swatch.Right + 4, e.Bounds.Y + 1);
		}

		private void OnColorListSelectedIndexChanged(object sender, EventArgs e)
		{
			ListBox list = (ListBox)sender;

			// A cleared selection keeps the current colour.
			if (null != list.SelectedItem)
				this.color = (Color)list.SelectedItem;
		}

		private void OnColorListMouseUp(object sender, MouseEventArgs e)
		{
			ListBox list = (ListBox)sender;
			int index = list.IndexFromPoint(e.Location);

			// Only a left click on an item chooses a colour; clicks on empty space are ignored.
			if (MouseButtons.Left != e.Button || index < 0)
				return;

			this.color = (Color)list.Items[index];
			this.OnColorChosen(this, e);
		}

		private void OnColorListKeyDown(object sender, KeyEventArgs e)
		{
			if (Keys.Enter != e.KeyCode || null == ((ListBox)sender).SelectedItem)
				return;

			this.color = (Color)((ListBox)sender).SelectedItem;
			// Enter raises the event with empty mouse arguments: button None at 0,0.
			this.OnColorChosen(this, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
			// Handled keeps the list from processing Enter further.
			e.Handled = true;
		}

		private void OnCustomColorBoxColorChanged(object sender, EventArgs e)
		{
			this.color = this.customColorBox.Color;
		}

		#endregion Methods
	}
}
