/*
 * Builds an add-on's description from the entries of its archive. It records the sound and
 * responses URIs, a default frame, and frame coordinates and URIs for each animation, keyed by the
 * first path segment of the entry. Entry names become URIs under RootFolderPath. After all entries
 * are added, FinishUp pairs each animation's coordinates with its URIs and fills placeholder
 * frames with the default frame.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Renrebex.TalkingFriends.Addons {

	/* Addon info instance contains AddonAnimations dictionary, in which
	 * animation name corresponds to an AddonAnimationInfo instance. 
	 * GetAnimationFrameUris can be called on such an AddonAnimationInfo instance,
	 * to get the list of frame uris for animation.
	 */

	public class AddonInfo {

		public string AddonId;

		private string _rootFolderPath;

		public string RootFolderPath {
			get { return _rootFolderPath; }
		}

		public Uri SoundUri;

		public Uri ResponsesUri;

		public List<string> Responses;

		public Uri DefaultFrameUri;

		public AddonAnimationCoords DefaultFrameCoords;

		[JsonIgnore]
		public Uri FallbackFrameUri;

		[JsonIgnore]
		public AddonAnimationCoords FallbackFrameCoords;

		public Dictionary<string, AddonAnimationInfo> AddonAnimations = new Dictionary<string, AddonAnimationInfo>();

		[JsonConstructor]
		private AddonInfo() {}

		public AddonInfo(string addonId, string rootFolderPath) {
			AddonId = addonId;
			_rootFolderPath = rootFolderPath;
		}

		public AddonInfo(Uri addonUri, string rootFolderPath) {
			// The id is the last URI segment up to its first dot, so .../cat.v2.zip gives cat. A
			// name without a dot makes IndexOf return -1, and Substring then throws.
			string fileName = addonUri.Segments[addonUri.Segments.Length - 1];
			AddonId = fileName.Substring(0, fileName.IndexOf("."));
			_rootFolderPath = rootFolderPath;
		}

		public void AddAnimationFrameCoords(string zipEntryFullName, AddonAnimationCoords coords) {
			// Entries are expected as animation/type/file, and fewer than three segments throws.
			// Only the animation name is used, to pick the list the coordinates go into.
			string[] splitZipEntryFullName = zipEntryFullName.Split('/');

			string animationName = splitZipEntryFullName[0];
			string animationType = splitZipEntryFullName[1];
			string fileName = splitZipEntryFullName[2];

			AddonAnimationInfo animationInfo;
			if (AddonAnimations.ContainsKey(animationName)) {
				animationInfo = AddonAnimations[animationName];
			} else {
				animationInfo = new AddonAnimationInfo();
				AddonAnimations.Add(animationName, animationInfo);
			}

			animationInfo.AddAnimationFrameCoords(coords);
		}

		public Uri CreateUri(string zipEntryFullName) {
			return new Uri(RootFolderPath + "/" + zipEntryFullName);
		}

		public void CreateSoundUriFromEntry(string zipEntryFullName) {
			SoundUri = CreateUri(zipEntryFullName);
		}

		public void CreateResponsesUriFromEntry(string zipEntryFullName) {
			ResponsesUri = CreateUri(zipEntryFullName);
		}

		public void AddAnimationFrameUri(string zipEntryFullName) {
			Uri frameUri = CreateUri(zipEntryFullName);

			string animationName = zipEntryFullName.Split('/')[0];

			// Any frame in the default folder becomes DefaultFrameUri, so when there are several
			// such entries the last one added wins.
			if (animationName == "default") {
				DefaultFrameUri = frameUri;
			}

			AddonAnimationInfo animationInfo;
			if (AddonAnimations.ContainsKey(animationName)) {
				animationInfo = AddonAnimations[animationName];
			} else {
				animationInfo = new AddonAnimationInfo();
				AddonAnimations.Add(animationName, animationInfo);
			}

			animationInfo.AddAnimationFrameUri(frameUri);
		}

		/// <summary>
		/// Call this once, after all coordinates and URIs are added, because DefaultFrameUri and
		/// DefaultFrameCoords must already be set when they fill the placeholder frames.
		/// </summary>
		public void FinishUp() {
			foreach (KeyValuePair<string, AddonAnimationInfo> v in AddonAnimations) {
				v.Value.SyncCoordsAndUris(DefaultFrameUri, DefaultFrameCoords);
			}
		}
	}
}
