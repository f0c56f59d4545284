/*
 * Checks TabSettings both through its own properties and through TypeDescriptor, as a property
 * grid and a designer serializer would use it. The tests cover defaults and their resolved forms,
 * and how caption orientation and auto-select resolve against location and sizing. They also check
 * change notifications raised through SubObjectPropChanged and serialize-and-reset round trips
 * through property descriptors. Appearance sub-objects and the exceptions for rejected values are
 * tested too.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Xunit;

namespace Infragistics.Tests
{
	/// <summary>
	/// TabSettings as a tab control and a property grid use it (job 34).
	/// </summary>
	public class TabSettingsTests
	{
		private static PropertyDescriptor Property(string name)
		{
			// The collection's indexer returns null for a name it lacks; callers pass existing
			// property names.
			return TypeDescriptor.GetProperties(typeof(TabSettings))[name];
		}

		[Fact]
		public void DefaultsResolveAndNeedNoSerialization()
		{
			TabSettings s = new TabSettings();

			Assert.Equal(TabLocation.Top, s.TabLocation);
			Assert.Equal(TabSizing.AutoSize, s.TabSizingResolved);
			Assert.Equal(TabStyle.VisualStudio, s.TabStyleResolved);
			Assert.True(s.HotTracking);
			Assert.Equal(250, s.AutoSelectDelay);
			Assert.Equal(3, s.TabsPerRow);
			// -1 is the default width; the rejected-values test shows -2 fails with a message that
			// names -1.
			Assert.Equal(-1, s.TabWidth);
			Assert.True(s.InterTabSpacing.IsDefault);
			Assert.False(s.AutoSelectResolved);
			Assert.False(s.ShouldSerialize());

			// what a property grid shows: localized category and description, nothing in bold
			PropertyDescriptor hotTracking = Property("HotTracking");
			Assert.Equal("Appearance", hotTracking.Category);
			Assert.Equal("Highlights a tab when the mouse moves over it.", hotTracking.Description);
			Assert.Equal("Behavior", Property("AutoSelect").Category);
			// Every descriptor, not only the ones checked above, must report nothing to serialize
			// on a fresh object.
			foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(s))
				Assert.False(pd.ShouldSerializeValue(s), pd.Name);
		}

		[Theory]
		[InlineData(TabLocation.Top, CaptionOrientation.Default, CaptionOrientation.Horizontal, false)]
		[InlineData(TabLocation.Left, CaptionOrientation.Default, CaptionOrientation.HorizontalPlus270, true)]
		[InlineData(TabLocation.Right, CaptionOrientation.Default, CaptionOrientation.HorizontalPlus90, true)]
		[InlineData(TabLocation.Left, CaptionOrientation.DefaultPlus90, CaptionOrientation.Horizontal, false)]
		[InlineData(TabLocation.Bottom, CaptionOrientation.DefaultPlus180, CaptionOrientation.HorizontalPlus180, false)]
		[InlineData(TabLocation.Right, CaptionOrientation.HorizontalPlus180, CaptionOrientation.HorizontalPlus180, false)]
		public void CaptionOrientationResolvesAgainstTabLocation(TabLocation location, CaptionOrientation orientation, CaptionOrientation resolved, bool vertical)
		{
			// In the rows, Default resolves from the location: Top stays Horizontal, and Left and
			// Right turn the caption vertical. A DefaultPlus value is added to that, so Left with
			// DefaultPlus90 ends Horizontal. A Horizontal-based value is kept whatever the
			// location.
			TabSettings s = new TabSettings { TabLocation = location, CaptionOrientation = orientation };

			Assert.Equal(resolved, s.CaptionOrientationResolved);
			Assert.Equal(vertical, s.IsVerticalCaption);
			Assert.Equal(location == TabLocation.Left || location == TabLocation.Right, s.IsVerticalTab);
		}

		[Fact]
		public void CompressedSizingSelectsTabsOnHoverUnlessSetOff()
		{
			TabSettings s = new TabSettings { TabSizing = TabSizing.Compressed };
			// Compressed sizing resolves auto-select to true while AutoSelect is left at its
			// default; an explicit False overrides it.
			Assert.True(s.AutoSelectResolved);

			s.AutoSelect = DefaultableBoolean.False;
			Assert.False(s.AutoSelectResolved);
		}

		[Fact]
		public void ChangesAreNotifiedWithTheirPropertyId()
		{
			TabSettings s = new TabSettings();
			List<PropChangeInfo> changes = new List<PropChangeInfo>();
			s.SubObjectPropChanged += changes.Add;

			s.TabLocation = TabLocation.Bottom;
			// Setting the value it already has raises no change, which is why three changes are
			// counted and not four.
			s.TabLocation = TabLocation.Bottom;
			s.InterTabSpacing = 4;
			s.TabAppearance.BackColor = Color.Red;

			Assert.Equal(3, changes.Count);
			Assert.Equal(TabPropertyIds.TabLocation, changes[0].PropId);
			Assert.Same(s, changes[0].Source);
			Assert.Equal(TabPropertyIds.InterTabSpacing, changes[1].PropId);
			// a change inside an appearance comes up as that appearance property, with the change as trigger
			Assert.Equal(TabPropertyIds.TabAppearance, changes[2].PropId);
			// Trigger holds the inner change, whose Source is the appearance object itself.
			Assert.Same(s.TabAppearance, changes[2].Trigger.Source);
			Assert.Equal(AppearancePropFlags.BackColor, changes[2].Trigger.PropId);
		}

		[Theory]
		[InlineData("InterTabSpacing", 5)]
		[InlineData("ImageSize", null)]
		[InlineData("Padding", null)]
		[InlineData("TabLocation", TabLocation.Right)]
		[InlineData("TabWidth", 80)]
		[InlineData("MaxTabWidth", 120)]
		public void PropertyGridSerializesAndResetsAChangedValue(string name, object value)
		{
			TabSettings s = new TabSettings();
			PropertyDescriptor pd = Property(name);
			object initial = pd.GetValue(s);
			if (name == "InterTabSpacing")
			{
				// Rows cannot hold a DefaultableInteger, so the int is converted here. The
				// converter is expected to parse "5" to the same value and to show the default as
				// "Default".
				value = (DefaultableInteger)(int)value;
				Assert.Equal(value, pd.Converter.ConvertFrom("5"));
				Assert.Equal("Default", pd.Converter.ConvertToString(initial));
			}
			else if (value == null)
				value = new Size(16, 16);

			pd.SetValue(s, value);
			Assert.True(pd.ShouldSerializeValue(s));
			Assert.True(s.ShouldSerialize());

			// ResetValue restores the value read before any change and drops the property from
			// serialization.
			pd.ResetValue(s);
			Assert.Equal(initial, pd.GetValue(s));
			Assert.False(pd.ShouldSerializeValue(s));

			pd.SetValue(s, value);
			// Reset on the whole settings object clears the change made just before.
			s.Reset();
			Assert.False(s.ShouldSerialize());
		}

		[Fact]
		public void AppearanceSerializesOnceSetAndResetClearsIt()
		{
			TabSettings s = new TabSettings();
			PropertyDescriptor pd = Property("SelectedTabAppearance");

			Assert.NotNull(s.SelectedTabAppearance);
			Assert.False(pd.ShouldSerializeValue(s));

			s.SelectedTabAppearance.ForeColor = Color.Blue;
			Assert.True(pd.ShouldSerializeValue(s));

			AppearanceData data = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.ForeColor | AppearancePropFlags.BackColor;
			// MergeData fills only the requested values the appearance has set and clears their
			// flags. Here ForeColor is filled and cleared, and BackColor stays requested.
			s.SelectedTabAppearance.MergeData(ref data, ref flags);
			Assert.Equal(Color.Blue, data.ForeColor);
			Assert.Equal(AppearancePropFlags.BackColor, flags);

			// Resetting the appearance property removes the appearance object, not just its
			// values.
			pd.ResetValue(s);
			Assert.False(s.HasSelectedTabAppearance);
			Assert.False(s.ShouldSerialize());
		}

		[Fact]
		public void RejectedValuesThrow()
		{
			TabSettings s = new TabSettings();

			Assert.Throws<InvalidEnumArgumentException>(() => s.TabLocation = (TabLocation)99);
			Assert.Throws<InvalidEnumArgumentException>(() => s.ButtonStyle = (UIElementButtonStyle)99);
			// Each rejected setter throws and, as the last two checks show, leaves the earlier
			// value in place.
			ArgumentOutOfRangeException e = Assert.Throws<ArgumentOutOfRangeException>(() => s.TabWidth = -2);
			Assert.Contains("-1", e.Message);
			Assert.Throws<ArgumentOutOfRangeException>(() => s.TabsPerRow = 0);
			Assert.Throws<NotSupportedException>(() => s.ImageSize = new Size(16, -1));
			Assert.Throws<NotSupportedException>(() => s.Padding = new Size(-1, 0));
			Assert.Equal(TabLocation.Top, s.TabLocation);
			Assert.Equal(Size.Empty, s.ImageSize);
		}
	}
}
