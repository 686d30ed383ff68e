/*
 * Collects one animation's frame coordinates and frame URIs separately, then pairs them in order.
 * Coordinates go straight into the serialized list. URIs wait in an unserialized staging list
 * until SyncCoordsAndUris sorts them and builds the serialized URI list, one entry per coordinate.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Renrebex.TalkingFriends.Addons {

	public class AddonAnimationInfo {
		public List<AddonAnimationCoords> AddonAnimationFrameCoords = new List<AddonAnimationCoords>();
		public List<Uri> AddonAnimationFrameUris = new List<Uri>();

		[JsonIgnore]
		private List<Uri> ParsedAddonAnimationFrameUris = new List<Uri>();

		public void AddAnimationFrameCoords(AddonAnimationCoords coords) {
			AddonAnimationFrameCoords.Add(coords);
		}

		public void AddAnimationFrameUri(Uri frameUri) {
			ParsedAddonAnimationFrameUris.Add(frameUri);
		}

		public List<Uri> GetAnimationFrameUris() {
			return AddonAnimationFrameUris;
		}

		public List<AddonAnimationCoords> GetAnimationFrameCoords() {
			return AddonAnimationFrameCoords;
		}

		public void SyncCoordsAndUris(Uri defaultUri, AddonAnimationCoords defaultCoords) {
			// Sorting by local path makes the frame order follow the file names, for example
			// frame01 before frame02.
			ParsedAddonAnimationFrameUris.Sort((Uri a, Uri b) => {
				return String.Compare(a.LocalPath, b.LocalPath);
			});

			int frameUriIndex = 0;
			int frameCoordsLength = AddonAnimationFrameCoords.Count;
			// Example: coords [A, placeholder, B, C] with sorted URIs [u1, u2] give URIs [u1,
			// default, u2, u2]. Placeholders take no staged URI, and once the staged URIs run out
			// the last one is repeated.
			for (int frameCoordsIndex = 0; frameCoordsIndex < frameCoordsLength; frameCoordsIndex++) {
				if (AddonAnimationFrameCoords[frameCoordsIndex] == AddonAnimationCoords.PlaceholderForDefault) {
					AddonAnimationFrameCoords[frameCoordsIndex] = defaultCoords;
					AddonAnimationFrameUris.Add(defaultUri);
				} else if (frameUriIndex == ParsedAddonAnimationFrameUris.Count) {
					AddonAnimationFrameUris.Add(ParsedAddonAnimationFrameUris[frameUriIndex - 1]);
				} else {
					AddonAnimationFrameUris.Add(ParsedAddonAnimationFrameUris[frameUriIndex++]);
				}
			}

			ParsedAddonAnimationFrameUris.Clear();
		}
	}
}
