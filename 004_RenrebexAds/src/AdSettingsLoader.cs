/*
 * Loads ad settings from XML files in the app's install and local storage folders, saves them back
 * to local storage, and overlays values from a JSON object onto the loaded settings. Loading and
 * saving go through the private Serialize and Deserialize helpers, which use an XmlSerializer for
 * AdSettings. GetSettingsFromJson loads first and then overwrites each field whose JSON value
 * parses and passes its own check. The storage manager is read fresh from StorageManager.Current
 * on every access, so each call uses whichever manager is current then.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Renrebex.WinUtils;
using Renrebex.FunNetwork.Utils;
using Renrebex.WinUtils.Log;
using Renrebex.WinUtils.Storage;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Linq;

namespace Renrebex.Ads
{
    public class AdSettingsLoader
    {
        private const string Tag = "AdSettingsLoader";

        /// <summary>
        /// Both the install folder and the local folder use this file name, so a local copy takes
        /// precedence over the packaged one of the same name.
        /// </summary>
        private const string SETTINGS_FILE_NAME = "AdSettings.xml";

        private IStorageManager Storage
        {
            get { return StorageManager.Current; }
        }

        /// <summary>
        /// Reads the install-folder copy first and then the local-folder copy, so a readable local
        /// file replaces the packaged settings. If the local file fails to open or parse, the
        /// exception is swallowed and the install result is kept. Returns null when neither file
        /// exists or neither parses.
        /// </summary>
        public async Task<AdSettings> LoadLocalSettings()
        {
            AdSettings settings = null;
            if (await Storage.InstallFolder.CheckExistsAsync(SETTINGS_FILE_NAME) == ExistenceCheck.Exists)
            {
                try
                {
                    IFile installFile = await Storage.InstallFolder.GetFileAsync(SETTINGS_FILE_NAME);
                    using (Stream inputStream = await installFile.OpenAsync(Renrebex.WinUtils.Storage.FileAccess.Read))
                    {
                        if (inputStream.CanRead)
                        {
                            settings = Deserialize(inputStream);
                        }
                    }
                }
                catch { }
            }

            // Runs even when the install copy was loaded; a successful parse here overwrites that
            // result.
            if (await Storage.LocalFolder.CheckExistsAsync(SETTINGS_FILE_NAME) == ExistenceCheck.Exists)
            {
                try
                {
                    IFile localFile = await Storage.LocalFolder.GetFileAsync(SETTINGS_FILE_NAME);
                    using (Stream inputStream = await localFile.OpenAsync(Renrebex.WinUtils.Storage.FileAccess.Read))
                    {
                        if (inputStream.CanRead)
                        {
                            settings = Deserialize(inputStream);
                        }
                    }
                }
                catch { }
            }
            return settings;
        }

        /// <summary>
        /// Save adSettings as XML to local storage
        /// </summary>
        /// <param name="settings"></param>
        public async Task SaveLocalSettings(AdSettings settings)
        {
            try
            {
                if (await Storage.LocalFolder.CheckExistsAsync(SETTINGS_FILE_NAME) == ExistenceCheck.Exists)
                {
                    IFile adSettingsConfigFile = await Storage.LocalFolder.GetFileAsync(SETTINGS_FILE_NAME);
                    using (StreamWriter writer = new StreamWriter(await adSettingsConfigFile.OpenAsync(Renrebex.WinUtils.Storage.FileAccess.ReadWrite)))
                    {
                        string serialized = Serialize(settings);
                        try
                        {
                            // Parsing checks that the serialized text is well-formed XML before it
                            // is written. If parsing throws, nothing is written and the existing
                            // file contents stay as they are. The old contents are cut off
                            // first, or a shorter text would leave the tail of the old one.
                            XDocument.Parse(serialized);
                            writer.BaseStream.SetLength(0);
                            writer.Write(serialized);
                        }
                        catch { }
                    }
                }
                else
                {
                    // ReplaceExisting covers a file that appears between the existence check and
                    // this call.
                    IFile adSettingsConfigFile = await Storage.LocalFolder.CreateFileAsync(SETTINGS_FILE_NAME, Renrebex.WinUtils.Storage.CreationCollisionOption.ReplaceExisting);
                    using (StreamWriter writer = new StreamWriter(await adSettingsConfigFile.OpenAsync(Renrebex.WinUtils.Storage.FileAccess.ReadWrite)))
                    {
                        string serialized = Serialize(settings);
                        try
                        {
                            // A new file is empty, so unlike the branch above no truncation is
                            // needed before writing.
                            XDocument.Parse(serialized);
                            writer.Write(serialized);
                        }
                        catch { }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads the whole stream into a string before deserializing. Any deserialization failure
        /// is rethrown as an XmlException with a fixed message, which LoadLocalSettings swallows.
        /// </summary>
        private AdSettings Deserialize(Stream input)
        {
            StreamReader reader = new StreamReader(input);
            string result = reader.ReadToEnd();

            TextReader txtReader = new StringReader(result);
            AdSettings settings = null;
            XmlSerializer deserializer;
            try
            {
                deserializer = new XmlSerializer(typeof(AdSettings));
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            try
            {
                settings = (AdSettings)deserializer.Deserialize(txtReader);
            }
            catch
            {
                throw new XmlException("Config file was not in the expected format or not found");
            }
            return settings;
        }

        /// <summary>
        /// Writes through a StringWriter, so the XML declaration names UTF-16 encoding. Failures
        /// are rethrown as a plain Exception that keeps only the original message.
        /// </summary>
        private string Serialize(AdSettings settings)
        {
            string result = string.Empty;
            XmlSerializer serializer;
            try
            {
                serializer = new XmlSerializer(typeof(AdSettings));
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            try
            {
                using (StringWriter textWriter = new StringWriter())
                {
                    serializer.Serialize(textWriter, settings);
                    result = textWriter.ToString();
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            return result;
        }

        /// <summary>
        /// Returns null without reading the JSON when no local or install settings could be loaded.
        /// Each key is handled in its own try block, so one bad value is logged and skipped without
        /// stopping the others, and the loaded value stays in place.
        /// </summary>
        public async Task<AdSettings> GetSettingsFromJson(JObject jsonData)
        {
            AdSettings settings = await LoadLocalSettings();
            if (settings != null)
            {
                if (jsonData != null)
                {
                    try
                    {
                        // A missing key or a non-array value makes the cast or the ToObject call
                        // throw, which is logged below. The existing priority list is then kept.
                        JArray array = (JArray)jsonData["adProviderPriority"];
                        settings.BannerProviderPriority = array.ToObject<List<string>>();
                    }
                    catch
                    {
                        Logger.ErrorT(Tag, "Unable to parse adProviderPriority");
                    }
                    try
                    {
                        JArray array = JsonUtils.GetArray(jsonData, "fullPageAdProviders");
                        if (array != null)
                        {
                            List<string> list = array.ToObject<List<string>>();
                            // Replaces the interstitial list only when conversion yields a list,
                            // so a null result keeps the loaded one.
                            if (list != null)
                            {
                                settings.InterstitialProviderPriority = list;
                            }
                        }
                    }
                    catch
                    {
                        Logger.ErrorT(Tag, "Unable to parse fullPageAdProviders");
                    }
                    try
                    {
                        // A missing or non-numeric value throws on conversion and is logged. Only
                        // positive values are applied: 30 replaces the setting, while 0 or -5
                        // leaves the loaded value.
                        int span = (int)jsonData["adFullScreenTimeSpan"];
                        if (span > 0)
                        {
                            settings.AdFullScreenTimeSpan = span;
                        }
                    }
                    catch
                    {
                        Logger.ErrorT(Tag, "Unable to parse adFullScreenTimeSpan");
                    }
                    try
                    {
                        // Follows the same rule as the span above: only a positive timeout
                        // overwrites the loaded one.
                        int timeout = (int)jsonData["adLoadTimeout"];
                        if (timeout > 0)
                        {
                            settings.AdLoadTimeout = timeout;
                        }
                    }
                    catch
                    {
                        Logger.ErrorT(Tag, "Unable to parse adLoadTimeout");
                    }
                    try
                    {
                        // Only a positive interval is applied; zero or negative values keep the
                        // loaded interval.
                        int interval = (int)jsonData["adRefreshInterval"];
                        if (interval > 0)
                        {
                            settings.AdRefreshInterval = interval;
                        }
                    }
                    catch
                    {
                        Logger.ErrorT(Tag, "Unable to parse adRefreshInterval");
                    }
                    try
                    {
                        // Unlike the numeric fields, any parsed boolean is applied, including
                        // false. A missing key throws on conversion and is logged.
                        bool optIn = (bool)jsonData["adsAgeGateOptIn"];
                        settings.AdsAgeGateOptIn = optIn;
                    }
                    catch
                    {
                        Logger.ErrorT(Tag, "Unable to parse adsAgeGateOptIn");
                    }
                    try
                    {
                        // Casting a missing key to string yields null rather than throwing, so the
                        // check below keeps the loaded code for both null and empty values.
                        string clientCountryCode = (string)jsonData["clientCountryCode"];
                        if (!string.IsNullOrEmpty(clientCountryCode))
                        {
                            settings.ClientCountryCode = clientCountryCode;
                        }
                    }
                    catch
                    {
                        Logger.ErrorT(Tag, "Unable to parse clientCountryCode");
                    }
                }
            }
            return settings;
        }
    }
}
