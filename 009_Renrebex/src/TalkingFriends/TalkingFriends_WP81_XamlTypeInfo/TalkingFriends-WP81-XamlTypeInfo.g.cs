#pragma warning disable 1591

namespace Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo
{
    internal partial class XamlTypeInfoProvider
    {
        private global::Windows.UI.Xaml.Markup.IXamlType CreateXamlType(int typeIndex)
        {
            global::Windows.UI.Xaml.Markup.IXamlType xamlType = null;

            global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType userType;
            string typeName = _typeNameTable[typeIndex];
            global::System.Type type = _typeTable[typeIndex];

            switch (typeIndex)
            {

                case 0: // Renrebex.UI.PercentageConverter
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
					userType.Activator = Activate_0_PercentageConverter;
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 1:
                    xamlType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlSystemBaseType(typeName, type); 
                    break;

                case 2: // Renrebex.UI.ImageButton
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.ContentControl"));
					userType.Activator = Activate_2_ImageButton;
                    userType.AddMemberName("Source");
                    userType.AddMemberName("UsePressedState");
                    userType.AddMemberName("TintColor");
                    userType.AddMemberName("Hidden");
                    userType.AddMemberName("Visibility");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 3:
                    xamlType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlSystemBaseType(typeName, type); 
                    break;

                case 4: // System.Uri
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.AddMemberName("AbsolutePath");
                    userType.AddMemberName("AbsoluteUri");
                    userType.AddMemberName("Authority");
                    userType.AddMemberName("DnsSafeHost");
                    userType.AddMemberName("Fragment");
                    userType.AddMemberName("Host");
                    userType.AddMemberName("HostNameType");
                    userType.AddMemberName("IsAbsoluteUri");
                    userType.AddMemberName("IsDefaultPort");
                    userType.AddMemberName("IsFile");
                    userType.AddMemberName("IsLoopback");
                    userType.AddMemberName("IsUnc");
                    userType.AddMemberName("LocalPath");
                    userType.AddMemberName("OriginalString");
                    userType.AddMemberName("PathAndQuery");
                    userType.AddMemberName("Port");
                    userType.AddMemberName("Query");
                    userType.AddMemberName("Scheme");
                    userType.AddMemberName("Segments");
                    userType.AddMemberName("UserEscaped");
                    userType.AddMemberName("UserInfo");
                    xamlType = userType;
                    break;

                case 5:
                    xamlType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlSystemBaseType(typeName, type); 
                    break;

                case 6:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
					userType.SetIsReturnTypeStub();
					xamlType = userType;
                    break;

                case 7:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    xamlType = userType;
                    break;

                case 8:
                    xamlType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlSystemBaseType(typeName, type); 
                    break;

                case 9:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
                    userType.AddMemberName("Text");
                    userType.AddMemberName("Source");
                    userType.AddMemberName("HideCounter");
                    userType.AddMemberName("NumberText");
                    userType.AddMemberName("Hidden");
                    userType.AddMemberName("Visibility");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 10:
                    xamlType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlSystemBaseType(typeName, type); 
                    break;

                case 11:
                    xamlType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlSystemBaseType(typeName, type); 
                    break;

                case 12:
                    xamlType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlSystemBaseType(typeName, type); 
                    break;

                case 13:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
                    userType.AddMemberName("NumberLabelUri");
                    userType.AddMemberName("HideCounter");
                    userType.AddMemberName("NumberText");
                    userType.AddMemberName("Hidden");
                    userType.AddMemberName("Visibility");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 14: // Renrebex.UI.MaskedProgressBar
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
					userType.Activator = Activate_14_MaskedProgressBar;
                    userType.AddMemberName("ProgressSource");
                    userType.AddMemberName("OverlaySource");
                    userType.AddMemberName("ProgressShape");
                    userType.AddMemberName("Stretch");
                    userType.AddMemberName("Progress");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 15:
                    xamlType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlSystemBaseType(typeName, type); 
                    break;

                case 16:
                    xamlType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlSystemBaseType(typeName, type); 
                    break;

                case 17:
                    xamlType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlSystemBaseType(typeName, type); 
                    break;

                case 18:
                    xamlType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlSystemBaseType(typeName, type); 
                    break;

                case 19: // Renrebex.UI.NinePatchImage
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
					userType.Activator = Activate_19_NinePatchImage;
                    userType.AddMemberName("Source");
                    userType.AddMemberName("Stretch");
                    userType.AddMemberName("TintColor");
                    userType.AddMemberName("NinePatchPadding");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 20:
                    xamlType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlSystemBaseType(typeName, type); 
                    break;

                case 21: // Renrebex.UI.NinePatchButton
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.ContentControl"));
					userType.Activator = Activate_21_NinePatchButton;
                    userType.AddMemberName("Source");
                    userType.AddMemberName("UseNinePatchPadding");
                    userType.AddMemberName("Text");
                    userType.AddMemberName("IconMargin");
                    userType.AddMemberName("HorizontalTextAlignment");
                    userType.AddMemberName("VerticalTextAlignment");
                    userType.AddMemberName("PressedSource");
                    userType.AddMemberName("DisabledSource");
                    userType.AddMemberName("TintSourceOnPressed");
                    userType.AddMemberName("TextAlignment");
                    userType.AddMemberName("IconSource");
                    userType.AddMemberName("HorizontalIconAlignment");
                    userType.AddMemberName("VerticalIconAlignment");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 22:
                    xamlType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlSystemBaseType(typeName, type); 
                    break;

                case 23:
                    xamlType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlSystemBaseType(typeName, type); 
                    break;

                case 24:
                    xamlType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlSystemBaseType(typeName, type); 
                    break;

                case 25: // Renrebex.TalkingFriends.Buttons.InfoButton
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Renrebex.UI.ImageButton"));
					userType.Activator = Activate_25_InfoButton;
                    userType.AddMemberName("PreventDefaults");
                    userType.AddMemberName("ChildModeOffUI");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 26: // Renrebex.TalkingFriends.Buttons.ChildModeOff
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
                    userType.Activator = Activate_26_ChildModeOff;
                    userType.AddMemberName("TopOffset");
                    userType.AddMemberName("LeftOffset");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 27: // Renrebex.UI.LocalizationManager
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
					userType.Activator = Activate_27_LocalizationManager;
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 28: // Renrebex.TalkingFriends.Buttons.RectangleIconButton
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
					userType.Activator = Activate_28_RectangleIconButton;
                    userType.AddMemberName("Stroke");
                    userType.AddMemberName("PressedStroke");
                    userType.AddMemberName("Text");
                    userType.AddMemberName("TintOnPressed");
                    userType.AddMemberName("TextPadding");
                    userType.AddMemberName("RadiusX");
                    userType.AddMemberName("RadiusY");
                    userType.AddMemberName("StrokeThickness");
                    userType.AddMemberName("IconPadding");
                    userType.AddMemberName("IconSource");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 29:
                    xamlType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlSystemBaseType(typeName, type); 
                    break;

                case 30: // Renrebex.TalkingFriends.Buttons.RectangleButton
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
					userType.Activator = Activate_30_RectangleButton;
                    userType.AddMemberName("Stroke");
                    userType.AddMemberName("PressedStroke");
                    userType.AddMemberName("Text");
                    userType.AddMemberName("TintOnPressed");
                    userType.AddMemberName("TextPadding");
                    userType.AddMemberName("RadiusX");
                    userType.AddMemberName("RadiusY");
                    userType.AddMemberName("StrokeThickness");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 31: // Renrebex.TalkingFriends.Buttons.SwitchButton
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
					userType.Activator = Activate_31_SwitchButton;
                    userType.AddMemberName("State");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 32: // Renrebex.UI.ProgressBar
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
					userType.Activator = Activate_32_ProgressBar;
                    userType.AddMemberName("BackgroundSource");
                    userType.AddMemberName("ProgressSource");
                    userType.AddMemberName("MarkerSource");
                    userType.AddMemberName("Stretch");
                    userType.AddMemberName("Progress");
                    userType.AddMemberName("Vertical");
                    userType.AddMemberName("ProgressSourceStart");
                    userType.AddMemberName("ProgressSourceEnd");
                    userType.AddMemberName("MarkerStartVisibility");
                    userType.AddMemberName("MarkerEndVisibility");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 33:
                    xamlType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlSystemBaseType(typeName, type); 
                    break;

                case 34: // Renrebex.TalkingFriends.Buttons.RecordButton
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Renrebex.UI.ImageButton"));
					userType.Activator = Activate_34_RecordButton;
                    userType.AddMemberName("TimerVerticalOffset");
                    userType.AddMemberName("SourceRecordState1");
                    userType.AddMemberName("SourceRecordState2");
                    userType.AddMemberName("TimerBackgroundVisibility");
                    userType.AddMemberName("TimerHeight");
                    userType.AddMemberName("TimerWidth");
                    userType.AddMemberName("TimerBorderRadius");
                    userType.AddMemberName("TimerFontSize");
                    userType.AddMemberName("TimerDuration");
                    userType.AddMemberName("PreventDefaults");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 35:
                    xamlType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlSystemBaseType(typeName, type); 
                    break;

                case 36: // Renrebex.TalkingFriends.Wardrobe.Converters.HalfConverter
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
					userType.Activator = Activate_36_HalfConverter;
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 37: // Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_37_WardrobeItemButtonsControl;
                    userType.AddMemberName("DarkTheme");
                    userType.AddMemberName("StateManager");
                    userType.AddMemberName("LayoutMode");
                    userType.AddMemberName("ButtonMode");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 38:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
					userType.SetIsReturnTypeStub();
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 39: // Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl.LayoutModeType
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.AddEnumValue("Compact", Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl.LayoutModeType.Compact);
                    userType.AddEnumValue("Full", Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl.LayoutModeType.Full);
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 40:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                    xamlType = userType;
                    break;

                case 41: // Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl.ButtonModeType
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.AddEnumValue("Buy", Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl.ButtonModeType.Buy);
                    userType.AddEnumValue("Download", Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl.ButtonModeType.Download);
                    userType.AddEnumValue("Pending", Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl.ButtonModeType.Pending);
                    userType.AddEnumValue("Downloading", Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl.ButtonModeType.Downloading);
                    userType.AddEnumValue("Extracting", Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl.ButtonModeType.Extracting);
                    userType.AddEnumValue("Update", Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl.ButtonModeType.Update);
                    userType.AddEnumValue("Retry", Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl.ButtonModeType.Retry);
                    userType.AddEnumValue("Use", Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl.ButtonModeType.Use);
                    userType.AddEnumValue("Select", Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl.ButtonModeType.Select);
                    userType.AddEnumValue("SelectOn", Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl.ButtonModeType.SelectOn);
                    userType.AddEnumValue("SelectOff", Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl.ButtonModeType.SelectOff);
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 42: // Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnPreviewPageView
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
                    userType.Activator = Activate_42_WardrobeAddOnPreviewPageView;
                    userType.AddMemberName("WardrobeAddOnItem");
                    userType.AddMemberName("PreviewImage");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 43:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
					userType.SetIsReturnTypeStub();
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 44:
                    xamlType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlSystemBaseType(typeName, type); 
                    break;

                case 45: // Renrebex.TalkingFriends.Wardrobe.View.WardrobeHeaderView
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
                    userType.Activator = Activate_45_WardrobeHeaderView;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 46: // Renrebex.TalkingFriends.Wardrobe.View.SlidePanel
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_46_SlidePanel;
                    userType.AddMemberName("ClipToBounds");
                    userType.AddMemberName("SelectedElement");
                    userType.AddMemberName("SelectedIndex");
                    userType.AddMemberName("Orientation");
                    userType.AddMemberName("ItemProvider");
                    userType.AddMemberName("SlideThreshold");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 47:
                    xamlType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlSystemBaseType(typeName, type); 
                    break;

                case 48:
                    xamlType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlSystemBaseType(typeName, type); 
                    break;

                case 49:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, null);
					userType.SetIsReturnTypeStub();
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 50: // Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnPreviewView
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_50_WardrobeAddOnPreviewView;
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 51: // Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnsView
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_51_WardrobeAddOnsView;
                    userType.AddMemberName("HeaderVisibility");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 52: // Renrebex.TalkingFriends.Wardrobe.View.WardrobeBuyGCItemView
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_52_WardrobeBuyGCItemView;
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 53: // Renrebex.TalkingFriends.Wardrobe.View.WardrobeBuyGCView
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_53_WardrobeBuyGCView;
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 54: // Renrebex.TalkingFriends.Wardrobe.View.WardrobeCategoriesView
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_54_WardrobeCategoriesView;
                    userType.AddMemberName("HeaderVisibility");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 55: // Renrebex.TalkingFriends.Wardrobe.View.WardrobeImageSharingView
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_55_WardrobeImageSharingView;
                    userType.AddMemberName("WardrobePreviewImageView");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 56: // Renrebex.TalkingFriends.Wardrobe.View.WardrobePreviewImageView
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_56_WardrobePreviewImageView;
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 57:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
                    userType.AddMemberName("WardrobeItem");
                    userType.AddMemberName("Text");
                    userType.AddMemberName("DebugInfo");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 58:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, null);
					userType.SetIsReturnTypeStub();
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 59:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
                    userType.AddMemberName("VcaManager");
                    userType.AddMemberName("AddOnManager");
                    userType.AddMemberName("IapPackManager");
                    userType.AddMemberName("GoldCoinsPurchaseHelper");
                    userType.AddMemberName("StateManager");
                    userType.AddMemberName("CategoriesState");
                    userType.AddMemberName("AddOnsState");
                    userType.AddMemberName("AddOnPreviewState");
                    userType.AddMemberName("XLargeMainState");
                    userType.AddMemberName("MainState");
                    userType.AddMemberName("ShareState");
                    userType.AddMemberName("CategoriesView");
                    userType.AddMemberName("AddOnsView");
                    userType.AddMemberName("AddOnPreviewView");
                    userType.AddMemberName("ImageSharingView");
                    userType.AddMemberName("WardrobeItems");
                    userType.AddMemberName("BuyGCState");
                    userType.AddMemberName("BuyGCView");
                    userType.AddMemberName("SelectedCategory");
                    userType.AddMemberName("ShowNoAdsInstructions");
                    userType.AddMemberName("BuyGCOnly");
                    userType.AddMemberName("XLargeMainView");
                    userType.AddMemberName("SharingListViewHelper");
                    userType.AddMemberName("IsLayoutXlarge");
                    userType.AddMemberName("MainView");
                    userType.AddMemberName("ParentViewGroup");
                    userType.AddMemberName("IsJumpToOffers");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 60:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
					userType.SetIsReturnTypeStub();
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 61:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
					userType.SetIsReturnTypeStub();
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 62:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
					userType.SetIsReturnTypeStub();
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 63:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Renrebex.TalkingFriends.VirtualCurrency.VirtualCurrencyPurchaseHelper"));
					userType.SetIsReturnTypeStub();
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 64:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 65:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeUiState"));
					userType.SetIsReturnTypeStub();
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 66:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Renrebex.UI.State.UiState"));
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 67:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 68:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeUiState"));
					userType.SetIsReturnTypeStub();
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 69:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeUiState"));
					userType.SetIsReturnTypeStub();
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 70:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeUiState"));
					userType.SetIsReturnTypeStub();
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 71:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Renrebex.UI.State.UiState"));
					userType.SetIsReturnTypeStub();
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 72:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
					userType.SetIsReturnTypeStub();
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 73:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeUiState"));
					userType.SetIsReturnTypeStub();
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 74:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
					userType.SetIsReturnTypeStub();
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 75: // Renrebex.TalkingFriends.Wardrobe.View.WardrobeXlargeMainView
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_75_WardrobeXlargeMainView;
                    userType.AddMemberName("HeaderView");
                    userType.AddMemberName("CategoriesView");
                    userType.AddMemberName("AddOnsView");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 76:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
					userType.SetIsReturnTypeStub();
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 77:
                    xamlType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlSystemBaseType(typeName, type); 
                    break;

                case 78:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
                    userType.AddMemberName("Text");
                    userType.AddMemberName("AdditionalText");
                    userType.AddMemberName("BannerText");
                    userType.AddMemberName("IconSource");
                    userType.AddMemberName("CurrencyIconSource");
                    userType.AddMemberName("ShowAdditionalText");
                    userType.AddMemberName("ShowCurrencyIcon");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 79:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
                    userType.AddMemberName("Result");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 80: // Renrebex.XAML.AgeGateResult
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.AddEnumValue("Unknown", Renrebex.XAML.AgeGateResult.Unknown);
                    userType.AddEnumValue("Failed", Renrebex.XAML.AgeGateResult.Failed);
                    userType.AddEnumValue("Passed", Renrebex.XAML.AgeGateResult.Passed);
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 81:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 82: // Renrebex.XAML.BannerAdsControl
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_82_BannerAdsControl;
                    userType.AddMemberName("OfflineImageUri");
                    userType.AddMemberName("IsBannerVisible");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 83: // Renrebex.XAML.ChildLockControl
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_83_ChildLockControl;
                    userType.AddMemberName("Result");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 84: // Renrebex.XAML.ChildLockResult
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.AddEnumValue("Success", Renrebex.XAML.ChildLockResult.Success);
                    userType.AddEnumValue("Failed", Renrebex.XAML.ChildLockResult.Failed);
                    userType.AddEnumValue("Dismissed", Renrebex.XAML.ChildLockResult.Dismissed);
                    userType.AddEnumValue("Unknown", Renrebex.XAML.ChildLockResult.Unknown);
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 85: // Renrebex.XAML.DialogControl
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_85_DialogControl;
                    userType.AddMemberName("Title");
                    userType.AddMemberName("Message");
                    userType.AddMemberName("ShowCloseButton");
                    userType.AddMemberName("PressedButtonIndex");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 86: // Renrebex.XAML.HowToPlayControl
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_86_HowToPlayControl;
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 87: // Renrebex.XAML.InfiniteProgressControl
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_87_InfiniteProgressControl;
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 88:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
                    userType.AddMemberName("CallerId");
                    userType.AddMemberName("ShowOnlyPaidItems");
                    userType.AddMemberName("ShowNoAdsHeader");
                    userType.AddMemberName("ShowNoItemsMessage");
                    userType.AddMemberName("ButtonPanel");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 89:
                    xamlType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlSystemBaseType(typeName, type); 
                    break;

                case 90: // Renrebex.XAML.Info
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_90_Info;
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 91: // Renrebex.XAML.MemoryDebugLabel
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_91_MemoryDebugLabel;
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 92: // Renrebex.XAML.NewPage
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.Page"));
					userType.Activator = Activate_92_NewPage;
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 93:
                    xamlType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlSystemBaseType(typeName, type); 
                    break;

                case 94: // Renrebex.XAML.NewsControl
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_94_NewsControl;
                    userType.AddMemberName("NewsUri");
                    userType.AddMemberName("ClickedUri");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 95: // Renrebex.XAML.PopupCurrencyAwarded
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_95_PopupCurrencyAwarded;
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 96: // Renrebex.XAML.PopupNotification
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_96_PopupNotification;
                    userType.AddMemberName("Text");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 97: // Renrebex.XAML.PostcardControl
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_97_PostcardControl;
                    userType.AddMemberName("TextBoxPadding");
                    userType.AddMemberName("TextElement");
                    userType.AddMemberName("Postcard");
                    userType.AddMemberName("PostcardUri");
                    userType.AddMemberName("TextBoxRect");
                    userType.AddMemberName("TextBoxText");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 98:
                    xamlType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlSystemBaseType(typeName, type); 
                    break;

                case 99:
                    xamlType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlSystemBaseType(typeName, type); 
                    break;

                case 100:
                    xamlType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlSystemBaseType(typeName, type); 
                    break;

                case 101: // Renrebex.XAML.PromoControl
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_101_PromoControl;
                    userType.AddMemberName("DidUpgrade");
                    userType.AddMemberName("DescriptionText");
                    userType.AddMemberName("NoAdsText");
                    userType.AddMemberName("PromoImages");
                    userType.AddMemberName("PromoImageTimings");
                    userType.AddMemberName("IAPid");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 102:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Array"));
					userType.SetIsReturnTypeStub();
					xamlType = userType;
                    break;

                case 103:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    xamlType = userType;
                    break;

                case 104: // System.UriHostNameType
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.AddEnumValue("Unknown", global::System.UriHostNameType.Unknown);
                    userType.AddEnumValue("Basic", global::System.UriHostNameType.Basic);
                    userType.AddEnumValue("Dns", global::System.UriHostNameType.Dns);
                    userType.AddEnumValue("IPv4", global::System.UriHostNameType.IPv4);
                    userType.AddEnumValue("IPv6", global::System.UriHostNameType.IPv6);
                    xamlType = userType;
                    break;

                case 105:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Array"));
					userType.SetIsReturnTypeStub();
					xamlType = userType;
                    break;

                case 106:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Array"));
					userType.SetIsReturnTypeStub();
					xamlType = userType;
                    break;

                case 107: // Renrebex.XAML.SharePostcardControl
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_107_SharePostcardControl;
                    userType.AddMemberName("ShareTitle");
                    userType.AddMemberName("ShareMessage");
                    userType.AddMemberName("Postcards");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 108:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Array"));
					userType.SetIsReturnTypeStub();
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 109: // Renrebex.XAML.Postcard
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
					userType.Activator = Activate_109_Postcard;
                    userType.AddMemberName("ImageUri");
                    userType.AddMemberName("Text");
                    userType.AddMemberName("TextBoxStyle");
                    userType.AddMemberName("TextboxPosition");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 110:
                    xamlType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlSystemBaseType(typeName, type); 
                    break;

                case 111: // Renrebex.XAML.ProgressView
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_111_ProgressView;
                    userType.AddMemberName("ProgressText");
                    userType.AddMemberName("CompleteText");
                    userType.AddMemberName("IconSource");
                    userType.AddMemberName("HideOnComplete");
                    userType.AddMemberName("IsComplete");
                    userType.AddMemberName("WasClosed");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 112: // Renrebex.XAML.RateDialogControl
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_112_RateDialogControl;
                    userType.AddMemberName("Rating");
                    userType.AddMemberName("RatingComment");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 113: // Renrebex.XAML.RecorderVideoPreview
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_113_RecorderVideoPreview;
                    userType.AddMemberName("VideoData");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 114:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
					userType.SetIsReturnTypeStub();
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 115: // Renrebex.XAML.SettingsMenu
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_115_SettingsMenu;
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 116: // Renrebex.XAML.ShareImageList
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_116_ShareImageList;
                    userType.AddMemberName("SharingProvider");
                    userType.AddMemberName("SaveToGalleryProgressText");
                    userType.AddMemberName("SaveToGalleryCompleteText");
                    userType.AddMemberName("ShareTitle");
                    userType.AddMemberName("ShareMessage");
                    userType.AddMemberName("HideAfterSavingToGallery");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 117:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
					userType.SetIsReturnTypeStub();
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 118: // Renrebex.XAML.ShareLinkDialog
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_118_ShareLinkDialog;
                    userType.AddMemberName("Result");
                    userType.AddMemberName("SharedUri");
                    userType.AddMemberName("ShareTitle");
                    userType.AddMemberName("ShareMessage");
                    userType.AddMemberName("NotificationText");
                    userType.AddMemberName("IconSource");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 119: // Renrebex.XAML.ShareLinkResult
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.AddEnumValue("Shared", Renrebex.XAML.ShareLinkResult.Shared);
                    userType.AddEnumValue("Closed", Renrebex.XAML.ShareLinkResult.Closed);
                    userType.AddEnumValue("Unknown", Renrebex.XAML.ShareLinkResult.Unknown);
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 120: // Renrebex.XAML.SharingList
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_120_SharingList;
                    userType.AddMemberName("ShareVideoFileTitle");
                    userType.AddMemberName("ShareYouTubeTitle");
                    userType.AddMemberName("ShareYoutubeMessage");
                    userType.AddMemberName("ShareDialogMessage");
                    userType.AddMemberName("ShareLinkTitle");
                    userType.AddMemberName("ShareLinkMessage");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 121: // Renrebex.XAML.SplashScreen
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_121_SplashScreen;
                    userType.AddMemberName("ImageUri");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 122:
                    xamlType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlSystemBaseType(typeName, type); 
                    break;

                case 123: // Renrebex.XAML.SystemDialog
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_123_SystemDialog;
                    userType.AddMemberName("Title");
                    userType.AddMemberName("Message");
                    userType.AddMemberName("PressedButtonIndex");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 124: // Renrebex.XAML.VideoPreviewControl
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_124_VideoPreviewControl;
                    userType.AddMemberName("VideoStartPosition");
                    userType.AddMemberName("VideoPosition");
                    userType.AddMemberName("VideoDuration");
                    userType.AddMemberName("HasFinishedPlaying");
                    userType.AddMemberName("VideoSource");
                    userType.AddMemberName("CenterByHeight");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 125:
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
					userType.SetIsReturnTypeStub();
					xamlType = userType;
                    break;

                case 126: // Renrebex.XAML.VideoPreviewPage
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.Page"));
					userType.Activator = Activate_126_VideoPreviewPage;
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 127: // Renrebex.XAML.WebPage
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_127_WebPage;
                    userType.AddMemberName("Title");
                    userType.AddMemberName("Uri");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 128: // Renrebex.XAML.YouTubeShare
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.UserControl"));
					userType.Activator = Activate_128_YouTubeShare;
                    userType.AddMemberName("Title");
                    userType.AddMemberName("Description");
                    userType.AddMemberName("ShareResult");
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 129: // Renrebex.XAML.YouTubeShareResult
                    userType = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.AddEnumValue("Canceled", Renrebex.XAML.YouTubeShareResult.Canceled);
                    userType.AddEnumValue("UploadPressed", Renrebex.XAML.YouTubeShareResult.UploadPressed);
                    userType.AddEnumValue("Unknown", Renrebex.XAML.YouTubeShareResult.Unknown);
					userType.SetIsLocalType();
                    xamlType = userType;
                    break;
            }
            return xamlType;
        }
    }
}
