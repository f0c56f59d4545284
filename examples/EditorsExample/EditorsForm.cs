using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabs;

namespace EditorsExample
{
	/// <summary>
	/// A colour picker, a number editor with spin and drop-down buttons, a toggle button and a PropertyGrid on a TabSettings.
	/// </summary>
	public class EditorsForm : Form
	{
		private readonly Label status = new Label();

		public EditorsForm()
		{
			this.Text = "Editors example";
			this.ClientSize = new Size(640, 380);

			// the colour picker: type a colour name, "FF0000", or drop the picker down
			ColorPickerEditor colorEditor = new ColorPickerEditor();
			this.AddEditor("&Colour", new EditorHost(colorEditor, Color.SteelBlue), 12, 200);

			// a number: the spin buttons and the drop-down list change it
			EditorWithText numberEditor = new EditorWithText();
			EditorHost numberHost = new EditorHost(numberEditor, 42);
			SpinEditorButton firstLast = new SpinEditorButton("FirstLast");
			firstLast.SpinButtonType = SpinButtonTypes.FirstOrLast;
			firstLast.Orientation = Orientation.Horizontal;
			numberEditor.ButtonsLeft.Add(firstLast);
			numberEditor.ButtonsRight.Add(new SpinEditorButton("Spin"));
			DropDownEditorButton dropDownButton = new DropDownEditorButton("List");
			dropDownButton.Control = this.CreateNumberList();
			numberEditor.ButtonsRight.Add(dropDownButton);
			numberEditor.EditorSpinButtonClick += delegate (object sender, SpinButtonClickEventArgs e) { this.Spin(numberHost, e.ButtonType); };
			numberEditor.AfterEditorButtonCloseUp += delegate { this.status.Text = "The list closed up"; };
			this.AddEditor("&Number", numberHost, 60, 200);

			// a check editor shown as a toggle button
			CheckEditor checkEditor = new CheckEditor();
			checkEditor.Style = System.Windows.Forms.Appearance.Button;
			checkEditor.ThreeState = true;
			EditorHost checkHost = new EditorHost(checkEditor, CheckState.Unchecked);
			checkHost.Text = "&Bold";
			checkEditor.ValueChanged += delegate { this.status.Text = "Toggle: " + checkEditor.CheckState; };
			this.AddEditor("&Toggle", checkHost, 108, 90).Height = 30;

			this.status.SetBounds(12, 160, 270, 40);
			this.Controls.Add(this.status);

			PropertyGrid grid = new PropertyGrid();
			grid.SetBounds(300, 12, 328, 356);
			grid.SelectedObject = new TabSettings();
			this.Controls.Add(grid);
		}

		private EditorHost AddEditor(string caption, EditorHost host, int top, int width)
		{
			Label label = new Label();
			label.Text = caption;
			label.SetBounds(12, top, 270, 16);
			host.SetBounds(12, top + 18, width, 22);
			host.ValueChanged += delegate { this.status.Text = caption.Replace("&", string.Empty) + " = " + host.Value; };
			this.Controls.Add(label);
			this.Controls.Add(host);
			return host;
		}

		private void Spin(EditorHost host, SpinButtonItem item)
		{
			int value;

			try
			{
				value = Convert.ToInt32(host.Editor.IsInEditMode ? host.Editor.Value : host.Value);
			}
			catch (Exception)
			{
				// the text is no number: spin from the last committed number (a commit keeps it too), or from 0
				int.TryParse(Convert.ToString(host.Value), out value);
			}

			switch (item)
			{
				case SpinButtonItem.NextItem: value++; break;
				case SpinButtonItem.PreviousItem: value--; break;
				case SpinButtonItem.NextPage: value += 10; break;
				case SpinButtonItem.PreviousPage: value -= 10; break;
				case SpinButtonItem.First: value = 0; break;
				case SpinButtonItem.Last: value = 100; break;
			}

			if (host.Editor.IsInEditMode)
				host.Editor.Value = value;
			else
				host.Value = value;

			this.status.Text = item + ": " + value;
		}

		/// <summary>
		/// The list that the drop-down button drops down: a click takes the number and closes the list.
		/// </summary>
		private ListBox CreateNumberList()
		{
			ListBox list = new ListBox();
			list.Size = new Size(80, 120);

			for (int i = 0; i <= 100; i += 10)
				list.Items.Add(i);

			list.Click += delegate
			{
				DropDownEditorButton button = DropDownEditorButton.FromControl(list);

				if (null != list.SelectedItem && null != button && button.Editor.IsInEditMode)
					button.Editor.Value = list.SelectedItem;

				if (null != button)
					button.CloseUp();
			};

			return list;
		}
	}
}
