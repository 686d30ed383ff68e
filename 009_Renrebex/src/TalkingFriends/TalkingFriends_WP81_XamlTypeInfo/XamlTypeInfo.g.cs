using System;
using System.Collections.Generic;
using Windows.UI.Xaml.Interop;
using Windows.UI.Xaml.Markup;
namespace Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.UI.Xaml.Build.Tasks","4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal partial class XamlTypeInfoProvider
    {
        private string[] _typeNameTable;

        private Type[] _typeTable;

        private List<IXamlMetadataProvider> _otherProviders;
        
        public IXamlType GetXamlTypeByType(Type type)
        {
            IXamlType xamlType;
            if (_xamlTypeCacheByType.TryGetValue(type, out xamlType))
            {
                return xamlType;
            }

            int typeIndex = LookupTypeIndexByType(type);
            if (typeIndex != -1)
            {
                xamlType = CreateXamlType(typeIndex);
            }

            var userType = xamlType as XamlUserType;
            if (xamlType == null || (userType != null && userType.IsReturnTypeStub && !userType.IsLocalType))
            {
                IXamlType foundInOtherProvider = CheckOtherMetadataProvidersForType(type);
                if (foundInOtherProvider != null 
                    && (foundInOtherProvider.IsConstructible || xamlType == null))
                {
                    xamlType = foundInOtherProvider;
                }
            }

            if (xamlType != null)
            {
                _xamlTypeCacheByName.Add(xamlType.FullName, xamlType);
                _xamlTypeCacheByType.Add(xamlType.UnderlyingType, xamlType);
            }


            return xamlType;
        }
        
        public IXamlType GetXamlTypeByName(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
            {
                return null;
            }

            IXamlType xamlType;

            if (_xamlTypeCacheByName.TryGetValue(typeName, out xamlType))
            {
                return xamlType;
            }

            int typeIndex = LookupTypeIndexByName(typeName);
            if (typeIndex != -1)
            {
                xamlType = CreateXamlType(typeIndex);
            }

            var userType = xamlType as XamlUserType;
            if (xamlType == null || (userType != null && userType.IsReturnTypeStub && !userType.IsLocalType))
            {
                IXamlType foundInOtherProvider = CheckOtherMetadataProvidersForName(typeName);
                if (foundInOtherProvider != null
                    && (foundInOtherProvider.IsConstructible || xamlType == null))
                {
                    xamlType = foundInOtherProvider;
                }
            }

            if (xamlType != null)
            {
                _xamlTypeCacheByName.Add(xamlType.FullName, xamlType);
                _xamlTypeCacheByType.Add(xamlType.UnderlyingType, xamlType);
            }

            
            return xamlType;
        }

        public IXamlMember GetMemberByLongName(string longMemberName)
        {
            if (string.IsNullOrEmpty(longMemberName))
            {
                return null;
            }

            IXamlMember xamlMember;
            
            if (_xamlMembers.TryGetValue(longMemberName, out xamlMember))
            {
                return xamlMember;
            }

            xamlMember = CreateXamlMember(longMemberName);
            if (xamlMember != null)
            {
                _xamlMembers.Add(longMemberName, xamlMember);
            }
            return xamlMember;
        }

        private void InitTypeTables()
        {
            _typeNameTable = new string[130];

            _typeNameTable[0] = "Renrebex.UI.Converters.PercentageConverter";
            _typeNameTable[1] = "Object";
            _typeNameTable[2] = "Renrebex.UI.ImageButton";
            _typeNameTable[3] = "Windows.UI.Xaml.Controls.ContentControl";
            _typeNameTable[4] = "System.Uri";
            _typeNameTable[5] = "Boolean";
            _typeNameTable[6] = "Windows.UI.Color";
            _typeNameTable[7] = "System.ValueType";
            _typeNameTable[8] = "Windows.UI.Xaml.Visibility";
            _typeNameTable[9] = "Renrebex.UI.VirtualCurrencyButton";
            _typeNameTable[10] = "Windows.UI.Xaml.Controls.UserControl";
            _typeNameTable[11] = "String";
            _typeNameTable[12] = "Windows.UI.Xaml.Media.ImageSource";
            _typeNameTable[13] = "Renrebex.UI.VirtualCurrencyOverlay";
            _typeNameTable[14] = "Renrebex.UI.MaskedProgressBar";
            _typeNameTable[15] = "Windows.UI.Xaml.Controls.Control";
            _typeNameTable[16] = "Windows.UI.Xaml.Shapes.Shape";
            _typeNameTable[17] = "Windows.UI.Xaml.Media.Stretch";
            _typeNameTable[18] = "Double";
            _typeNameTable[19] = "Renrebex.UI.NinePatchImage";
            _typeNameTable[20] = "Windows.UI.Xaml.Thickness";
            _typeNameTable[21] = "Renrebex.UI.NinePatchButton";
            _typeNameTable[22] = "Windows.UI.Xaml.HorizontalAlignment";
            _typeNameTable[23] = "Windows.UI.Xaml.VerticalAlignment";
            _typeNameTable[24] = "Windows.UI.Xaml.TextAlignment";
            _typeNameTable[25] = "Renrebex.UI.InfoButton";
            _typeNameTable[26] = "Renrebex.XAML.ChildModeOff";
            _typeNameTable[27] = "Renrebex.TalkingFriends.Localization.LocalizationManager";
            _typeNameTable[28] = "Renrebex.UI.RectangleIconButton";
            _typeNameTable[29] = "Windows.UI.Xaml.Media.Brush";
            _typeNameTable[30] = "Renrebex.UI.RectangleButton";
            _typeNameTable[31] = "Renrebex.UI.SwitchButton";
            _typeNameTable[32] = "Renrebex.UI.ProgressBar";
            _typeNameTable[33] = "Single";
            _typeNameTable[34] = "Renrebex.UI.RecordButton";
            _typeNameTable[35] = "Int32";
            _typeNameTable[36] = "Renrebex.UI.Converters.HalfConverter";
            _typeNameTable[37] = "Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl";
            _typeNameTable[38] = "Renrebex.UI.State.UiStateManager";
            _typeNameTable[39] = "Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl.LayoutModeType";
            _typeNameTable[40] = "System.Enum";
            _typeNameTable[41] = "Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl.ButtonModeType";
            _typeNameTable[42] = "Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnPreviewPageView";
            _typeNameTable[43] = "Renrebex.TalkingFriends.Wardrobe.Model.WardrobeAddOnItem";
            _typeNameTable[44] = "Windows.UI.Xaml.Media.Imaging.BitmapImage";
            _typeNameTable[45] = "Renrebex.TalkingFriends.Wardrobe.View.WardrobeHeaderView";
            _typeNameTable[46] = "Renrebex.UI.SlidePanel";
            _typeNameTable[47] = "Windows.UI.Xaml.FrameworkElement";
            _typeNameTable[48] = "Windows.UI.Xaml.Controls.Orientation";
            _typeNameTable[49] = "Renrebex.UI.ISlidePanelItemProvider";
            _typeNameTable[50] = "Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnPreviewView";
            _typeNameTable[51] = "Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnsView";
            _typeNameTable[52] = "Renrebex.TalkingFriends.Wardrobe.View.WardrobeBuyGCItemView";
            _typeNameTable[53] = "Renrebex.TalkingFriends.Wardrobe.View.WardrobeBuyGCView";
            _typeNameTable[54] = "Renrebex.TalkingFriends.Wardrobe.View.WardrobeCategoriesView";
            _typeNameTable[55] = "Renrebex.TalkingFriends.Wardrobe.View.WardrobeImageSharingView";
            _typeNameTable[56] = "Renrebex.TalkingFriends.Wardrobe.View.WardrobePreviewImageView";
            _typeNameTable[57] = "Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemView";
            _typeNameTable[58] = "Renrebex.TalkingFriends.Wardrobe.Model.IWardrobeItem";
            _typeNameTable[59] = "Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper";
            _typeNameTable[60] = "Renrebex.TalkingFriends.VirtualCurrency.VcaManager";
            _typeNameTable[61] = "Renrebex.TalkingFriends.Addons.AddOnManager";
            _typeNameTable[62] = "Renrebex.TalkingFriends.Iap.IapPackManager";
            _typeNameTable[63] = "Renrebex.TalkingFriends.VirtualCurrency.GoldCoinsPurchaseHelper";
            _typeNameTable[64] = "Renrebex.TalkingFriends.VirtualCurrency.VirtualCurrencyPurchaseHelper";
            _typeNameTable[65] = "Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeCategoriesState";
            _typeNameTable[66] = "Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeUiState";
            _typeNameTable[67] = "Renrebex.UI.State.UiState";
            _typeNameTable[68] = "Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeAddOnsState";
            _typeNameTable[69] = "Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeAddOnPreviewState";
            _typeNameTable[70] = "Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeXlargeMainState";
            _typeNameTable[71] = "Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeAddOnImageShareState";
            _typeNameTable[72] = "Renrebex.TalkingFriends.Wardrobe.Model.WardrobeItems";
            _typeNameTable[73] = "Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeBuyGCState";
            _typeNameTable[74] = "Renrebex.TalkingFriends.Wardrobe.Model.WardrobeCategoryItem";
            _typeNameTable[75] = "Renrebex.TalkingFriends.Wardrobe.View.WardrobeXlargeMainView";
            _typeNameTable[76] = "Renrebex.TalkingFriends.Wardrobe.ImageSharingListViewHelper";
            _typeNameTable[77] = "Windows.UI.Xaml.Controls.Panel";
            _typeNameTable[78] = "Renrebex.UI.BuyIapButton";
            _typeNameTable[79] = "Renrebex.XAML.AgeGateControl";
            _typeNameTable[80] = "Renrebex.XAML.AgeGateResult";
            _typeNameTable[81] = "Renrebex.XAML.AppUpdateDialog";
            _typeNameTable[82] = "Renrebex.XAML.BannerAdsControl";
            _typeNameTable[83] = "Renrebex.XAML.ChildLockControl";
            _typeNameTable[84] = "Renrebex.XAML.ChildLockResult";
            _typeNameTable[85] = "Renrebex.XAML.DialogControl";
            _typeNameTable[86] = "Renrebex.XAML.HowToPlayControl";
            _typeNameTable[87] = "Renrebex.XAML.InfiniteProgressControl";
            _typeNameTable[88] = "Renrebex.XAML.BuyIapControl";
            _typeNameTable[89] = "Windows.UI.Xaml.Controls.StackPanel";
            _typeNameTable[90] = "Renrebex.XAML.Info";
            _typeNameTable[91] = "Renrebex.XAML.MemoryDebugLabel";
            _typeNameTable[92] = "Renrebex.XAML.NewPage";
            _typeNameTable[93] = "Windows.UI.Xaml.Controls.Page";
            _typeNameTable[94] = "Renrebex.XAML.NewsControl";
            _typeNameTable[95] = "Renrebex.XAML.PopupCurrencyAwarded";
            _typeNameTable[96] = "Renrebex.XAML.PopupNotification";
            _typeNameTable[97] = "Renrebex.XAML.PostcardControl";
            _typeNameTable[98] = "Windows.UI.Xaml.Controls.TextBox";
            _typeNameTable[99] = "Windows.UI.Xaml.Controls.Image";
            _typeNameTable[100] = "Windows.Foundation.Rect";
            _typeNameTable[101] = "Renrebex.XAML.PromoControl";
            _typeNameTable[102] = "System.Uri[]";
            _typeNameTable[103] = "System.Array";
            _typeNameTable[104] = "System.UriHostNameType";
            _typeNameTable[105] = "String[]";
            _typeNameTable[106] = "Int32[]";
            _typeNameTable[107] = "Renrebex.XAML.SharePostcardControl";
            _typeNameTable[108] = "Renrebex.XAML.Postcard[]";
            _typeNameTable[109] = "Renrebex.XAML.Postcard";
            _typeNameTable[110] = "Windows.UI.Xaml.Style";
            _typeNameTable[111] = "Renrebex.XAML.ProgressView";
            _typeNameTable[112] = "Renrebex.XAML.RateDialogControl";
            _typeNameTable[113] = "Renrebex.XAML.RecorderVideoPreview";
            _typeNameTable[114] = "Renrebex.Core.Recording.VideoData";
            _typeNameTable[115] = "Renrebex.XAML.SettingsMenu";
            _typeNameTable[116] = "Renrebex.XAML.ShareImageList";
            _typeNameTable[117] = "Renrebex.Sharing.ImageSharingProvider";
            _typeNameTable[118] = "Renrebex.XAML.ShareLinkDialog";
            _typeNameTable[119] = "Renrebex.XAML.ShareLinkResult";
            _typeNameTable[120] = "Renrebex.XAML.SharingList";
            _typeNameTable[121] = "Renrebex.XAML.SplashScreen";
            _typeNameTable[122] = "Windows.UI.Xaml.Media.Imaging.BitmapSource";
            _typeNameTable[123] = "Renrebex.XAML.SystemDialog";
            _typeNameTable[124] = "Renrebex.XAML.VideoPreviewControl";
            _typeNameTable[125] = "TimeSpan";
            _typeNameTable[126] = "Renrebex.XAML.VideoPreviewPage";
            _typeNameTable[127] = "Renrebex.XAML.WebPage";
            _typeNameTable[128] = "Renrebex.XAML.YouTubeShare";
            _typeNameTable[129] = "Renrebex.XAML.YouTubeShareResult";

            _typeTable = new Type[130];
            _typeTable[0] = typeof (global::Renrebex.UI.Converters.PercentageConverter);
            _typeTable[1] = typeof (global::System.Object);
            _typeTable[2] = typeof (global::Renrebex.UI.ImageButton);
            _typeTable[3] = typeof (global::Windows.UI.Xaml.Controls.ContentControl);
            _typeTable[4] = typeof (global::System.Uri);
            _typeTable[5] = typeof (global::System.Boolean);
            _typeTable[6] = typeof (global::Windows.UI.Color);
            _typeTable[7] = typeof (global::System.ValueType);
            _typeTable[8] = typeof (global::Windows.UI.Xaml.Visibility);
            _typeTable[9] = typeof (global::Renrebex.UI.VirtualCurrencyButton);
            _typeTable[10] = typeof (global::Windows.UI.Xaml.Controls.UserControl);
            _typeTable[11] = typeof (global::System.String);
            _typeTable[12] = typeof (global::Windows.UI.Xaml.Media.ImageSource);
            _typeTable[13] = typeof (global::Renrebex.UI.VirtualCurrencyOverlay);
            _typeTable[14] = typeof (global::Renrebex.UI.MaskedProgressBar);
            _typeTable[15] = typeof (global::Windows.UI.Xaml.Controls.Control);
            _typeTable[16] = typeof (global::Windows.UI.Xaml.Shapes.Shape);
            _typeTable[17] = typeof (global::Windows.UI.Xaml.Media.Stretch);
            _typeTable[18] = typeof (global::System.Double);
            _typeTable[19] = typeof (global::Renrebex.UI.NinePatchImage);
            _typeTable[20] = typeof (global::Windows.UI.Xaml.Thickness);
            _typeTable[21] = typeof (global::Renrebex.UI.NinePatchButton);
            _typeTable[22] = typeof (global::Windows.UI.Xaml.HorizontalAlignment);
            _typeTable[23] = typeof (global::Windows.UI.Xaml.VerticalAlignment);
            _typeTable[24] = typeof (global::Windows.UI.Xaml.TextAlignment);
            _typeTable[25] = typeof (global::Renrebex.UI.InfoButton);
            _typeTable[26] = typeof (global::Renrebex.XAML.ChildModeOff);
            _typeTable[27] = typeof (global::Renrebex.TalkingFriends.Localization.LocalizationManager);
            _typeTable[28] = typeof (global::Renrebex.UI.RectangleIconButton);
            _typeTable[29] = typeof (global::Windows.UI.Xaml.Media.Brush);
            _typeTable[30] = typeof (global::Renrebex.UI.RectangleButton);
            _typeTable[31] = typeof (global::Renrebex.UI.SwitchButton);
            _typeTable[32] = typeof (global::Renrebex.UI.ProgressBar);
            _typeTable[33] = typeof (global::System.Single);
            _typeTable[34] = typeof (global::Renrebex.UI.RecordButton);
            _typeTable[35] = typeof (global::System.Int32);
            _typeTable[36] = typeof (global::Renrebex.UI.Converters.HalfConverter);
            _typeTable[37] = typeof (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl);
            _typeTable[38] = typeof (global::Renrebex.UI.State.UiStateManager);
            _typeTable[39] = typeof (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl.LayoutModeType);
            _typeTable[40] = typeof (global::System.Enum);
            _typeTable[41] = typeof (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl.ButtonModeType);
            _typeTable[42] = typeof (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnPreviewPageView);
            _typeTable[43] = typeof (global::Renrebex.TalkingFriends.Wardrobe.Model.WardrobeAddOnItem);
            _typeTable[44] = typeof (global::Windows.UI.Xaml.Media.Imaging.BitmapImage);
            _typeTable[45] = typeof (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeHeaderView);
            _typeTable[46] = typeof (global::Renrebex.UI.SlidePanel);
            _typeTable[47] = typeof (global::Windows.UI.Xaml.FrameworkElement);
            _typeTable[48] = typeof (global::Windows.UI.Xaml.Controls.Orientation);
            _typeTable[49] = typeof (global::Renrebex.UI.ISlidePanelItemProvider);
            _typeTable[50] = typeof (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnPreviewView);
            _typeTable[51] = typeof (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnsView);
            _typeTable[52] = typeof (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeBuyGCItemView);
            _typeTable[53] = typeof (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeBuyGCView);
            _typeTable[54] = typeof (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeCategoriesView);
            _typeTable[55] = typeof (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeImageSharingView);
            _typeTable[56] = typeof (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobePreviewImageView);
            _typeTable[57] = typeof (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemView);
            _typeTable[58] = typeof (global::Renrebex.TalkingFriends.Wardrobe.Model.IWardrobeItem);
            _typeTable[59] = typeof (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper);
            _typeTable[60] = typeof (global::Renrebex.TalkingFriends.VirtualCurrency.VcaManager);
            _typeTable[61] = typeof (global::Renrebex.TalkingFriends.Addons.AddOnManager);
            _typeTable[62] = typeof (global::Renrebex.TalkingFriends.Iap.IapPackManager);
            _typeTable[63] = typeof (global::Renrebex.TalkingFriends.VirtualCurrency.GoldCoinsPurchaseHelper);
            _typeTable[64] = typeof (global::Renrebex.TalkingFriends.VirtualCurrency.VirtualCurrencyPurchaseHelper);
            _typeTable[65] = typeof (global::Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeCategoriesState);
            _typeTable[66] = typeof (global::Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeUiState);
            _typeTable[67] = typeof (global::Renrebex.UI.State.UiState);
            _typeTable[68] = typeof (global::Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeAddOnsState);
            _typeTable[69] = typeof (global::Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeAddOnPreviewState);
            _typeTable[70] = typeof (global::Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeXlargeMainState);
            _typeTable[71] = typeof (global::Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeAddOnImageShareState);
            _typeTable[72] = typeof (global::Renrebex.TalkingFriends.Wardrobe.Model.WardrobeItems);
            _typeTable[73] = typeof (global::Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeBuyGCState);
            _typeTable[74] = typeof (global::Renrebex.TalkingFriends.Wardrobe.Model.WardrobeCategoryItem);
            _typeTable[75] = typeof (global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeXlargeMainView);
            _typeTable[76] = typeof (global::Renrebex.TalkingFriends.Wardrobe.ImageSharingListViewHelper);
            _typeTable[77] = typeof (global::Windows.UI.Xaml.Controls.Panel);
            _typeTable[78] = typeof (global::Renrebex.UI.BuyIapButton);
            _typeTable[79] = typeof (global::Renrebex.XAML.AgeGateControl);
            _typeTable[80] = typeof (global::Renrebex.XAML.AgeGateResult);
            _typeTable[81] = typeof (global::Renrebex.XAML.AppUpdateDialog);
            _typeTable[82] = typeof (global::Renrebex.XAML.BannerAdsControl);
            _typeTable[83] = typeof (global::Renrebex.XAML.ChildLockControl);
            _typeTable[84] = typeof (global::Renrebex.XAML.ChildLockResult);
            _typeTable[85] = typeof (global::Renrebex.XAML.DialogControl);
            _typeTable[86] = typeof (global::Renrebex.XAML.HowToPlayControl);
            _typeTable[87] = typeof (global::Renrebex.XAML.InfiniteProgressControl);
            _typeTable[88] = typeof (global::Renrebex.XAML.BuyIapControl);
            _typeTable[89] = typeof (global::Windows.UI.Xaml.Controls.StackPanel);
            _typeTable[90] = typeof (global::Renrebex.XAML.Info);
            _typeTable[91] = typeof (global::Renrebex.XAML.MemoryDebugLabel);
            _typeTable[92] = typeof (global::Renrebex.XAML.NewPage);
            _typeTable[93] = typeof (global::Windows.UI.Xaml.Controls.Page);
            _typeTable[94] = typeof (global::Renrebex.XAML.NewsControl);
            _typeTable[95] = typeof (global::Renrebex.XAML.PopupCurrencyAwarded);
            _typeTable[96] = typeof (global::Renrebex.XAML.PopupNotification);
            _typeTable[97] = typeof (global::Renrebex.XAML.PostcardControl);
            _typeTable[98] = typeof (global::Windows.UI.Xaml.Controls.TextBox);
            _typeTable[99] = typeof (global::Windows.UI.Xaml.Controls.Image);
            _typeTable[100] = typeof (global::Windows.Foundation.Rect);
            _typeTable[101] = typeof (global::Renrebex.XAML.PromoControl);
            _typeTable[102] = typeof (global::System.Uri[]);
            _typeTable[103] = typeof (global::System.Array);
            _typeTable[104] = typeof (global::System.UriHostNameType);
            _typeTable[105] = typeof (global::System.String[]);
            _typeTable[106] = typeof (global::System.Int32[]);
            _typeTable[107] = typeof (global::Renrebex.XAML.SharePostcardControl);
            _typeTable[108] = typeof (global::Renrebex.XAML.Postcard[]);
            _typeTable[109] = typeof (global::Renrebex.XAML.Postcard);
            _typeTable[110] = typeof (global::Windows.UI.Xaml.Style);
            _typeTable[111] = typeof (global::Renrebex.XAML.ProgressView);
            _typeTable[112] = typeof (global::Renrebex.XAML.RateDialogControl);
            _typeTable[113] = typeof (global::Renrebex.XAML.RecorderVideoPreview);
            _typeTable[114] = typeof (global::Renrebex.Core.Recording.VideoData);
            _typeTable[115] = typeof (global::Renrebex.XAML.SettingsMenu);
            _typeTable[116] = typeof (global::Renrebex.XAML.ShareImageList);
            _typeTable[117] = typeof (global::Renrebex.Sharing.ImageSharingProvider);
            _typeTable[118] = typeof (global::Renrebex.XAML.ShareLinkDialog);
            _typeTable[119] = typeof (global::Renrebex.XAML.ShareLinkResult);
            _typeTable[120] = typeof (global::Renrebex.XAML.SharingList);
            _typeTable[121] = typeof (global::Renrebex.XAML.SplashScreen);
            _typeTable[122] = typeof (global::Windows.UI.Xaml.Media.Imaging.BitmapSource);
            _typeTable[123] = typeof (global::Renrebex.XAML.SystemDialog);
            _typeTable[124] = typeof (global::Renrebex.XAML.VideoPreviewControl);
            _typeTable[125] = typeof (global::System.TimeSpan);
            _typeTable[126] = typeof (global::Renrebex.XAML.VideoPreviewPage);
            _typeTable[127] = typeof (global::Renrebex.XAML.WebPage);
            _typeTable[128] = typeof (global::Renrebex.XAML.YouTubeShare);
            _typeTable[129] = typeof (global::Renrebex.XAML.YouTubeShareResult);
        }

        private int LookupTypeIndexByName(string typeName)
        {
            if (_typeNameTable == null)
            {
                InitTypeTables();
            }

            for (int i = 0; i < _typeNameTable.Length; i++)
            {
                if (string.CompareOrdinal(_typeNameTable[i], typeName) == 0)
                {
                    return i;
                }
            }

            return -1;
        }

        private int LookupTypeIndexByType(Type type)
        {
            if (_typeTable == null)
            {
                InitTypeTables();
            }
            for (int i = 0; i < _typeTable.Length; i++)
            {
                if (type == _typeTable[i])
                {
                    return i;
                }
            }

            return -1;
        }

        private object Activate_0_PercentageConverter()
        {
            return new global::Renrebex.UI.Converters.PercentageConverter();

        }

        private object Activate_2_ImageButton()
        {
            return new global::Renrebex.UI.ImageButton();

        }

        private object Activate_14_MaskedProgressBar()
        {
            return new global::Renrebex.UI.MaskedProgressBar();

        }

        private object Activate_19_NinePatchImage()
        {
            return new global::Renrebex.UI.NinePatchImage();

        }

        private object Activate_21_NinePatchButton()
        {
            return new global::Renrebex.UI.NinePatchButton();

        }

        private object Activate_25_InfoButton()
        {
            return new global::Renrebex.UI.InfoButton();

        }

        private object Activate_26_ChildModeOff()
        {
            return new global::Renrebex.XAML.ChildModeOff();

        }

        private object Activate_27_LocalizationManager()
        {
            return new global::Renrebex.TalkingFriends.Localization.LocalizationManager();

        }

        private object Activate_28_RectangleIconButton()
        {
            return new global::Renrebex.UI.RectangleIconButton();

        }

        private object Activate_30_RectangleButton()
        {
            return new global::Renrebex.UI.RectangleButton();

        }

        private object Activate_31_SwitchButton()
        {
            return new global::Renrebex.UI.SwitchButton();

        }

        private object Activate_32_ProgressBar()
        {
            return new global::Renrebex.UI.ProgressBar();

        }

        private object Activate_34_RecordButton()
        {
            return new global::Renrebex.UI.RecordButton();

        }

        private object Activate_36_HalfConverter()
        {
            return new global::Renrebex.UI.Converters.HalfConverter();

        }

        private object Activate_37_WardrobeItemButtonsControl()
        {
            return new global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl();

        }

        private object Activate_38_UiStateManager()
        {
            return new global::Renrebex.UI.State.UiStateManager();

        }

        private object Activate_42_WardrobeAddOnPreviewPageView()
        {
            return new global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnPreviewPageView();

        }

        private object Activate_45_WardrobeHeaderView()
        {
            return new global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeHeaderView();

        }

        private object Activate_46_SlidePanel()
        {
            return new global::Renrebex.UI.SlidePanel();

        }

        private object Activate_50_WardrobeAddOnPreviewView()
        {
            return new global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnPreviewView();

        }

        private object Activate_51_WardrobeAddOnsView()
        {
            return new global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnsView();

        }

        private object Activate_52_WardrobeBuyGCItemView()
        {
            return new global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeBuyGCItemView();

        }

        private object Activate_53_WardrobeBuyGCView()
        {
            return new global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeBuyGCView();

        }

        private object Activate_54_WardrobeCategoriesView()
        {
            return new global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeCategoriesView();

        }

        private object Activate_55_WardrobeImageSharingView()
        {
            return new global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeImageSharingView();

        }

        private object Activate_56_WardrobePreviewImageView()
        {
            return new global::Renrebex.TalkingFriends.Wardrobe.View.WardrobePreviewImageView();

        }

        private object Activate_61_AddOnManager()
        {
            return new global::Renrebex.TalkingFriends.Addons.AddOnManager();

        }

        private object Activate_65_WardrobeCategoriesState()
        {
            return new global::Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeCategoriesState();

        }

        private object Activate_68_WardrobeAddOnsState()
        {
            return new global::Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeAddOnsState();

        }

        private object Activate_69_WardrobeAddOnPreviewState()
        {
            return new global::Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeAddOnPreviewState();

        }

        private object Activate_70_WardrobeXlargeMainState()
        {
            return new global::Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeXlargeMainState();

        }

        private object Activate_71_WardrobeAddOnImageShareState()
        {
            return new global::Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeAddOnImageShareState();

        }

        private object Activate_72_WardrobeItems()
        {
            return new global::Renrebex.TalkingFriends.Wardrobe.Model.WardrobeItems();

        }

        private object Activate_73_WardrobeBuyGCState()
        {
            return new global::Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeBuyGCState();

        }

        private object Activate_75_WardrobeXlargeMainView()
        {
            return new global::Renrebex.TalkingFriends.Wardrobe.View.WardrobeXlargeMainView();

        }

        private object Activate_76_ImageSharingListViewHelper()
        {
            return new global::Renrebex.TalkingFriends.Wardrobe.ImageSharingListViewHelper();

        }

        private object Activate_82_BannerAdsControl()
        {
            return new global::Renrebex.XAML.BannerAdsControl();

        }

        private object Activate_83_ChildLockControl()
        {
            return new global::Renrebex.XAML.ChildLockControl();

        }

        private object Activate_85_DialogControl()
        {
            return new global::Renrebex.XAML.DialogControl();

        }

        private object Activate_86_HowToPlayControl()
        {
            return new global::Renrebex.XAML.HowToPlayControl();

        }

        private object Activate_87_InfiniteProgressControl()
        {
            return new global::Renrebex.XAML.InfiniteProgressControl();

        }

        private object Activate_90_Info()
        {
            return new global::Renrebex.XAML.Info();

        }

        private object Activate_91_MemoryDebugLabel()
        {
            return new global::Renrebex.XAML.MemoryDebugLabel();

        }

        private object Activate_92_NewPage()
        {
            return new global::Renrebex.XAML.NewPage();

        }

        private object Activate_94_NewsControl()
        {
            return new global::Renrebex.XAML.NewsControl();

        }

    }
}
