/*
 * Turns add-on animation files, whether bundled in the app package or unpacked elsewhere, into
 * AddonInfo records and saves each one as a JSON file in the app's local folder. A persisted set
 * of those JSON filenames is the record of what is installed. Names combine the add-on id, the
 * engine's current VideoHeight and the version, so a ".sd" marker name and its JSON name map one
 * to the other. CreateAddonInfoForBundledAnimations scans folders, passes each file to
 * ParseAddonInfoData, then calls FinishUp and SaveToFile, which adds the name to the set.
 * IsAddOnInstalled reads that set, and DeleteAddonFiles removes the name before deleting folders
 * and the JSON file.
 */
using Newtonsoft.Json;
using Renrebex.Utils;
using Renrebex.WinUtils.Log;
using Log = Renrebex.WinUtils.Log;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Windows.ApplicationModel;
using Windows.ApplicationModel.Activation;
using Windows.Storage;
using Windows.Storage.Streams;
using Windows.System;

namespace Renrebex.TalkingFriends.Addons
{
    public static class AddonInfoParser
    {
        /// <summary>
        /// Tag passed to every log call in this class.
        /// </summary>
        private static readonly string TAG = "AddonInfoParser";

        /// <summary>
        /// JSON records are written, read and deleted here by SaveToFile, ReadFromFile and
        /// DeleteAddonFiles.
        /// </summary>
        private static readonly StorageFolder destinationFolder = ApplicationData.Current.LocalFolder;

        /// <summary>
        /// While this is null, the bundled scan picks up no subfolder that lacks a marker file, so
        /// callers must set it before CreateAddonInfoForBundledAnimations for such add-ons to be
        /// found.
        /// </summary>
        public static Regex PreloadedAddonIdsRegex = null;


        public static string GetFullAnimationUrl(string addonId, string animationFolder, string versionedExtension)
        {
            return StoreInventory.Instance.GetAnimationUrl(addonId, animationFolder, versionedExtension);
        }

        /// <summary>
        /// Persisted set of JSON record names, empty by default. It is mutated only under a lock on
        /// this object, in StoreFilenameToJSONStorage and RemoveFilenameFromJSONStorage.
        /// </summary>
        private static JSONStorageProperty<HashSet<string>> InstalledAddonInfoJSONFilenames = new JSONStorageProperty<HashSet<string>>("InstalledAddonInfoJSONFilenames", new HashSet<string>() { });

        /// <summary>
        /// Looks for the exact version first, then counts down. For version 3 it checks the
        /// "...a.3.zip.json" name, then 2, then 1, and stops before 0. Names include the current
        /// VideoHeight, so a record saved under another height is not found. A version of 1 or less
        /// only gets the exact check.
        /// </summary>
        public static AddonInfoState IsAddOnInstalled(string addonId, int addonVersion)
        {
            var filename = CreateJsonFilename(addonId, addonVersion);
            if (InstalledAddonInfoJSONFilenames.Value.Contains(filename))
            {
                return AddonInfoState.Installed;
            }
            else
            {
                // The pre-decrement skips the version already checked above and ends the loop at
                // 1.
                while (--addonVersion > 0)
                {
                    filename = CreateJsonFilename(addonId, addonVersion);
                    if (InstalledAddonInfoJSONFilenames.Value.Contains(filename))
                    {
                        return AddonInfoState.InstalledButUpdatable;
                    }
                }
            }
            return AddonInfoState.NotInstalled;
        }

        /// <summary>
        /// All removal happens in DeleteAddonFiles, which derives the same JSON name itself. The
        /// awaited call returns once that method has finished its own awaits.
        /// </summary>
        public static async Task DeleteAddon(AddOn addon, bool deleteImmediately = false)
        {
            //NOTE: This function might return before all files are actually deleted on disk!
            // This is OK since the underlying API does not support a "do in background but fast-return" function
            // Therefore we will cleanup up the JSON storage immedieately, since editing the collection/dictionary/hashset with this data is not that problematic
            // but the actual file deleting might take a moment
            // Users will most likely not see any difference in practice

            var addonVersion = addon.AddOnVersion;
            var marker = CreateMarkerFilename(addon.Id, addonVersion);
            var json = CreateJsonFilenameFromMarker(marker);
            var filesToDelete = new HashSet<string>() { json };

            await DeleteAddonFiles(addon);

        }

        private static string StripFilenameFromUri(Uri uri)
        {
            return uri.OriginalString.Replace(uri.Segments[uri.Segments.Length - 1], "");
        }

        /// <summary>
        /// Null URIs are skipped. Because the set drops duplicates, a folder shared by many frames
        /// is queued for deletion only once.
        /// </summary>
        private static void AddFileUriToHashSetAsFolder(Uri fileUri, HashSet<string> folderPathsToDelete)
        {
            if (fileUri != null )
            {
                var folderPathToDelete = StripFilenameFromUri(fileUri).Replace('/', '\\');
                folderPathsToDelete.Add(folderPathToDelete);
            }
            
        }

        /// <summary>
        /// The name leaves the installed set first, so IsAddOnInstalled reports NotInstalled even
        /// if the later disk deletions fail or are slow. Folders go next, then the JSON record.
        /// Every disk error is swallowed.
        /// </summary>
        private static async Task DeleteAddonFiles(AddOn addon)
        {
            var addonVersion = addon.AddOnVersion;
            var marker = CreateMarkerFilename(addon.Id, addonVersion);
            var json = CreateJsonFilenameFromMarker(marker);

            RemoveFilenameFromJSONStorage(json);

            // Here do a scary guessing game on what the folders are that need to be purged from disk
            var foldersToDelete = new HashSet<string>() {  };
            
            // The folder of each known file URI is treated as belonging to the add-on and is
            // deleted whole.
            AddFileUriToHashSetAsFolder(addon.AnimationFrames.DefaultFrameUri, foldersToDelete);
            AddFileUriToHashSetAsFolder(addon.AnimationFrames.ResponsesUri, foldersToDelete);
            AddFileUriToHashSetAsFolder(addon.AnimationFrames.SoundUri, foldersToDelete);

            // Every frame URI of every animation adds its folder, so animations stored in separate
            // folders are all covered.
            foreach(var addonAnimation in addon.AnimationFrames.AddonAnimations)
            {
                var addonAnimationInfo = addonAnimation.Value;
                foreach(var addonAnimationFrameUri in addonAnimationInfo.AddonAnimationFrameUris)
                {
                    AddFileUriToHashSetAsFolder(addonAnimationFrameUri, foldersToDelete);
                }

            }

            

            // Finally trash folders...
           
            foreach (var folderToDelete in foldersToDelete)
            {
                // The try sits inside the loop, so a missing or locked folder does not stop the
                // remaining ones from being deleted.
                try
                {
                    var folder = await StorageFolder.GetFolderFromPathAsync(folderToDelete);
                    await folder.DeleteAsync();
                }
                catch (Exception)
                {
                }
                
            }

            // Finally delete the JSON file to mark as being cleaned from a disk
            try
            {
                // The path is built with a backslash, matching the folder paths produced above.
                var jsonFile = await StorageFile.GetFileFromPathAsync(destinationFolder.Path + @"\" + json);
                await jsonFile.DeleteAsync();
            }
            catch (Exception)
            {

            }

        }

        public static string CreateMarkerFilename(AddOn addon)
        {
            return CreateMarkerFilename(addon.Id, addon.AddOnVersion);
        }

        /// <summary>
        /// Example: id "cat", VideoHeight 720, version 2 gives "cat.720.a.2.zip.sd".
        /// </summary>
        public static string CreateMarkerFilename(string addonId, int addonVersion)
        {
            return String.Format("{0}.{1}.a.{2}.zip.sd", addonId, Core.Engine.Instance.VideoHeight, addonVersion);
        }


        public static string CreateJsonFilename(AddOn addon)
        {
            return CreateJsonFilename(addon.Id, addon.AddOnVersion);
        }

        /// <summary>
        /// Same pattern ending in ".json". For id "cat", height 720 and version 2 this is
        /// "cat.720.a.2.zip.json", the same name CreateJsonFilenameFromMarker builds from that
        /// add-on's marker.
        /// </summary>
        public static string CreateJsonFilename(string addonId, int addonVersion)
        {
            return String.Format("{0}.{1}.a.{2}.zip.json", addonId, Core.Engine.Instance.VideoHeight, addonVersion);
        }

        /// <summary>
        /// Drops a trailing ".sd" before appending ".json". A name without ".sd" simply gets
        /// ".json" added to the whole name.
        /// </summary>
        public static string CreateJsonFilenameFromMarker(string filename)
        {
            filename = filename.EndsWith(".sd") ? filename.Substring(0, filename.Length - 3) : filename;
            return String.Format("{0}.json", filename);
        }

        /// <summary>
        /// Uses the URI's last segment. Gift URIs get a "gift_" prefix so they do not share a
        /// record with the non-gift add-on.
        /// </summary>
        public static string CreateJsonFilenameFromUri(Uri addonUri)
        {
            var filename = addonUri.Segments[addonUri.Segments.Length - 1];
            if (AddOnGiftExtensions.IsGiftUri(addonUri))
            {
                filename = "gift_" + filename;
            }
            return String.Format("{0}.json", filename);
        }

        /// <summary>
        /// Runs in two passes over the bundled folder, which defaults to Assets/Animations in the
        /// package. First, marker files at the top level register add-on ids. Then every
        /// &lt;category&gt;/&lt;id&gt; subfolder is parsed into the matching AddonInfo. Ids whose
        /// JSON name is already in the installed set are skipped entirely. At the end each
        /// collected info is finished and saved.
        /// </summary>
        public static async Task CreateAddonInfoForBundledAnimations(StorageFolder bundledAnimationFolder = null)
        {
            var stopwatch = new Stopwatch();
            stopwatch.Restart();
            if(bundledAnimationFolder == null)
            {
                var installationFolder = Package.Current.InstalledLocation;
                var assetsFolder = await installationFolder.GetFolderAsync("Assets");
                bundledAnimationFolder = await assetsFolder.GetFolderAsync("Animations");
            }
            
            var files = await bundledAnimationFolder.GetFilesAsync();
            var dictionary = new Dictionary<string, AddonInfo>();
            var jsonNameLookupDictionary = new Dictionary<string, string>();
            for (int i = 0; i < files.Count; i++)
            {
                var filename = files[i].Name;


                // Group 1 is the id (no dots), group 2 the height digits and group 3 the version
                // digits. The dots before "zip" and "sd" are unescaped, so they match any
                // character. The height in group 2 is not compared with the engine's.
                var match = Regex.Match(filename, @"([^\.]+)\.([\d]+)\.a\.([\d]+).zip.sd");
                
                if(match != null && match.Success && match.Groups.Count > 3)
                {
                    if(match.Groups[1].Success && match.Groups[3].Success)
                    {
                        var id = match.Groups[1].Value;
                        
                        // If several markers share an id, the first file listed wins.
                        if (!dictionary.ContainsKey(id))
                        {
                            var jsonName = CreateJsonFilenameFromMarker(filename);
                            // An id whose record already exists is not registered, so the second
                            // pass also skips its folders unless the regex and version-1 checks
                            // below admit it.
                            if (!InstalledAddonInfoJSONFilenames.Value.Contains(jsonName))
                            {
                                var info = new AddonInfo(id, bundledAnimationFolder.Path);
                                dictionary[id] = info;
                                jsonNameLookupDictionary[id] = jsonName;
                            }
                        }
                        
                        
                    }
                }


            }

            stopwatch.Restart();

            // Rewritten as async code to iterate over all embedded animations folders
            var subFolders = await bundledAnimationFolder.GetFoldersAsync();
            // Expected layout is <category>/<id>/<files>. The category becomes the first part of
            // fullname, which is how ParseAddonInfoData tells "default/", "texts/" and "sounds/"
            // files apart.
            foreach(var subFolder in subFolders)
            {
                var subFoldersWithFiles = await subFolder.GetFoldersAsync();
                foreach(var subsubFolder in subFoldersWithFiles)
                {
                    var id = subsubFolder.Name;
                    // Load only animations that are on our list
                    if (!dictionary.ContainsKey(id))
                    {

                        // An id like "gift_cat" is admitted if either "gift_cat" or "cat" matches
                        // the regex.
                        var match = PreloadedAddonIdsRegex != null && (PreloadedAddonIdsRegex.IsMatch(id) || PreloadedAddonIdsRegex.IsMatch( id.Replace("gift_","") ));
                        if(match)
                        {
                            // Add-ons found without a marker are always recorded as version 1.
                            var virtualAddonFilename = CreateJsonFilename(id, 1);
                            if (!InstalledAddonInfoJSONFilenames.Value.Contains(virtualAddonFilename))
                            {
                                var info = new AddonInfo(id, bundledAnimationFolder.Path);
                                // Lookup structures for JSON filename of this animation
                                dictionary[id] = info;
                                jsonNameLookupDictionary[id] = virtualAddonFilename;
                            }
                            else
                            {
                                continue;
                            }
                        }
                        else
                        {
                            continue;
                        }
                        
                        
                    }
                    
                    // The same AddonInfo collects files from every category folder that has this
                    // id, for example the default, texts and sounds folders of one add-on.
                    var addonInfo = dictionary[id];
                    
                    
                    var subsubFolderFiles = await subsubFolder.GetFilesAsync();
                    var sortableList = new List<StorageFile>();
                    for(int i = 0; i < subsubFolderFiles.Count; i++)
                    {
                        sortableList.Add( subsubFolderFiles[i] );
                    }
                    // Frames are added in name order, which is a string comparison: "frame10"
                    // sorts before "frame2", so frame names need equal-width numbers to play in
                    // sequence.
                    sortableList.Sort((a, b) => a.Name.CompareTo(b.Name));

                    for (int k = 0; k < sortableList.Count; k++)
                    {
                        var file = sortableList[k];
                        // The fullname prefixes drive the dispatch in ParseAddonInfoData, for
                        // example "sounds/cat/meow.mp3".
                        var fullname = String.Format("{0}/{1}/{2}", subFolder.Name, subsubFolder.Name, file.Name);
                        // The stream is passed as a factory, so only files whose contents are read
                        // (coordinates and responses) are opened.
                        await ParseAddonInfoData(addonInfo, file.Name, fullname, () => file.OpenStreamForReadAsync());
                    }

                }
            }


            stopwatch.Restart();
            // FinishUp runs before serialization. Each save uses the JSON name chosen for that id
            // and, on success, adds it to the installed set.
            foreach(var keyValue in dictionary.Values)
            {
                keyValue.FinishUp();
                await SaveToFile(keyValue, jsonNameLookupDictionary[keyValue.AddonId]);
            }
            stopwatch.Restart();

        }


        /// <summary>
        /// Sorts one file into the add-on by name and path. "coordsIpad.csv" is parsed for frame
        /// coordinates and "texts/.../responses.txt" for response lines. Other "texts/" files are
        /// ignored, "sounds/" files only set the sound URI, and any remaining file becomes an
        /// animation frame. "coords.csv" is matched only to be skipped, so it is neither parsed nor
        /// added as a frame.
        /// </summary>
        public static async Task ParseAddonInfoData(AddonInfo addonInfo, string name, string fullname, Func<Task<Stream>> StreamProvider)
        {
            if (name == "coordsIpad.csv" || name == "coords.csv")
            {
                if (name == "coordsIpad.csv")
                {
                    // Coordinates read from the "default" category also set DefaultFrameCoords.
                    bool isDefaultAnimation = fullname.StartsWith("default/");
                    List<string> lines;
                    using (var stream = await StreamProvider())
                    using (var reader = new StreamReader(stream))
                    {
                        while (!reader.EndOfStream)
                        {
                            var line = reader.ReadLine();
                            if (!string.IsNullOrEmpty(line))
                            {
                                // A "def" line stores a placeholder meaning "use the default
                                // coordinates" for this file.
                                if (line == "def")
                                {
                                    addonInfo.AddAnimationFrameCoords(fullname, AddonAnimationCoords.PlaceholderForDefault);
                                }
                                else
                                {
                                    lines = new List<string>(line.Split(new char[] { ',' }));

                                    // Example: "10,20,100,50" gives x=10, y=20, w=100, h=50 and
                                    // r=0. A fifth field sets r. A field that TryParse rejects is
                                    // left as 0 rather than raising an error, so "10,abc,100,50"
                                    // gives y=0.
                                    if (lines.Count == 4 || lines.Count == 5)
                                    {
                                        double x;
                                        double y;
                                        double w;
                                        double h;
                                        double r;
                                        try
                                        {
                                            double.TryParse(lines[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out x);
                                            double.TryParse(lines[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out y);
                                            double.TryParse(lines[2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out w);
                                            double.TryParse(lines[3], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out h);

                                            r = 0;

                                            if (lines.Count == 5)
                                            {
                                                double.TryParse(lines[4], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out r);
                                            }

                                            var addonAnimationCoords = new AddonAnimationCoords(x, y, w, h, r);
                                            addonInfo.AddAnimationFrameCoords(fullname, addonAnimationCoords);

                                            // Each valid line overwrites this value, so the last
                                            // line of the default animation's file wins.
                                            if (isDefaultAnimation)
                                            {
                                                addonInfo.DefaultFrameCoords = addonAnimationCoords;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            Log.Logger.ErrorT(TAG, ex, "Error parsing addon frame coords..");
                                        }
                                    }
                                    else
                                    {
                                        // Lines with any field count other than 4 or 5 are logged
                                        // and skipped. Blank lines were already skipped above.
                                        Log.Logger.Warn(TAG, "Addon coordinates are not the right size");
                                    }
                                }
                            }
                        }
                    }
                }

            }
            else if (fullname.StartsWith("texts/"))
            {
                if (name == "responses.txt")
                {
                    // The URI is set before reading, so it is recorded even if the file holds no
                    // usable lines.
                    addonInfo.CreateResponsesUriFromEntry(fullname);
                    var responses = new List<string>();
                    using (var stream = await StreamProvider())
                    {
                        using (var reader = new StreamReader(stream))
                        {
                            while (!reader.EndOfStream)
                            {
                                var line = reader.ReadLine();
                                // Whitespace-only lines are dropped. Other lines are kept
                                // unchanged and in file order.
                                if (!string.IsNullOrWhiteSpace(line))
                                {
                                    responses.Add(line);
                                }
                            }
                        }
                    }

                    addonInfo.Responses = responses;
                }
            }
            else if (fullname.StartsWith("sounds/"))
            {
                // Only the location is recorded. The sound data itself is not opened here.
                addonInfo.CreateSoundUriFromEntry(fullname);
            }
            else
            {
                // Every file not handled above, including unknown files in any category, is
                // treated as a frame.
                addonInfo.AddAnimationFrameUri(fullname);
            }
        }

        /** Saves the instance of the class as a JSON file */
        public static async Task SaveToFile(AddonInfo addonInfo, string filename)
        {
            // ReplaceExisting overwrites an older record with the same name, so saving again
            // replaces the previous contents.
            var json = JsonConvert.SerializeObject(addonInfo);
            var f = await destinationFolder.CreateFileAsync(filename, CreationCollisionOption.ReplaceExisting);
            using (var x = await f.OpenAsync(FileAccessMode.ReadWrite))
            using (var writer = new DataWriter(x.GetOutputStreamAt(0)))
            {
                try
                {
                    writer.WriteString(json);
                    await writer.StoreAsync();
                    await writer.FlushAsync(); // Mitigates some issues if app exits too FAST...
                    // The name is recorded only after the data is flushed. If writing fails, the
                    // error is logged and the add-on does not count as installed. Errors from
                    // creating or opening the file are not caught here.
                    StoreFilenameToJSONStorage(filename);
                }
                catch (Exception e)
                {
                    Log.Logger.ErrorT(TAG, "Error when trying to serialize AddonInfo to storage: " + e.Message);
                }
            }


        }

        /** Deserializes from a JSON file and creates a AddonInfo instance */
        public static AddonInfo ReadFromFile(string filename)
        {
            // This read is synchronous and uses a forward slash, unlike the backslash path in
            // DeleteAddonFiles.
            var stream =
                 Renrebex.Utils.FileUtils.OpenFileStream(destinationFolder.Path + @"/" + filename);

            using (var sr = new StreamReader(stream))
            {
                var json = sr.ReadToEnd();
                return JsonConvert.DeserializeObject<AddonInfo>(json);
            };
        }

        private static void StoreFilenameToJSONStorage(string filename)
        {
            // Get, mutate and store back happen inside one lock, so concurrent adds and removes
            // cannot overwrite each other's changes. Assigning Value is what persists the set.
            lock (InstalledAddonInfoJSONFilenames)
            {
                var hashSet = InstalledAddonInfoJSONFilenames.Value; // Get value from storage
                hashSet.Add(filename); // Mutate it
                InstalledAddonInfoJSONFilenames.Value = hashSet; // Store it back as a new value... 
            }
        }

        private static void RemoveFilenameFromJSONStorage(string filename)
        {
            // Same read-modify-write as StoreFilenameToJSONStorage. Removing a name that is not in
            // the set leaves it unchanged, but it is still stored back.
            lock(InstalledAddonInfoJSONFilenames)
            {
                var hashSet = InstalledAddonInfoJSONFilenames.Value; // Get value from storage
                hashSet.Remove(filename); // Mutate it
                InstalledAddonInfoJSONFilenames.Value = hashSet; // Store it back as a new value... 
            }
        }
    }
}
