using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Windows.System;
using Renrebex.TalkingFriends.Localization;
using Renrebex.UI.Animations;
using Renrebex.UI.Themes;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Renrebex.Utils;

namespace Renrebex.XAML
{
    /// <summary>
    /// UserControl that implements simple popup.
    /// </summary>
    public sealed partial class HowToPlayControl : Windows.UI.Xaml.Controls.UserControl, ISimplePopup
    {


        public static string PrivoText = "This app is PRIVO certified. The PRIVO safe harbor seal indicates Renrebex has established COPPA compliant privacy practices to protect your child’s personal information. Our apps do not allow younger children to share their information.";
        public static Uri PrivoURL = new Uri("http://company.example/multi/privacy-policy/");

        private Object buttonPressedLock = new Object();

        private bool buttonPressed;

        public HowToPlayControl()
        {
            InitializeComponent();
            ApplyStyles();
            LocalizeComponent();
        }

        private void ApplyStyles()
        {
            UITheme.AssignSource(BackgroundImage, UITheme.DefaultFullScreenDialogBackgroundUri);
            UITheme.AssignSource(CloseButton, UITheme.DefaultCloseButtonUri);
            // The menu-specific title colour is used when the theme defines one; otherwise the
            // general title colour applies.
            UITheme.AssignForegroundColor(TitleElement,
                UITheme.DefaultMenuTitleTextColor != null
                    ? UITheme.DefaultMenuTitleTextColor
                    : UITheme.DefaultTitleTextColor);
        }

        /// <summary>
        /// Called when button X is pressed.
        /// </summary>
        public event EventHandler Finished;

        private void LocalizeComponent()
        {
            // Only the list area takes the language's flow direction, so right-to-left languages
            // mirror the rows while the title and close button stay where they are.
            ScrollViewElement.FlowDirection = LocalizationManager.FlowDirection;

            TitleElement.Text = LocalizationManager.InfoWebButtonHowToPlay;
        }

        private void CloseButtonPressed(object sender, object args)
        {
            if (Finished != null)
            {
                Finished(this, null);
            }
        }


        /// <summary>
        /// Prepares and adds individual input grids
        /// </summary>
        /// <param name="items">Items.</param>
        private void AddHowToItems(string[] items)
        {
            for (int i = 0; i < items.Length; i++)
            {
                Grid tmp = CreateAGridItem(items[i]);

                ElementsPanel.Children.Add(tmp);
            }
        }

        /// <summary>
        /// Creates a single item grid and returns it
        /// </summary>
        /// <returns>The create a grid item.</returns>
        /// <param name="name">Name.</param>
        private Grid CreateAGridItem(string name)
        {
            var tmp = new Grid();
            // Fixed 50-pixel column for the tick image. The text fills the rest and wraps.
            tmp.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
            tmp.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });


            // star image
            var starImage = new Image();
            starImage.Style = (Style)this.Resources["HowToPlayItemImage"];
            UITheme.AssignSource(starImage, UITheme.HowToPlayThickUri);


            // text
            var textElement = new TextBlock();
            Grid.SetColumn(textElement, 1);
            textElement.Text = name;
            textElement.Style = (Style)this.Resources["HowToPlayItemText"];
            UITheme.AssignForegroundColor(textElement, UITheme.HowToPlayTextColor);

            tmp.Children.Add(starImage);
            tmp.Children.Add(textElement);

            return tmp;
        }


        /// <summary>
        /// Loads and parses the file in a given folder
        /// </summary>
        private async void LoadAndParseHTML(Uri uri, Boolean addPrivo)
        {
            // delete current view items
            ElementsPanel.Children.Clear();

            int indexStart;
            int indexEnd;
            string[] splitHowToItems;

            try
            {
            using (Stream htmlContent = await FileUtils.GetFileStreamAsync(uri))
            using (StreamReader reader = new StreamReader(htmlContent))
            {
                String htmlPage = await reader.ReadToEndAsync();

                //parse html String
                htmlPage = htmlPage.Replace("\n", "").Replace("\t", "").Replace("\r", "");
                // IndexOf returns -1 when "<ul>" is missing, so indexStart becomes 3 here; the
                // indexStart >= indexEnd check below is what rejects that case.
                indexStart = htmlPage.IndexOf("<ul>") + 4;
                indexEnd = htmlPage.IndexOf("</ul>");
                // The ordered-list fallback is used only when no "</ul>" exists at all. A page
                // holding both uses the unordered list first.
                if (indexEnd < 0)
                {
                    indexStart = htmlPage.IndexOf("<ol>") + 4;
                    indexEnd = htmlPage.IndexOf("</ol>");
                }

                // This also catches a missing "<ol>"/"</ol>" pair. For example, start 3 and end -1
                // fails here instead of reaching Substring.
                if (indexStart >= indexEnd) throw new ArgumentException("The HTML file in HowTo does not contain any proper data to parse");

                do
                {
                    //i don't use the XML, because its difficult to manage
                    splitHowToItems = htmlPage.Substring(indexStart, (indexEnd - indexStart)).Split(new string[] { "<li>", "</li>" }, StringSplitOptions.RemoveEmptyEntries);
                    // how-to items

                    List<string> parsedHowToItems = new List<string>();

                    // possible subtitle for "TALKING FRIENDS"
                    // "renrebexabout"
                    // some apps have this string instead: short-description style="color:#222222;font-family:'Maiandra GD';font-size:42px;"
                    int tempIdx = htmlPage.IndexOf("renrebexabout");
                    string possibleSubtitle = null;
                    // The subtitle is searched for from the top of the page on every pass, so a
                    // page with several lists adds the same subtitle before each list.
                    if (tempIdx > 0)
                    {
                        // Any failure while cutting out the subtitle is swallowed, and the list is
                        // still shown without a subtitle.
                        try
                        {
                            // The text runs from the first '>' after the marker up to the next
                            // '<'. For "renrebexabout\">Hello</p>", that gives "Hello".
                            int start = htmlPage.IndexOf(">", tempIdx) + 1;
                            int end = htmlPage.IndexOf("<", start);
                            if (start > 0 && end > 0)
                            {
                                possibleSubtitle = htmlPage.Substring(start, end - start);
                                possibleSubtitle = Regex.Replace(possibleSubtitle, "<.*?>", String.Empty);
                            }
                        }
                        catch
                        {
                        }
                    }

                    if (possibleSubtitle != null)
                    {
                        this.AddSubtitle(possibleSubtitle);
                    }

                    for (int i = 0; i < splitHowToItems.Length; i++)
                    {
                        string item = splitHowToItems[i].Trim();
                        if (!String.IsNullOrWhiteSpace(item))
                        {
                            // Items that mention privo in either of these two casings are dropped,
                            // so the notice is not shown twice when AddPrivo adds it.
                            if (!item.Contains("privo") && !item.Contains("PRIVO"))
                            {
                                parsedHowToItems.Add(item);
                            }
                        }
                    }
                    AddHowToItems(parsedHowToItems.ToArray());


                    // after </ul> there might be <h1> and subtitles (new subtitle)

                    var addH1 = htmlPage.IndexOf("<h1>", indexEnd) + 4;
                    var endH1 = htmlPage.IndexOf("</h1>", indexEnd);
                    // The heading is searched for after the end of the current list. This lets
                    // each list be followed by its own subtitle.
                    if (addH1 >= 0 && addH1 < endH1)
                    {
                        possibleSubtitle = htmlPage.Substring(addH1, (endH1 - addH1));
                        possibleSubtitle = Regex.Replace(possibleSubtitle, "<.*?>", String.Empty);
                        if (!String.IsNullOrWhiteSpace(possibleSubtitle))
                        {
                            this.AddSubtitle(possibleSubtitle);
                        }
                    }

                    // maybe another UL
                    int lastEnd = indexEnd;
                    // A value above indexEnd means a later "<ul>" was found. A miss gives 3, which
                    // is never past the end of an earlier list.
                    indexStart = htmlPage.IndexOf("<ul>", indexEnd) + 4;
                    if (indexStart > indexEnd)
                    {
                        indexEnd = htmlPage.IndexOf("</ul>", indexStart);
                    }
                    else
                    {
                        //dont parse any UL after this part
                        indexEnd = -1;
                    }
                    if (indexEnd < 0)
                    {
                        // none found, try "ol"
                        indexStart = htmlPage.IndexOf("<ol>", lastEnd) + 4;
                        // This looks for "<ol>" after lastEnd, the end of the list just parsed, so
                        // the search always moves forward and the loop ends.
                        indexEnd = indexStart > lastEnd ? htmlPage.IndexOf("</ol>", indexStart) : -1;
                    }
                } while (indexStart >= 0 && indexStart < indexEnd);

                // The notice is added only after every list and subtitle, so it is always the last
                // element in the panel.
                if (addPrivo)
                {
                    addPrivo = false;
                    this.AddPrivo();
                }
            }
            }
            catch (Exception)
            {
                // The page could not be read or holds no list; the panel keeps what was added so far.
            }
        }


        /// <summary>
        /// Add subtitle to HOWTO popup
        /// </summary>
        private void AddSubtitle(string text)
        {
            TextBlock tb = new TextBlock();

            tb.Text = text;
            tb.Style = (Style)this.Resources["HowToPlaySubtitle"];
            tb.HorizontalAlignment = HorizontalAlignment.Left;
            UITheme.AssignForegroundColor(tb, UITheme.HowToPlaySubtitleTextColor);
            // BEWARE setting font size explicitly breaks localization for e.g. in Thai !!!
            tb.FontWeight = Windows.UI.Text.FontWeights.SemiBold;

            ElementsPanel.Children.Add(tb);
        }

        /// <summary>
        /// Adds the PRIVO notice as the last item, with a button that opens PrivoURL.
        /// </summary>
        private void AddPrivo()
        {
            ElementsPanel.Children.Add(CreateAGridItem(PrivoText));

            var privoButton = new Renrebex.UI.NinePatchButton();
            privoButton.Text = LocalizationManager.InfoPrivacyPolicyEULA;
            privoButton.HorizontalAlignment = HorizontalAlignment.Center;
            UITheme.AssignSource(privoButton, UITheme.DefaultButtonBackgroundUri);
            UITheme.AssignForegroundColor(privoButton, UITheme.DefaultButtonTextColor);
            privoButton.Pressed += PrivoButtonPressed;
            ElementsPanel.Children.Add(privoButton);
        }

        /// <summary>
        /// Privos button pressed, launch URL
        /// </summary>
        private async void PrivoButtonPressed(object sender, object e)
        {
            // The flag blocks repeated taps from starting several launches while LaunchUriAsync is
            // still pending. It is cleared once the launch returns.
            lock (this.buttonPressedLock)
            {
                if (this.buttonPressed)
                {
                    return;
                }
                this.buttonPressed = true;
            }

            await Launcher.LaunchUriAsync(PrivoURL);

            lock (this.buttonPressedLock)
            {
                this.buttonPressed = false;
            }
        }



        /// <summary>
        /// Loads in the control the content from the file at given path.
        /// </summary>
        /// <param name="uri">URI of the HTML file.</param>
        /// <param name="addPrivo">Flag stating whether to add privo quote elements.</param>
        public void LoadFromHTMLUri(Uri uri, Boolean addPrivo)
        {
            // Fire-and-forget: this returns before the file has been read. Exceptions from the
            // async void method, such as the ArgumentException for a page with no list, are not
            // seen by the caller.
            LoadAndParseHTML(uri, addPrivo);
        }

        /// <summary>
        /// Wait until asynchronously animates to the state where the control is completely visible.
        /// </summary>
        public async Task<bool> ShowAsync()
        {
            // The delay matches the 300 ms animation, so the task finishes once the fade-in is
            // complete.
            AnimationHelper.CreateOpacityAnimation(this, 0, 1, 300, EasingFunction.SineEaseInOut, true);
            await Task.Delay(300);
            return true;
        }

        /// <summary>
        /// Wait until asynchronously animates to the state where the control is completely invisible.
        /// </summary>
        public async Task<bool> HideAsync()
        {
            // Same 300 ms as the fade. Callers should await this before removing the control, or
            // the fade-out is cut short.
            AnimationHelper.CreateOpacityAnimation(this, 1, 0, 300, EasingFunction.SineEaseInOut, true);
            await Task.Delay(300);
            return true;
        }
    }
}
