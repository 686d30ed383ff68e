#pragma warning disable 1591

namespace Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo
{
    internal partial class XamlTypeInfoProvider
    {
        private object get_142_DialogControl_ShowCloseButton(object instance)
        {
            global::Renrebex.XAML.DialogControl that = (global::Renrebex.XAML.DialogControl)instance;
            return that.ShowCloseButton;
        }
        private void set_142_DialogControl_ShowCloseButton(object instance, object Value)
        {
            global::Renrebex.XAML.DialogControl that = (global::Renrebex.XAML.DialogControl)instance;
            that.ShowCloseButton = (bool)Value;
        }
        private object get_143_DialogControl_PressedButtonIndex(object instance)
        {
            global::Renrebex.XAML.DialogControl that = (global::Renrebex.XAML.DialogControl)instance;
            return that.PressedButtonIndex;
        }
        private object get_144_BuyIapControl_CallerId(object instance)
        {
            global::Renrebex.XAML.BuyIapControl that = (global::Renrebex.XAML.BuyIapControl)instance;
            return that.CallerId;
        }
        private void set_144_BuyIapControl_CallerId(object instance, object Value)
        {
            global::Renrebex.XAML.BuyIapControl that = (global::Renrebex.XAML.BuyIapControl)instance;
            that.CallerId = (string)Value;
        }
        private object get_145_BuyIapControl_ShowOnlyPaidItems(object instance)
        {
            global::Renrebex.XAML.BuyIapControl that = (global::Renrebex.XAML.BuyIapControl)instance;
            return that.ShowOnlyPaidItems;
        }
        private void set_145_BuyIapControl_ShowOnlyPaidItems(object instance, object Value)
        {
            global::Renrebex.XAML.BuyIapControl that = (global::Renrebex.XAML.BuyIapControl)instance;
            that.ShowOnlyPaidItems = (bool)Value;
        }
        private object get_146_BuyIapControl_ShowNoAdsHeader(object instance)
        {
            global::Renrebex.XAML.BuyIapControl that = (global::Renrebex.XAML.BuyIapControl)instance;
            return that.ShowNoAdsHeader;
        }
        private void set_146_BuyIapControl_ShowNoAdsHeader(object instance, object Value)
        {
            global::Renrebex.XAML.BuyIapControl that = (global::Renrebex.XAML.BuyIapControl)instance;
            that.ShowNoAdsHeader = (bool)Value;
        }
        private object get_147_BuyIapControl_ShowNoItemsMessage(object instance)
        {
            global::Renrebex.XAML.BuyIapControl that = (global::Renrebex.XAML.BuyIapControl)instance;
            return that.ShowNoItemsMessage;
        }
        private void set_147_BuyIapControl_ShowNoItemsMessage(object instance, object Value)
        {
            global::Renrebex.XAML.BuyIapControl that = (global::Renrebex.XAML.BuyIapControl)instance;
            that.ShowNoItemsMessage = (bool)Value;
        }
        private object get_148_BuyIapControl_ButtonPanel(object instance)
        {
            global::Renrebex.XAML.BuyIapControl that = (global::Renrebex.XAML.BuyIapControl)instance;
            return that.ButtonPanel;
        }
        private object get_149_NewsControl_NewsUri(object instance)
        {
            global::Renrebex.XAML.NewsControl that = (global::Renrebex.XAML.NewsControl)instance;
            return that.NewsUri;
        }
        private void set_149_NewsControl_NewsUri(object instance, object Value)
        {
            global::Renrebex.XAML.NewsControl that = (global::Renrebex.XAML.NewsControl)instance;
            that.NewsUri = (global::System.Uri)Value;
        }
        private object get_150_NewsControl_ClickedUri(object instance)
        {
            global::Renrebex.XAML.NewsControl that = (global::Renrebex.XAML.NewsControl)instance;
            return that.ClickedUri;
        }
        private object get_151_PopupNotification_Text(object instance)
        {
            global::Renrebex.XAML.PopupNotification that = (global::Renrebex.XAML.PopupNotification)instance;
            return that.Text;
        }
        private void set_151_PopupNotification_Text(object instance, object Value)
        {
            global::Renrebex.XAML.PopupNotification that = (global::Renrebex.XAML.PopupNotification)instance;
            that.Text = (string)Value;
        }
        private object get_152_PostcardControl_TextBoxPadding(object instance)
        {
            global::Renrebex.XAML.PostcardControl that = (global::Renrebex.XAML.PostcardControl)instance;
            return that.TextBoxPadding;
        }
        private void set_152_PostcardControl_TextBoxPadding(object instance, object Value)
        {
            global::Renrebex.XAML.PostcardControl that = (global::Renrebex.XAML.PostcardControl)instance;
            that.TextBoxPadding = (global::Windows.UI.Xaml.Thickness)Value;
        }
        private object get_153_PostcardControl_TextElement(object instance)
        {
            global::Renrebex.XAML.PostcardControl that = (global::Renrebex.XAML.PostcardControl)instance;
            return that.TextElement;
        }
        private object get_154_PostcardControl_Postcard(object instance)
        {
            global::Renrebex.XAML.PostcardControl that = (global::Renrebex.XAML.PostcardControl)instance;
            return that.Postcard;
        }
        private object get_155_PostcardControl_PostcardUri(object instance)
        {
            global::Renrebex.XAML.PostcardControl that = (global::Renrebex.XAML.PostcardControl)instance;
            return that.PostcardUri;
        }
        private void set_155_PostcardControl_PostcardUri(object instance, object Value)
        {
            global::Renrebex.XAML.PostcardControl that = (global::Renrebex.XAML.PostcardControl)instance;
            that.PostcardUri = (global::System.Uri)Value;
        }
        private object get_156_PostcardControl_TextBoxRect(object instance)
        {
            global::Renrebex.XAML.PostcardControl that = (global::Renrebex.XAML.PostcardControl)instance;
            return that.TextBoxRect;
        }
        private void set_156_PostcardControl_TextBoxRect(object instance, object Value)
        {
            global::Renrebex.XAML.PostcardControl that = (global::Renrebex.XAML.PostcardControl)instance;
            that.TextBoxRect = (global::Windows.Foundation.Rect)Value;
        }
        private object get_157_PostcardControl_TextBoxText(object instance)
        {
            global::Renrebex.XAML.PostcardControl that = (global::Renrebex.XAML.PostcardControl)instance;
            return that.TextBoxText;
        }
        private void set_157_PostcardControl_TextBoxText(object instance, object Value)
        {
            global::Renrebex.XAML.PostcardControl that = (global::Renrebex.XAML.PostcardControl)instance;
            that.TextBoxText = (string)Value;
        }
        private object get_158_PromoControl_DidUpgrade(object instance)
        {
            global::Renrebex.XAML.PromoControl that = (global::Renrebex.XAML.PromoControl)instance;
            return that.DidUpgrade;
        }
        private object get_159_PromoControl_DescriptionText(object instance)
        {
            global::Renrebex.XAML.PromoControl that = (global::Renrebex.XAML.PromoControl)instance;
            return that.DescriptionText;
        }
        private void set_159_PromoControl_DescriptionText(object instance, object Value)
        {
            global::Renrebex.XAML.PromoControl that = (global::Renrebex.XAML.PromoControl)instance;
            that.DescriptionText = (string)Value;
        }
        private object get_160_PromoControl_NoAdsText(object instance)
        {
            global::Renrebex.XAML.PromoControl that = (global::Renrebex.XAML.PromoControl)instance;
            return that.NoAdsText;
        }
        private void set_160_PromoControl_NoAdsText(object instance, object Value)
        {
            global::Renrebex.XAML.PromoControl that = (global::Renrebex.XAML.PromoControl)instance;
            that.NoAdsText = (string)Value;
        }
        private object get_161_PromoControl_PromoImages(object instance)
        {
            global::Renrebex.XAML.PromoControl that = (global::Renrebex.XAML.PromoControl)instance;
            return that.PromoImages;
        }
        private void set_161_PromoControl_PromoImages(object instance, object Value)
        {
            global::Renrebex.XAML.PromoControl that = (global::Renrebex.XAML.PromoControl)instance;
            that.PromoImages = (global::System.Uri[])Value;
        }
        private object get_162_Uri_AbsolutePath(object instance)
        {
            global::System.Uri that = (global::System.Uri)instance;
            return that.AbsolutePath;
        }
        private object get_163_Uri_AbsoluteUri(object instance)
        {
            global::System.Uri that = (global::System.Uri)instance;
            return that.AbsoluteUri;
        }
        private object get_164_Uri_Authority(object instance)
        {
            global::System.Uri that = (global::System.Uri)instance;
            return that.Authority;
        }
        private object get_165_Uri_DnsSafeHost(object instance)
        {
            global::System.Uri that = (global::System.Uri)instance;
            return that.DnsSafeHost;
        }
        private object get_166_Uri_Fragment(object instance)
        {
            global::System.Uri that = (global::System.Uri)instance;
            return that.Fragment;
        }
        private object get_167_Uri_Host(object instance)
        {
            global::System.Uri that = (global::System.Uri)instance;
            return that.Host;
        }
        private object get_168_Uri_HostNameType(object instance)
        {
            global::System.Uri that = (global::System.Uri)instance;
            return that.HostNameType;
        }
        private object get_169_Uri_IsAbsoluteUri(object instance)
        {
            global::System.Uri that = (global::System.Uri)instance;
            return that.IsAbsoluteUri;
        }
        private object get_170_Uri_IsDefaultPort(object instance)
        {
            global::System.Uri that = (global::System.Uri)instance;
            return that.IsDefaultPort;
        }
        private object get_171_Uri_IsFile(object instance)
        {
            global::System.Uri that = (global::System.Uri)instance;
            return that.IsFile;
        }
        private object get_172_Uri_IsLoopback(object instance)
        {
            global::System.Uri that = (global::System.Uri)instance;
            return that.IsLoopback;
        }
        private object get_173_Uri_IsUnc(object instance)
        {
            global::System.Uri that = (global::System.Uri)instance;
            return that.IsUnc;
        }
        private object get_174_Uri_LocalPath(object instance)
        {
            global::System.Uri that = (global::System.Uri)instance;
            return that.LocalPath;
        }
        private object get_175_Uri_OriginalString(object instance)
        {
            global::System.Uri that = (global::System.Uri)instance;
            return that.OriginalString;
        }
        private object get_176_Uri_PathAndQuery(object instance)
        {
            global::System.Uri that = (global::System.Uri)instance;
            return that.PathAndQuery;
        }
        private object get_177_Uri_Port(object instance)
        {
            global::System.Uri that = (global::System.Uri)instance;
            return that.Port;
        }
        private object get_178_Uri_Query(object instance)
        {
            global::System.Uri that = (global::System.Uri)instance;
            return that.Query;
        }
        private object get_179_Uri_Scheme(object instance)
        {
            global::System.Uri that = (global::System.Uri)instance;
            return that.Scheme;
        }
        private object get_180_Uri_Segments(object instance)
        {
            global::System.Uri that = (global::System.Uri)instance;
            return that.Segments;
        }
        private object get_181_Uri_UserEscaped(object instance)
        {
            global::System.Uri that = (global::System.Uri)instance;
            return that.UserEscaped;
        }
        private object get_182_Uri_UserInfo(object instance)
        {
            global::System.Uri that = (global::System.Uri)instance;
            return that.UserInfo;
        }
        private object get_183_PromoControl_PromoImageTimings(object instance)
        {
            global::Renrebex.XAML.PromoControl that = (global::Renrebex.XAML.PromoControl)instance;
            return that.PromoImageTimings;
        }
        private void set_183_PromoControl_PromoImageTimings(object instance, object Value)
        {
            global::Renrebex.XAML.PromoControl that = (global::Renrebex.XAML.PromoControl)instance;
            that.PromoImageTimings = (int[])Value;
        }
        private object get_184_PromoControl_IAPid(object instance)
        {
            global::Renrebex.XAML.PromoControl that = (global::Renrebex.XAML.PromoControl)instance;
            return that.IAPid;
        }
        private void set_184_PromoControl_IAPid(object instance, object Value)
        {
            global::Renrebex.XAML.PromoControl that = (global::Renrebex.XAML.PromoControl)instance;
            that.IAPid = (string)Value;
        }
        private object get_185_SharePostcardControl_ShareTitle(object instance)
        {
            global::Renrebex.XAML.SharePostcardControl that = (global::Renrebex.XAML.SharePostcardControl)instance;
            return that.ShareTitle;
        }
        private void set_185_SharePostcardControl_ShareTitle(object instance, object Value)
        {
            global::Renrebex.XAML.SharePostcardControl that = (global::Renrebex.XAML.SharePostcardControl)instance;
            that.ShareTitle = (string)Value;
        }
        private object get_186_SharePostcardControl_ShareMessage(object instance)
        {
            global::Renrebex.XAML.SharePostcardControl that = (global::Renrebex.XAML.SharePostcardControl)instance;
            return that.ShareMessage;
        }
        private void set_186_SharePostcardControl_ShareMessage(object instance, object Value)
        {
            global::Renrebex.XAML.SharePostcardControl that = (global::Renrebex.XAML.SharePostcardControl)instance;
            that.ShareMessage = (string)Value;
        }
        private object get_187_SharePostcardControl_Postcards(object instance)
        {
            global::Renrebex.XAML.SharePostcardControl that = (global::Renrebex.XAML.SharePostcardControl)instance;
            return that.Postcards;
        }
        private void set_187_SharePostcardControl_Postcards(object instance, object Value)
        {
            global::Renrebex.XAML.SharePostcardControl that = (global::Renrebex.XAML.SharePostcardControl)instance;
            that.Postcards = (global::Renrebex.XAML.Postcard[])Value;
        }
        private object get_188_Postcard_ImageUri(object instance)
        {
            global::Renrebex.XAML.Postcard that = (global::Renrebex.XAML.Postcard)instance;
            return that.ImageUri;
        }
        private void set_188_Postcard_ImageUri(object instance, object Value)
        {
            global::Renrebex.XAML.Postcard that = (global::Renrebex.XAML.Postcard)instance;
            that.ImageUri = (global::System.Uri)Value;
        }
        private object get_189_Postcard_Text(object instance)
        {
            global::Renrebex.XAML.Postcard that = (global::Renrebex.XAML.Postcard)instance;
            return that.Text;
        }
        private void set_189_Postcard_Text(object instance, object Value)
        {
            global::Renrebex.XAML.Postcard that = (global::Renrebex.XAML.Postcard)instance;
            that.Text = (string)Value;
        }
        private object get_190_Postcard_TextBoxStyle(object instance)
        {
            global::Renrebex.XAML.Postcard that = (global::Renrebex.XAML.Postcard)instance;
            return that.TextBoxStyle;
        }
        private void set_190_Postcard_TextBoxStyle(object instance, object Value)
        {
            global::Renrebex.XAML.Postcard that = (global::Renrebex.XAML.Postcard)instance;
            that.TextBoxStyle = (global::Windows.UI.Xaml.Style)Value;
        }
        private object get_191_Postcard_TextboxPosition(object instance)
        {
            global::Renrebex.XAML.Postcard that = (global::Renrebex.XAML.Postcard)instance;
            return that.TextboxPosition;
        }
        private void set_191_Postcard_TextboxPosition(object instance, object Value)
        {
            global::Renrebex.XAML.Postcard that = (global::Renrebex.XAML.Postcard)instance;
            that.TextboxPosition = (global::Windows.Foundation.Rect)Value;
        }
        private object get_192_ProgressView_ProgressText(object instance)
        {
            global::Renrebex.XAML.ProgressView that = (global::Renrebex.XAML.ProgressView)instance;
            return that.ProgressText;
        }
        private void set_192_ProgressView_ProgressText(object instance, object Value)
        {
            global::Renrebex.XAML.ProgressView that = (global::Renrebex.XAML.ProgressView)instance;
            that.ProgressText = (string)Value;
        }
        private object get_193_ProgressView_CompleteText(object instance)
        {
            global::Renrebex.XAML.ProgressView that = (global::Renrebex.XAML.ProgressView)instance;
            return that.CompleteText;
        }
        private void set_193_ProgressView_CompleteText(object instance, object Value)
        {
            global::Renrebex.XAML.ProgressView that = (global::Renrebex.XAML.ProgressView)instance;
            that.CompleteText = (string)Value;
        }
        private object get_194_ProgressView_IconSource(object instance)
        {
            global::Renrebex.XAML.ProgressView that = (global::Renrebex.XAML.ProgressView)instance;
            return that.IconSource;
        }
        private void set_194_ProgressView_IconSource(object instance, object Value)
        {
            global::Renrebex.XAML.ProgressView that = (global::Renrebex.XAML.ProgressView)instance;
            that.IconSource = (global::Windows.UI.Xaml.Media.ImageSource)Value;
        }
        private object get_195_ProgressView_HideOnComplete(object instance)
        {
            global::Renrebex.XAML.ProgressView that = (global::Renrebex.XAML.ProgressView)instance;
            return that.HideOnComplete;
        }
        private void set_195_ProgressView_HideOnComplete(object instance, object Value)
        {
            global::Renrebex.XAML.ProgressView that = (global::Renrebex.XAML.ProgressView)instance;
            that.HideOnComplete = (bool)Value;
        }
        private object get_196_ProgressView_IsComplete(object instance)
        {
            global::Renrebex.XAML.ProgressView that = (global::Renrebex.XAML.ProgressView)instance;
            return that.IsComplete;
        }
        private object get_197_ProgressView_WasClosed(object instance)
        {
            global::Renrebex.XAML.ProgressView that = (global::Renrebex.XAML.ProgressView)instance;
            return that.WasClosed;
        }
        private object get_198_RateDialogControl_Rating(object instance)
        {
            global::Renrebex.XAML.RateDialogControl that = (global::Renrebex.XAML.RateDialogControl)instance;
            return that.Rating;
        }
        private object get_199_RateDialogControl_RatingComment(object instance)
        {
            global::Renrebex.XAML.RateDialogControl that = (global::Renrebex.XAML.RateDialogControl)instance;
            return that.RatingComment;
        }
        private object get_200_RecorderVideoPreview_VideoData(object instance)
        {
            global::Renrebex.XAML.RecorderVideoPreview that = (global::Renrebex.XAML.RecorderVideoPreview)instance;
            return that.VideoData;
        }
        private void set_200_RecorderVideoPreview_VideoData(object instance, object Value)
        {
            global::Renrebex.XAML.RecorderVideoPreview that = (global::Renrebex.XAML.RecorderVideoPreview)instance;
            that.VideoData = (global::Renrebex.Core.Recording.VideoData)Value;
        }
        private object get_201_ShareImageList_SharingProvider(object instance)
        {
            global::Renrebex.XAML.ShareImageList that = (global::Renrebex.XAML.ShareImageList)instance;
            return that.SharingProvider;
        }
        private void set_201_ShareImageList_SharingProvider(object instance, object Value)
        {
            global::Renrebex.XAML.ShareImageList that = (global::Renrebex.XAML.ShareImageList)instance;
            that.SharingProvider = (global::Renrebex.Sharing.ImageSharingProvider)Value;
        }
        private object get_202_ShareImageList_SaveToGalleryProgressText(object instance)
        {
            global::Renrebex.XAML.ShareImageList that = (global::Renrebex.XAML.ShareImageList)instance;
            return that.SaveToGalleryProgressText;
        }
        private void set_202_ShareImageList_SaveToGalleryProgressText(object instance, object Value)
        {
            global::Renrebex.XAML.ShareImageList that = (global::Renrebex.XAML.ShareImageList)instance;
            that.SaveToGalleryProgressText = (string)Value;
        }
        private object get_203_ShareImageList_SaveToGalleryCompleteText(object instance)
        {
            global::Renrebex.XAML.ShareImageList that = (global::Renrebex.XAML.ShareImageList)instance;
            return that.SaveToGalleryCompleteText;
        }
        private void set_203_ShareImageList_SaveToGalleryCompleteText(object instance, object Value)
        {
            global::Renrebex.XAML.ShareImageList that = (global::Renrebex.XAML.ShareImageList)instance;
            that.SaveToGalleryCompleteText = (string)Value;
        }
        private object get_204_ShareImageList_ShareTitle(object instance)
        {
            global::Renrebex.XAML.ShareImageList that = (global::Renrebex.XAML.ShareImageList)instance;
            return that.ShareTitle;
        }
        private void set_204_ShareImageList_ShareTitle(object instance, object Value)
        {
            global::Renrebex.XAML.ShareImageList that = (global::Renrebex.XAML.ShareImageList)instance;
            that.ShareTitle = (string)Value;
        }
        private object get_205_ShareImageList_ShareMessage(object instance)
        {
            global::Renrebex.XAML.ShareImageList that = (global::Renrebex.XAML.ShareImageList)instance;
            return that.ShareMessage;
        }
        private void set_205_ShareImageList_ShareMessage(object instance, object Value)
        {
            global::Renrebex.XAML.ShareImageList that = (global::Renrebex.XAML.ShareImageList)instance;
            that.ShareMessage = (string)Value;
        }
        private object get_206_ShareImageList_HideAfterSavingToGallery(object instance)
        {
            global::Renrebex.XAML.ShareImageList that = (global::Renrebex.XAML.ShareImageList)instance;
            return that.HideAfterSavingToGallery;
        }
        private void set_206_ShareImageList_HideAfterSavingToGallery(object instance, object Value)
        {
            global::Renrebex.XAML.ShareImageList that = (global::Renrebex.XAML.ShareImageList)instance;
            that.HideAfterSavingToGallery = (bool)Value;
        }
        private object get_207_ShareLinkDialog_Result(object instance)
        {
            global::Renrebex.XAML.ShareLinkDialog that = (global::Renrebex.XAML.ShareLinkDialog)instance;
            return that.Result;
        }
        private object get_208_ShareLinkDialog_SharedUri(object instance)
        {
            global::Renrebex.XAML.ShareLinkDialog that = (global::Renrebex.XAML.ShareLinkDialog)instance;
            return that.SharedUri;
        }
        private void set_208_ShareLinkDialog_SharedUri(object instance, object Value)
        {
            global::Renrebex.XAML.ShareLinkDialog that = (global::Renrebex.XAML.ShareLinkDialog)instance;
            that.SharedUri = (global::System.Uri)Value;
        }
        private object get_209_ShareLinkDialog_ShareTitle(object instance)
        {
            global::Renrebex.XAML.ShareLinkDialog that = (global::Renrebex.XAML.ShareLinkDialog)instance;
            return that.ShareTitle;
        }
        private void set_209_ShareLinkDialog_ShareTitle(object instance, object Value)
        {
            global::Renrebex.XAML.ShareLinkDialog that = (global::Renrebex.XAML.ShareLinkDialog)instance;
            that.ShareTitle = (string)Value;
        }
        private object get_210_ShareLinkDialog_ShareMessage(object instance)
        {
            global::Renrebex.XAML.ShareLinkDialog that = (global::Renrebex.XAML.ShareLinkDialog)instance;
            return that.ShareMessage;
        }
        private void set_210_ShareLinkDialog_ShareMessage(object instance, object Value)
        {
            global::Renrebex.XAML.ShareLinkDialog that = (global::Renrebex.XAML.ShareLinkDialog)instance;
            that.ShareMessage = (string)Value;
        }
        private object get_211_ShareLinkDialog_NotificationText(object instance)
        {
            global::Renrebex.XAML.ShareLinkDialog that = (global::Renrebex.XAML.ShareLinkDialog)instance;
            return that.NotificationText;
        }
        private void set_211_ShareLinkDialog_NotificationText(object instance, object Value)
        {
            global::Renrebex.XAML.ShareLinkDialog that = (global::Renrebex.XAML.ShareLinkDialog)instance;
            that.NotificationText = (string)Value;
        }
        private object get_212_ShareLinkDialog_IconSource(object instance)
        {
            global::Renrebex.XAML.ShareLinkDialog that = (global::Renrebex.XAML.ShareLinkDialog)instance;
            return that.IconSource;
        }
        private void set_212_ShareLinkDialog_IconSource(object instance, object Value)
        {
            global::Renrebex.XAML.ShareLinkDialog that = (global::Renrebex.XAML.ShareLinkDialog)instance;
            that.IconSource = (global::Windows.UI.Xaml.Media.ImageSource)Value;
        }
        private object get_213_SharingList_ShareVideoFileTitle(object instance)
        {
            global::Renrebex.XAML.SharingList that = (global::Renrebex.XAML.SharingList)instance;
            return that.ShareVideoFileTitle;
        }
        private void set_213_SharingList_ShareVideoFileTitle(object instance, object Value)
        {
            global::Renrebex.XAML.SharingList that = (global::Renrebex.XAML.SharingList)instance;
            that.ShareVideoFileTitle = (string)Value;
        }
        private object get_214_SharingList_ShareYouTubeTitle(object instance)
        {
            global::Renrebex.XAML.SharingList that = (global::Renrebex.XAML.SharingList)instance;
            return that.ShareYouTubeTitle;
        }
        private void set_214_SharingList_ShareYouTubeTitle(object instance, object Value)
        {
            global::Renrebex.XAML.SharingList that = (global::Renrebex.XAML.SharingList)instance;
            that.ShareYouTubeTitle = (string)Value;
        }
        private object get_215_SharingList_ShareYoutubeMessage(object instance)
        {
            global::Renrebex.XAML.SharingList that = (global::Renrebex.XAML.SharingList)instance;
            return that.ShareYoutubeMessage;
        }
        private void set_215_SharingList_ShareYoutubeMessage(object instance, object Value)
        {
            global::Renrebex.XAML.SharingList that = (global::Renrebex.XAML.SharingList)instance;
            that.ShareYoutubeMessage = (string)Value;
        }
        private object get_216_SharingList_ShareDialogMessage(object instance)
        {
            global::Renrebex.XAML.SharingList that = (global::Renrebex.XAML.SharingList)instance;
            return that.ShareDialogMessage;
        }
        private void set_216_SharingList_ShareDialogMessage(object instance, object Value)
        {
            global::Renrebex.XAML.SharingList that = (global::Renrebex.XAML.SharingList)instance;
            that.ShareDialogMessage = (string)Value;
        }
        private object get_217_SharingList_ShareLinkTitle(object instance)
        {
            global::Renrebex.XAML.SharingList that = (global::Renrebex.XAML.SharingList)instance;
            return that.ShareLinkTitle;
        }
        private void set_217_SharingList_ShareLinkTitle(object instance, object Value)
        {
            global::Renrebex.XAML.SharingList that = (global::Renrebex.XAML.SharingList)instance;
            that.ShareLinkTitle = (string)Value;
        }
        private object get_218_SharingList_ShareLinkMessage(object instance)
        {
            global::Renrebex.XAML.SharingList that = (global::Renrebex.XAML.SharingList)instance;
            return that.ShareLinkMessage;
        }
        private void set_218_SharingList_ShareLinkMessage(object instance, object Value)
        {
            global::Renrebex.XAML.SharingList that = (global::Renrebex.XAML.SharingList)instance;
            that.ShareLinkMessage = (string)Value;
        }
        private object get_219_SplashScreen_ImageUri(object instance)
        {
            global::Renrebex.XAML.SplashScreen that = (global::Renrebex.XAML.SplashScreen)instance;
            return that.ImageUri;
        }
        private void set_219_SplashScreen_ImageUri(object instance, object Value)
        {
            global::Renrebex.XAML.SplashScreen that = (global::Renrebex.XAML.SplashScreen)instance;
            that.ImageUri = (global::Windows.UI.Xaml.Media.Imaging.BitmapSource)Value;
        }
        private object get_220_SystemDialog_Title(object instance)
        {
            global::Renrebex.XAML.SystemDialog that = (global::Renrebex.XAML.SystemDialog)instance;
            return that.Title;
        }
        private void set_220_SystemDialog_Title(object instance, object Value)
        {
            global::Renrebex.XAML.SystemDialog that = (global::Renrebex.XAML.SystemDialog)instance;
            that.Title = (string)Value;
        }
        private object get_221_SystemDialog_Message(object instance)
        {
            global::Renrebex.XAML.SystemDialog that = (global::Renrebex.XAML.SystemDialog)instance;
            return that.Message;
        }
        private void set_221_SystemDialog_Message(object instance, object Value)
        {
            global::Renrebex.XAML.SystemDialog that = (global::Renrebex.XAML.SystemDialog)instance;
            that.Message = (string)Value;
        }
        private object get_222_SystemDialog_PressedButtonIndex(object instance)
        {
            global::Renrebex.XAML.SystemDialog that = (global::Renrebex.XAML.SystemDialog)instance;
            return that.PressedButtonIndex;
        }
        private object get_223_VideoPreviewControl_VideoStartPosition(object instance)
        {
            global::Renrebex.XAML.VideoPreviewControl that = (global::Renrebex.XAML.VideoPreviewControl)instance;
            return that.VideoStartPosition;
        }
        private void set_223_VideoPreviewControl_VideoStartPosition(object instance, object Value)
        {
            global::Renrebex.XAML.VideoPreviewControl that = (global::Renrebex.XAML.VideoPreviewControl)instance;
            that.VideoStartPosition = (global::System.TimeSpan)Value;
        }
        private object get_224_VideoPreviewControl_VideoPosition(object instance)
        {
            global::Renrebex.XAML.VideoPreviewControl that = (global::Renrebex.XAML.VideoPreviewControl)instance;
            return that.VideoPosition;
        }
        private void set_224_VideoPreviewControl_VideoPosition(object instance, object Value)
        {
            global::Renrebex.XAML.VideoPreviewControl that = (global::Renrebex.XAML.VideoPreviewControl)instance;
            that.VideoPosition = (global::System.TimeSpan)Value;
        }
        private object get_225_VideoPreviewControl_VideoDuration(object instance)
        {
            global::Renrebex.XAML.VideoPreviewControl that = (global::Renrebex.XAML.VideoPreviewControl)instance;
            return that.VideoDuration;
        }
        private object get_226_VideoPreviewControl_HasFinishedPlaying(object instance)
        {
            global::Renrebex.XAML.VideoPreviewControl that = (global::Renrebex.XAML.VideoPreviewControl)instance;
            return that.HasFinishedPlaying;
        }
        private object get_227_VideoPreviewControl_VideoSource(object instance)
        {
            global::Renrebex.XAML.VideoPreviewControl that = (global::Renrebex.XAML.VideoPreviewControl)instance;
            return that.VideoSource;
        }
        private void set_227_VideoPreviewControl_VideoSource(object instance, object Value)
        {
            global::Renrebex.XAML.VideoPreviewControl that = (global::Renrebex.XAML.VideoPreviewControl)instance;
            that.VideoSource = (global::System.Uri)Value;
        }
        private object get_228_VideoPreviewControl_CenterByHeight(object instance)
        {
            global::Renrebex.XAML.VideoPreviewControl that = (global::Renrebex.XAML.VideoPreviewControl)instance;
            return that.CenterByHeight;
        }
        private void set_228_VideoPreviewControl_CenterByHeight(object instance, object Value)
        {
            global::Renrebex.XAML.VideoPreviewControl that = (global::Renrebex.XAML.VideoPreviewControl)instance;
            that.CenterByHeight = (bool)Value;
        }
        private object get_229_WebPage_Title(object instance)
        {
            global::Renrebex.XAML.WebPage that = (global::Renrebex.XAML.WebPage)instance;
            return that.Title;
        }
        private void set_229_WebPage_Title(object instance, object Value)
        {
            global::Renrebex.XAML.WebPage that = (global::Renrebex.XAML.WebPage)instance;
            that.Title = (string)Value;
        }
        private object get_230_WebPage_Uri(object instance)
        {
            global::Renrebex.XAML.WebPage that = (global::Renrebex.XAML.WebPage)instance;
            return that.Uri;
        }
        private void set_230_WebPage_Uri(object instance, object Value)
        {
            global::Renrebex.XAML.WebPage that = (global::Renrebex.XAML.WebPage)instance;
            that.Uri = (global::System.Uri)Value;
        }
        private object get_231_YouTubeShare_Title(object instance)
        {
            global::Renrebex.XAML.YouTubeShare that = (global::Renrebex.XAML.YouTubeShare)instance;
            return that.Title;
        }
        private void set_231_YouTubeShare_Title(object instance, object Value)
        {
            global::Renrebex.XAML.YouTubeShare that = (global::Renrebex.XAML.YouTubeShare)instance;
            that.Title = (string)Value;
        }
        private object get_232_YouTubeShare_Description(object instance)
        {
            global::Renrebex.XAML.YouTubeShare that = (global::Renrebex.XAML.YouTubeShare)instance;
            return that.Description;
        }
        private void set_232_YouTubeShare_Description(object instance, object Value)
        {
            global::Renrebex.XAML.YouTubeShare that = (global::Renrebex.XAML.YouTubeShare)instance;
            that.Description = (string)Value;
        }
        private object get_233_YouTubeShare_ShareResult(object instance)
        {
            global::Renrebex.XAML.YouTubeShare that = (global::Renrebex.XAML.YouTubeShare)instance;
            return that.ShareResult;
        }
    }
}
