/*
 * Holds app-wide theme settings as static, mostly nullable values and applies them to XAML
 * controls through extension helpers that change a control only when a setting is present, so null
 * means keep the control's own look. The static constructor seeds six base colors and copies them
 * into a shared key-to-object dictionary; SetThemeColors replaces them and copies them again.
 * UIThemeCustomXamlResourceLoader, once Init installs it, answers XAML custom resource lookups
 * from that dictionary, so each lookup sees whatever colors were last published.
 * GetCurrentLanguageOverride swaps fonts for a fixed set of language codes.
 */
using System;
using System.Collections.Generic;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Imaging;
using Windows.UI.Xaml.Resources;

namespace Renrebex.UI.Themes
{
	public static class UITheme
	{
		#region Properties

		/// <summary>
		/// These six are the only settings copied into the custom resource dictionary, under keys
		/// equal to their property names; assigning one of them directly does not republish it,
		/// only SetThemeColors does.
		/// </summary>
		public static Windows.UI.Color? DefaultDarkTextColor { get; set; }
		public static Windows.UI.Color? DefaultLightTextColor { get; set; }
		public static Windows.UI.Color? DarkerTextThemeColor { get; set; }
		public static Windows.UI.Color? DarkTextThemeColor { get; set; }
		public static Windows.UI.Color? DarkAccentThemeColor { get; set; }
		public static Windows.UI.Color? LightAccentThemeColor { get; set; }

		#endregion

		#region Control properties

		#region Button

		/// <summary>
		/// Apart from the six base colors and the IAP alignment, every setting starts as null, and
		/// the Assign helpers skip a null Uri, so an unset entry leaves the control's XAML-declared
		/// source in place.
		/// </summary>
		public static System.Uri DefaultCloseButtonUri { get; set; }
		public static System.Uri TransparentStopButtonUri { get; set; }

		#endregion

		#region Dialogs

		public static System.Uri DefaultModalViewBackgroundUri { get; set; }


		public static System.Uri DefaultPlatformDialogBackgroundUri { get; set; }
		public static System.Uri DefaultFullScreenDialogBackgroundUri { get; set; }
		public static System.Uri DefaultButtonBackgroundUri { get; set; }

		public static System.Uri DefaultSingleLineInputBoxBackgroundUri { get; set; }
		public static System.Uri DefaultMultiLineInputBoxBackgroundUri { get; set; }

		/// <summary>
		/// Left null, these colors make the AssignForegroundColor helpers do nothing, so a control
		/// keeps its current brush.
		/// </summary>
		public static Windows.UI.Color? DefaultButtonTextColor { get; set; }
		public static Windows.UI.Color? DefaultTitleTextColor { get; set; }
		public static Windows.UI.Color? DefaultMenuTitleTextColor { get; set; }
		public static Windows.UI.Color? DefaultTextColor { get; set; }

		public static Windows.UI.Color? DefaultSingleLineInputBoxTextColor { get; set; }
		public static Windows.UI.Color? DefaultMultiLineInputBoxTextColor { get; set; }

		/// <summary>
		/// A null font makes AssignFont leave the control's FontFamily as it is.
		/// </summary>
		public static Windows.UI.Xaml.Media.FontFamily PopupFont { get; set; }
		public static Windows.UI.Xaml.Media.FontFamily PopupTitleFont { get; set; }
		public static Windows.UI.Xaml.Media.FontFamily PopupButtonFont { get; set; }

		#endregion

		#region MaskedProgressBar

		public static System.Uri DefaultMaskedProgressBarProgressUri { get; set; }
		public static System.Uri DefaultMaskedProgressBarOverlayUri { get; set; }

		#endregion

		#region Currency/Wardrobe

		public static Windows.UI.Color? CurrencyRewardFontColor { get; set; }

        public static System.Uri CurrencyRewardIconImageUri { get; set; }

        public static System.Uri CurrencyListIconImageUri { get; set; }

        public static System.Uri CurrencyStatusIconImageUri { get; set; }

        public static System.Uri CurrencyHeaderStatusBackgroundImageUri { get; set; }

        public static System.Uri CurrencyHeaderBackgroundImageUri { get; set; }

		public static System.Uri CurrencyHeaderGetMoreButtonImageUri { get; set; }

		public static System.Uri WardrobeHeaderBackgroundImageUri { get; set; }

		public static System.Uri WardrobeHeaderGetMoreButtonImageUri { get; set; }

		public static System.Uri WardrobeItemBackgroundUri { get; set; }

		/// <summary>
		/// Unlike the other colors this one is not nullable, so it always holds a value,
		/// default(Color) until assigned, and cannot signal that it is unset.
		/// </summary>
		public static Windows.UI.Color WardrobeButtonStroke { get; set; }

		public static System.Uri WardrobeCategoryItemArrowUri { get; set; }

		public static System.Uri WardrobeAddOnPreviewNavBarBackgroundUri { get; set; }

		public static System.Uri WardrobeAddOnPreviewPrevArrowUri { get; set; }

		public static System.Uri WardrobeAddOnPreviewNextArrowUri { get; set; }

		#endregion

		#region Settings

		public static Uri SettingsArrowUri { get; set; }

		#endregion

		#region Info

		public static System.Uri SmallButtonBackgroundUri { get; set; }

		public static Windows.UI.Color? InfoSmallButtonTextColor { get; set; }
		public static Windows.UI.Color? InfoBigButtonTextColor { get; set; }
		public static Windows.UI.Color? InfoFooterLinksColor { get; set; }
		public static Windows.UI.Color? InfoFooterTextColor { get; set; }

		public static System.Uri InfoButtonStoreUri { get; set; }
		public static System.Uri InfoButtonWebsiteUri { get; set; }
		public static System.Uri InfoButtonRemoveAdsUri { get; set; }
		public static System.Uri InfoButtonHowToPlayUri { get; set; }

		#endregion

		#region SharingList

		public static System.Uri SharingListPlayButtonUri { get; set; }

		public static Windows.UI.Color? SharingListPlayButtonColor { get; set; }

		#endregion

		#region HowToPlay

		public static Windows.UI.Color? HowToPlayTextColor { get; set; }

		public static Windows.UI.Color? HowToPlaySubtitleTextColor { get; set; }

		public static System.Uri HowToPlayThickUri { get; set; }

		#endregion

		#region ShareDialog

		public static Windows.UI.Color? ShareDialogShareToColor { get; set; }

		public static Windows.UI.Color? ShareDialogShareButtonTextsColor { get; set; }

		#endregion

		#region SharePostcard

		public static Windows.UI.Xaml.Media.FontFamily SharePostcardFont { get; set; }

		public static Windows.UI.Color? SharePostcardFontColor { get; set; }

		/// <summary>
		/// Its double? type matches AssignDouble, where null leaves the target number unchanged.
		/// </summary>
		public static double? SharePostcardMaxFontSize { get; set; }

		#endregion

		#region PopupNotification

		public static Uri PopupNotificationBackgroundUri { get; set; }

		public static Windows.UI.Color? PopupNotificationTextColor { get; set; }

		#endregion

		#region AppUpdateDialog

		public static Uri AppUpdateDialogBackgroundUri { get; set; }

		public static Uri AppUpdateDialogIconUri { get; set; }

		public static Uri AppUpdateDialogButtonIconUri { get; set; }

		public static Windows.UI.Color? AppUpdateDialogTitleTextColor { get; set; }

		public static Windows.UI.Color? AppUpdateDialogButtonTextColor { get; set; }

		#endregion

		#region AgeGate

		public static Uri ChildLockButtonBackgroundUri { get; set; }

		public static Windows.UI.Color? AgeGateComboboxTextColor { get; set; }
		public static Windows.UI.Color? AgeGateComboboxBackgroundColor { get; set; }

		#endregion

		#region PromoDialog

		public static Uri PromoDialogNoAdsUri { get; set; }

		public static Windows.UI.Color? PromoDialogNoAdsForegroundColor { get; set; }

		public static Windows.UI.Color? PromoDialogDescriptionForegroundColor { get; set; }

		#endregion

		#region CurrencyAward

		public static Uri CurrencyAwardBackgroundUri { get; set; }
		/// <summary>
		/// Typed int? to match AssignWidth and AssignHeight, which skip null and keep the element's
		/// own size.
		/// </summary>
		public static int? CurrencyAwardWidth { get; set; }
		public static int? CurrencyAwardHeight { get; set; }

		#endregion

		#endregion

		#region IAP

		/// <summary>
		/// A plain public field rather than a property, and one of the few settings with a non-null
		/// starting value, Left.
		/// </summary>
		public static HorizontalAlignment IapHorizontalAlignment = HorizontalAlignment.Left;

		#endregion

		#region Methods

		/// <summary>
		/// Each Assign helper follows one pattern: a null element or a null value is ignored and
		/// the existing property survives. Here the control receives the Uri itself rather than a
		/// loaded image, unlike the Image and ImageBrush overloads further down.
		/// </summary>
		public static void AssignSource(this ImageButton element, Uri uri)
		{
			if (element != null && uri != default(Uri))
			{
				element.Source = uri;
			}
		}

		public static void AssignSource(this NinePatchButton element, Uri uri)
		{
			if (element != null && uri != default(Uri))
			{
				element.Source = uri;
			}
		}

		public static void AssignSource(this NinePatchImage element, Uri uri)
		{
			if (element != null && uri != default(Uri))
			{
				element.Source = uri;
			}
		}

		/// <summary>
		/// Takes an already built ImageSource rather than a Uri; null leaves the current icon.
		/// </summary>
		public static void AssignIconSource(this NinePatchButton element, ImageSource imageSource)
		{
			if (element != null && imageSource != null)
			{
				element.IconSource = imageSource;
			}
		}

		/// <summary>
		/// Sets only the overlay; the progress image has its own helper, so either can stay at its
		/// default while the other is themed.
		/// </summary>
		public static void AssignOverlay(this MaskedProgressBar element, Uri uri)
		{
			if (element != null && uri != default(Uri))
			{
				element.OverlaySource = uri;
			}
		}

		public static void AssignProgress(this MaskedProgressBar element, Uri uri)
		{
			if (element != null && uri != default(Uri))
			{
				element.ProgressSource = uri;
			}
		}

		/// <summary>
		/// Image needs an ImageSource, so a new BitmapImage is built from the Uri on every call;
		/// calling again with the same Uri still creates a fresh bitmap.
		/// </summary>
		public static void AssignSource(this Windows.UI.Xaml.Controls.Image element, Uri uri)
		{
			if (element != null && uri != default(Uri))
			{
				element.Source = new BitmapImage(uri);
			}
		}

		/// <summary>
		/// Same wrapping as the Image overload, applied to a brush so it can paint an area with the
		/// image.
		/// </summary>
		public static void AssignImageSource(this ImageBrush element, Uri uri)
		{
			if (element != null && uri != default(Uri))
			{
				element.ImageSource = new BitmapImage(uri);
			}
		}

		/// <summary>
		/// A null value leaves Width alone; a value of 120 becomes Width 120.0. The element itself
		/// is not null-checked, so it must exist whenever value is set.
		/// </summary>
		public static void AssignWidth(this FrameworkElement element, int? value)
		{
			if (value != null)
			{
				element.Width = value.Value;
			}
		}

		public static void AssignHeight(this FrameworkElement element, int? value)
		{
			if (value != null)
			{
				element.Height = value.Value;
			}
		}

		/// <summary>
		/// Wraps the color in a new SolidColorBrush on each call, replacing any brush the control
		/// had, including one set in XAML; null keeps that brush.
		/// </summary>
		public static void AssignForegroundColor(this NinePatchButton element, Windows.UI.Color? color)
		{
			if (color != null)
			{
				element.Foreground = new SolidColorBrush(color.Value);
			}
		}

		public static void AssignForegroundColor(this Windows.UI.Xaml.Controls.TextBox element, Windows.UI.Color? color)
		{
			if (color != null)
			{
				element.Foreground = new SolidColorBrush(color.Value);
			}
		}

		public static void AssignForegroundColor(this Windows.UI.Xaml.Controls.TextBlock element, Windows.UI.Color? color)
		{
			if (color != null)
			{
				element.Foreground = new SolidColorBrush(color.Value);
			}
		}

		/// <summary>
		/// Background, foreground and border of a ComboBox each have their own helper, so each can
		/// be left unset on its own.
		/// </summary>
		public static void AssignBackgroundColor(this Windows.UI.Xaml.Controls.ComboBox element, Windows.UI.Color? color)
		{
			if (color != null)
			{
				element.Background = new SolidColorBrush(color.Value);
			}
		}

		public static void AssignForegroundColor(this Windows.UI.Xaml.Controls.ComboBox element, Windows.UI.Color? color)
		{
			if (color != null)
			{
				element.Foreground = new SolidColorBrush(color.Value);
			}
		}

		public static void AssignBorderColor(this Windows.UI.Xaml.Controls.ComboBox element, Windows.UI.Color? color)
		{
			if (color != null)
			{
				element.BorderBrush = new SolidColorBrush(color.Value);
			}
		}

		public static void AssignFont(this Windows.UI.Xaml.Controls.TextBlock element, Windows.UI.Xaml.Media.FontFamily font)
		{
			if (font != null && element != null)
			{
				element.FontFamily = font;
			}
		}

		public static void AssignFont(this Windows.UI.Xaml.Controls.TextBox element, Windows.UI.Xaml.Media.FontFamily font)
		{
			if (font != null && element != null)
			{
				element.FontFamily = font;
			}
		}

		public static void AssignFont(this NinePatchButton element, Windows.UI.Xaml.Media.FontFamily font)
		{
			if (font != null && element != null)
			{
				element.FontFamily = font;
			}
		}

		/// <summary>
		/// Takes the target by ref so a field or local can be overwritten in place; a property
		/// cannot be passed. A value of 48.0 sets element to 48.0, while null leaves it as it was.
		/// </summary>
		public static void AssignDouble(ref double element, double? value)
		{
			if (value != null)
			{
				element = value.Value;
			}
		}

		#endregion

		#region Initialization

		/// <summary>
		/// Runs once, before UITheme is first used, which includes the loader's first call to
		/// GetCustomResource, so the six base colors are in the dictionary before any lookup. Every
		/// color uses alpha 255, making all of them fully opaque.
		/// </summary>
		static UITheme()
		{
			DefaultDarkTextColor = Windows.UI.Color.FromArgb(255, 0, 0, 0);
			DefaultLightTextColor = Windows.UI.Color.FromArgb(255, 255, 255, 255);
			DarkerTextThemeColor = Windows.UI.Color.FromArgb(255, 35, 35, 35);
			DarkTextThemeColor = Windows.UI.Color.FromArgb(255, 50, 50, 50);
			DarkAccentThemeColor = Windows.UI.Color.FromArgb(255, 0, 0, 100);
			LightAccentThemeColor = Windows.UI.Color.FromArgb(255, 0, 0, 200);

			UpdateCustomResources();
		}

		/// <summary>
		/// Copies the six base colors into the dictionary under keys equal to their property names;
		/// a null color is skipped by AddOrReplaceCustomResource, so its earlier entry stays.
		/// </summary>
		private static void UpdateCustomResources()
		{
			AddOrReplaceCustomResource("DefaultDarkTextColor", DefaultDarkTextColor);
			AddOrReplaceCustomResource("DefaultLightTextColor", DefaultLightTextColor);
			AddOrReplaceCustomResource("DarkerTextThemeColor", DarkerTextThemeColor);
			AddOrReplaceCustomResource("DarkTextThemeColor", DarkTextThemeColor);
			AddOrReplaceCustomResource("DarkAccentThemeColor", DarkAccentThemeColor);
			AddOrReplaceCustomResource("LightAccentThemeColor", LightAccentThemeColor);
		}

		/// <summary>
		/// Replaces all six base colors together and republishes them. Passing null clears the
		/// property but keeps the previously published resource: a null darkAccentThemeColor leaves
		/// the old accent color in the dictionary for XAML lookups.
		/// </summary>
		public static void SetThemeColors(
			Windows.UI.Color? defaultDarkTextColor,
			Windows.UI.Color? defaultLightTextColor,
			Windows.UI.Color? darkerTextThemeColor,
			Windows.UI.Color? darkTextThemeColor,
			Windows.UI.Color? darkAccentThemeColor,
			Windows.UI.Color? lightAccentThemeColor
			)
		{
			DefaultDarkTextColor = defaultDarkTextColor;
			DefaultLightTextColor = defaultLightTextColor;
			DarkerTextThemeColor = darkerTextThemeColor;
			DarkTextThemeColor = darkTextThemeColor;
			DarkAccentThemeColor = darkAccentThemeColor;
			LightAccentThemeColor = lightAccentThemeColor;

			UpdateCustomResources();
		}

		#endregion

		#region Resource Overwriting

		/// <summary>
		/// Shared by the theme and the loader for the life of the app; entries are only added or
		/// replaced, never removed, and every key added is a string even though the type is object.
		/// </summary>
		private static Dictionary<object, object> customResources = new Dictionary<object, object>();

		/// <summary>
		/// A null key or null resource returns quietly without touching the dictionary. An existing
		/// key is overwritten, so calling twice with the same key keeps only the second value
		/// instead of throwing as Add would.
		/// </summary>
		public static void AddOrReplaceCustomResource(string key, object customResource)
		{
			if (key == null || customResource == null)
			{
				return;
			}
			if (customResources.ContainsKey(key))
			{
				customResources[key] = customResource;
			}
			else
			{
				customResources.Add(key, customResource);
			}
		}

		/// <summary>
		/// The null key is checked first because ContainsKey throws on null. Unknown keys give
		/// null, which the loader hands straight back to XAML.
		/// </summary>
		public static object GetCustomResource(string key)
		{
			if (key != null && customResources.ContainsKey(key))
			{
				return customResources[key];
			}
			return null;
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Only an exact match on one of five codes triggers the override, so a code with any extra
		/// characters falls through to originalFont. The replacement prefers the app's
		/// PhoneFontFamilyNormal resource and falls back to a new Segoe family; otherwise
		/// originalFont, even null, is returned untouched.
		/// </summary>
		public static FontFamily GetCurrentLanguageOverride(this FontFamily originalFont)
		{
			string currentCode = Renrebex.TalkingFriends.Localization.LocalizationManager.LanguageCode;
			if (currentCode == "ar" || currentCode == "ru" || currentCode == "ko" || currentCode == "ja" || currentCode == "zh")
			{
				string key = "PhoneFontFamilyNormal";
				if (Application.Current.Resources.ContainsKey(key))
				{
					return (FontFamily)Application.Current.Resources[key];
				}
				return new FontFamily("Segoe");
			}
			return originalFont;
		}

		#endregion
	}


	/// <summary>
	/// Must be installed through Init before XAML that uses custom resources is loaded; it holds no
	/// state of its own and reads UITheme's dictionary on every lookup.
	/// </summary>
	public class UIThemeCustomXamlResourceLoader : CustomXamlResourceLoader
	{
		public static void Init()
		{
			// Replaces whatever loader was current; calling Init again installs a fresh but
			// equivalent instance.
			CustomXamlResourceLoader.Current = new UIThemeCustomXamlResourceLoader();
		}

		/// <summary>
		/// Only the resource id is used; the object type and property names are ignored, so one key
		/// yields the same object for every property that asks for it.
		/// </summary>
		protected override object GetResource(string resourceId, string objectType, string propertyName, string propertyType)
		{
			return UITheme.GetCustomResource(resourceId);
		}
	}
}
