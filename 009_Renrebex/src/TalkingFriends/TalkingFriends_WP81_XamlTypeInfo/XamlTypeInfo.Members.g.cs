#pragma warning disable 1591

namespace Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo
{
    internal partial class XamlTypeInfoProvider
    {
        private global::System.Collections.Generic.List<global::Windows.UI.Xaml.Markup.IXamlMetadataProvider> OtherProviders
        {
            get
            {
                if(_otherProviders == null)
                {
                    _otherProviders = new global::System.Collections.Generic.List<global::Windows.UI.Xaml.Markup.IXamlMetadataProvider>();
                }
                return _otherProviders;
            }
        }

        private global::Windows.UI.Xaml.Markup.IXamlType CheckOtherMetadataProvidersForName(string typeName)
        {
            global::Windows.UI.Xaml.Markup.IXamlType xamlType = null;
            global::Windows.UI.Xaml.Markup.IXamlType foundXamlType = null;
            foreach(global::Windows.UI.Xaml.Markup.IXamlMetadataProvider xmp in OtherProviders)
            {
                xamlType = xmp.GetXamlType(typeName);
                if(xamlType != null)
                {
                    if(xamlType.IsConstructible)    // not Constructible means it might be a Return Type Stub
                    {
                        return xamlType;
                    }
                    foundXamlType = xamlType;
                }
            }
            return foundXamlType;
        }

        private global::Windows.UI.Xaml.Markup.IXamlType CheckOtherMetadataProvidersForType(global::System.Type type)
        {
            global::Windows.UI.Xaml.Markup.IXamlType xamlType = null;
            global::Windows.UI.Xaml.Markup.IXamlType foundXamlType = null;
            foreach(global::Windows.UI.Xaml.Markup.IXamlMetadataProvider xmp in OtherProviders)
            {
                xamlType = xmp.GetXamlType(type);
                if(xamlType != null)
                {
                    if(xamlType.IsConstructible)    // not Constructible means it might be a Return Type Stub
                    {
                        return xamlType;
                    }
                    foundXamlType = xamlType;
                }
            }
            return foundXamlType;
        }

        private object Activate_95_PopupCurrencyAwarded()
        {
            return new global::Renrebex.XAML.PopupCurrencyAwarded();

        }

        private object Activate_96_PopupNotification()
        {
            return new global::Renrebex.XAML.PopupNotification();

        }

        private object Activate_97_PostcardControl()
        {
            return new global::Renrebex.XAML.PostcardControl();

        }

        private object Activate_101_PromoControl()
        {
            return new global::Renrebex.XAML.PromoControl();

        }

        private object Activate_107_SharePostcardControl()
        {
            return new global::Renrebex.XAML.SharePostcardControl();

        }

        private object Activate_109_Postcard()
        {
            return new global::Renrebex.XAML.Postcard();

        }

        private object Activate_111_ProgressView()
        {
            return new global::Renrebex.XAML.ProgressView();

        }

        private object Activate_112_RateDialogControl()
        {
            return new global::Renrebex.XAML.RateDialogControl();

        }

        private object Activate_113_RecorderVideoPreview()
        {
            return new global::Renrebex.XAML.RecorderVideoPreview();

        }

        private object Activate_115_SettingsMenu()
        {
            return new global::Renrebex.XAML.SettingsMenu();

        }

        private object Activate_116_ShareImageList()
        {
            return new global::Renrebex.XAML.ShareImageList();

        }

        private object Activate_118_ShareLinkDialog()
        {
            return new global::Renrebex.XAML.ShareLinkDialog();

        }

        private object Activate_120_SharingList()
        {
            return new global::Renrebex.XAML.SharingList();

        }

        private object Activate_121_SplashScreen()
        {
            return new global::Renrebex.XAML.SplashScreen();

        }

        private object Activate_123_SystemDialog()
        {
            return new global::Renrebex.XAML.SystemDialog();

        }

        private object Activate_124_VideoPreviewControl()
        {
            return new global::Renrebex.XAML.VideoPreviewControl();

        }

        private object Activate_126_VideoPreviewPage()
        {
            return new global::Renrebex.XAML.VideoPreviewPage();

        }

        private object Activate_127_WebPage()
        {
            return new global::Renrebex.XAML.WebPage();

        }

        private object Activate_128_YouTubeShare()
        {
            return new global::Renrebex.XAML.YouTubeShare();

        }

        private object get_0_ImageButton_Source(object instance)
        {
            global::Renrebex.UI.ImageButton that = (global::Renrebex.UI.ImageButton)instance;
            return that.Source;
        }
        private void set_0_ImageButton_Source(object instance, object Value)
        {
            global::Renrebex.UI.ImageButton that = (global::Renrebex.UI.ImageButton)instance;
            that.Source = (global::System.Uri)Value;
        }
        private object get_1_ImageButton_UsePressedState(object instance)
        {
            global::Renrebex.UI.ImageButton that = (global::Renrebex.UI.ImageButton)instance;
            return that.UsePressedState;
        }
        private void set_1_ImageButton_UsePressedState(object instance, object Value)
        {
            global::Renrebex.UI.ImageButton that = (global::Renrebex.UI.ImageButton)instance;
            that.UsePressedState = (bool)Value;
        }
        private object get_2_ImageButton_TintColor(object instance)
        {
            global::Renrebex.UI.ImageButton that = (global::Renrebex.UI.ImageButton)instance;
            return that.TintColor;
        }
        private void set_2_ImageButton_TintColor(object instance, object Value)
        {
            global::Renrebex.UI.ImageButton that = (global::Renrebex.UI.ImageButton)instance;
            that.TintColor = (global::Windows.UI.Color)Value;
        }
        private object get_3_ImageButton_Hidden(object instance)
        {
            global::Renrebex.UI.ImageButton that = (global::Renrebex.UI.ImageButton)instance;
            return that.Hidden;
        }
        private void set_3_ImageButton_Hidden(object instance, object Value)
        {
            global::Renrebex.UI.ImageButton that = (global::Renrebex.UI.ImageButton)instance;
            that.Hidden = (bool)Value;
        }
        private object get_4_ImageButton_Visibility(object instance)
        {
            global::Renrebex.UI.ImageButton that = (global::Renrebex.UI.ImageButton)instance;
            return that.Visibility;
        }
        private void set_4_ImageButton_Visibility(object instance, object Value)
        {
            global::Renrebex.UI.ImageButton that = (global::Renrebex.UI.ImageButton)instance;
            that.Visibility = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_5_VirtualCurrencyButton_Text(object instance)
        {
            global::Renrebex.UI.VirtualCurrencyButton that = (global::Renrebex.UI.VirtualCurrencyButton)instance;
            return that.Text;
        }
        private void set_5_VirtualCurrencyButton_Text(object instance, object Value)
        {
            global::Renrebex.UI.VirtualCurrencyButton that = (global::Renrebex.UI.VirtualCurrencyButton)instance;
            that.Text = (string)Value;
        }
        private object get_6_VirtualCurrencyButton_Source(object instance)
        {
            global::Renrebex.UI.VirtualCurrencyButton that = (global::Renrebex.UI.VirtualCurrencyButton)instance;
            return that.Source;
        }
        private void set_6_VirtualCurrencyButton_Source(object instance, object Value)
        {
            global::Renrebex.UI.VirtualCurrencyButton that = (global::Renrebex.UI.VirtualCurrencyButton)instance;
            that.Source = (global::Windows.UI.Xaml.Media.ImageSource)Value;
        }
        private object get_7_VirtualCurrencyButton_HideCounter(object instance)
        {
            global::Renrebex.UI.VirtualCurrencyButton that = (global::Renrebex.UI.VirtualCurrencyButton)instance;
            return that.HideCounter;
        }
        private void set_7_VirtualCurrencyButton_HideCounter(object instance, object Value)
        {
            global::Renrebex.UI.VirtualCurrencyButton that = (global::Renrebex.UI.VirtualCurrencyButton)instance;
            that.HideCounter = (bool)Value;
        }
        private object get_8_VirtualCurrencyButton_NumberText(object instance)
        {
            global::Renrebex.UI.VirtualCurrencyButton that = (global::Renrebex.UI.VirtualCurrencyButton)instance;
            return that.NumberText;
        }
        private void set_8_VirtualCurrencyButton_NumberText(object instance, object Value)
        {
            global::Renrebex.UI.VirtualCurrencyButton that = (global::Renrebex.UI.VirtualCurrencyButton)instance;
            that.NumberText = (string)Value;
        }
        private object get_9_VirtualCurrencyButton_Hidden(object instance)
        {
            global::Renrebex.UI.VirtualCurrencyButton that = (global::Renrebex.UI.VirtualCurrencyButton)instance;
            return that.Hidden;
        }
        private void set_9_VirtualCurrencyButton_Hidden(object instance, object Value)
        {
            global::Renrebex.UI.VirtualCurrencyButton that = (global::Renrebex.UI.VirtualCurrencyButton)instance;
            that.Hidden = (bool)Value;
        }
        private object get_10_VirtualCurrencyButton_Visibility(object instance)
        {
            global::Renrebex.UI.VirtualCurrencyButton that = (global::Renrebex.UI.VirtualCurrencyButton)instance;
            return that.Visibility;
        }
        private void set_10_VirtualCurrencyButton_Visibility(object instance, object Value)
        {
            global::Renrebex.UI.VirtualCurrencyButton that = (global::Renrebex.UI.VirtualCurrencyButton)instance;
            that.Visibility = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_11_VirtualCurrencyOverlay_NumberLabelUri(object instance)
        {
            global::Renrebex.UI.VirtualCurrencyOverlay that = (global::Renrebex.UI.VirtualCurrencyOverlay)instance;
            return that.NumberLabelUri;
        }
        private void set_11_VirtualCurrencyOverlay_NumberLabelUri(object instance, object Value)
        {
            global::Renrebex.UI.VirtualCurrencyOverlay that = (global::Renrebex.UI.VirtualCurrencyOverlay)instance;
            that.NumberLabelUri = (global::System.Uri)Value;
        }
        private object get_12_VirtualCurrencyOverlay_HideCounter(object instance)
        {
            global::Renrebex.UI.VirtualCurrencyOverlay that = (global::Renrebex.UI.VirtualCurrencyOverlay)instance;
            return that.HideCounter;
        }
        private void set_12_VirtualCurrencyOverlay_HideCounter(object instance, object Value)
        {
            global::Renrebex.UI.VirtualCurrencyOverlay that = (global::Renrebex.UI.VirtualCurrencyOverlay)instance;
            that.HideCounter = (bool)Value;
        }
        private object get_13_VirtualCurrencyOverlay_NumberText(object instance)
        {
            global::Renrebex.UI.VirtualCurrencyOverlay that = (global::Renrebex.UI.VirtualCurrencyOverlay)instance;
            return that.NumberText;
        }
        private void set_13_VirtualCurrencyOverlay_NumberText(object instance, object Value)
        {
            global::Renrebex.UI.VirtualCurrencyOverlay that = (global::Renrebex.UI.VirtualCurrencyOverlay)instance;
            that.NumberText = (string)Value;
        }
        private object get_14_VirtualCurrencyOverlay_Hidden(object instance)
        {
            global::Renrebex.UI.VirtualCurrencyOverlay that = (global::Renrebex.UI.VirtualCurrencyOverlay)instance;
            return that.Hidden;
        }
        private void set_14_VirtualCurrencyOverlay_Hidden(object instance, object Value)
        {
            global::Renrebex.UI.VirtualCurrencyOverlay that = (global::Renrebex.UI.VirtualCurrencyOverlay)instance;
            that.Hidden = (bool)Value;
        }
        private object get_15_VirtualCurrencyOverlay_Visibility(object instance)
        {
            global::Renrebex.UI.VirtualCurrencyOverlay that = (global::Renrebex.UI.VirtualCurrencyOverlay)instance;
            return that.Visibility;
        }
        private void set_15_VirtualCurrencyOverlay_Visibility(object instance, object Value)
        {
            global::Renrebex.UI.VirtualCurrencyOverlay that = (global::Renrebex.UI.VirtualCurrencyOverlay)instance;
            that.Visibility = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_16_MaskedProgressBar_ProgressSource(object instance)
        {
            global::Renrebex.UI.MaskedProgressBar that = (global::Renrebex.UI.MaskedProgressBar)instance;
            return that.ProgressSource;
        }
        private void set_16_MaskedProgressBar_ProgressSource(object instance, object Value)
        {
            global::Renrebex.UI.MaskedProgressBar that = (global::Renrebex.UI.MaskedProgressBar)instance;
            that.ProgressSource = (global::System.Uri)Value;
        }
        private object get_17_MaskedProgressBar_OverlaySource(object instance)
        {
            global::Renrebex.UI.MaskedProgressBar that = (global::Renrebex.UI.MaskedProgressBar)instance;
            return that.OverlaySource;
        }
        private void set_17_MaskedProgressBar_OverlaySource(object instance, object Value)
        {
            global::Renrebex.UI.MaskedProgressBar that = (global::Renrebex.UI.MaskedProgressBar)instance;
            that.OverlaySource = (global::System.Uri)Value;
        }
        private object get_18_MaskedProgressBar_ProgressShape(object instance)
        {
            global::Renrebex.UI.MaskedProgressBar that = (global::Renrebex.UI.MaskedProgressBar)instance;
            return that.ProgressShape;
        }
        private void set_18_MaskedProgressBar_ProgressShape(object instance, object Value)
        {
            global::Renrebex.UI.MaskedProgressBar that = (global::Renrebex.UI.MaskedProgressBar)instance;
            that.ProgressShape = (global::Windows.UI.Xaml.Shapes.Shape)Value;
        }
        private object get_19_MaskedProgressBar_Stretch(object instance)
        {
            global::Renrebex.UI.MaskedProgressBar that = (global::Renrebex.UI.MaskedProgressBar)instance;
            return that.Stretch;
        }
        private void set_19_MaskedProgressBar_Stretch(object instance, object Value)
        {
            global::Renrebex.UI.MaskedProgressBar that = (global::Renrebex.UI.MaskedProgressBar)instance;
            that.Stretch = (global::Windows.UI.Xaml.Media.Stretch)Value;
        }
        private object get_20_MaskedProgressBar_Progress(object instance)
        {
            global::Renrebex.UI.MaskedProgressBar that = (global::Renrebex.UI.MaskedProgressBar)instance;
            return that.Progress;
        }
        private void set_20_MaskedProgressBar_Progress(object instance, object Value)
        {
            global::Renrebex.UI.MaskedProgressBar that = (global::Renrebex.UI.MaskedProgressBar)instance;
            that.Progress = (double)Value;
        }
        private object get_21_NinePatchImage_Source(object instance)
        {
            global::Renrebex.UI.NinePatchImage that = (global::Renrebex.UI.NinePatchImage)instance;
            return that.Source;
        }
        private void set_21_NinePatchImage_Source(object instance, object Value)
        {
            global::Renrebex.UI.NinePatchImage that = (global::Renrebex.UI.NinePatchImage)instance;
            that.Source = (global::System.Uri)Value;
        }
        private object get_22_NinePatchImage_Stretch(object instance)
        {
            global::Renrebex.UI.NinePatchImage that = (global::Renrebex.UI.NinePatchImage)instance;
            return that.Stretch;
        }
        private void set_22_NinePatchImage_Stretch(object instance, object Value)
        {
            global::Renrebex.UI.NinePatchImage that = (global::Renrebex.UI.NinePatchImage)instance;
            that.Stretch = (global::Windows.UI.Xaml.Media.Stretch)Value;
        }
        private object get_23_NinePatchImage_TintColor(object instance)
        {
            global::Renrebex.UI.NinePatchImage that = (global::Renrebex.UI.NinePatchImage)instance;
            return that.TintColor;
        }
        private void set_23_NinePatchImage_TintColor(object instance, object Value)
        {
            global::Renrebex.UI.NinePatchImage that = (global::Renrebex.UI.NinePatchImage)instance;
            that.TintColor = (global::Windows.UI.Color)Value;
        }
        private object get_24_NinePatchImage_NinePatchPadding(object instance)
        {
            global::Renrebex.UI.NinePatchImage that = (global::Renrebex.UI.NinePatchImage)instance;
            return that.NinePatchPadding;
        }
        private object get_25_NinePatchButton_Source(object instance)
        {
            global::Renrebex.UI.NinePatchButton that = (global::Renrebex.UI.NinePatchButton)instance;
            return that.Source;
        }
        private void set_25_NinePatchButton_Source(object instance, object Value)
        {
            global::Renrebex.UI.NinePatchButton that = (global::Renrebex.UI.NinePatchButton)instance;
            that.Source = (global::System.Uri)Value;
        }
        private object get_26_NinePatchButton_UseNinePatchPadding(object instance)
        {
            global::Renrebex.UI.NinePatchButton that = (global::Renrebex.UI.NinePatchButton)instance;
            return that.UseNinePatchPadding;
        }
        private void set_26_NinePatchButton_UseNinePatchPadding(object instance, object Value)
        {
            global::Renrebex.UI.NinePatchButton that = (global::Renrebex.UI.NinePatchButton)instance;
            that.UseNinePatchPadding = (bool)Value;
        }
        private object get_27_NinePatchButton_Text(object instance)
        {
            global::Renrebex.UI.NinePatchButton that = (global::Renrebex.UI.NinePatchButton)instance;
            return that.Text;
        }
        private void set_27_NinePatchButton_Text(object instance, object Value)
        {
            global::Renrebex.UI.NinePatchButton that = (global::Renrebex.UI.NinePatchButton)instance;
            that.Text = (string)Value;
        }
        private object get_28_NinePatchButton_IconMargin(object instance)
        {
            global::Renrebex.UI.NinePatchButton that = (global::Renrebex.UI.NinePatchButton)instance;
            return that.IconMargin;
        }
        private void set_28_NinePatchButton_IconMargin(object instance, object Value)
        {
            global::Renrebex.UI.NinePatchButton that = (global::Renrebex.UI.NinePatchButton)instance;
            that.IconMargin = (global::Windows.UI.Xaml.Thickness)Value;
        }
        private object get_29_NinePatchButton_HorizontalTextAlignment(object instance)
        {
            global::Renrebex.UI.NinePatchButton that = (global::Renrebex.UI.NinePatchButton)instance;
            return that.HorizontalTextAlignment;
        }
        private void set_29_NinePatchButton_HorizontalTextAlignment(object instance, object Value)
        {
            global::Renrebex.UI.NinePatchButton that = (global::Renrebex.UI.NinePatchButton)instance;
            that.HorizontalTextAlignment = (global::Windows.UI.Xaml.HorizontalAlignment)Value;
        }
        private object get_30_NinePatchButton_VerticalTextAlignment(object instance)
        {
            global::Renrebex.UI.NinePatchButton that = (global::Renrebex.UI.NinePatchButton)instance;
            return that.VerticalTextAlignment;
        }
        private void set_30_NinePatchButton_VerticalTextAlignment(object instance, object Value)
        {
            global::Renrebex.UI.NinePatchButton that = (global::Renrebex.UI.NinePatchButton)instance;
            that.VerticalTextAlignment = (global::Windows.UI.Xaml.VerticalAlignment)Value;
        }
        private object get_31_NinePatchButton_PressedSource(object instance)
        {
            global::Renrebex.UI.NinePatchButton that = (global::Renrebex.UI.NinePatchButton)instance;
            return that.PressedSource;
        }
        private void set_31_NinePatchButton_PressedSource(object instance, object Value)
        {
            global::Renrebex.UI.NinePatchButton that = (global::Renrebex.UI.NinePatchButton)instance;
            that.PressedSource = (global::System.Uri)Value;
        }
        private object get_32_NinePatchButton_DisabledSource(object instance)
        {
            global::Renrebex.UI.NinePatchButton that = (global::Renrebex.UI.NinePatchButton)instance;
            return that.DisabledSource;
        }
        private void set_32_NinePatchButton_DisabledSource(object instance, object Value)
        {
            global::Renrebex.UI.NinePatchButton that = (global::Renrebex.UI.NinePatchButton)instance;
            that.DisabledSource = (global::System.Uri)Value;
        }
        private object get_33_NinePatchButton_TintSourceOnPressed(object instance)
        {
            global::Renrebex.UI.NinePatchButton that = (global::Renrebex.UI.NinePatchButton)instance;
            return that.TintSourceOnPressed;
        }
        private void set_33_NinePatchButton_TintSourceOnPressed(object instance, object Value)
        {
            global::Renrebex.UI.NinePatchButton that = (global::Renrebex.UI.NinePatchButton)instance;
            that.TintSourceOnPressed = (bool)Value;
        }
        private object get_34_NinePatchButton_TextAlignment(object instance)
        {
            global::Renrebex.UI.NinePatchButton that = (global::Renrebex.UI.NinePatchButton)instance;
            return that.TextAlignment;
        }
        private void set_34_NinePatchButton_TextAlignment(object instance, object Value)
        {
            global::Renrebex.UI.NinePatchButton that = (global::Renrebex.UI.NinePatchButton)instance;
            that.TextAlignment = (global::Windows.UI.Xaml.TextAlignment)Value;
        }
        private object get_35_NinePatchButton_IconSource(object instance)
        {
            global::Renrebex.UI.NinePatchButton that = (global::Renrebex.UI.NinePatchButton)instance;
            return that.IconSource;
        }
        private void set_35_NinePatchButton_IconSource(object instance, object Value)
        {
            global::Renrebex.UI.NinePatchButton that = (global::Renrebex.UI.NinePatchButton)instance;
            that.IconSource = (global::Windows.UI.Xaml.Media.ImageSource)Value;
        }
        private object get_36_NinePatchButton_HorizontalIconAlignment(object instance)
        {
            global::Renrebex.UI.NinePatchButton that = (global::Renrebex.UI.NinePatchButton)instance;
            return that.HorizontalIconAlignment;
        }
        private void set_36_NinePatchButton_HorizontalIconAlignment(object instance, object Value)
        {
            global::Renrebex.UI.NinePatchButton that = (global::Renrebex.UI.NinePatchButton)instance;
            that.HorizontalIconAlignment = (global::Windows.UI.Xaml.HorizontalAlignment)Value;
        }
        private object get_37_NinePatchButton_VerticalIconAlignment(object instance)
        {
            global::Renrebex.UI.NinePatchButton that = (global::Renrebex.UI.NinePatchButton)instance;
            return that.VerticalIconAlignment;
        }
        private void set_37_NinePatchButton_VerticalIconAlignment(object instance, object Value)
        {
            global::Renrebex.UI.NinePatchButton that = (global::Renrebex.UI.NinePatchButton)instance;
            that.VerticalIconAlignment = (global::Windows.UI.Xaml.VerticalAlignment)Value;
        }
        private object get_38_InfoButton_PreventDefaults(object instance)
        {
            global::Renrebex.UI.InfoButton that = (global::Renrebex.UI.InfoButton)instance;
            return that.PreventDefaults;
        }
        private void set_38_InfoButton_PreventDefaults(object instance, object Value)
        {
            global::Renrebex.UI.InfoButton that = (global::Renrebex.UI.InfoButton)instance;
            that.PreventDefaults = (bool)Value;
        }
        private object get_39_InfoButton_ChildModeOffUI(object instance)
        {
            global::Renrebex.UI.InfoButton that = (global::Renrebex.UI.InfoButton)instance;
            return that.ChildModeOffUI;
        }
        private void set_39_InfoButton_ChildModeOffUI(object instance, object Value)
        {
            global::Renrebex.UI.InfoButton that = (global::Renrebex.UI.InfoButton)instance;
            that.ChildModeOffUI = (global::Renrebex.XAML.ChildModeOff)Value;
        }
        private object get_40_RectangleIconButton_Stroke(object instance)
        {
            global::Renrebex.UI.RectangleIconButton that = (global::Renrebex.UI.RectangleIconButton)instance;
            return that.Stroke;
        }
        private void set_40_RectangleIconButton_Stroke(object instance, object Value)
        {
            global::Renrebex.UI.RectangleIconButton that = (global::Renrebex.UI.RectangleIconButton)instance;
            that.Stroke = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_41_RectangleIconButton_PressedStroke(object instance)
        {
            global::Renrebex.UI.RectangleIconButton that = (global::Renrebex.UI.RectangleIconButton)instance;
            return that.PressedStroke;
        }
        private void set_41_RectangleIconButton_PressedStroke(object instance, object Value)
        {
            global::Renrebex.UI.RectangleIconButton that = (global::Renrebex.UI.RectangleIconButton)instance;
            that.PressedStroke = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_42_RectangleIconButton_Text(object instance)
        {
            global::Renrebex.UI.RectangleIconButton that = (global::Renrebex.UI.RectangleIconButton)instance;
            return that.Text;
        }
        private void set_42_RectangleIconButton_Text(object instance, object Value)
        {
            global::Renrebex.UI.RectangleIconButton that = (global::Renrebex.UI.RectangleIconButton)instance;
            that.Text = (string)Value;
        }
        private object get_43_RectangleIconButton_TintOnPressed(object instance)
        {
            global::Renrebex.UI.RectangleIconButton that = (global::Renrebex.UI.RectangleIconButton)instance;
            return that.TintOnPressed;
        }
        private void set_43_RectangleIconButton_TintOnPressed(object instance, object Value)
        {
            global::Renrebex.UI.RectangleIconButton that = (global::Renrebex.UI.RectangleIconButton)instance;
            that.TintOnPressed = (bool)Value;
        }
        private object get_44_RectangleIconButton_TextPadding(object instance)
        {
            global::Renrebex.UI.RectangleIconButton that = (global::Renrebex.UI.RectangleIconButton)instance;
            return that.TextPadding;
        }
        private void set_44_RectangleIconButton_TextPadding(object instance, object Value)
        {
            global::Renrebex.UI.RectangleIconButton that = (global::Renrebex.UI.RectangleIconButton)instance;
            that.TextPadding = (global::Windows.UI.Xaml.Thickness)Value;
        }
        private object get_45_RectangleIconButton_RadiusX(object instance)
        {
            global::Renrebex.UI.RectangleIconButton that = (global::Renrebex.UI.RectangleIconButton)instance;
            return that.RadiusX;
        }
        private void set_45_RectangleIconButton_RadiusX(object instance, object Value)
        {
            global::Renrebex.UI.RectangleIconButton that = (global::Renrebex.UI.RectangleIconButton)instance;
            that.RadiusX = (double)Value;
        }
        private object get_46_RectangleIconButton_RadiusY(object instance)
        {
            global::Renrebex.UI.RectangleIconButton that = (global::Renrebex.UI.RectangleIconButton)instance;
            return that.RadiusY;
        }
        private void set_46_RectangleIconButton_RadiusY(object instance, object Value)
        {
            global::Renrebex.UI.RectangleIconButton that = (global::Renrebex.UI.RectangleIconButton)instance;
            that.RadiusY = (double)Value;
        }
        private object get_47_RectangleIconButton_StrokeThickness(object instance)
        {
            global::Renrebex.UI.RectangleIconButton that = (global::Renrebex.UI.RectangleIconButton)instance;
            return that.StrokeThickness;
        }
        private void set_47_RectangleIconButton_StrokeThickness(object instance, object Value)
        {
            global::Renrebex.UI.RectangleIconButton that = (global::Renrebex.UI.RectangleIconButton)instance;
            that.StrokeThickness = (double)Value;
        }
        private object get_48_RectangleIconButton_IconPadding(object instance)
        {
            global::Renrebex.UI.RectangleIconButton that = (global::Renrebex.UI.RectangleIconButton)instance;
            return that.IconPadding;
        }
        private void set_48_RectangleIconButton_IconPadding(object instance, object Value)
        {
            global::Renrebex.UI.RectangleIconButton that = (global::Renrebex.UI.RectangleIconButton)instance;
            that.IconPadding = (global::Windows.UI.Xaml.Thickness)Value;
        }
        private object get_49_RectangleIconButton_IconSource(object instance)
        {
            global::Renrebex.UI.RectangleIconButton that = (global::Renrebex.UI.RectangleIconButton)instance;
            return that.IconSource;
        }
        private void set_49_RectangleIconButton_IconSource(object instance, object Value)
        {
            global::Renrebex.UI.RectangleIconButton that = (global::Renrebex.UI.RectangleIconButton)instance;
            that.IconSource = (global::Windows.UI.Xaml.Media.ImageSource)Value;
        }
        private object get_50_RectangleButton_Stroke(object instance)
        {
            global::Renrebex.UI.RectangleButton that = (global::Renrebex.UI.RectangleButton)instance;
            return that.Stroke;
        }
        private void set_50_RectangleButton_Stroke(object instance, object Value)
        {
            global::Renrebex.UI.RectangleButton that = (global::Renrebex.UI.RectangleButton)instance;
            that.Stroke = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_51_RectangleButton_PressedStroke(object instance)
        {
            global::Renrebex.UI.RectangleButton that = (global::Renrebex.UI.RectangleButton)instance;
            return that.PressedStroke;
        }
        private void set_51_RectangleButton_PressedStroke(object instance, object Value)
        {
            global::Renrebex.UI.RectangleButton that = (global::Renrebex.UI.RectangleButton)instance;
            that.PressedStroke = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_52_RectangleButton_Text(object instance)
        {
            global::Renrebex.UI.RectangleButton that = (global::Renrebex.UI.RectangleButton)instance;
            return that.Text;
        }
        private void set_52_RectangleButton_Text(object instance, object Value)
        {
            global::Renrebex.UI.RectangleButton that = (global::Renrebex.UI.RectangleButton)instance;
            that.Text = (string)Value;
        }
        private object get_53_RectangleButton_TintOnPressed(object instance)
        {
            global::Renrebex.UI.RectangleButton that = (global::Renrebex.UI.RectangleButton)instance;
            return that.TintOnPressed;
        }
        private void set_53_RectangleButton_TintOnPressed(object instance, object Value)
        {
            global::Renrebex.UI.RectangleButton that = (global::Renrebex.UI.RectangleButton)instance;
            that.TintOnPressed = (bool)Value;
        }
        private object get_54_RectangleButton_TextPadding(object instance)
        {
            global::Renrebex.UI.RectangleButton that = (global::Renrebex.UI.RectangleButton)instance;
            return that.TextPadding;
        }
        private void set_54_RectangleButton_TextPadding(object instance, object Value)
        {
            global::Renrebex.UI.RectangleButton that = (global::Renrebex.UI.RectangleButton)instance;
            that.TextPadding = (global::Windows.UI.Xaml.Thickness)Value;
        }
        private object get_55_RectangleButton_RadiusX(object instance)
        {
            global::Renrebex.UI.RectangleButton that = (global::Renrebex.UI.RectangleButton)instance;
            return that.RadiusX;
        }
        private void set_55_RectangleButton_RadiusX(object instance, object Value)
        {
            global::Renrebex.UI.RectangleButton that = (global::Renrebex.UI.RectangleButton)instance;
            that.RadiusX = (double)Value;
        }
        private object get_56_RectangleButton_RadiusY(object instance)
        {
            global::Renrebex.UI.RectangleButton that = (global::Renrebex.UI.RectangleButton)instance;
            return that.RadiusY;
        }
        private void set_56_RectangleButton_RadiusY(object instance, object Value)
        {
            global::Renrebex.UI.RectangleButton that = (global::Renrebex.UI.RectangleButton)instance;
            that.RadiusY = (double)Value;
        }
        private object get_57_RectangleButton_StrokeThickness(object instance)
        {
            global::Renrebex.UI.RectangleButton that = (global::Renrebex.UI.RectangleButton)instance;
            return that.StrokeThickness;
        }
        private void set_57_RectangleButton_StrokeThickness(object instance, object Value)
        {
            global::Renrebex.UI.RectangleButton that = (global::Renrebex.UI.RectangleButton)instance;
            that.StrokeThickness = (double)Value;
        }
        private object get_58_SwitchButton_State(object instance)
        {
            global::Renrebex.UI.SwitchButton that = (global::Renrebex.UI.SwitchButton)instance;
            return that.State;
        }
        private void set_58_SwitchButton_State(object instance, object Value)
        {
            global::Renrebex.UI.SwitchButton that = (global::Renrebex.UI.SwitchButton)instance;
            that.State = (bool)Value;
        }
        private object get_59_ProgressBar_BackgroundSource(object instance)
        {
            global::Renrebex.UI.ProgressBar that = (global::Renrebex.UI.ProgressBar)instance;
            return that.BackgroundSource;
        }
        private void set_59_ProgressBar_BackgroundSource(object instance, object Value)
        {
            global::Renrebex.UI.ProgressBar that = (global::Renrebex.UI.ProgressBar)instance;
            that.BackgroundSource = (global::System.Uri)Value;
        }
        private object get_60_ProgressBar_ProgressSource(object instance)
        {
            global::Renrebex.UI.ProgressBar that = (global::Renrebex.UI.ProgressBar)instance;
            return that.ProgressSource;
        }
        private void set_60_ProgressBar_ProgressSource(object instance, object Value)
        {
            global::Renrebex.UI.ProgressBar that = (global::Renrebex.UI.ProgressBar)instance;
            that.ProgressSource = (global::System.Uri)Value;
        }
        private object get_61_ProgressBar_MarkerSource(object instance)
        {
            global::Renrebex.UI.ProgressBar that = (global::Renrebex.UI.ProgressBar)instance;
            return that.MarkerSource;
        }
        private void set_61_ProgressBar_MarkerSource(object instance, object Value)
        {
            global::Renrebex.UI.ProgressBar that = (global::Renrebex.UI.ProgressBar)instance;
            that.MarkerSource = (global::System.Uri)Value;
        }
        private object get_62_ProgressBar_Stretch(object instance)
        {
            global::Renrebex.UI.ProgressBar that = (global::Renrebex.UI.ProgressBar)instance;
            return that.Stretch;
        }
        private void set_62_ProgressBar_Stretch(object instance, object Value)
        {
            global::Renrebex.UI.ProgressBar that = (global::Renrebex.UI.ProgressBar)instance;
            that.Stretch = (global::Windows.UI.Xaml.Media.Stretch)Value;
        }
        private object get_63_ProgressBar_Progress(object instance)
        {
            global::Renrebex.UI.ProgressBar that = (global::Renrebex.UI.ProgressBar)instance;
            return that.Progress;
        }
        private void set_63_ProgressBar_Progress(object instance, object Value)
        {
            global::Renrebex.UI.ProgressBar that = (global::Renrebex.UI.ProgressBar)instance;
            that.Progress = (double)Value;
        }
        private object get_64_ProgressBar_Vertical(object instance)
        {
            global::Renrebex.UI.ProgressBar that = (global::Renrebex.UI.ProgressBar)instance;
            return that.Vertical;
        }
        private void set_64_ProgressBar_Vertical(object instance, object Value)
        {
            global::Renrebex.UI.ProgressBar that = (global::Renrebex.UI.ProgressBar)instance;
            that.Vertical = (bool)Value;
        }
        private object get_65_ProgressBar_ProgressSourceStart(object instance)
        {
            global::Renrebex.UI.ProgressBar that = (global::Renrebex.UI.ProgressBar)instance;
            return that.ProgressSourceStart;
        }
        private void set_65_ProgressBar_ProgressSourceStart(object instance, object Value)
        {
            global::Renrebex.UI.ProgressBar that = (global::Renrebex.UI.ProgressBar)instance;
            that.ProgressSourceStart = (float)Value;
        }

        private global::Windows.UI.Xaml.Markup.IXamlMember CreateXamlMember(string longMemberName)
        {
            global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember xamlMember = null;
            global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType userType;

            switch (longMemberName)
            {
            case "Renrebex.UI.ImageButton.Source":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.ImageButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Source", "System.Uri");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_0_ImageButton_Source;
                xamlMember.Setter = set_0_ImageButton_Source;
                break;
            case "Renrebex.UI.ImageButton.UsePressedState":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.ImageButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "UsePressedState", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_1_ImageButton_UsePressedState;
                xamlMember.Setter = set_1_ImageButton_UsePressedState;
                break;
            case "Renrebex.UI.ImageButton.TintColor":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.ImageButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "TintColor", "Windows.UI.Color");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_2_ImageButton_TintColor;
                xamlMember.Setter = set_2_ImageButton_TintColor;
                break;
            case "Renrebex.UI.ImageButton.Hidden":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.ImageButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Hidden", "Boolean");
                xamlMember.Getter = get_3_ImageButton_Hidden;
                xamlMember.Setter = set_3_ImageButton_Hidden;
                break;
            case "Renrebex.UI.ImageButton.Visibility":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.ImageButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Visibility", "Windows.UI.Xaml.Visibility");
                xamlMember.Getter = get_4_ImageButton_Visibility;
                xamlMember.Setter = set_4_ImageButton_Visibility;
                break;
            case "Renrebex.UI.VirtualCurrencyButton.Text":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.VirtualCurrencyButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Text", "String");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_5_VirtualCurrencyButton_Text;
                xamlMember.Setter = set_5_VirtualCurrencyButton_Text;
                break;
            case "Renrebex.UI.VirtualCurrencyButton.Source":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.VirtualCurrencyButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Source", "Windows.UI.Xaml.Media.ImageSource");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_6_VirtualCurrencyButton_Source;
                xamlMember.Setter = set_6_VirtualCurrencyButton_Source;
                break;
            case "Renrebex.UI.VirtualCurrencyButton.HideCounter":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.VirtualCurrencyButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "HideCounter", "Boolean");
                xamlMember.Getter = get_7_VirtualCurrencyButton_HideCounter;
                xamlMember.Setter = set_7_VirtualCurrencyButton_HideCounter;
                break;
            case "Renrebex.UI.VirtualCurrencyButton.NumberText":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.VirtualCurrencyButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "NumberText", "String");
                xamlMember.Getter = get_8_VirtualCurrencyButton_NumberText;
                xamlMember.Setter = set_8_VirtualCurrencyButton_NumberText;
                break;
            case "Renrebex.UI.VirtualCurrencyButton.Hidden":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.VirtualCurrencyButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Hidden", "Boolean");
                xamlMember.Getter = get_9_VirtualCurrencyButton_Hidden;
                xamlMember.Setter = set_9_VirtualCurrencyButton_Hidden;
                break;
            case "Renrebex.UI.VirtualCurrencyButton.Visibility":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.VirtualCurrencyButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Visibility", "Windows.UI.Xaml.Visibility");
                xamlMember.Getter = get_10_VirtualCurrencyButton_Visibility;
                xamlMember.Setter = set_10_VirtualCurrencyButton_Visibility;
                break;
            case "Renrebex.UI.VirtualCurrencyOverlay.NumberLabelUri":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.VirtualCurrencyOverlay");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "NumberLabelUri", "System.Uri");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_11_VirtualCurrencyOverlay_NumberLabelUri;
                xamlMember.Setter = set_11_VirtualCurrencyOverlay_NumberLabelUri;
                break;
            case "Renrebex.UI.VirtualCurrencyOverlay.HideCounter":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.VirtualCurrencyOverlay");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "HideCounter", "Boolean");
                xamlMember.Getter = get_12_VirtualCurrencyOverlay_HideCounter;
                xamlMember.Setter = set_12_VirtualCurrencyOverlay_HideCounter;
                break;
            case "Renrebex.UI.VirtualCurrencyOverlay.NumberText":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.VirtualCurrencyOverlay");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "NumberText", "String");
                xamlMember.Getter = get_13_VirtualCurrencyOverlay_NumberText;
                xamlMember.Setter = set_13_VirtualCurrencyOverlay_NumberText;
                break;
            case "Renrebex.UI.VirtualCurrencyOverlay.Hidden":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.VirtualCurrencyOverlay");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Hidden", "Boolean");
                xamlMember.Getter = get_14_VirtualCurrencyOverlay_Hidden;
                xamlMember.Setter = set_14_VirtualCurrencyOverlay_Hidden;
                break;
            case "Renrebex.UI.VirtualCurrencyOverlay.Visibility":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.VirtualCurrencyOverlay");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Visibility", "Windows.UI.Xaml.Visibility");
                xamlMember.Getter = get_15_VirtualCurrencyOverlay_Visibility;
                xamlMember.Setter = set_15_VirtualCurrencyOverlay_Visibility;
                break;
            case "Renrebex.UI.MaskedProgressBar.ProgressSource":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.MaskedProgressBar");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ProgressSource", "System.Uri");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_16_MaskedProgressBar_ProgressSource;
                xamlMember.Setter = set_16_MaskedProgressBar_ProgressSource;
                break;
            case "Renrebex.UI.MaskedProgressBar.OverlaySource":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.MaskedProgressBar");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "OverlaySource", "System.Uri");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_17_MaskedProgressBar_OverlaySource;
                xamlMember.Setter = set_17_MaskedProgressBar_OverlaySource;
                break;
            case "Renrebex.UI.MaskedProgressBar.ProgressShape":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.MaskedProgressBar");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ProgressShape", "Windows.UI.Xaml.Shapes.Shape");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_18_MaskedProgressBar_ProgressShape;
                xamlMember.Setter = set_18_MaskedProgressBar_ProgressShape;
                break;
            case "Renrebex.UI.MaskedProgressBar.Stretch":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.MaskedProgressBar");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Stretch", "Windows.UI.Xaml.Media.Stretch");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_19_MaskedProgressBar_Stretch;
                xamlMember.Setter = set_19_MaskedProgressBar_Stretch;
                break;
            case "Renrebex.UI.MaskedProgressBar.Progress":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.MaskedProgressBar");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Progress", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_20_MaskedProgressBar_Progress;
                xamlMember.Setter = set_20_MaskedProgressBar_Progress;
                break;
            case "Renrebex.UI.NinePatchImage.Source":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.NinePatchImage");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Source", "System.Uri");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_21_NinePatchImage_Source;
                xamlMember.Setter = set_21_NinePatchImage_Source;
                break;
            case "Renrebex.UI.NinePatchImage.Stretch":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.NinePatchImage");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Stretch", "Windows.UI.Xaml.Media.Stretch");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_22_NinePatchImage_Stretch;
                xamlMember.Setter = set_22_NinePatchImage_Stretch;
                break;
            case "Renrebex.UI.NinePatchImage.TintColor":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.NinePatchImage");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "TintColor", "Windows.UI.Color");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_23_NinePatchImage_TintColor;
                xamlMember.Setter = set_23_NinePatchImage_TintColor;
                break;
            case "Renrebex.UI.NinePatchImage.NinePatchPadding":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.NinePatchImage");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "NinePatchPadding", "Windows.UI.Xaml.Thickness");
                xamlMember.Getter = get_24_NinePatchImage_NinePatchPadding;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.UI.NinePatchButton.Source":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.NinePatchButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Source", "System.Uri");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_25_NinePatchButton_Source;
                xamlMember.Setter = set_25_NinePatchButton_Source;
                break;
            case "Renrebex.UI.NinePatchButton.UseNinePatchPadding":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.NinePatchButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "UseNinePatchPadding", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_26_NinePatchButton_UseNinePatchPadding;
                xamlMember.Setter = set_26_NinePatchButton_UseNinePatchPadding;
                break;
            case "Renrebex.UI.NinePatchButton.Text":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.NinePatchButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Text", "String");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_27_NinePatchButton_Text;
                xamlMember.Setter = set_27_NinePatchButton_Text;
                break;
            case "Renrebex.UI.NinePatchButton.IconMargin":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.NinePatchButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "IconMargin", "Windows.UI.Xaml.Thickness");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_28_NinePatchButton_IconMargin;
                xamlMember.Setter = set_28_NinePatchButton_IconMargin;
                break;
            case "Renrebex.UI.NinePatchButton.HorizontalTextAlignment":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.NinePatchButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "HorizontalTextAlignment", "Windows.UI.Xaml.HorizontalAlignment");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_29_NinePatchButton_HorizontalTextAlignment;
                xamlMember.Setter = set_29_NinePatchButton_HorizontalTextAlignment;
                break;
            case "Renrebex.UI.NinePatchButton.VerticalTextAlignment":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.NinePatchButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "VerticalTextAlignment", "Windows.UI.Xaml.VerticalAlignment");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_30_NinePatchButton_VerticalTextAlignment;
                xamlMember.Setter = set_30_NinePatchButton_VerticalTextAlignment;
                break;
            case "Renrebex.UI.NinePatchButton.PressedSource":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.NinePatchButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "PressedSource", "System.Uri");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_31_NinePatchButton_PressedSource;
                xamlMember.Setter = set_31_NinePatchButton_PressedSource;
                break;
            case "Renrebex.UI.NinePatchButton.DisabledSource":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.NinePatchButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "DisabledSource", "System.Uri");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_32_NinePatchButton_DisabledSource;
                xamlMember.Setter = set_32_NinePatchButton_DisabledSource;
                break;
            case "Renrebex.UI.NinePatchButton.TintSourceOnPressed":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.NinePatchButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "TintSourceOnPressed", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_33_NinePatchButton_TintSourceOnPressed;
                xamlMember.Setter = set_33_NinePatchButton_TintSourceOnPressed;
                break;
            case "Renrebex.UI.NinePatchButton.TextAlignment":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.NinePatchButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "TextAlignment", "Windows.UI.Xaml.TextAlignment");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_34_NinePatchButton_TextAlignment;
                xamlMember.Setter = set_34_NinePatchButton_TextAlignment;
                break;
            case "Renrebex.UI.NinePatchButton.IconSource":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.NinePatchButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "IconSource", "Windows.UI.Xaml.Media.ImageSource");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_35_NinePatchButton_IconSource;
                xamlMember.Setter = set_35_NinePatchButton_IconSource;
                break;
            case "Renrebex.UI.NinePatchButton.HorizontalIconAlignment":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.NinePatchButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "HorizontalIconAlignment", "Windows.UI.Xaml.HorizontalAlignment");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_36_NinePatchButton_HorizontalIconAlignment;
                xamlMember.Setter = set_36_NinePatchButton_HorizontalIconAlignment;
                break;
            case "Renrebex.UI.NinePatchButton.VerticalIconAlignment":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.NinePatchButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "VerticalIconAlignment", "Windows.UI.Xaml.VerticalAlignment");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_37_NinePatchButton_VerticalIconAlignment;
                xamlMember.Setter = set_37_NinePatchButton_VerticalIconAlignment;
                break;
            case "Renrebex.UI.InfoButton.PreventDefaults":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.InfoButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "PreventDefaults", "Boolean");
                xamlMember.Getter = get_38_InfoButton_PreventDefaults;
                xamlMember.Setter = set_38_InfoButton_PreventDefaults;
                break;
            case "Renrebex.UI.InfoButton.ChildModeOffUI":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.InfoButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ChildModeOffUI", "Renrebex.XAML.ChildModeOff");
                xamlMember.Getter = get_39_InfoButton_ChildModeOffUI;
                xamlMember.Setter = set_39_InfoButton_ChildModeOffUI;
                break;
            case "Renrebex.UI.RectangleIconButton.Stroke":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.RectangleIconButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Stroke", "Windows.UI.Xaml.Media.Brush");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_40_RectangleIconButton_Stroke;
                xamlMember.Setter = set_40_RectangleIconButton_Stroke;
                break;
            case "Renrebex.UI.RectangleIconButton.PressedStroke":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.RectangleIconButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "PressedStroke", "Windows.UI.Xaml.Media.Brush");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_41_RectangleIconButton_PressedStroke;
                xamlMember.Setter = set_41_RectangleIconButton_PressedStroke;
                break;
            case "Renrebex.UI.RectangleIconButton.Text":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.RectangleIconButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Text", "String");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_42_RectangleIconButton_Text;
                xamlMember.Setter = set_42_RectangleIconButton_Text;
                break;
            case "Renrebex.UI.RectangleIconButton.TintOnPressed":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.RectangleIconButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "TintOnPressed", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_43_RectangleIconButton_TintOnPressed;
                xamlMember.Setter = set_43_RectangleIconButton_TintOnPressed;
                break;
            case "Renrebex.UI.RectangleIconButton.TextPadding":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.RectangleIconButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "TextPadding", "Windows.UI.Xaml.Thickness");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_44_RectangleIconButton_TextPadding;
                xamlMember.Setter = set_44_RectangleIconButton_TextPadding;
                break;
            case "Renrebex.UI.RectangleIconButton.RadiusX":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.RectangleIconButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "RadiusX", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_45_RectangleIconButton_RadiusX;
                xamlMember.Setter = set_45_RectangleIconButton_RadiusX;
                break;
            case "Renrebex.UI.RectangleIconButton.RadiusY":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.RectangleIconButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "RadiusY", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_46_RectangleIconButton_RadiusY;
                xamlMember.Setter = set_46_RectangleIconButton_RadiusY;
                break;
            case "Renrebex.UI.RectangleIconButton.StrokeThickness":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.RectangleIconButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "StrokeThickness", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_47_RectangleIconButton_StrokeThickness;
                xamlMember.Setter = set_47_RectangleIconButton_StrokeThickness;
                break;
            case "Renrebex.UI.RectangleIconButton.IconPadding":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.RectangleIconButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "IconPadding", "Windows.UI.Xaml.Thickness");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_48_RectangleIconButton_IconPadding;
                xamlMember.Setter = set_48_RectangleIconButton_IconPadding;
                break;
            case "Renrebex.UI.RectangleIconButton.IconSource":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.RectangleIconButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "IconSource", "Windows.UI.Xaml.Media.ImageSource");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_49_RectangleIconButton_IconSource;
                xamlMember.Setter = set_49_RectangleIconButton_IconSource;
                break;
            case "Renrebex.UI.RectangleButton.Stroke":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.RectangleButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Stroke", "Windows.UI.Xaml.Media.Brush");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_50_RectangleButton_Stroke;
                xamlMember.Setter = set_50_RectangleButton_Stroke;
                break;
            case "Renrebex.UI.RectangleButton.PressedStroke":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.RectangleButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "PressedStroke", "Windows.UI.Xaml.Media.Brush");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_51_RectangleButton_PressedStroke;
                xamlMember.Setter = set_51_RectangleButton_PressedStroke;
                break;
            case "Renrebex.UI.RectangleButton.Text":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.RectangleButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Text", "String");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_52_RectangleButton_Text;
                xamlMember.Setter = set_52_RectangleButton_Text;
                break;
            case "Renrebex.UI.RectangleButton.TintOnPressed":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.RectangleButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "TintOnPressed", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_53_RectangleButton_TintOnPressed;
                xamlMember.Setter = set_53_RectangleButton_TintOnPressed;
                break;
            case "Renrebex.UI.RectangleButton.TextPadding":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.RectangleButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "TextPadding", "Windows.UI.Xaml.Thickness");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_54_RectangleButton_TextPadding;
                xamlMember.Setter = set_54_RectangleButton_TextPadding;
                break;
            case "Renrebex.UI.RectangleButton.RadiusX":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.RectangleButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "RadiusX", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_55_RectangleButton_RadiusX;
                xamlMember.Setter = set_55_RectangleButton_RadiusX;
                break;
            case "Renrebex.UI.RectangleButton.RadiusY":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.RectangleButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "RadiusY", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_56_RectangleButton_RadiusY;
                xamlMember.Setter = set_56_RectangleButton_RadiusY;
                break;
            case "Renrebex.UI.RectangleButton.StrokeThickness":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.RectangleButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "StrokeThickness", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_57_RectangleButton_StrokeThickness;
                xamlMember.Setter = set_57_RectangleButton_StrokeThickness;
                break;
            case "Renrebex.UI.SwitchButton.State":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.SwitchButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "State", "Boolean");
                xamlMember.Getter = get_58_SwitchButton_State;
                xamlMember.Setter = set_58_SwitchButton_State;
                break;
            case "Renrebex.UI.ProgressBar.BackgroundSource":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.ProgressBar");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "BackgroundSource", "System.Uri");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_59_ProgressBar_BackgroundSource;
                xamlMember.Setter = set_59_ProgressBar_BackgroundSource;
                break;
            case "Renrebex.UI.ProgressBar.ProgressSource":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.ProgressBar");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ProgressSource", "System.Uri");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_60_ProgressBar_ProgressSource;
                xamlMember.Setter = set_60_ProgressBar_ProgressSource;
                break;
            case "Renrebex.UI.ProgressBar.MarkerSource":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.ProgressBar");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "MarkerSource", "System.Uri");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_61_ProgressBar_MarkerSource;
                xamlMember.Setter = set_61_ProgressBar_MarkerSource;
                break;
            case "Renrebex.UI.ProgressBar.Stretch":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.ProgressBar");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Stretch", "Windows.UI.Xaml.Media.Stretch");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_62_ProgressBar_Stretch;
                xamlMember.Setter = set_62_ProgressBar_Stretch;
                break;
            case "Renrebex.UI.ProgressBar.Progress":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.ProgressBar");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Progress", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_63_ProgressBar_Progress;
                xamlMember.Setter = set_63_ProgressBar_Progress;
                break;
            case "Renrebex.UI.ProgressBar.Vertical":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.ProgressBar");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Vertical", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_64_ProgressBar_Vertical;
                xamlMember.Setter = set_64_ProgressBar_Vertical;
                break;
            case "Renrebex.UI.ProgressBar.ProgressSourceStart":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.ProgressBar");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ProgressSourceStart", "Single");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_65_ProgressBar_ProgressSourceStart;
                xamlMember.Setter = set_65_ProgressBar_ProgressSourceStart;
                break;
            case "Renrebex.UI.ProgressBar.ProgressSourceEnd":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.ProgressBar");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ProgressSourceEnd", "Single");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_66_ProgressBar_ProgressSourceEnd;
                xamlMember.Setter = set_66_ProgressBar_ProgressSourceEnd;
                break;
            case "Renrebex.UI.ProgressBar.MarkerStartVisibility":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.ProgressBar");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "MarkerStartVisibility", "Single");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_67_ProgressBar_MarkerStartVisibility;
                xamlMember.Setter = set_67_ProgressBar_MarkerStartVisibility;
                break;
            case "Renrebex.UI.ProgressBar.MarkerEndVisibility":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.ProgressBar");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "MarkerEndVisibility", "Single");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_68_ProgressBar_MarkerEndVisibility;
                xamlMember.Setter = set_68_ProgressBar_MarkerEndVisibility;
                break;
            case "Renrebex.UI.RecordButton.TimerVerticalOffset":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.RecordButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "TimerVerticalOffset", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_69_RecordButton_TimerVerticalOffset;
                xamlMember.Setter = set_69_RecordButton_TimerVerticalOffset;
                break;
            case "Renrebex.UI.RecordButton.SourceRecordState1":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.RecordButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "SourceRecordState1", "System.Uri");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_70_RecordButton_SourceRecordState1;
                xamlMember.Setter = set_70_RecordButton_SourceRecordState1;
                break;
            case "Renrebex.UI.RecordButton.SourceRecordState2":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.RecordButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "SourceRecordState2", "System.Uri");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_71_RecordButton_SourceRecordState2;
                xamlMember.Setter = set_71_RecordButton_SourceRecordState2;
                break;
            case "Renrebex.UI.RecordButton.TimerBackgroundVisibility":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.RecordButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "TimerBackgroundVisibility", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_72_RecordButton_TimerBackgroundVisibility;
                xamlMember.Setter = set_72_RecordButton_TimerBackgroundVisibility;
                break;
            case "Renrebex.UI.RecordButton.TimerHeight":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.RecordButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "TimerHeight", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_73_RecordButton_TimerHeight;
                xamlMember.Setter = set_73_RecordButton_TimerHeight;
                break;
            case "Renrebex.UI.RecordButton.TimerWidth":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.RecordButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "TimerWidth", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_74_RecordButton_TimerWidth;
                xamlMember.Setter = set_74_RecordButton_TimerWidth;
                break;
            case "Renrebex.UI.RecordButton.TimerBorderRadius":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.RecordButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "TimerBorderRadius", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_75_RecordButton_TimerBorderRadius;
                xamlMember.Setter = set_75_RecordButton_TimerBorderRadius;
                break;
            case "Renrebex.UI.RecordButton.TimerFontSize":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.RecordButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "TimerFontSize", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_76_RecordButton_TimerFontSize;
                xamlMember.Setter = set_76_RecordButton_TimerFontSize;
                break;
            case "Renrebex.UI.RecordButton.TimerDuration":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.RecordButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "TimerDuration", "Int32");
                xamlMember.Getter = get_77_RecordButton_TimerDuration;
                xamlMember.Setter = set_77_RecordButton_TimerDuration;
                break;
            case "Renrebex.UI.RecordButton.PreventDefaults":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.RecordButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "PreventDefaults", "Boolean");
                xamlMember.Getter = get_78_RecordButton_PreventDefaults;
                xamlMember.Setter = set_78_RecordButton_PreventDefaults;
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl.DarkTheme":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "DarkTheme", "Boolean");
                xamlMember.Getter = get_79_WardrobeItemButtonsControl_DarkTheme;
                xamlMember.Setter = set_79_WardrobeItemButtonsControl_DarkTheme;
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl.StateManager":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "StateManager", "Renrebex.UI.State.UiStateManager");
                xamlMember.Getter = get_80_WardrobeItemButtonsControl_StateManager;
                xamlMember.Setter = set_80_WardrobeItemButtonsControl_StateManager;
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl.LayoutMode":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "LayoutMode", "Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl.LayoutModeType");
                xamlMember.Getter = get_81_WardrobeItemButtonsControl_LayoutMode;
                xamlMember.Setter = set_81_WardrobeItemButtonsControl_LayoutMode;
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl.ButtonMode":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ButtonMode", "Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemButtonsControl.ButtonModeType");
                xamlMember.Getter = get_82_WardrobeItemButtonsControl_ButtonMode;
                xamlMember.Setter = set_82_WardrobeItemButtonsControl_ButtonMode;
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnPreviewPageView.WardrobeAddOnItem":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnPreviewPageView");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "WardrobeAddOnItem", "Renrebex.TalkingFriends.Wardrobe.Model.WardrobeAddOnItem");
                xamlMember.Getter = get_83_WardrobeAddOnPreviewPageView_WardrobeAddOnItem;
                xamlMember.Setter = set_83_WardrobeAddOnPreviewPageView_WardrobeAddOnItem;
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnPreviewPageView.PreviewImage":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnPreviewPageView");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "PreviewImage", "Windows.UI.Xaml.Media.Imaging.BitmapImage");
                xamlMember.Getter = get_84_WardrobeAddOnPreviewPageView_PreviewImage;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.UI.SlidePanel.ClipToBounds":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.SlidePanel");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ClipToBounds", "Boolean");
                xamlMember.Getter = get_85_SlidePanel_ClipToBounds;
                xamlMember.Setter = set_85_SlidePanel_ClipToBounds;
                break;
            case "Renrebex.UI.SlidePanel.SelectedElement":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.SlidePanel");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "SelectedElement", "Windows.UI.Xaml.FrameworkElement");
                xamlMember.Getter = get_86_SlidePanel_SelectedElement;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.UI.SlidePanel.SelectedIndex":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.SlidePanel");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "SelectedIndex", "Int32");
                xamlMember.Getter = get_87_SlidePanel_SelectedIndex;
                xamlMember.Setter = set_87_SlidePanel_SelectedIndex;
                break;
            case "Renrebex.UI.SlidePanel.Orientation":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.SlidePanel");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Orientation", "Windows.UI.Xaml.Controls.Orientation");
                xamlMember.Getter = get_88_SlidePanel_Orientation;
                xamlMember.Setter = set_88_SlidePanel_Orientation;
                break;
            case "Renrebex.UI.SlidePanel.ItemProvider":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.SlidePanel");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ItemProvider", "Renrebex.UI.ISlidePanelItemProvider");
                xamlMember.Getter = get_89_SlidePanel_ItemProvider;
                xamlMember.Setter = set_89_SlidePanel_ItemProvider;
                break;
            case "Renrebex.UI.SlidePanel.SlideThreshold":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.SlidePanel");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "SlideThreshold", "Double");
                xamlMember.Getter = get_90_SlidePanel_SlideThreshold;
                xamlMember.Setter = set_90_SlidePanel_SlideThreshold;
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnsView.HeaderVisibility":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnsView");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "HeaderVisibility", "Windows.UI.Xaml.Visibility");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_91_WardrobeAddOnsView_HeaderVisibility;
                xamlMember.Setter = set_91_WardrobeAddOnsView_HeaderVisibility;
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeCategoriesView.HeaderVisibility":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeCategoriesView");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "HeaderVisibility", "Windows.UI.Xaml.Visibility");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_92_WardrobeCategoriesView_HeaderVisibility;
                xamlMember.Setter = set_92_WardrobeCategoriesView_HeaderVisibility;
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeImageSharingView.WardrobePreviewImageView":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeImageSharingView");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "WardrobePreviewImageView", "Renrebex.TalkingFriends.Wardrobe.View.WardrobePreviewImageView");
                xamlMember.Getter = get_93_WardrobeImageSharingView_WardrobePreviewImageView;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemView.WardrobeItem":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemView");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "WardrobeItem", "Renrebex.TalkingFriends.Wardrobe.Model.IWardrobeItem");
                xamlMember.Getter = get_94_WardrobeItemView_WardrobeItem;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemView.Text":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemView");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Text", "String");
                xamlMember.Getter = get_95_WardrobeItemView_Text;
                xamlMember.Setter = set_95_WardrobeItemView_Text;
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemView.DebugInfo":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeItemView");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "DebugInfo", "Int32");
                xamlMember.Getter = get_96_WardrobeItemView_DebugInfo;
                xamlMember.Setter = set_96_WardrobeItemView_DebugInfo;
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper.VcaManager":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "VcaManager", "Renrebex.TalkingFriends.VirtualCurrency.VcaManager");
                xamlMember.Getter = get_97_WardrobeViewHelper_VcaManager;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper.AddOnManager":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "AddOnManager", "Renrebex.TalkingFriends.Addons.AddOnManager");
                xamlMember.Getter = get_98_WardrobeViewHelper_AddOnManager;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper.IapPackManager":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "IapPackManager", "Renrebex.TalkingFriends.Iap.IapPackManager");
                xamlMember.Getter = get_99_WardrobeViewHelper_IapPackManager;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper.GoldCoinsPurchaseHelper":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "GoldCoinsPurchaseHelper", "Renrebex.TalkingFriends.VirtualCurrency.GoldCoinsPurchaseHelper");
                xamlMember.Getter = get_100_WardrobeViewHelper_GoldCoinsPurchaseHelper;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper.StateManager":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "StateManager", "Renrebex.UI.State.UiStateManager");
                xamlMember.Getter = get_101_WardrobeViewHelper_StateManager;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper.CategoriesState":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "CategoriesState", "Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeCategoriesState");
                xamlMember.Getter = get_102_WardrobeViewHelper_CategoriesState;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper.AddOnsState":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "AddOnsState", "Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeAddOnsState");
                xamlMember.Getter = get_103_WardrobeViewHelper_AddOnsState;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper.AddOnPreviewState":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "AddOnPreviewState", "Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeAddOnPreviewState");
                xamlMember.Getter = get_104_WardrobeViewHelper_AddOnPreviewState;
                xamlMember.Setter = set_104_WardrobeViewHelper_AddOnPreviewState;
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper.XLargeMainState":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "XLargeMainState", "Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeXlargeMainState");
                xamlMember.Getter = get_105_WardrobeViewHelper_XLargeMainState;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper.MainState":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "MainState", "Renrebex.UI.State.UiState");
                xamlMember.Getter = get_106_WardrobeViewHelper_MainState;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper.ShareState":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ShareState", "Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeAddOnImageShareState");
                xamlMember.Getter = get_107_WardrobeViewHelper_ShareState;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper.CategoriesView":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "CategoriesView", "Renrebex.TalkingFriends.Wardrobe.View.WardrobeCategoriesView");
                xamlMember.Getter = get_108_WardrobeViewHelper_CategoriesView;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper.AddOnsView":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "AddOnsView", "Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnsView");
                xamlMember.Getter = get_109_WardrobeViewHelper_AddOnsView;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper.AddOnPreviewView":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "AddOnPreviewView", "Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnPreviewView");
                xamlMember.Getter = get_110_WardrobeViewHelper_AddOnPreviewView;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper.ImageSharingView":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ImageSharingView", "Renrebex.TalkingFriends.Wardrobe.View.WardrobeImageSharingView");
                xamlMember.Getter = get_111_WardrobeViewHelper_ImageSharingView;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper.WardrobeItems":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "WardrobeItems", "Renrebex.TalkingFriends.Wardrobe.Model.WardrobeItems");
                xamlMember.Getter = get_112_WardrobeViewHelper_WardrobeItems;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper.BuyGCState":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "BuyGCState", "Renrebex.TalkingFriends.Wardrobe.Controllers.WardrobeBuyGCState");
                xamlMember.Getter = get_113_WardrobeViewHelper_BuyGCState;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper.BuyGCView":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "BuyGCView", "Renrebex.TalkingFriends.Wardrobe.View.WardrobeBuyGCView");
                xamlMember.Getter = get_114_WardrobeViewHelper_BuyGCView;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper.SelectedCategory":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "SelectedCategory", "Renrebex.TalkingFriends.Wardrobe.Model.WardrobeCategoryItem");
                xamlMember.Getter = get_115_WardrobeViewHelper_SelectedCategory;
                xamlMember.Setter = set_115_WardrobeViewHelper_SelectedCategory;
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper.ShowNoAdsInstructions":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ShowNoAdsInstructions", "Boolean");
                xamlMember.Getter = get_116_WardrobeViewHelper_ShowNoAdsInstructions;
                xamlMember.Setter = set_116_WardrobeViewHelper_ShowNoAdsInstructions;
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper.BuyGCOnly":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "BuyGCOnly", "Boolean");
                xamlMember.Getter = get_117_WardrobeViewHelper_BuyGCOnly;
                xamlMember.Setter = set_117_WardrobeViewHelper_BuyGCOnly;
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper.XLargeMainView":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "XLargeMainView", "Renrebex.TalkingFriends.Wardrobe.View.WardrobeXlargeMainView");
                xamlMember.Getter = get_118_WardrobeViewHelper_XLargeMainView;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper.SharingListViewHelper":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "SharingListViewHelper", "Renrebex.TalkingFriends.Wardrobe.ImageSharingListViewHelper");
                xamlMember.Getter = get_119_WardrobeViewHelper_SharingListViewHelper;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper.IsLayoutXlarge":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "IsLayoutXlarge", "Boolean");
                xamlMember.Getter = get_120_WardrobeViewHelper_IsLayoutXlarge;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper.MainView":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "MainView", "Windows.UI.Xaml.Controls.Panel");
                xamlMember.Getter = get_121_WardrobeViewHelper_MainView;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper.ParentViewGroup":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ParentViewGroup", "Windows.UI.Xaml.Controls.Panel");
                xamlMember.Getter = get_122_WardrobeViewHelper_ParentViewGroup;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper.IsJumpToOffers":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeViewHelper");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "IsJumpToOffers", "Boolean");
                xamlMember.Getter = get_123_WardrobeViewHelper_IsJumpToOffers;
                xamlMember.Setter = set_123_WardrobeViewHelper_IsJumpToOffers;
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeXlargeMainView.HeaderView":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeXlargeMainView");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "HeaderView", "Renrebex.TalkingFriends.Wardrobe.View.WardrobeHeaderView");
                xamlMember.Getter = get_124_WardrobeXlargeMainView_HeaderView;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeXlargeMainView.CategoriesView":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeXlargeMainView");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "CategoriesView", "Renrebex.TalkingFriends.Wardrobe.View.WardrobeCategoriesView");
                xamlMember.Getter = get_125_WardrobeXlargeMainView_CategoriesView;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.TalkingFriends.Wardrobe.View.WardrobeXlargeMainView.AddOnsView":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.TalkingFriends.Wardrobe.View.WardrobeXlargeMainView");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "AddOnsView", "Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnsView");
                xamlMember.Getter = get_126_WardrobeXlargeMainView_AddOnsView;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.UI.BuyIapButton.Text":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.BuyIapButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Text", "String");
                xamlMember.Getter = get_127_BuyIapButton_Text;
                xamlMember.Setter = set_127_BuyIapButton_Text;
                break;
            case "Renrebex.UI.BuyIapButton.AdditionalText":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.BuyIapButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "AdditionalText", "String");
                xamlMember.Getter = get_128_BuyIapButton_AdditionalText;
                xamlMember.Setter = set_128_BuyIapButton_AdditionalText;
                break;
            case "Renrebex.UI.BuyIapButton.BannerText":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.BuyIapButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "BannerText", "String");
                xamlMember.Getter = get_129_BuyIapButton_BannerText;
                xamlMember.Setter = set_129_BuyIapButton_BannerText;
                break;
            case "Renrebex.UI.BuyIapButton.IconSource":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.BuyIapButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "IconSource", "Windows.UI.Xaml.Media.ImageSource");
                xamlMember.Getter = get_130_BuyIapButton_IconSource;
                xamlMember.Setter = set_130_BuyIapButton_IconSource;
                break;
            case "Renrebex.UI.BuyIapButton.CurrencyIconSource":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.BuyIapButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "CurrencyIconSource", "Windows.UI.Xaml.Media.ImageSource");
                xamlMember.Getter = get_131_BuyIapButton_CurrencyIconSource;
                xamlMember.Setter = set_131_BuyIapButton_CurrencyIconSource;
                break;
            case "Renrebex.UI.BuyIapButton.ShowAdditionalText":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.BuyIapButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ShowAdditionalText", "Boolean");
                xamlMember.Getter = get_132_BuyIapButton_ShowAdditionalText;
                xamlMember.Setter = set_132_BuyIapButton_ShowAdditionalText;
                break;
            case "Renrebex.UI.BuyIapButton.ShowCurrencyIcon":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.UI.BuyIapButton");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ShowCurrencyIcon", "Boolean");
                xamlMember.Getter = get_133_BuyIapButton_ShowCurrencyIcon;
                xamlMember.Setter = set_133_BuyIapButton_ShowCurrencyIcon;
                break;
            case "Renrebex.XAML.AgeGateControl.Result":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.AgeGateControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Result", "Renrebex.XAML.AgeGateResult");
                xamlMember.Getter = get_134_AgeGateControl_Result;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.XAML.BannerAdsControl.OfflineImageUri":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.BannerAdsControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "OfflineImageUri", "System.Uri");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_135_BannerAdsControl_OfflineImageUri;
                xamlMember.Setter = set_135_BannerAdsControl_OfflineImageUri;
                break;
            case "Renrebex.XAML.BannerAdsControl.IsBannerVisible":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.BannerAdsControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "IsBannerVisible", "Boolean");
                xamlMember.Getter = get_136_BannerAdsControl_IsBannerVisible;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.XAML.ChildLockControl.Result":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.ChildLockControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Result", "Renrebex.XAML.ChildLockResult");
                xamlMember.Getter = get_137_ChildLockControl_Result;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.XAML.ChildModeOff.TopOffset":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.ChildModeOff");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "TopOffset", "Double");
                xamlMember.Getter = get_138_ChildModeOff_TopOffset;
                xamlMember.Setter = set_138_ChildModeOff_TopOffset;
                break;
            case "Renrebex.XAML.ChildModeOff.LeftOffset":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.ChildModeOff");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "LeftOffset", "Double");
                xamlMember.Getter = get_139_ChildModeOff_LeftOffset;
                xamlMember.Setter = set_139_ChildModeOff_LeftOffset;
                break;
            case "Renrebex.XAML.DialogControl.Title":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.DialogControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Title", "String");
                xamlMember.Getter = get_140_DialogControl_Title;
                xamlMember.Setter = set_140_DialogControl_Title;
                break;
            case "Renrebex.XAML.DialogControl.Message":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.DialogControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Message", "String");
                xamlMember.Getter = get_141_DialogControl_Message;
                xamlMember.Setter = set_141_DialogControl_Message;
                break;
            case "Renrebex.XAML.DialogControl.ShowCloseButton":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.DialogControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ShowCloseButton", "Boolean");
                xamlMember.Getter = get_142_DialogControl_ShowCloseButton;
                xamlMember.Setter = set_142_DialogControl_ShowCloseButton;
                break;
            case "Renrebex.XAML.DialogControl.PressedButtonIndex":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.DialogControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "PressedButtonIndex", "Int32");
                xamlMember.Getter = get_143_DialogControl_PressedButtonIndex;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.XAML.BuyIapControl.CallerId":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.BuyIapControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "CallerId", "String");
                xamlMember.Getter = get_144_BuyIapControl_CallerId;
                xamlMember.Setter = set_144_BuyIapControl_CallerId;
                break;
            case "Renrebex.XAML.BuyIapControl.ShowOnlyPaidItems":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.BuyIapControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ShowOnlyPaidItems", "Boolean");
                xamlMember.Getter = get_145_BuyIapControl_ShowOnlyPaidItems;
                xamlMember.Setter = set_145_BuyIapControl_ShowOnlyPaidItems;
                break;
            case "Renrebex.XAML.BuyIapControl.ShowNoAdsHeader":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.BuyIapControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ShowNoAdsHeader", "Boolean");
                xamlMember.Getter = get_146_BuyIapControl_ShowNoAdsHeader;
                xamlMember.Setter = set_146_BuyIapControl_ShowNoAdsHeader;
                break;
            case "Renrebex.XAML.BuyIapControl.ShowNoItemsMessage":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.BuyIapControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ShowNoItemsMessage", "Boolean");
                xamlMember.Getter = get_147_BuyIapControl_ShowNoItemsMessage;
                xamlMember.Setter = set_147_BuyIapControl_ShowNoItemsMessage;
                break;
            case "Renrebex.XAML.BuyIapControl.ButtonPanel":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.BuyIapControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ButtonPanel", "Windows.UI.Xaml.Controls.StackPanel");
                xamlMember.Getter = get_148_BuyIapControl_ButtonPanel;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.XAML.NewsControl.NewsUri":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.NewsControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "NewsUri", "System.Uri");
                xamlMember.Getter = get_149_NewsControl_NewsUri;
                xamlMember.Setter = set_149_NewsControl_NewsUri;
                break;
            case "Renrebex.XAML.NewsControl.ClickedUri":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.NewsControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ClickedUri", "System.Uri");
                xamlMember.Getter = get_150_NewsControl_ClickedUri;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.XAML.PopupNotification.Text":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.PopupNotification");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Text", "String");
                xamlMember.Getter = get_151_PopupNotification_Text;
                xamlMember.Setter = set_151_PopupNotification_Text;
                break;
            case "Renrebex.XAML.PostcardControl.TextBoxPadding":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.PostcardControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "TextBoxPadding", "Windows.UI.Xaml.Thickness");
                xamlMember.Getter = get_152_PostcardControl_TextBoxPadding;
                xamlMember.Setter = set_152_PostcardControl_TextBoxPadding;
                break;
            case "Renrebex.XAML.PostcardControl.TextElement":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.PostcardControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "TextElement", "Windows.UI.Xaml.Controls.TextBox");
                xamlMember.Getter = get_153_PostcardControl_TextElement;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.XAML.PostcardControl.Postcard":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.PostcardControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Postcard", "Windows.UI.Xaml.Controls.Image");
                xamlMember.Getter = get_154_PostcardControl_Postcard;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.XAML.PostcardControl.PostcardUri":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.PostcardControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "PostcardUri", "System.Uri");
                xamlMember.Getter = get_155_PostcardControl_PostcardUri;
                xamlMember.Setter = set_155_PostcardControl_PostcardUri;
                break;
            case "Renrebex.XAML.PostcardControl.TextBoxRect":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.PostcardControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "TextBoxRect", "Windows.Foundation.Rect");
                xamlMember.Getter = get_156_PostcardControl_TextBoxRect;
                xamlMember.Setter = set_156_PostcardControl_TextBoxRect;
                break;
            case "Renrebex.XAML.PostcardControl.TextBoxText":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.PostcardControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "TextBoxText", "String");
                xamlMember.Getter = get_157_PostcardControl_TextBoxText;
                xamlMember.Setter = set_157_PostcardControl_TextBoxText;
                break;
            case "Renrebex.XAML.PromoControl.DidUpgrade":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.PromoControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "DidUpgrade", "Boolean");
                xamlMember.Getter = get_158_PromoControl_DidUpgrade;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.XAML.PromoControl.DescriptionText":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.PromoControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "DescriptionText", "String");
                xamlMember.Getter = get_159_PromoControl_DescriptionText;
                xamlMember.Setter = set_159_PromoControl_DescriptionText;
                break;
            case "Renrebex.XAML.PromoControl.NoAdsText":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.PromoControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "NoAdsText", "String");
                xamlMember.Getter = get_160_PromoControl_NoAdsText;
                xamlMember.Setter = set_160_PromoControl_NoAdsText;
                break;
            case "Renrebex.XAML.PromoControl.PromoImages":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.PromoControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "PromoImages", "System.Uri[]");
                xamlMember.Getter = get_161_PromoControl_PromoImages;
                xamlMember.Setter = set_161_PromoControl_PromoImages;
                break;
            case "System.Uri.AbsolutePath":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("System.Uri");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "AbsolutePath", "String");
                xamlMember.Getter = get_162_Uri_AbsolutePath;
                xamlMember.SetIsReadOnly();
                break;
            case "System.Uri.AbsoluteUri":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("System.Uri");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "AbsoluteUri", "String");
                xamlMember.Getter = get_163_Uri_AbsoluteUri;
                xamlMember.SetIsReadOnly();
                break;
            case "System.Uri.Authority":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("System.Uri");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Authority", "String");
                xamlMember.Getter = get_164_Uri_Authority;
                xamlMember.SetIsReadOnly();
                break;
            case "System.Uri.DnsSafeHost":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("System.Uri");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "DnsSafeHost", "String");
                xamlMember.Getter = get_165_Uri_DnsSafeHost;
                xamlMember.SetIsReadOnly();
                break;
            case "System.Uri.Fragment":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("System.Uri");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Fragment", "String");
                xamlMember.Getter = get_166_Uri_Fragment;
                xamlMember.SetIsReadOnly();
                break;
            case "System.Uri.Host":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("System.Uri");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Host", "String");
                xamlMember.Getter = get_167_Uri_Host;
                xamlMember.SetIsReadOnly();
                break;
            case "System.Uri.HostNameType":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("System.Uri");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "HostNameType", "System.UriHostNameType");
                xamlMember.Getter = get_168_Uri_HostNameType;
                xamlMember.SetIsReadOnly();
                break;
            case "System.Uri.IsAbsoluteUri":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("System.Uri");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "IsAbsoluteUri", "Boolean");
                xamlMember.Getter = get_169_Uri_IsAbsoluteUri;
                xamlMember.SetIsReadOnly();
                break;
            case "System.Uri.IsDefaultPort":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("System.Uri");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "IsDefaultPort", "Boolean");
                xamlMember.Getter = get_170_Uri_IsDefaultPort;
                xamlMember.SetIsReadOnly();
                break;
            case "System.Uri.IsFile":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("System.Uri");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "IsFile", "Boolean");
                xamlMember.Getter = get_171_Uri_IsFile;
                xamlMember.SetIsReadOnly();
                break;
            case "System.Uri.IsLoopback":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("System.Uri");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "IsLoopback", "Boolean");
                xamlMember.Getter = get_172_Uri_IsLoopback;
                xamlMember.SetIsReadOnly();
                break;
            case "System.Uri.IsUnc":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("System.Uri");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "IsUnc", "Boolean");
                xamlMember.Getter = get_173_Uri_IsUnc;
                xamlMember.SetIsReadOnly();
                break;
            case "System.Uri.LocalPath":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("System.Uri");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "LocalPath", "String");
                xamlMember.Getter = get_174_Uri_LocalPath;
                xamlMember.SetIsReadOnly();
                break;
            case "System.Uri.OriginalString":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("System.Uri");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "OriginalString", "String");
                xamlMember.Getter = get_175_Uri_OriginalString;
                xamlMember.SetIsReadOnly();
                break;
            case "System.Uri.PathAndQuery":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("System.Uri");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "PathAndQuery", "String");
                xamlMember.Getter = get_176_Uri_PathAndQuery;
                xamlMember.SetIsReadOnly();
                break;
            case "System.Uri.Port":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("System.Uri");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Port", "Int32");
                xamlMember.Getter = get_177_Uri_Port;
                xamlMember.SetIsReadOnly();
                break;
            case "System.Uri.Query":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("System.Uri");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Query", "String");
                xamlMember.Getter = get_178_Uri_Query;
                xamlMember.SetIsReadOnly();
                break;
            case "System.Uri.Scheme":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("System.Uri");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Scheme", "String");
                xamlMember.Getter = get_179_Uri_Scheme;
                xamlMember.SetIsReadOnly();
                break;
            case "System.Uri.Segments":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("System.Uri");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Segments", "String[]");
                xamlMember.Getter = get_180_Uri_Segments;
                xamlMember.SetIsReadOnly();
                break;
            case "System.Uri.UserEscaped":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("System.Uri");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "UserEscaped", "Boolean");
                xamlMember.Getter = get_181_Uri_UserEscaped;
                xamlMember.SetIsReadOnly();
                break;
            case "System.Uri.UserInfo":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("System.Uri");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "UserInfo", "String");
                xamlMember.Getter = get_182_Uri_UserInfo;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.XAML.PromoControl.PromoImageTimings":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.PromoControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "PromoImageTimings", "Int32[]");
                xamlMember.Getter = get_183_PromoControl_PromoImageTimings;
                xamlMember.Setter = set_183_PromoControl_PromoImageTimings;
                break;
            case "Renrebex.XAML.PromoControl.IAPid":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.PromoControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "IAPid", "String");
                xamlMember.Getter = get_184_PromoControl_IAPid;
                xamlMember.Setter = set_184_PromoControl_IAPid;
                break;
            case "Renrebex.XAML.SharePostcardControl.ShareTitle":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.SharePostcardControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ShareTitle", "String");
                xamlMember.Getter = get_185_SharePostcardControl_ShareTitle;
                xamlMember.Setter = set_185_SharePostcardControl_ShareTitle;
                break;
            case "Renrebex.XAML.SharePostcardControl.ShareMessage":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.SharePostcardControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ShareMessage", "String");
                xamlMember.Getter = get_186_SharePostcardControl_ShareMessage;
                xamlMember.Setter = set_186_SharePostcardControl_ShareMessage;
                break;
            case "Renrebex.XAML.SharePostcardControl.Postcards":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.SharePostcardControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Postcards", "Renrebex.XAML.Postcard[]");
                xamlMember.Getter = get_187_SharePostcardControl_Postcards;
                xamlMember.Setter = set_187_SharePostcardControl_Postcards;
                break;
            case "Renrebex.XAML.Postcard.ImageUri":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.Postcard");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ImageUri", "System.Uri");
                xamlMember.Getter = get_188_Postcard_ImageUri;
                xamlMember.Setter = set_188_Postcard_ImageUri;
                break;
            case "Renrebex.XAML.Postcard.Text":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.Postcard");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Text", "String");
                xamlMember.Getter = get_189_Postcard_Text;
                xamlMember.Setter = set_189_Postcard_Text;
                break;
            case "Renrebex.XAML.Postcard.TextBoxStyle":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.Postcard");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "TextBoxStyle", "Windows.UI.Xaml.Style");
                xamlMember.Getter = get_190_Postcard_TextBoxStyle;
                xamlMember.Setter = set_190_Postcard_TextBoxStyle;
                break;
            case "Renrebex.XAML.Postcard.TextboxPosition":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.Postcard");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "TextboxPosition", "Windows.Foundation.Rect");
                xamlMember.Getter = get_191_Postcard_TextboxPosition;
                xamlMember.Setter = set_191_Postcard_TextboxPosition;
                break;
            case "Renrebex.XAML.ProgressView.ProgressText":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.ProgressView");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ProgressText", "String");
                xamlMember.Getter = get_192_ProgressView_ProgressText;
                xamlMember.Setter = set_192_ProgressView_ProgressText;
                break;
            case "Renrebex.XAML.ProgressView.CompleteText":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.ProgressView");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "CompleteText", "String");
                xamlMember.Getter = get_193_ProgressView_CompleteText;
                xamlMember.Setter = set_193_ProgressView_CompleteText;
                break;
            case "Renrebex.XAML.ProgressView.IconSource":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.ProgressView");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "IconSource", "Windows.UI.Xaml.Media.ImageSource");
                xamlMember.Getter = get_194_ProgressView_IconSource;
                xamlMember.Setter = set_194_ProgressView_IconSource;
                break;
            case "Renrebex.XAML.ProgressView.HideOnComplete":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.ProgressView");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "HideOnComplete", "Boolean");
                xamlMember.Getter = get_195_ProgressView_HideOnComplete;
                xamlMember.Setter = set_195_ProgressView_HideOnComplete;
                break;
            case "Renrebex.XAML.ProgressView.IsComplete":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.ProgressView");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "IsComplete", "Boolean");
                xamlMember.Getter = get_196_ProgressView_IsComplete;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.XAML.ProgressView.WasClosed":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.ProgressView");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "WasClosed", "Boolean");
                xamlMember.Getter = get_197_ProgressView_WasClosed;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.XAML.RateDialogControl.Rating":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.RateDialogControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Rating", "Int32");
                xamlMember.Getter = get_198_RateDialogControl_Rating;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.XAML.RateDialogControl.RatingComment":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.RateDialogControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "RatingComment", "String");
                xamlMember.Getter = get_199_RateDialogControl_RatingComment;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.XAML.RecorderVideoPreview.VideoData":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.RecorderVideoPreview");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "VideoData", "Renrebex.Core.Recording.VideoData");
                xamlMember.Getter = get_200_RecorderVideoPreview_VideoData;
                xamlMember.Setter = set_200_RecorderVideoPreview_VideoData;
                break;
            case "Renrebex.XAML.ShareImageList.SharingProvider":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.ShareImageList");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "SharingProvider", "Renrebex.Sharing.ImageSharingProvider");
                xamlMember.Getter = get_201_ShareImageList_SharingProvider;
                xamlMember.Setter = set_201_ShareImageList_SharingProvider;
                break;
            case "Renrebex.XAML.ShareImageList.SaveToGalleryProgressText":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.ShareImageList");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "SaveToGalleryProgressText", "String");
                xamlMember.Getter = get_202_ShareImageList_SaveToGalleryProgressText;
                xamlMember.Setter = set_202_ShareImageList_SaveToGalleryProgressText;
                break;
            case "Renrebex.XAML.ShareImageList.SaveToGalleryCompleteText":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.ShareImageList");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "SaveToGalleryCompleteText", "String");
                xamlMember.Getter = get_203_ShareImageList_SaveToGalleryCompleteText;
                xamlMember.Setter = set_203_ShareImageList_SaveToGalleryCompleteText;
                break;
            case "Renrebex.XAML.ShareImageList.ShareTitle":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.ShareImageList");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ShareTitle", "String");
                xamlMember.Getter = get_204_ShareImageList_ShareTitle;
                xamlMember.Setter = set_204_ShareImageList_ShareTitle;
                break;
            case "Renrebex.XAML.ShareImageList.ShareMessage":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.ShareImageList");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ShareMessage", "String");
                xamlMember.Getter = get_205_ShareImageList_ShareMessage;
                xamlMember.Setter = set_205_ShareImageList_ShareMessage;
                break;
            case "Renrebex.XAML.ShareImageList.HideAfterSavingToGallery":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.ShareImageList");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "HideAfterSavingToGallery", "Boolean");
                xamlMember.Getter = get_206_ShareImageList_HideAfterSavingToGallery;
                xamlMember.Setter = set_206_ShareImageList_HideAfterSavingToGallery;
                break;
            case "Renrebex.XAML.ShareLinkDialog.Result":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.ShareLinkDialog");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Result", "Renrebex.XAML.ShareLinkResult");
                xamlMember.Getter = get_207_ShareLinkDialog_Result;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.XAML.ShareLinkDialog.SharedUri":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.ShareLinkDialog");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "SharedUri", "System.Uri");
                xamlMember.Getter = get_208_ShareLinkDialog_SharedUri;
                xamlMember.Setter = set_208_ShareLinkDialog_SharedUri;
                break;
            case "Renrebex.XAML.ShareLinkDialog.ShareTitle":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.ShareLinkDialog");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ShareTitle", "String");
                xamlMember.Getter = get_209_ShareLinkDialog_ShareTitle;
                xamlMember.Setter = set_209_ShareLinkDialog_ShareTitle;
                break;
            case "Renrebex.XAML.ShareLinkDialog.ShareMessage":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.ShareLinkDialog");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ShareMessage", "String");
                xamlMember.Getter = get_210_ShareLinkDialog_ShareMessage;
                xamlMember.Setter = set_210_ShareLinkDialog_ShareMessage;
                break;
            case "Renrebex.XAML.ShareLinkDialog.NotificationText":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.ShareLinkDialog");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "NotificationText", "String");
                xamlMember.Getter = get_211_ShareLinkDialog_NotificationText;
                xamlMember.Setter = set_211_ShareLinkDialog_NotificationText;
                break;
            case "Renrebex.XAML.ShareLinkDialog.IconSource":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.ShareLinkDialog");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "IconSource", "Windows.UI.Xaml.Media.ImageSource");
                xamlMember.Getter = get_212_ShareLinkDialog_IconSource;
                xamlMember.Setter = set_212_ShareLinkDialog_IconSource;
                break;
            case "Renrebex.XAML.SharingList.ShareVideoFileTitle":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.SharingList");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ShareVideoFileTitle", "String");
                xamlMember.Getter = get_213_SharingList_ShareVideoFileTitle;
                xamlMember.Setter = set_213_SharingList_ShareVideoFileTitle;
                break;
            case "Renrebex.XAML.SharingList.ShareYouTubeTitle":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.SharingList");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ShareYouTubeTitle", "String");
                xamlMember.Getter = get_214_SharingList_ShareYouTubeTitle;
                xamlMember.Setter = set_214_SharingList_ShareYouTubeTitle;
                break;
            case "Renrebex.XAML.SharingList.ShareYoutubeMessage":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.SharingList");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ShareYoutubeMessage", "String");
                xamlMember.Getter = get_215_SharingList_ShareYoutubeMessage;
                xamlMember.Setter = set_215_SharingList_ShareYoutubeMessage;
                break;
            case "Renrebex.XAML.SharingList.ShareDialogMessage":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.SharingList");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ShareDialogMessage", "String");
                xamlMember.Getter = get_216_SharingList_ShareDialogMessage;
                xamlMember.Setter = set_216_SharingList_ShareDialogMessage;
                break;
            case "Renrebex.XAML.SharingList.ShareLinkTitle":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.SharingList");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ShareLinkTitle", "String");
                xamlMember.Getter = get_217_SharingList_ShareLinkTitle;
                xamlMember.Setter = set_217_SharingList_ShareLinkTitle;
                break;
            case "Renrebex.XAML.SharingList.ShareLinkMessage":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.SharingList");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ShareLinkMessage", "String");
                xamlMember.Getter = get_218_SharingList_ShareLinkMessage;
                xamlMember.Setter = set_218_SharingList_ShareLinkMessage;
                break;
            case "Renrebex.XAML.SplashScreen.ImageUri":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.SplashScreen");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ImageUri", "Windows.UI.Xaml.Media.Imaging.BitmapSource");
                xamlMember.Getter = get_219_SplashScreen_ImageUri;
                xamlMember.Setter = set_219_SplashScreen_ImageUri;
                break;
            case "Renrebex.XAML.SystemDialog.Title":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.SystemDialog");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Title", "String");
                xamlMember.Getter = get_220_SystemDialog_Title;
                xamlMember.Setter = set_220_SystemDialog_Title;
                break;
            case "Renrebex.XAML.SystemDialog.Message":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.SystemDialog");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Message", "String");
                xamlMember.Getter = get_221_SystemDialog_Message;
                xamlMember.Setter = set_221_SystemDialog_Message;
                break;
            case "Renrebex.XAML.SystemDialog.PressedButtonIndex":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.SystemDialog");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "PressedButtonIndex", "Int32");
                xamlMember.Getter = get_222_SystemDialog_PressedButtonIndex;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.XAML.VideoPreviewControl.VideoStartPosition":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.VideoPreviewControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "VideoStartPosition", "TimeSpan");
                xamlMember.Getter = get_223_VideoPreviewControl_VideoStartPosition;
                xamlMember.Setter = set_223_VideoPreviewControl_VideoStartPosition;
                break;
            case "Renrebex.XAML.VideoPreviewControl.VideoPosition":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.VideoPreviewControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "VideoPosition", "TimeSpan");
                xamlMember.Getter = get_224_VideoPreviewControl_VideoPosition;
                xamlMember.Setter = set_224_VideoPreviewControl_VideoPosition;
                break;
            case "Renrebex.XAML.VideoPreviewControl.VideoDuration":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.VideoPreviewControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "VideoDuration", "TimeSpan");
                xamlMember.Getter = get_225_VideoPreviewControl_VideoDuration;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.XAML.VideoPreviewControl.HasFinishedPlaying":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.VideoPreviewControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "HasFinishedPlaying", "Boolean");
                xamlMember.Getter = get_226_VideoPreviewControl_HasFinishedPlaying;
                xamlMember.SetIsReadOnly();
                break;
            case "Renrebex.XAML.VideoPreviewControl.VideoSource":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.VideoPreviewControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "VideoSource", "System.Uri");
                xamlMember.Getter = get_227_VideoPreviewControl_VideoSource;
                xamlMember.Setter = set_227_VideoPreviewControl_VideoSource;
                break;
            case "Renrebex.XAML.VideoPreviewControl.CenterByHeight":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.VideoPreviewControl");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "CenterByHeight", "Boolean");
                xamlMember.Getter = get_228_VideoPreviewControl_CenterByHeight;
                xamlMember.Setter = set_228_VideoPreviewControl_CenterByHeight;
                break;
            case "Renrebex.XAML.WebPage.Title":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.WebPage");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Title", "String");
                xamlMember.Getter = get_229_WebPage_Title;
                xamlMember.Setter = set_229_WebPage_Title;
                break;
            case "Renrebex.XAML.WebPage.Uri":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.WebPage");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Uri", "System.Uri");
                xamlMember.Getter = get_230_WebPage_Uri;
                xamlMember.Setter = set_230_WebPage_Uri;
                break;
            case "Renrebex.XAML.YouTubeShare.Title":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.YouTubeShare");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Title", "String");
                xamlMember.Getter = get_231_YouTubeShare_Title;
                xamlMember.Setter = set_231_YouTubeShare_Title;
                break;
            case "Renrebex.XAML.YouTubeShare.Description":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.YouTubeShare");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "Description", "String");
                xamlMember.Getter = get_232_YouTubeShare_Description;
                xamlMember.Setter = set_232_YouTubeShare_Description;
                break;
            case "Renrebex.XAML.YouTubeShare.ShareResult":
                userType = (global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Renrebex.XAML.YouTubeShare");
                xamlMember = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMember(this, "ShareResult", "Renrebex.XAML.YouTubeShareResult");
                xamlMember.Getter = get_233_YouTubeShare_ShareResult;
                xamlMember.SetIsReadOnly();
                break;
            }
            return xamlMember;
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.UI.Xaml.Build.Tasks","4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class XamlMember : global::Windows.UI.Xaml.Markup.IXamlMember
    {
        global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlTypeInfoProvider _provider;
        string _name;
        bool _isAttachable;
        bool _isDependencyProperty;
        bool _isReadOnly;

        string _typeName;
        string _targetTypeName;

        public XamlMember(global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlTypeInfoProvider provider, string name, string typeName)
        {
            _name = name;
            _typeName = typeName;
            _provider = provider;
        }

        public string Name { get { return _name; } }

        public global::Windows.UI.Xaml.Markup.IXamlType Type
        {
            get { return _provider.GetXamlTypeByName(_typeName); }
        }

        public void SetTargetTypeName(string targetTypeName)
        {
            _targetTypeName = targetTypeName;
        }
        public global::Windows.UI.Xaml.Markup.IXamlType TargetType
        {
            get { return _provider.GetXamlTypeByName(_targetTypeName); }
        }

        public void SetIsAttachable() { _isAttachable = true; }
        public bool IsAttachable { get { return _isAttachable; } }

        public void SetIsDependencyProperty() { _isDependencyProperty = true; }
        public bool IsDependencyProperty { get { return _isDependencyProperty; } }

        public void SetIsReadOnly() { _isReadOnly = true; }
        public bool IsReadOnly { get { return _isReadOnly; } }

        public Getter Getter { get; set; }
        public object GetValue(object instance)
        {
            if (Getter != null)
                return Getter(instance);
            else
                throw new global::System.InvalidOperationException("GetValue");
        }

        public Setter Setter { get; set; }
        public void SetValue(object instance, object value)
        {
            if (Setter != null)
                Setter(instance, value);
            else
                throw new global::System.InvalidOperationException("SetValue");
        }
    }
}
