using Renrebex.TalkingFriends;
using Renrebex.WinUtils.Storage;
using Windows.UI.Notifications;

namespace Renrebex.Utils
{
	/// <summary>
	/// Utility to create tiles that flip. It creates multiple tiles and rotates them.
	/// </summary>
	public class TileUtils
	{
		private static IsolatedStorageProperty<int> lastTile = new IsolatedStorageProperty<int> ("lastFlipTilePosition", 0);
		private static IsolatedStorageProperty<string[]> flipTiles = new IsolatedStorageProperty<string[]> ("availableFlipTiles",null);
		
		/// <summary>
		/// Creates flipping tile.
		/// </summary>
		/// <param name="imageUris">Uris to the images that make up the flip tile. 
		/// Images are flipped in order. Max number of images is 9</param>
		/// <param name="wideImageUris">Uris to the wide images that make up the flip tile. 
		/// Images are flipped in order. Max number of images is 9</param>
		public static void CreateFlipTile (string[] imageUris,string[] wideImageUris = null)
		{
			// Stores the rotation set and resets the position to 0 before rebuilding the queue.
			flipTiles.Value = imageUris;
			lastTile.Value = 0;//first tile;
			
			TileUpdater tileUpdater = TileUpdateManager.CreateTileUpdaterForApplication ();
			// Clearing first keeps tiles from an earlier call out of the new rotation.
			tileUpdater.Clear (); //remove all tiles that were created earlier
			// With queueing enabled the tile cycles through the queued notifications instead of
			// keeping only the latest; the platform queue holds at most five.
			tileUpdater.EnableNotificationQueue (true);
		
			// Square images are queued first, in array order; a null imageUris throws here after
			// the settings are already saved.
			for (int i = 0; i < imageUris.Length; i++) 
			{
				AddImageNotification (imageUris [i]);
			}

			if (wideImageUris != null)
			{
				for (int i = 0; i < wideImageUris.Length; i++)
				{
					// Wide images go into the same queue after the square ones.
					AddImageNotification (wideImageUris [i],TileTemplateType.TileWide310x150Image);
				}
			}
		}
		
		///Adds image to queue list of tile notifications
		private static void AddImageNotification (string imageUri, TileTemplateType templateType = TileTemplateType.TileSquare150x150Image)
		{
			// Each call creates its own updater for the application tile; the notifications land
			// in the same app queue.
			TileUpdater tileUpdater = TileUpdateManager.CreateTileUpdaterForApplication ();
			
			// get the XML of the tile
			Windows.Data.Xml.Dom.XmlDocument tileXml =
				TileUpdateManager.GetTemplateContent (templateType);
			
			if (tileXml != null)
			{
				// Setting the image
				Windows.Data.Xml.Dom.IXmlNode node = tileXml.GetElementsByTagName("image")[0];
				// Templates of the image kind have an "image" element with a src attribute; only
				// the first one is set.
				node.Attributes.GetNamedItem("src").NodeValue = imageUri;
				
				// setting the tile branding to show the app name
				Windows.Data.Xml.Dom.XmlElement visual = (Windows.Data.Xml.Dom.XmlElement)tileXml.GetElementsByTagName("binding").Item(0);
				// "name" shows the app name on the tile.
				visual.SetAttribute("branding", "name"); //or "none"
				
				// create the notification and update the tile
				Windows.UI.Notifications.TileNotification tileNotification = new Windows.UI.Notifications.TileNotification(tileXml);
				tileUpdater.Update (tileNotification);
			}
		}
	}
}
