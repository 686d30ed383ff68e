/*
 * Wraps the Windows share sheet and saving to the user's libraries. ShareLink and ShareFile store
 * what to share in static fields, subscribe a DataRequested handler, start a three-second
 * watchdog, open the share UI and then await a TaskCompletionSource. That source is finished by
 * the first of three paths: the watchdog when no data request arrived, the window being activated
 * again by code, or the data package being destroyed. The handlers fill the package from the
 * stored fields and unsubscribe themselves, and the end paths clear those fields. The bitmap
 * methods write a JPEG into local app storage first; the save methods copy into a subfolder of
 * Videos or Saved Pictures, creating it as needed.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Windows.ApplicationModel.DataTransfer;
using Windows.UI.Core;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Media.Imaging;
using Windows.Storage;
using Windows.Storage.Streams;
using Renrebex.Utils;

namespace Renrebex.Sharing 
{
	public class SharingHelper
	{
		/// <summary>
		/// Replaced on each ShareLink or ShareFile call; every completer uses TrySetResult, so only
		/// the first completion counts and later ones are ignored.
		/// </summary>
		private static TaskCompletionSource<bool> linkSharingComplete;
		private static TaskCompletionSource<bool> fileSharingComplete;
		/// <summary>
		/// The payload is kept in static fields because the DataRequested handler receives no
		/// arguments from the share call.
		/// </summary>
		private static Uri lastSharedLink;
		private static string lastSharedLinkTitle;
		private static string lastSharedLinkMessage;
		private static StorageFile lastSharedFile;
		private static string lastSharedFileTitle;
		private static string lastSharedFileMessage;
		/// <summary>
		/// Only assigned in ShareFile; the handlers unsubscribe through GetForCurrentView instead.
		/// </summary>
		private static DataTransferManager dataTransferManager;

		/// <summary>
		/// Shared by both share flows: reset by every watchdog start and set by whichever
		/// DataRequested handler runs.
		/// </summary>
		private static bool wasDataTransferManagerDataRequested = false;

		/// <summary>
		/// Should be called on UI-thread. 
		/// </summary>
		/// <returns>Returns whether video was uploaded to YouTube</returns>
		public static async Task<bool> ShareYoutubeVideo(
			StorageFile file,
			string title,
			string description,
			string linkTitle,
			string linkDescription)
		{
			TaskCompletionSource<VideoUploadResult> result = new TaskCompletionSource<VideoUploadResult>();
			// TrySetResult turns the callback into an awaitable result and ignores any repeated
			// callback.
			YoutubeHelper.UploadVideo(file, title, description, linkTitle, linkDescription, (s, r) =>
			{
				result.TrySetResult(r.Result);
			});

			VideoUploadResult uploadResult = await result.Task;
			// Only Success gives true; every other upload result gives false.
			return uploadResult == VideoUploadResult.Success;
		}

		/// <summary>
		/// Should be called on UI-thread. 
		/// </summary>
		public static async Task ShareLink(Uri link, string title, string message)
		{
			linkSharingComplete = new TaskCompletionSource<bool>();

			// Needed for the case user doesn't select any app in the share menu
			lastSharedLink = link;
			lastSharedLinkTitle = title;
			lastSharedLinkMessage = message;

			// Removing before adding keeps a single subscription when ShareLink is called again
			// before the handler ran; removing an absent handler does nothing.
			DataTransferManager.GetForCurrentView().DataRequested -= DataTransferManagerShareLink;
			DataTransferManager.GetForCurrentView().DataRequested += DataTransferManagerShareLink;

			// Not awaited, so the watchdog runs alongside the share UI.
			CheckIfShareMenuWasShown(linkSharingComplete);

			DataTransferManager.ShowShareUI();

			// The watchdog completes with false and the other paths with true, but the value is
			// discarded here.
			await linkSharingComplete.Task;
		}

		/// <summary>
		/// Should be called on UI-thread. 
		/// </summary>
		public static async Task ShareFile(StorageFile storageFile, string title, string message)
		{
			fileSharingComplete = new TaskCompletionSource<bool>();

			// Needed for the case user doesn't select any app in the share menu
			StorageFile sf = await StorageFile.GetFileFromPathAsync(storageFile.Path);
			lastSharedFile = sf;
			lastSharedFileTitle = title;
			lastSharedFileMessage = message;

			dataTransferManager = DataTransferManager.GetForCurrentView();
			dataTransferManager.DataRequested -= DataTransferManagerShareFile;
			dataTransferManager.DataRequested += DataTransferManagerShareFile;

			CheckIfShareMenuWasShown(fileSharingComplete);

			DataTransferManager.ShowShareUI();

			await fileSharingComplete.Task;
		}

		public static async Task ShareWritableBitmap(
			WriteableBitmap writableBitmap,
			string title,
			string message,
			string shareFileName = "image")
		{
			StorageFolder destination = Windows.Storage.ApplicationData.Current.LocalFolder;
			// ReplaceExisting means repeated shares with the same name overwrite one local file,
			// for example image.jpg.
			StorageFile sf = await destination.CreateFileAsync(shareFileName + ".jpg", CreationCollisionOption.ReplaceExisting);
			// The using block closes the JPEG stream before sharing starts.
			using (IRandomAccessStream ir = await sf.OpenAsync(FileAccessMode.ReadWrite))
			{
				await writableBitmap.ToStreamAsJpeg(ir);
			}

			await ShareFile(sf, title, message);
		}

		/// <summary>
		/// After timeout milliseconds, 3000 by default, the awaiting share method is released with
		/// false unless a data request arrived in the meantime.
		/// </summary>
		private async static void CheckIfShareMenuWasShown(TaskCompletionSource<bool> taskToCancel, int timeout = 3000)
		{
			wasDataTransferManagerDataRequested = false;

			await Task.Delay(timeout);

			if (!wasDataTransferManagerDataRequested)
			{
				if (taskToCancel != null)
				{
					taskToCancel.TrySetResult(false);
				}
			}
		}

		public static async Task<StorageFile> SaveFileToVideos(StorageFile videoFile, string videoFilePathAndFilename)
		{
			DateTime currenTime = DateTime.Now;

			// This trims the path before the file name, but keeps the file name.
			string fileName = Path.GetFileName(videoFilePathAndFilename);

			// This trims the file name and leaves the path.
			string destinationDirectory = videoFilePathAndFilename.Replace(fileName, "");
			StorageFolder destinationFolder = await FileUtils.GetOrCreateFolderFromPath(KnownFolders.VideosLibrary, destinationDirectory);

			// Create file
			StorageFile destinationStorageFile = await destinationFolder.CreateFileAsync(fileName, CreationCollisionOption.GenerateUniqueName);

			// Copy file
			using (IRandomAccessStream destinationStream = await destinationStorageFile.OpenAsync(FileAccessMode.ReadWrite))
			{
				using (IRandomAccessStream sourceStream = await videoFile.OpenAsync(FileAccessMode.Read))
				{
					// Both streams start at offset 0, and CopyAndCloseAsync closes the output
					// stream when the copy ends.
					await RandomAccessStream.CopyAndCloseAsync(sourceStream.GetInputStreamAt(0), destinationStream.GetOutputStreamAt(0));
				}
			}

			return destinationStorageFile;
		}

		public static async Task SaveWriteableBitmapToPhotos(WriteableBitmap writableBitmap, string filename = "image.jpg")
		{
			StorageFolder destination = Windows.Storage.ApplicationData.Current.LocalFolder;
			StorageFile sf = await destination.CreateFileAsync(filename, CreationCollisionOption.ReplaceExisting);
			using (IRandomAccessStream ir = await sf.OpenAsync(FileAccessMode.ReadWrite))
			{
				await writableBitmap.ToStreamAsJpeg(ir);
			}

			// The same name serves as the photos path, so by default the copy lands at the root of
			// Saved Pictures as image.jpg or a uniquely renamed variant.
			await SharingHelper.SavePictureToPhotos(sf, filename);
		}

		/// <summary>
		/// The overloads pass the data down as StorageFile, random-access stream, then .NET Stream;
		/// each layer disposes the stream it opened.
		/// </summary>
		public static async Task<StorageFile> SavePictureToPhotos(StorageFile pictureFile, string photosPath)
		{
			using (IRandomAccessStream pictureStream = await pictureFile.OpenAsync(FileAccessMode.Read))
			{
				return await SharingHelper.SavePictureToPhotos(pictureStream, photosPath);
			}
		}

		public static async Task<StorageFile> SavePictureToPhotos(IRandomAccessStream pictureStream, string photosPath)
		{
			StorageFile localFile = null;
			using (Stream stream = pictureStream.AsStream(0))
			{
				localFile = await SharingHelper.SavePictureToPhotos(stream, photosPath);
			}

			return localFile;
		}

		public static async Task<StorageFile> SavePictureToPhotos(Stream pictureStream, string photosPath)
		{
			// This trims the path before the file name, but keeps the file name.
			string fileName = Path.GetFileName(photosPath);

			// This trims the file name and leaves the path.
			string destinationDirectory = photosPath.Replace(fileName, "");
			// Same path split as in SaveFileToVideos, rooted at Saved Pictures.
			StorageFolder destinationFolder = await FileUtils.GetOrCreateFolderFromPath(KnownFolders.SavedPictures, destinationDirectory);

			// Create file
			StorageFile destinationStorageFile = await destinationFolder.CreateFileAsync(fileName, CreationCollisionOption.GenerateUniqueName);

			// Copy file
			using (IInputStream sourceStream = pictureStream.AsInputStream())
			{
				using (var destinationStream = await destinationStorageFile.OpenAsync(FileAccessMode.ReadWrite))
				{
					using (var outputStream = destinationStream.GetOutputStreamAt(0))
					{
						await RandomAccessStream.CopyAndCloseAsync(sourceStream, destinationStream);
					}
				}
			}

			return destinationStorageFile;
		}

		/// <summary>
		/// Runs when a target app asks for data; the deferral is completed in finally, so the
		/// request is released even if filling the package throws.
		/// </summary>
		private static void DataTransferManagerShareLink(DataTransferManager sender, DataRequestedEventArgs args)
		{
			wasDataTransferManagerDataRequested = true;

			DataRequest request = args.Request;
			DataRequestDeferral deferral = request.GetDeferral();

			try
			{
				request.Data.Properties.Title = lastSharedLinkTitle;
				// Description is never null: an absent message becomes an empty string.
				request.Data.Properties.Description = lastSharedLinkMessage == null ? String.Empty : lastSharedLinkMessage;

				// Text is added only for a non-empty message, so a null or "" message shares just
				// the link.
				if (!String.IsNullOrEmpty(lastSharedLinkMessage))
				{
					request.Data.SetText(lastSharedLinkMessage);
				}

				if (lastSharedLink != null)
				{
					request.Data.SetWebLink(lastSharedLink);
				}
			}
			finally
			{
				// Unsubscribing here means a later share UI opened elsewhere will not receive this
				// link.
				DataTransferManager.GetForCurrentView().DataRequested -= DataTransferManagerShareLink;

				request.Data.Destroyed += LinkSharingDataPackageDestroyed;

				// Once the package is filled, the next code activation of the window ends the
				// share.
				Window.Current.Activated += EndLinkSharing;

				deferral.Complete();
			}
		}

		static void EndLinkSharing(object sender, WindowActivatedEventArgs args)
		{
			// Only CodeActivated ends sharing; pointer activation and deactivation leave the task
			// waiting.
			if (args.WindowActivationState == CoreWindowActivationState.CodeActivated)
			{
				Window.Current.Activated -= EndLinkSharing;

				linkSharingComplete.TrySetResult(true);

				lastSharedLink = null;
				lastSharedLinkMessage = null;
				lastSharedLinkTitle = null;
			}
		}

		static void EndFileSharing(object sender, WindowActivatedEventArgs args)
		{
			if (args.WindowActivationState == CoreWindowActivationState.CodeActivated)
			{
				Window.Current.Activated -= EndFileSharing;

				fileSharingComplete.TrySetResult(true);

				lastSharedFile = null;
				lastSharedFileMessage = null;
				lastSharedFileTitle = null;
			}
		}

		/// <summary>
		/// Async so it can await the file lookup; the deferral keeps the request open across that
		/// await.
		/// </summary>
		async static void DataTransferManagerShareFile(DataTransferManager sender, DataRequestedEventArgs args)
		{
			wasDataTransferManagerDataRequested = true;

			DataRequest request = args.Request;
			DataRequestDeferral deferral = request.GetDeferral();

			try
			{
				request.Data.Properties.Title = lastSharedFileTitle;
				request.Data.Properties.Description = lastSharedFileMessage == null ? String.Empty : lastSharedFileMessage;

				if (!String.IsNullOrEmpty(lastSharedFileMessage))
				{
					request.Data.SetText(lastSharedFileMessage);
				}

				StorageFile[] files = new StorageFile[1];
				// If the file can't be resolved, the catch below leaves the package without
				// storage items.
				files[0] = await StorageFile.GetFileFromPathAsync(lastSharedFile.Path);
				request.Data.SetStorageItems(files);
			}
			catch (Exception)
			{
				// The package is sent without items when the file can't be resolved.
			}
			finally
			{
				request.Data.Destroyed += FileDataPackageDestroyed;

				DataTransferManager.GetForCurrentView().DataRequested -= DataTransferManagerShareFile;

				Window.Current.Activated += EndFileSharing;

				deferral.Complete();
			}
		}

		static void LinkSharingDataPackageDestroyed(DataPackage sender, object args)
		{
			// Detaching keeps one package from completing the flow twice.
			if (sender != null)
			{
				sender.Destroyed -= LinkSharingDataPackageDestroyed;
			}

			// Fallback if the app is deactivated before sharing ended i.e. the view loses focus
			if (linkSharingComplete != null)
			{
				// If EndLinkSharing already finished the task, this TrySetResult has no effect,
				// but the fields are still cleared.
				linkSharingComplete.TrySetResult(true);

				lastSharedLink = null;
				lastSharedLinkMessage = null;
				lastSharedLinkTitle = null;
			}
		}

		static void FileDataPackageDestroyed(DataPackage sender, object args)
		{
			if (sender != null)
			{
				sender.Destroyed -= FileDataPackageDestroyed;
			}

			// Fallback if the app is deactivated before sharing ended i.e. the view loses focus
			if (fileSharingComplete != null)
			{
				// Same fallback as for links: completes the file share with true if nothing did so
				// earlier.
				fileSharingComplete.TrySetResult(true);

				lastSharedFile = null;
				lastSharedFileMessage = null;
				lastSharedFileTitle = null;
			}
		}
	}
}
