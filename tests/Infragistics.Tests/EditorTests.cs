/*
 * Drives editors through a minimal host the way an embedding control would. Host builds its
 * element tree through Root, whose PositionChildElements asks the editor for its embeddable
 * element, and Owner hands the editor the host's Value and writes commits back into it. A test
 * enters edit mode, then types into the editor's TextBox, drops down a picker, presses keys or
 * sends a mouse down and up through the root. It then calls ExitEditMode(true) and reads
 * Host.Value to see what was committed. Small subclasses expose the colour picker's drop-down and
 * the colour box's key handling.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Xunit;

namespace Infragistics.Tests
{
	/// <summary>
	/// The editors as a host embeds them: typed, dropped down, spun and clicked (jobs 28 to 33).
	/// </summary>
	public class EditorTests
	{
		/// <summary>
		/// A control hosting one editor: its root element holds the editor's element, a mouse down on the editor enters edit mode,
		/// and a commit stores the value.
		/// </summary>
		private class Host : Control, IUltraControl
		{
			/// <summary>
			/// The state-button test puts this same editor on two hosts, so an editor is not tied
			/// to one Host.
			/// </summary>
			public readonly EmbeddableEditorBase Editor;
			/// <summary>
			/// Owner.GetValue returns this field and Owner.SetValue overwrites it. Tests set it
			/// before entering edit mode and read it after ExitEditMode(true).
			/// </summary>
			public object Value;
			private readonly Owner owner;
			private readonly Root root;
			/// <summary>
			/// Null until Root first lays out its children. Root passes it back to
			/// GetEmbeddableElement on each layout so the editor can reuse it.
			/// </summary>
			private EmbeddableUIElementBase element;

			public Host(EmbeddableEditorBase editor, object value)
			{
				this.Editor = editor;
				this.Value = value;
				this.owner = new Owner(this);
				this.root = new Root(this);
				this.Bounds = new Rectangle(0, 0, 200, 22);
				// Runs after Bounds is set, so the root, and through PositionChildElements the
				// editor element, fill the 200 by 22 client area that the click points fall in.
				this.root.Rect = this.ClientRectangle;
			}

			public ControlUIElementBase ControlUIElement
			{
				get { return this.root; }
			}

			public EmbeddableUIElementBase Element
			{
				get
				{
					// Verifying the root runs Root.PositionChildElements, which creates or
					// refreshes element; without it the next line would find element null on first
					// access. Verifying element then lays out its buttons and toggle, so callers
					// can read ChildElements[0] and its Rect.
					this.root.VerifyChildElements();
					this.element.VerifyChildElements();
					return this.element;
				}
			}

			public TextBox TextBox
			{
				// Single throws unless exactly one TextBox is on the host, so callers must be in
				// edit mode first.
				get { return this.Controls.OfType<TextBox>().Single(); }
			}

			public void EnterEditMode()
			{
				Assert.True(this.Editor.EnterEditMode(this.Element));
			}

			public void Click(Point point)
			{
				// The same arguments go to mouse down and mouse up, so the up lands on the element
				// the down pressed.
				MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0);
				this.root.ProcessMouseDown(e);
				this.root.ProcessMouseUp(e);
			}

			private class Root : ControlUIElementBase
			{
				private readonly Host host;

				public Root(Host host) : base(host, host)
				{
					this.host = host;
				}

				protected override void PositionChildElements()
				{
					// The owner context is null here; every Owner method ignores it and works on
					// its host.
					this.host.element = this.host.Editor.GetEmbeddableElement(this, this.host.owner, null, this.host.element);
					this.host.element.Rect = this.Rect;
					// Clearing first keeps exactly one child however often layout runs.
					this.ChildElements.Clear();
					this.ChildElements.Add(this.host.element);
				}
			}

			private class Owner : EmbeddableEditorOwnerBase
			{
				private readonly Host host;

				public Owner(Host host)
				{
					this.host = host;
				}

				public override object GetValue(object ownerContext) { return this.host.Value; }

				public override void SetValue(object ownerContext, object value) { this.host.Value = value; }

				public override Control GetControl(object ownerContext) { return this.host; }

				public override bool OnEditorMouseDown(EmbeddableUIElementBase element, MouseEventArgs e)
				{
					// This is how a click puts the editor in edit mode. The spin and drop-down
					// tests still see their events on that first click, so the editor goes on
					// handling the mouse down.
					this.host.EnterEditMode();
					return false;
				}
			}
		}

		/// <summary>
		/// A colour picker that shows its drop-down to the test.
		/// </summary>
		private class ColorPicker : ColorPickerEditor
		{
			public TabbedColorPicker Picker
			{
				get { return this.TabbedColorPicker; }
			}
		}

		/// <summary>
		/// A colour box that takes keys from the test.
		/// </summary>
		private class KeyColorBox : CustomColorBox
		{
			public void Press(Keys key)
			{
				// Calls the protected handler directly, so no window or focus is needed.
				this.OnKeyDown(new KeyEventArgs(key));
			}
		}

		private static Point Center(Rectangle rect)
		{
			// Integer halves: Rectangle(0, 0, 200, 22) gives (100, 11).
			return new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
		}

		private static Color TypeColor(ColorPickerEditor editor, string text)
		{
			// Blue is the start value, so a kept value can be told apart from a committed one.
			Host host = new Host(editor, Color.Blue);
			host.EnterEditMode();
			host.TextBox.Text = text;
			// Passing true commits through Owner.SetValue into host.Value; the cast expects the
			// committed value to be a Color.
			editor.ExitEditMode(true);
			return (Color)host.Value;
		}

		[Theory]
		[InlineData("Red", 255, 0, 0)]
		[InlineData("Color [A=255, R=1, G=2, B=3]", 1, 2, 3)]
		[InlineData("FF0000", 255, 0, 0)]
		[InlineData("no colour", 0, 0, 255)]
		public void TypedColourIsCommittedAndUnreadableTextKeepsTheLastGoodOne(string text, int r, int g, int b)
		{
			// ToArgb is compared because a named colour and an equal FromArgb colour are not equal
			// under Color.Equals.
			Assert.Equal(Color.FromArgb(r, g, b).ToArgb(), TypeColor(new ColorPickerEditor(), text).ToArgb());
		}

		[Fact]
		public void UnreadableColourComponentKeepsTheLastGoodColour()
		{
			ColorPickerEditor editor = new ColorPickerEditor();
			Host host = new Host(editor, Color.Blue);
			host.EnterEditMode();
			host.TextBox.Text = "Color [A=255, R=x, G=2, B=3]";
			Assert.Equal(Color.Blue.ToArgb(), editor.Color.ToArgb());
			// A component above 255 is as unreadable as a non-number, and both leave the editor's
			// Color at Blue while editing.
			host.TextBox.Text = "Color [A=255, R=300, G=2, B=3]";
			Assert.Equal(Color.Blue.ToArgb(), editor.Color.ToArgb());
			editor.ExitEditMode(true);

			// A string owner value is read on entering edit mode too; its bad component leaves
			// Color at Blue.
			host.Value = "Color [A=255, R=1, G=2, B=three]";
			host.EnterEditMode();
			Assert.Equal(Color.Blue.ToArgb(), editor.Color.ToArgb());
		}

		[Fact]
		public void ValueSetWhileEditingIsShownAndCommitted()
		{
			ColorPickerEditor editor = new ColorPickerEditor();
			Host host = new Host(editor, Color.Blue);
			host.EnterEditMode();

			editor.Value = "Red";
			// A value set during editing shows its text as given, not a reformatted colour.
			Assert.Equal("Red", host.TextBox.Text);
			editor.ExitEditMode(true);
			Assert.Equal(Color.Red.ToArgb(), ((Color)host.Value).ToArgb());
		}

		[Fact]
		public void EmptyTextGivesEmptyColourOnlyWithAllowEmpty()
		{
			Assert.Equal(Color.Empty, TypeColor(new ColorPickerEditor(), string.Empty));

			ColorPickerEditor editor = new ColorPickerEditor();
			editor.AllowEmpty = false;
			// With AllowEmpty off, empty text counts as unreadable and the start colour Blue is
			// kept.
			Assert.Equal(Color.Blue, TypeColor(editor, string.Empty));
		}

		[Fact]
		public void ChoosingAColourInTheDropDownCommitsIt()
		{
			ColorPicker editor = new ColorPicker();
			Host host = new Host(editor, Color.Blue);
			host.EnterEditMode();

			editor.DropDown();
			Assert.True(editor.IsDroppedDown);

			CustomColorBoxUIElement box = editor.Picker.CustomColorBox.CustomColorBoxUIElement;
			UIElement red = Enumerable.Range(0, box.ChildElements.Count).Select(i => box.ChildElements[i])
				.OfType<CustomColorBoxHotTrackingButtonUIElement>().First(e => e.CustomColor.Color == Color.Red);
			MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, Center(red.Rect).X, Center(red.Rect).Y, 0);
			// Choosing a colour is expected to close the drop-down and set editor.Color, while
			// host.Value changes only on ExitEditMode.
			box.ProcessMouseDown(click);
			box.ProcessMouseUp(click);

			Assert.False(editor.IsDroppedDown);
			Assert.Equal(Color.Red, editor.Color);
			editor.ExitEditMode(true);
			Assert.Equal(Color.Red, host.Value);
		}

		[Fact]
		public void DropDownFocusesTheBucketOfTheColourInTheOfficeLayout()
		{
			ColorPicker editor = new ColorPicker();
			// Set before dropping down, so the drop-down opens in the Office layout.
			editor.Picker.CustomColorBox.DisplayStyle = CustomColorBoxDisplayStyle.Office;
			Host host = new Host(editor, Color.White);
			host.EnterEditMode();
			editor.DropDown();

			// Enter in the colour box chooses its focused bucket
			typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.Invoke(editor.Picker.CustomColorBox, new object[] { new KeyEventArgs(Keys.Enter) });
			Assert.Equal(Color.White.ToArgb(), editor.Picker.CustomColorBox.Color.ToArgb());
		}

		[Fact]
		public void ArrowKeysMoveTheSelectionOfTheColourBox()
		{
			KeyColorBox box = new KeyColorBox();
			int changes = 0;
			box.ColorChanged += delegate { changes++; };

			box.Press(Keys.Right);
			// Each arrow press is expected to select a neighbouring colour, and the test gives the
			// exact ARGB after each step.
			Assert.Equal(Color.FromArgb(255, 192, 192), box.Color);
			box.Press(Keys.Down);
			Assert.Equal(Color.FromArgb(255, 128, 128), box.Color);
			box.Press(Keys.Left);
			// Left then Up undo Right and Down, returning to White, the starting selection.
			box.Press(Keys.Up);
			Assert.Equal(Color.White.ToArgb(), box.Color.ToArgb());
			box.Press(Keys.Up);
			// The last Up is expected to change nothing, so ColorChanged counts only Right, Down,
			// Left and Up.
			Assert.Equal(4, changes);
		}

		[Fact]
		public void SpinButtonClickRaisesTheSpinEventWithItsDirection()
		{
			EditorWithText editor = new EditorWithText();
			SpinEditorButton spin = new SpinEditorButton();
			editor.ButtonsRight.Add(spin);
			Host host = new Host(editor, 5);
			// Stays null until the event fires, so a missing event fails the first check.
			SpinButtonItem? clicked = null;
			editor.EditorSpinButtonClick += delegate (object sender, SpinButtonClickEventArgs e) { clicked = e.ButtonType; };

			// The spin button is the only button, so it is child 0; the as-cast yields null
			// otherwise, which NotNull catches.
			EditorButtonSpinButtonUIElement element = host.Element.ChildElements[0] as EditorButtonSpinButtonUIElement;
			Assert.NotNull(element);
			Assert.Equal(new[] { SpinButtonItem.NextItem, SpinButtonItem.PreviousItem }, element.Items);

			// This first click also enters edit mode through Owner.OnEditorMouseDown.
			host.Click(Center(element.GetItemRect(0)));
			Assert.Equal(SpinButtonItem.NextItem, clicked);
			Assert.True(editor.IsInEditMode);

			host.Click(Center(element.GetItemRect(1)));
			Assert.Equal(SpinButtonItem.PreviousItem, clicked);
		}

		[Fact]
		public void DropDownButtonShowsItsControlUnlessCancelledAndRaisesAfterCloseUp()
		{
			EditorWithText editor = new EditorWithText();
			DropDownEditorButton button = new DropDownEditorButton();
			ListBox list = new ListBox();
			button.Control = list;
			editor.ButtonsRight.Add(button);
			Host host = new Host(editor, "text");
			bool cancel = true;
			int closeUps = 0;
			// The handler reads cancel when it runs, so flipping the local later lets the second
			// click drop down.
			button.BeforeDropDown += delegate (object sender, BeforeEditorButtonDropDownEventArgs e) { e.Cancel = cancel; };
			editor.AfterEditorButtonCloseUp += delegate { closeUps++; };
			UIElement element = host.Element.ChildElements[0];

			// The click enters edit mode, but the cancelled BeforeDropDown keeps the list closed.
			host.Click(Center(element.Rect));
			Assert.True(editor.IsInEditMode);
			Assert.False(button.IsDroppedDown);

			cancel = false;
			host.Click(Center(element.Rect));
			Assert.True(button.IsDroppedDown);
			Assert.True(list.Visible);
			Assert.Same(button, DropDownEditorButton.FromControl(list));

			// CloseUp is expected to hide the list and raise AfterEditorButtonCloseUp once.
			button.CloseUp();
			Assert.False(button.IsDroppedDown);
			Assert.False(list.Visible);
			Assert.Equal(1, closeUps);
		}

		[Fact]
		public void StateButtonSharedByTwoOwnersTogglesTheClickedOwnersState()
		{
			EditorWithText editor = new EditorWithText();
			StateEditorButton button = new StateEditorButton();
			editor.ButtonsRight.Add(button);
			Host checkedHost = new Host(editor, "on");
			Host uncheckedHost = new Host(editor, "off");
			// Check state is asked per owner; the handler tells owners apart by the control the
			// owner returns and checks only checkedHost.
			editor.InitializeEditorButtonCheckState += delegate (object sender, InitializeCheckStateEventArgs e)
			{
				if (checkedHost == e.Owner.GetControl(e.OwnerContext))
					e.CheckState = CheckState.Checked;
			};
			checkedHost.EnterEditMode();
			UIElement checkedButton = checkedHost.Element.ChildElements[0];
			Assert.Equal(CheckState.Unchecked, ((EditorButtonUIElement)uncheckedHost.Element.ChildElements[0]).CheckState);

			checkedHost.Click(Center(checkedButton.Rect));
			// Clicking the checked owner's button is expected to take it from Checked to
			// Unchecked.
			Assert.Equal(CheckState.Unchecked, button.CheckState);
		}

		[Fact]
		public void ClickOnTheToggleButtonCyclesTheCheckState()
		{
			CheckEditor editor = new CheckEditor();
			// The Button style makes the editor's child a CustomToggleButton, not a check box.
			editor.Style = System.Windows.Forms.Appearance.Button;
			editor.ThreeState = true;
			Host host = new Host(editor, CheckState.Unchecked);
			Point center = Center(host.Element.Rect);

			Assert.IsType<CustomToggleButton>(host.Element.ChildElements[0]);

			// With ThreeState on, clicks cycle Unchecked, Checked, Indeterminate, Unchecked; the
			// fourth click leaves Checked, which is what gets committed.
			host.Click(center);
			Assert.Equal(CheckState.Checked, editor.CheckState);
			host.Click(center);
			Assert.Equal(CheckState.Indeterminate, editor.CheckState);
			// ButtonState is not public and is read by reflection; an indeterminate toggle is
			// expected to show as a checked button.
			Assert.Equal(UIElementButtonState.Checked, typeof(ImageAndTextButtonUIElement).GetProperty("ButtonState", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(host.Element.ChildElements[0]));
			host.Click(center);
			Assert.Equal(CheckState.Unchecked, editor.CheckState);
			host.Click(center);

			editor.ExitEditMode(true);
			Assert.Equal(CheckState.Checked, host.Value);
		}
	}
}
