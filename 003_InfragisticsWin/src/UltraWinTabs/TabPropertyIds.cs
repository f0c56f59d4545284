namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// Identifies the property of <see cref="TabSettings"/> that changed.
	/// </summary>
	public enum TabPropertyIds
	{
		/// <summary>Appearances</summary>
		Appearances,
		/// <summary>HotTracking</summary>
		HotTracking,
		/// <summary>TabAreaAppearance</summary>
		TabAreaAppearance,
		/// <summary>TabSizing</summary>
		TabSizing,
		/// <summary>TabButtonStyle</summary>
		TabButtonStyle,
		/// <summary>TabStyle</summary>
		TabStyle,
		/// <summary>ShowToolTips</summary>
		ShowToolTips,
		/// <summary>AutoSelect</summary>
		AutoSelect,
		/// <summary>AutoSelectDelay</summary>
		AutoSelectDelay,
		/// <summary>TabAppearance</summary>
		TabAppearance,
		/// <summary>SelectedTabAppearance</summary>
		SelectedTabAppearance,
		/// <summary>HotTrackTabAppearance</summary>
		HotTrackTabAppearance,
		/// <summary>TabLocation</summary>
		TabLocation,
		/// <summary>ShowCloseButton</summary>
		ShowCloseButton,
		/// <summary>ScrollButtons</summary>
		ScrollButtons,
		/// <summary>ShowButtonSeparators</summary>
		ShowButtonSeparators,
		/// <summary>InterTabSpacing</summary>
		InterTabSpacing,
		/// <summary>TabWidth</summary>
		TabWidth,
		/// <summary>CaptionOrientation</summary>
		CaptionOrientation,
		/// <summary>ButtonStyle</summary>
		ButtonStyle,
		/// <summary>TabHeight</summary>
		TabHeight,
		/// <summary>ScaleImages</summary>
		ScaleImages,
		/// <summary>ImageSize</summary>
		ImageSize,
		/// <summary>HotkeyPrefix</summary>
		HotkeyPrefix,
		/// <summary>ImageList</summary>
		ImageList,
		/// <summary>ScrollArrowStyle</summary>
		ScrollArrowStyle,
		/// <summary>Padding</summary>
		Padding,
		/// <summary>TabsPerRow</summary>
		TabsPerRow,
		/// <summary>MaxTabWidth</summary>
		MaxTabWidth
	}
}
