/*
 * Gives untyped read and write access to properties of the app's progress bars, record buttons,
 * wardrobe views, slide panels, purchase buttons and dialog controls, using types from
 * Windows.UI.Xaml. Each getter takes an instance as object, casts it to its concrete type and
 * returns the property as object. Each setter casts both the instance and the incoming value
 * before assigning. A getter and its setter share a number in their names. A number with no set_
 * method can only be read through these methods. The methods touch no fields of their own, so they
 * can be called in any order, but each one needs an instance of its exact target type (or a
 * subclass), and each setter needs a value already of the property's type.
 */
namespace Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;

    internal partial class XamlTypeInfoProvider
    {
        /// <summary>
        /// Reads ProgressSourceEnd from a ProgressBar passed as object. A value-type result is
        /// boxed on return, so the caller gets a copy, and changing that copy never reaches the
        /// control.
        /// </summary>
        private object get_66_ProgressBar_ProgressSourceEnd(object instance)
        {
            // The explicit cast throws InvalidCastException when instance is any other type. A
            // null instance passes the cast and only fails with NullReferenceException when the
            // property is read on the next line.
            global::Renrebex.UI.ProgressBar that = (global::Renrebex.UI.ProgressBar)instance;
            return that.ProgressSourceEnd;
        }
        /// <summary>
        /// Writes ProgressSourceEnd after two casts: instance to ProgressBar, then Value unboxed as
        /// float.
        /// </summary>
        private void set_66_ProgressBar_ProgressSourceEnd(object instance, object Value)
        {
            global::Renrebex.UI.ProgressBar that = (global::Renrebex.UI.ProgressBar)instance;
            // Unboxing needs the exact boxed type. A boxed float such as 0.5f works. A boxed
            // double 0.5 or a boxed int 1 throws InvalidCastException instead of converting. A
            // null Value throws NullReferenceException.
            that.ProgressSourceEnd = (float)(Value);
        }
        /// <summary>
        /// Reads MarkerStartVisibility with the same cast rules as the ProgressSourceEnd getter.
        /// </summary>
        private object get_67_ProgressBar_MarkerStartVisibility(object instance)
        {
            global::Renrebex.UI.ProgressBar that = (global::Renrebex.UI.ProgressBar)instance;
            return that.MarkerStartVisibility;
        }
        /// <summary>
        /// The setter unboxes Value as float, not as a Windows.UI.Xaml.Visibility. A caller must
        /// pass a number boxed as float, for example 1f; passing Visibility.Visible throws
        /// InvalidCastException.
        /// </summary>
        private void set_67_ProgressBar_MarkerStartVisibility(object instance, object Value)
        {
            global::Renrebex.UI.ProgressBar that = (global::Renrebex.UI.ProgressBar)instance;
            that.MarkerStartVisibility = (float)(Value);
        }
        private object get_68_ProgressBar_MarkerEndVisibility(object instance)
        {
            global::Renrebex.UI.ProgressBar that = (global::Renrebex.UI.ProgressBar)instance;
            return that.MarkerEndVisibility;
        }
        /// <summary>
        /// Like the start-marker setter, this expects a boxed float. A value boxed as double for
        /// the RecordButton setters further down is rejected here.
        /// </summary>
        private void set_68_ProgressBar_MarkerEndVisibility(object instance, object Value)
        {
            global::Renrebex.UI.ProgressBar that = (global::Renrebex.UI.ProgressBar)instance;
            that.MarkerEndVisibility = (float)(Value);
        }
        /// <summary>
        /// Accessors 69 to 78 all target RecordButton and share the pattern: cast instance to
        /// RecordButton, then read or assign one property.
        /// </summary>
        private object get_69_RecordButton_TimerVerticalOffset(object instance)
        {
            global::Renrebex.UI.RecordButton that = (global::Renrebex.UI.RecordButton)instance;
            return that.TimerVerticalOffset;
        }
        /// <summary>
        /// TimerVerticalOffset is written from a boxed double. A boxed int such as 10 throws
        /// InvalidCastException, so a caller building the value from an integer must pass 10.0.
        /// </summary>
        private void set_69_RecordButton_TimerVerticalOffset(object instance, object Value)
        {
            global::Renrebex.UI.RecordButton that = (global::Renrebex.UI.RecordButton)instance;
            that.TimerVerticalOffset = (double)(Value);
        }
        /// <summary>
        /// SourceRecordState1 is returned as stored. Because the cast on assignment is a reference
        /// cast, the caller receives the same Uri object that was last set, or null.
        /// </summary>
        private object get_70_RecordButton_SourceRecordState1(object instance)
        {
            global::Renrebex.UI.RecordButton that = (global::Renrebex.UI.RecordButton)instance;
            return that.SourceRecordState1;
        }
        /// <summary>
        /// Uri is a reference type, so this cast accepts null and assigns it as is. Any object that
        /// is not a Uri, including a string holding the same text, throws InvalidCastException.
        /// </summary>
        private void set_70_RecordButton_SourceRecordState1(object instance, object Value)
        {
            global::Renrebex.UI.RecordButton that = (global::Renrebex.UI.RecordButton)instance;
            that.SourceRecordState1 = (global::System.Uri)(Value);
        }
        private object get_71_RecordButton_SourceRecordState2(object instance)
        {
            global::Renrebex.UI.RecordButton that = (global::Renrebex.UI.RecordButton)instance;
            return that.SourceRecordState2;
        }
        /// <summary>
        /// Same Uri rules as the SourceRecordState1 setter. Nothing in these two methods links the
        /// values of state 1 and state 2.
        /// </summary>
        private void set_71_RecordButton_SourceRecordState2(object instance, object Value)
        {
            global::Renrebex.UI.RecordButton that = (global::Renrebex.UI.RecordButton)instance;
            that.SourceRecordState2 = (global::System.Uri)(Value);
        }
        private object get_72_RecordButton_TimerBackgroundVisibility(object instance)
        {
            global::Renrebex.UI.RecordButton that = (global::Renrebex.UI.RecordButton)instance;
            return that.TimerBackgroundVisibility;
        }
        /// <summary>
        /// TimerBackgroundVisibility is unboxed as double here, whereas the ProgressBar marker
        /// visibilities unbox as float. A value boxed as 1f for those setters throws
        /// InvalidCastException when passed here; this one needs 1.0.
        /// </summary>
        private void set_72_RecordButton_TimerBackgroundVisibility(object instance, object Value)
        {
            global::Renrebex.UI.RecordButton that = (global::Renrebex.UI.RecordButton)instance;
            that.TimerBackgroundVisibility = (double)(Value);
        }
        private object get_73_RecordButton_TimerHeight(object instance)
        {
            global::Renrebex.UI.RecordButton that = (global::Renrebex.UI.RecordButton)instance;
            return that.TimerHeight;
        }
        /// <summary>
        /// TimerHeight must arrive as a boxed double. No range or sign check happens here, so a
        /// negative value reaches the property unchanged.
        /// </summary>
        private void set_73_RecordButton_TimerHeight(object instance, object Value)
        {
            global::Renrebex.UI.RecordButton that = (global::Renrebex.UI.RecordButton)instance;
            that.TimerHeight = (double)(Value);
        }
        private object get_74_RecordButton_TimerWidth(object instance)
        {
            global::Renrebex.UI.RecordButton that = (global::Renrebex.UI.RecordButton)instance;
            return that.TimerWidth;
        }
        /// <summary>
        /// TimerWidth follows the same rule as TimerHeight: a boxed double, assigned without checks
        /// in this method.
        /// </summary>
        private void set_74_RecordButton_TimerWidth(object instance, object Value)
        {
            global::Renrebex.UI.RecordButton that = (global::Renrebex.UI.RecordButton)instance;
            that.TimerWidth = (double)(Value);
        }
        private object get_75_RecordButton_TimerBorderRadius(object instance)
        {
            global::Renrebex.UI.RecordButton that = (global::Renrebex.UI.RecordButton)instance;
            return that.TimerBorderRadius;
        }
        /// <summary>
        /// TimerBorderRadius is assigned from a boxed double with the same exact-type unboxing as
        /// the other RecordButton size values.
        /// </summary>
        private void set_75_RecordButton_TimerBorderRadius(object instance, object Value)
        {
            global::Renrebex.UI.RecordButton that = (global::Renrebex.UI.RecordButton)instance;
            that.TimerBorderRadius = (double)(Value);
        }
        private object get_76_RecordButton_TimerFontSize(object instance)
        {
            global::Renrebex.UI.RecordButton that = (global::Renrebex.UI.RecordButton)instance;
            return that.TimerFontSize;
        }
        /// <summary>
        /// TimerFontSize must be boxed as double. A boxed int 14 fails even though it would convert
        /// implicitly in ordinary typed code.
        /// </summary>
        private void set_76_RecordButton_TimerFontSize(object instance, object Value)
        {
            global::Renrebex.UI.RecordButton that = (global::Renrebex.UI.RecordButton)instance;
            that.TimerFontSize = (double)(Value);
        }
        private object get_77_RecordButton_TimerDuration(object instance)
        {
            global::Renrebex.UI.RecordButton that = (global::Renrebex.UI.RecordButton)instance;
            return that.TimerDuration;
        }
        /// <summary>
        /// TimerDuration unboxes as int. A boxed long such as 3000L or a boxed double 3000.0 throws
        /// InvalidCastException. Zero and negative values pass through to the property unchecked
        /// here.
        /// </summary>
        private void set_77_RecordButton_TimerDuration(object instance, object Value)
        {
            global::Renrebex.UI.RecordButton that = (global::Renrebex.UI.RecordButton)instance;
            that.TimerDuration = (int)(Value);
        }
        private object get_78_RecordButton_PreventDefaults(object instance)
        {
            global::Renrebex.UI.RecordButton that = (global::Renrebex.UI.RecordButton)instance;
            return that.PreventDefaults;
        }
        /// <summary>
        /// PreventDefaults needs a boxed bool. A null Value throws NullReferenceException while
        /// unboxing, and the string "true" throws InvalidCastException because no parsing happens.
        /// </summary>
        private void set_78_RecordButton_PreventDefaults(object instance, object Value)
        {
            global::Renrebex.UI.RecordButton that = (global::Renrebex.UI.RecordButton)instance;
            that.PreventDefaults = (bool)(Value);
        }
        /// <summary>
        /// Accessors 79 to 82 target WardrobeItemButtonsControl. An instance of any other wardrobe
        /// view fails the cast even if that view has a property with the same name.
        /// </summary>
        private object get_79_WardrobeItemButtonsControl_DarkTheme(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl)instance;
            return that.DarkTheme;
        }
        /// <summary>
        /// DarkTheme is written from a boxed bool under the same exact-type unboxing rule as
        /// PreventDefaults.
        /// </summary>
        private void set_79_WardrobeItemButtonsControl_DarkTheme(object instance, object Value)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl)instance;
            that.DarkTheme = (bool)(Value);
        }
        private object get_80_WardrobeItemButtonsControl_StateManager(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl)instance;
            return that.StateManager;
        }
        /// <summary>
        /// StateManager is a reference cast to UiStateManager. It accepts null or an instance of
        /// UiStateManager or a subclass, and any other object throws InvalidCastException.
        /// </summary>
        private void set_80_WardrobeItemButtonsControl_StateManager(object instance, object Value)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl)instance;
            that.StateManager = (global::Renrebex.UI.State.UiStateManager)(Value);
        }
        private object get_81_WardrobeItemButtonsControl_LayoutMode(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl)instance;
            return that.LayoutMode;
        }
        /// <summary>
        /// LayoutMode is cast to the LayoutModeType nested inside WardrobeItemButtonsControl, so
        /// the value must be of that nested type.
        /// </summary>
        private void set_81_WardrobeItemButtonsControl_LayoutMode(object instance, object Value)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl)instance;
            that.LayoutMode = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl.LayoutModeType)(Value);
        }
        private object get_82_WardrobeItemButtonsControl_ButtonMode(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl)instance;
            return that.ButtonMode;
        }
        /// <summary>
        /// ButtonMode uses a different nested type, ButtonModeType. A value meant for LayoutMode is
        /// not the type this cast names.
        /// </summary>
        private void set_82_WardrobeItemButtonsControl_ButtonMode(object instance, object Value)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl)instance;
            that.ButtonMode = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl.ButtonModeType)(Value);
        }
        private object get_83_WardrobeAddOnPreviewPageView_WardrobeAddOnItem(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnPreviewPageView that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnPreviewPageView)instance;
            return that.WardrobeAddOnItem;
        }
        /// <summary>
        /// WardrobeAddOnItem is assigned after a reference cast to the model type of the same name.
        /// Null is accepted, and a view object passed by mistake throws InvalidCastException.
        /// </summary>
        private void set_83_WardrobeAddOnPreviewPageView_WardrobeAddOnItem(object instance, object Value)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnPreviewPageView that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnPreviewPageView)instance;
            that.WardrobeAddOnItem = (global::Renrebex.TalkingFriends.Wardrobe.Model.WardrobeAddOnItem)(Value);
        }
        /// <summary>
        /// PreviewImage has a getter only. No set_84 method exists, so this property cannot be
        /// written through these accessors.
        /// </summary>
        private object get_84_WardrobeAddOnPreviewPageView_PreviewImage(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnPreviewPageView that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnPreviewPageView)instance;
            return that.PreviewImage;
        }
        /// <summary>
        /// Accessors 85 to 90 target SlidePanel. ClipToBounds is read here and written by the next
        /// method from a boxed bool.
        /// </summary>
        private object get_85_SlidePanel_ClipToBounds(object instance)
        {
            global::Renrebex.UI.SlidePanel that = (global::Renrebex.UI.SlidePanel)instance;
            return that.ClipToBounds;
        }
        private void set_85_SlidePanel_ClipToBounds(object instance, object Value)
        {
            global::Renrebex.UI.SlidePanel that = (global::Renrebex.UI.SlidePanel)instance;
            that.ClipToBounds = (bool)(Value);
        }
        /// <summary>
        /// SelectedElement is read-only here. Among the SlidePanel accessors, the selection can be
        /// written only through set_87 for SelectedIndex.
        /// </summary>
        private object get_86_SlidePanel_SelectedElement(object instance)
        {
            global::Renrebex.UI.SlidePanel that = (global::Renrebex.UI.SlidePanel)instance;
            return that.SelectedElement;
        }
        private object get_87_SlidePanel_SelectedIndex(object instance)
        {
            global::Renrebex.UI.SlidePanel that = (global::Renrebex.UI.SlidePanel)instance;
            return that.SelectedIndex;
        }
        /// <summary>
        /// SelectedIndex must be a boxed int. This method checks no range, so -1 or an index beyond
        /// the panel's items is handed to the property setter unchanged.
        /// </summary>
        private void set_87_SlidePanel_SelectedIndex(object instance, object Value)
        {
            global::Renrebex.UI.SlidePanel that = (global::Renrebex.UI.SlidePanel)instance;
            that.SelectedIndex = (int)(Value);
        }
        private object get_88_SlidePanel_Orientation(object instance)
        {
            global::Renrebex.UI.SlidePanel that = (global::Renrebex.UI.SlidePanel)instance;
            return that.Orientation;
        }
        /// <summary>
        /// Orientation is unboxed to Windows.UI.Xaml.Controls.Orientation. A boxed
        /// Orientation.Horizontal works, but a string naming the value throws InvalidCastException.
        /// </summary>
        private void set_88_SlidePanel_Orientation(object instance, object Value)
        {
            global::Renrebex.UI.SlidePanel that = (global::Renrebex.UI.SlidePanel)instance;
            that.Orientation = (global::Windows.UI.Xaml.Controls.Orientation)(Value);
        }
        private object get_89_SlidePanel_ItemProvider(object instance)
        {
            global::Renrebex.UI.SlidePanel that = (global::Renrebex.UI.SlidePanel)instance;
            return that.ItemProvider;
        }
        /// <summary>
        /// ItemProvider is cast to the ISlidePanelItemProvider interface. Any object implementing
        /// it is accepted, null passes through, and an object without the interface throws
        /// InvalidCastException.
        /// </summary>
        private void set_89_SlidePanel_ItemProvider(object instance, object Value)
        {
            global::Renrebex.UI.SlidePanel that = (global::Renrebex.UI.SlidePanel)instance;
            that.ItemProvider = (global::Renrebex.UI.ISlidePanelItemProvider)(Value);
        }
        private object get_90_SlidePanel_SlideThreshold(object instance)
        {
            global::Renrebex.UI.SlidePanel that = (global::Renrebex.UI.SlidePanel)instance;
            return that.SlideThreshold;
        }
        /// <summary>
        /// SlideThreshold must be a boxed double. A boxed float or int is rejected by the unboxing
        /// cast.
        /// </summary>
        private void set_90_SlidePanel_SlideThreshold(object instance, object Value)
        {
            global::Renrebex.UI.SlidePanel that = (global::Renrebex.UI.SlidePanel)instance;
            that.SlideThreshold = (double)(Value);
        }
        /// <summary>
        /// WardrobeAddOnsView (91) and WardrobeCategoriesView (92) each expose HeaderVisibility
        /// with identical bodies. The methods are not interchangeable, because each casts to its
        /// own view type.
        /// </summary>
        private object get_91_WardrobeAddOnsView_HeaderVisibility(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnsView that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnsView)instance;
            return that.HeaderVisibility;
        }
        /// <summary>
        /// HeaderVisibility is unboxed to Windows.UI.Xaml.Visibility, so a boxed
        /// Visibility.Collapsed works. A boxed bool false throws InvalidCastException rather than
        /// being mapped to a visibility.
        /// </summary>
        private void set_91_WardrobeAddOnsView_HeaderVisibility(object instance, object Value)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnsView that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnsView)instance;
            that.HeaderVisibility = (global::Windows.UI.Xaml.Visibility)(Value);
        }
        private object get_92_WardrobeCategoriesView_HeaderVisibility(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeCategoriesView that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeCategoriesView)instance;
            return that.HeaderVisibility;
        }
        private void set_92_WardrobeCategoriesView_HeaderVisibility(object instance, object Value)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeCategoriesView that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeCategoriesView)instance;
            // Same Visibility unboxing as the add-ons view, applied to a WardrobeCategoriesView
            // instance.
            that.HeaderVisibility = (global::Windows.UI.Xaml.Visibility)(Value);
        }
        /// <summary>
        /// WardrobePreviewImageView on WardrobeImageSharingView has only this getter.
        /// </summary>
        private object get_93_WardrobeImageSharingView_WardrobePreviewImageView(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeImageSharingView that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeImageSharingView)instance;
            return that.WardrobePreviewImageView;
        }
        /// <summary>
        /// WardrobeItem is read-only through these accessors. On WardrobeItemView, only Text (95)
        /// and DebugInfo (96) have setters.
        /// </summary>
        private object get_94_WardrobeItemView_WardrobeItem(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemView that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemView)instance;
            return that.WardrobeItem;
        }
        private object get_95_WardrobeItemView_Text(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemView that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemView)instance;
            return that.Text;
        }
        /// <summary>
        /// Text is a reference cast to string. Null is assigned as is, and a non-string such as a
        /// boxed int 5 throws InvalidCastException rather than being formatted.
        /// </summary>
        private void set_95_WardrobeItemView_Text(object instance, object Value)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemView that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemView)instance;
            that.Text = (string)(Value);
        }
        private object get_96_WardrobeItemView_DebugInfo(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemView that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemView)instance;
            return that.DebugInfo;
        }
        /// <summary>
        /// DebugInfo unboxes as int, so a string of digits or a boxed long fails.
        /// </summary>
        private void set_96_WardrobeItemView_DebugInfo(object instance, object Value)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemView that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemView)instance;
            that.DebugInfo = (int)(Value);
        }
        /// <summary>
        /// Accessors 97 to 123 target WardrobeViewHelper. Every one of them has a getter, but only
        /// 104, 115, 116, 117 and 123 also have setters.
        /// </summary>
        private object get_97_WardrobeViewHelper_VcaManager(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            return that.VcaManager;
        }
        private object get_98_WardrobeViewHelper_AddOnManager(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            return that.AddOnManager;
        }
        private object get_99_WardrobeViewHelper_IapPackManager(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            return that.IapPackManager;
        }
        private object get_100_WardrobeViewHelper_GoldCoinsPurchaseHelper(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            return that.GoldCoinsPurchaseHelper;
        }
        /// <summary>
        /// StateManager on WardrobeViewHelper has no setter here. The StateManager on
        /// WardrobeItemButtonsControl (80) can be written.
        /// </summary>
        private object get_101_WardrobeViewHelper_StateManager(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            return that.StateManager;
        }
        /// <summary>
        /// CategoriesState, AddOnsState, XLargeMainState, MainState, ShareState and BuyGCState are
        /// all getter-only. Among the helper's state members, only AddOnPreviewState can be written
        /// through these methods.
        /// </summary>
        private object get_102_WardrobeViewHelper_CategoriesState(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            return that.CategoriesState;
        }
        private object get_103_WardrobeViewHelper_AddOnsState(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            return that.AddOnsState;
        }
        private object get_104_WardrobeViewHelper_AddOnPreviewState(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            return that.AddOnPreviewState;
        }
        /// <summary>
        /// AddOnPreviewState is cast to WardrobeAddOnPreviewState from the Controllers namespace.
        /// Null is accepted, and an object of any other state class throws InvalidCastException
        /// unless it derives from that type.
        /// </summary>
        private void set_104_WardrobeViewHelper_AddOnPreviewState(object instance, object Value)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            that.AddOnPreviewState = (global::Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeAddOnPreviewState)(Value);
        }
        private object get_105_WardrobeViewHelper_XLargeMainState(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            return that.XLargeMainState;
        }
        private object get_106_WardrobeViewHelper_MainState(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            return that.MainState;
        }
        private object get_107_WardrobeViewHelper_ShareState(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            return that.ShareState;
        }
        /// <summary>
        /// The helper's view members (108 to 111, 114, 118 and 121) are exposed here only through
        /// getters.
        /// </summary>
        private object get_108_WardrobeViewHelper_CategoriesView(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            return that.CategoriesView;
        }
        private object get_109_WardrobeViewHelper_AddOnsView(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            return that.AddOnsView;
        }
        private object get_110_WardrobeViewHelper_AddOnPreviewView(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            return that.AddOnPreviewView;
        }
        private object get_111_WardrobeViewHelper_ImageSharingView(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            return that.ImageSharingView;
        }
        /// <summary>
        /// WardrobeItems is returned without copying or wrapping, so the caller sees whatever
        /// object the helper's property currently yields.
        /// </summary>
        private object get_112_WardrobeViewHelper_WardrobeItems(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            return that.WardrobeItems;
        }
        private object get_113_WardrobeViewHelper_BuyGCState(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            return that.BuyGCState;
        }
        private object get_114_WardrobeViewHelper_BuyGCView(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            return that.BuyGCView;
        }
        private object get_115_WardrobeViewHelper_SelectedCategory(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            return that.SelectedCategory;
        }
        /// <summary>
        /// SelectedCategory is assigned after a reference cast to the model type
        /// WardrobeCategoryItem, which also accepts null.
        /// </summary>
        private void set_115_WardrobeViewHelper_SelectedCategory(object instance, object Value)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            that.SelectedCategory = (global::Renrebex.TalkingFriends.Wardrobe.Model.WardrobeCategoryItem)(Value);
        }
        private object get_116_WardrobeViewHelper_ShowNoAdsInstructions(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            return that.ShowNoAdsInstructions;
        }
        /// <summary>
        /// ShowNoAdsInstructions unboxes as bool; a null Value throws NullReferenceException.
        /// </summary>
        private void set_116_WardrobeViewHelper_ShowNoAdsInstructions(object instance, object Value)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            that.ShowNoAdsInstructions = (bool)(Value);
        }
        private object get_117_WardrobeViewHelper_BuyGCOnly(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            return that.BuyGCOnly;
        }
        /// <summary>
        /// BuyGCOnly follows the same bool unboxing rule as the other helper flags.
        /// </summary>
        private void set_117_WardrobeViewHelper_BuyGCOnly(object instance, object Value)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            that.BuyGCOnly = (bool)(Value);
        }
        private object get_118_WardrobeViewHelper_XLargeMainView(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            return that.XLargeMainView;
        }
        private object get_119_WardrobeViewHelper_SharingListViewHelper(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            return that.SharingListViewHelper;
        }
        /// <summary>
        /// IsLayoutXlarge has a getter only. The boxed result is a snapshot, not a live link to the
        /// helper.
        /// </summary>
        private object get_120_WardrobeViewHelper_IsLayoutXlarge(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            return that.IsLayoutXlarge;
        }
        private object get_121_WardrobeViewHelper_MainView(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            return that.MainView;
        }
        private object get_122_WardrobeViewHelper_ParentViewGroup(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            return that.ParentViewGroup;
        }
        private object get_123_WardrobeViewHelper_IsJumpToOffers(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            return that.IsJumpToOffers;
        }
        /// <summary>
        /// IsJumpToOffers is the last writable helper member, set from a boxed bool.
        /// </summary>
        private void set_123_WardrobeViewHelper_IsJumpToOffers(object instance, object Value)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper)instance;
            that.IsJumpToOffers = (bool)(Value);
        }
        /// <summary>
        /// Accessors 124 to 126 read HeaderView, CategoriesView and AddOnsView from
        /// WardrobeXlargeMainView. None of them has a setter.
        /// </summary>
        private object get_124_WardrobeXlargeMainView_HeaderView(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeXlargeMainView that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeXlargeMainView)instance;
            return that.HeaderView;
        }
        private object get_125_WardrobeXlargeMainView_CategoriesView(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeXlargeMainView that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeXlargeMainView)instance;
            return that.CategoriesView;
        }
        private object get_126_WardrobeXlargeMainView_AddOnsView(object instance)
        {
            global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeXlargeMainView that = (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeXlargeMainView)instance;
            return that.AddOnsView;
        }
        /// <summary>
        /// Accessors 127 to 133 target BuyIapButton, and each of these properties has both a getter
        /// and a setter.
        /// </summary>
        private object get_127_BuyIapButton_Text(object instance)
        {
            global::Renrebex.UI.BuyIapButton that = (global::Renrebex.UI.BuyIapButton)instance;
            return that.Text;
        }
        /// <summary>
        /// Text accepts any string or null through a reference cast.
        /// </summary>
        private void set_127_BuyIapButton_Text(object instance, object Value)
        {
            global::Renrebex.UI.BuyIapButton that = (global::Renrebex.UI.BuyIapButton)instance;
            that.Text = (string)(Value);
        }
        private object get_128_BuyIapButton_AdditionalText(object instance)
        {
            global::Renrebex.UI.BuyIapButton that = (global::Renrebex.UI.BuyIapButton)instance;
            return that.AdditionalText;
        }
        /// <summary>
        /// AdditionalText uses the same string cast rules as Text.
        /// </summary>
        private void set_128_BuyIapButton_AdditionalText(object instance, object Value)
        {
            global::Renrebex.UI.BuyIapButton that = (global::Renrebex.UI.BuyIapButton)instance;
            that.AdditionalText = (string)(Value);
        }
        private object get_129_BuyIapButton_BannerText(object instance)
        {
            global::Renrebex.UI.BuyIapButton that = (global::Renrebex.UI.BuyIapButton)instance;
            return that.BannerText;
        }
        /// <summary>
        /// BannerText is also a plain string assignment after the reference cast.
        /// </summary>
        private void set_129_BuyIapButton_BannerText(object instance, object Value)
        {
            global::Renrebex.UI.BuyIapButton that = (global::Renrebex.UI.BuyIapButton)instance;
            that.BannerText = (string)(Value);
        }
        private object get_130_BuyIapButton_IconSource(object instance)
        {
            global::Renrebex.UI.BuyIapButton that = (global::Renrebex.UI.BuyIapButton)instance;
            return that.IconSource;
        }
        /// <summary>
        /// IconSource is cast to Windows.UI.Xaml.Media.ImageSource. A BitmapImage, which derives
        /// from it, is accepted, and so is null. A Uri pointing at an image throws
        /// InvalidCastException, because no conversion happens here.
        /// </summary>
        private void set_130_BuyIapButton_IconSource(object instance, object Value)
        {
            global::Renrebex.UI.BuyIapButton that = (global::Renrebex.UI.BuyIapButton)instance;
            that.IconSource = (global::Windows.UI.Xaml.Media.ImageSource)(Value);
        }
        private object get_131_BuyIapButton_CurrencyIconSource(object instance)
        {
            global::Renrebex.UI.BuyIapButton that = (global::Renrebex.UI.BuyIapButton)instance;
            return that.CurrencyIconSource;
        }
        /// <summary>
        /// CurrencyIconSource has the same ImageSource cast rules as IconSource.
        /// </summary>
        private void set_131_BuyIapButton_CurrencyIconSource(object instance, object Value)
        {
            global::Renrebex.UI.BuyIapButton that = (global::Renrebex.UI.BuyIapButton)instance;
            that.CurrencyIconSource = (global::Windows.UI.Xaml.Media.ImageSource)(Value);
        }
        private object get_132_BuyIapButton_ShowAdditionalText(object instance)
        {
            global::Renrebex.UI.BuyIapButton that = (global::Renrebex.UI.BuyIapButton)instance;
            return that.ShowAdditionalText;
        }
        /// <summary>
        /// ShowAdditionalText needs a boxed bool.
        /// </summary>
        private void set_132_BuyIapButton_ShowAdditionalText(object instance, object Value)
        {
            global::Renrebex.UI.BuyIapButton that = (global::Renrebex.UI.BuyIapButton)instance;
            that.ShowAdditionalText = (bool)(Value);
        }
        private object get_133_BuyIapButton_ShowCurrencyIcon(object instance)
        {
            global::Renrebex.UI.BuyIapButton that = (global::Renrebex.UI.BuyIapButton)instance;
            return that.ShowCurrencyIcon;
        }
        /// <summary>
        /// ShowCurrencyIcon needs a boxed bool, as ShowAdditionalText does.
        /// </summary>
        private void set_133_BuyIapButton_ShowCurrencyIcon(object instance, object Value)
        {
            global::Renrebex.UI.BuyIapButton that = (global::Renrebex.UI.BuyIapButton)instance;
            that.ShowCurrencyIcon = (bool)(Value);
        }
        /// <summary>
        /// Result on AgeGateControl is getter-only, as is Result on ChildLockControl (137). Neither
        /// result can be assigned through these methods.
        /// </summary>
        private object get_134_AgeGateControl_Result(object instance)
        {
            global::Renrebex.XAML.AgeGateControl that = (global::Renrebex.XAML.AgeGateControl)instance;
            return that.Result;
        }
        private object get_135_BannerAdsControl_OfflineImageUri(object instance)
        {
            global::Renrebex.XAML.BannerAdsControl that = (global::Renrebex.XAML.BannerAdsControl)instance;
            return that.OfflineImageUri;
        }
        /// <summary>
        /// OfflineImageUri accepts a Uri or null. A string path is rejected by the cast.
        /// </summary>
        private void set_135_BannerAdsControl_OfflineImageUri(object instance, object Value)
        {
            global::Renrebex.XAML.BannerAdsControl that = (global::Renrebex.XAML.BannerAdsControl)instance;
            that.OfflineImageUri = (global::System.Uri)(Value);
        }
        /// <summary>
        /// IsBannerVisible can be read but not written here.
        /// </summary>
        private object get_136_BannerAdsControl_IsBannerVisible(object instance)
        {
            global::Renrebex.XAML.BannerAdsControl that = (global::Renrebex.XAML.BannerAdsControl)instance;
            return that.IsBannerVisible;
        }
        private object get_137_ChildLockControl_Result(object instance)
        {
            global::Renrebex.XAML.ChildLockControl that = (global::Renrebex.XAML.ChildLockControl)instance;
            return that.Result;
        }
        private object get_138_ChildModeOff_TopOffset(object instance)
        {
            global::Renrebex.XAML.ChildModeOff that = (global::Renrebex.XAML.ChildModeOff)instance;
            return that.TopOffset;
        }
        /// <summary>
        /// TopOffset on ChildModeOff needs a boxed double. A boxed int 0 throws
        /// InvalidCastException, so the caller must pass 0.0.
        /// </summary>
        private void set_138_ChildModeOff_TopOffset(object instance, object Value)
        {
            global::Renrebex.XAML.ChildModeOff that = (global::Renrebex.XAML.ChildModeOff)instance;
            that.TopOffset = (double)(Value);
        }
        private object get_139_ChildModeOff_LeftOffset(object instance)
        {
            global::Renrebex.XAML.ChildModeOff that = (global::Renrebex.XAML.ChildModeOff)instance;
            return that.LeftOffset;
        }
        /// <summary>
        /// LeftOffset has the same double unboxing rule as TopOffset.
        /// </summary>
        private void set_139_ChildModeOff_LeftOffset(object instance, object Value)
        {
            global::Renrebex.XAML.ChildModeOff that = (global::Renrebex.XAML.ChildModeOff)instance;
            that.LeftOffset = (double)(Value);
        }
        /// <summary>
        /// DialogControl's Title and Message (140 and 141) are the final accessor pairs. Both are
        /// plain string assignments.
        /// </summary>
        private object get_140_DialogControl_Title(object instance)
        {
            global::Renrebex.XAML.DialogControl that = (global::Renrebex.XAML.DialogControl)instance;
            return that.Title;
        }
        private void set_140_DialogControl_Title(object instance, object Value)
        {
            global::Renrebex.XAML.DialogControl that = (global::Renrebex.XAML.DialogControl)instance;
            // Null is a valid Title here because the cast to string accepts it.
            that.Title = (string)(Value);
        }
        private object get_141_DialogControl_Message(object instance)
        {
            global::Renrebex.XAML.DialogControl that = (global::Renrebex.XAML.DialogControl)instance;
            return that.Message;
        }
        private void set_141_DialogControl_Message(object instance, object Value)
        {
            global::Renrebex.XAML.DialogControl that = (global::Renrebex.XAML.DialogControl)instance;
            // Message follows the same string cast as Title, so it accepts null and rejects
            // non-string objects with InvalidCastException.
            that.Message = (string)(Value);
        }
    }
}
