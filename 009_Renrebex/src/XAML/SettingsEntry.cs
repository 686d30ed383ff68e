/*
 * Describes one row of a settings screen: title, description, group, widget kind and the callbacks
 * behind it. The constructor picks the row's behaviour from the SettingsProperty. Most properties
 * become check boxes whose Handler writes the box's state into TalkingFriendsApplicationSettings
 * and whose CheckboxStateHandler reads it back. DeleteLocalSettings becomes a button that wipes
 * local app data after the user confirms. Properties with no case, such as Custom, leave both
 * delegates null for subclasses or callers to fill in.
 */
using System.ComponentModel;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Controls;
using Windows.Storage;
using Renrebex.TalkingFriends;
using Renrebex.TalkingFriends.Events;
using System;
using Windows.UI;
using Windows.UI.Popups;
namespace Renrebex.XAML
{
    public class SettingsEntry
    {
        public SettingsEntry(string title, string description, SettingsProperty property, Group group = XAML.Group.Unspecified)
        {
            Active = true;
            Title = title;
            Description = description;
            Property = property;
            Group = group;
            // Each checkbox case pairs a write and a read of the same setting, so IsChecked
            // reports the stored value rather than the control's.
            switch (property)
            {
                case SettingsProperty.ChildMode:
                    ElementType = ElementType.Checkbox;
                    Handler = (o, e) =>
                    {
                        // The handler expects the sender to be the CheckBox itself; casting its
                        // nullable IsChecked to bool throws if the box is in the indeterminate
                        // null state.
                        var cb = (CheckBox)o;
                        TalkingFriendsApplicationSettings.IsChildMode = (bool)cb.IsChecked;
                    };
                    CheckboxStateHandler = () =>
                    {
                        return TalkingFriendsApplicationSettings.IsChildMode;
                    };
                    break;
                case SettingsProperty.Violence:
                    ElementType = ElementType.Checkbox;
                    Handler = (o, e) =>
                    {
                        var cb = (CheckBox)o;
                        TalkingFriendsApplicationSettings.IsViolenceAllowed = (bool)cb.IsChecked;
                    };
                    CheckboxStateHandler = () =>
                    {
                        return TalkingFriendsApplicationSettings.IsViolenceAllowed;
                    };
                    break;
                case SettingsProperty.UserRecordedVideos:
                    ElementType = ElementType.Checkbox;
                    Handler = (o, e) =>
                    {
                        var cb = (CheckBox)o;
                        TalkingFriendsApplicationSettings.UserRecordedVideos = (bool)cb.IsChecked;
                    };
                    CheckboxStateHandler = () =>
                    {
                        return TalkingFriendsApplicationSettings.UserRecordedVideos;
                    };
                    break;
                case SettingsProperty.SuperstarToys:
                    ElementType = ElementType.Checkbox;
                    Handler = (o, e) =>
                    {
                        var cb = (CheckBox)o;
                        TalkingFriendsApplicationSettings.SuperstarToys = (bool)cb.IsChecked;
                    };
                    CheckboxStateHandler = () =>
                    {
                        return TalkingFriendsApplicationSettings.SuperstarToys;
                    };
                    break;
                case SettingsProperty.PushNotifications:
                    ElementType = ElementType.Checkbox;
                    Handler = (o, e) =>
                    {
                        var cb = (CheckBox)o;
                        TalkingFriendsApplicationSettings.PushNotifications = (bool)cb.IsChecked;
                        // The event is posted after the new value is stored, so listeners that
                        // read PushNotifications see the updated value.
                        EventBus.Instance.PostEvent(TalkingFriendsEvents.PUSH_SETTINGS_CHANGED);
                    };
                    CheckboxStateHandler = () =>
                    {
                        return TalkingFriendsApplicationSettings.PushNotifications;
                    };
                    break;
                case SettingsProperty.LongerListening:
                    ElementType = ElementType.Checkbox;
                    Handler = (o, e) =>
                    {
                        var cb = (CheckBox)o;
                        TalkingFriendsApplicationSettings.LongerListening = (bool)cb.IsChecked;
                    };
                    CheckboxStateHandler = () =>
                    {
                        return TalkingFriendsApplicationSettings.LongerListening;
                    };
                    break;
                case SettingsProperty.DebugMode:
                    ElementType = ElementType.Checkbox;
                    Handler = (o, e) =>
                    {
                        var cb = (CheckBox)o;
                        TalkingFriendsApplicationSettings.IsDebugMode = (bool)cb.IsChecked;
                    };
                    CheckboxStateHandler = () =>
                    {
                        return TalkingFriendsApplicationSettings.IsDebugMode;
                    };
                    break;
                case SettingsProperty.StackTraceMode:
                    ElementType = ElementType.Checkbox;
                    Handler = (o, e) =>
                    {
                        var cb = (CheckBox)o;
                        TalkingFriendsApplicationSettings.IsStackTraceMode = (bool)cb.IsChecked;
                    };
                    CheckboxStateHandler = () =>
                    {
                        return TalkingFriendsApplicationSettings.IsStackTraceMode;
                    };
                    break;
                case SettingsProperty.ShowDebugPopups:
                    ElementType = ElementType.Checkbox;
                    Handler = (o, e) =>
                    {
                        var cb = (CheckBox)o;
                        TalkingFriendsApplicationSettings.ShowDebugPopups = (bool)cb.IsChecked;
                    };
                    CheckboxStateHandler = () =>
                    {
                        return TalkingFriendsApplicationSettings.ShowDebugPopups;
                    };
                    break;
                case SettingsProperty.MemoryLabel:
                    ElementType = ElementType.Checkbox;
                    Handler = (o, e) =>
                    {
                        var cb = (CheckBox)o;
                        TalkingFriendsApplicationSettings.IsMemoryLabel = (bool)cb.IsChecked;
                        // The setting just written decides whether the memory label starts or
                        // stops.
                        if (TalkingFriendsApplicationSettings.IsMemoryLabel)
                        {
                            MemoryDebugLabel.StartMemoryDebugging();
                        }
                        else
                        {
                            MemoryDebugLabel.StopMemoryDebugging();
                        }
                    };
                    CheckboxStateHandler = () =>
                    {
                        return TalkingFriendsApplicationSettings.IsMemoryLabel;
                    };
                    break;
                case SettingsProperty.DeleteLocalSettings:
                    ElementType = ElementType.Button;
                    // An async lambda assigned to an Action runs fire-and-forget, so the caller of
                    // Handler does not wait for the deletion to finish.
                    Handler = async (o, e) =>
                        {
                            int selectedOption = await SystemDialog.ShowAsync(null, "Are you sure that you want to erase all local settings? (it is advised to kill app after doing this", new[] { "Yes", "Nooooo" });
                            // The language override is captured before the wipe and written back
                            // after it, so the chosen language survives the erase; it is restored
                            // whether or not the deletion threw.
                            string currentLanguage = TalkingFriendsApplicationSettings.LanguageOverride;
                            // Index 0 is the first option, Yes; any other answer leaves everything
                            // untouched.
                            if (selectedOption == 0)
                            {
                                try
                                {
                                    // Each item in the local folder is deleted on its own and
                                    // single failures are ignored, so one undeletable item does
                                    // not stop the rest; ClearAsync then clears the remaining
                                    // application data.
                                    var items = await ApplicationData.Current.LocalFolder.GetItemsAsync();
                                    foreach (IStorageItem item in items)
                                    {
                                        try
                                        {
                                            await item.DeleteAsync();
                                        }
                                        catch (Exception)
                                        {

                                        }
                                    }
                                    await ApplicationData.Current.ClearAsync();
                                }
                                catch (Exception exc)
                                {
                                    // A failure while listing the folder or clearing data is shown
                                    // to the user with the exception text.
                                    SystemDialog.ShowAsync("Noooo", "Something Went wrong when deleting app settings... \n" + exc.ToString(), new[] { "Ok" });
                                }
                                TalkingFriendsApplicationSettings.LanguageOverride = currentLanguage;
                            }
                        };
                    break;
            }
        }
        public bool Active
        {
            get;
            set;
        }
        public string Title
        {
            get;
            set;
        }
        public int SelectedIndexComboBox
        {
            get;
            set;
        }
        public string Description
        {
            get;
            set;
        }
        public string[] StringArray
        {
            get;
            set;
        }
        public SettingsProperty Property
        {
            get;
            set;
        }
        public Group Group
        {
            get;
            set;
        }
        public ElementType ElementType
        {
            get;
            set;
        }
        /// <summary>
        /// Returns false when no state handler was set, for example for properties that have no
        /// checkbox case.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                if (CheckboxStateHandler != null)
                {
                    return CheckboxStateHandler();
                }
                return false;
            }
        }
        public Func<bool> CheckboxStateHandler
        {
            get;
            set;
        }
        /// <summary>
        /// Called with the sender and the event data; the checkbox cases use only the sender, and
        /// the button case ignores both.
        /// </summary>
        public Action<object, object> Handler
        {
            get;
            set;
        }
    }

}
