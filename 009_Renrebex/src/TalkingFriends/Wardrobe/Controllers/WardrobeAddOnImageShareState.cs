/*
 * UI state that displays an add-on's preview image for sharing. It is entered by Forward from the
 * add-on preview state, which passes an AddOnBitmapData. It puts the item title and bitmap into
 * the sharing view and hands the composed image to a WardrobePublisher. Back gives the sharing
 * list the first chance to handle the press and returns to the preview state only once the list is
 * closed. Close goes straight to the main state.
 */
using System;

using Windows.UI.Xaml;
using Windows.UI.Xaml.Media.Imaging;
using Renrebex.UI.State;
using Renrebex.TalkingFriends.Wardrobe.Model;
using Renrebex.TalkingFriends.Wardrobe.View;

namespace Renrebex.TalkingFriends.Wardrobe.Controllers {
	using Renrebex.WinUtils;
	using Utils = Renrebex.WinUtils.Utils;
	
	public class WardrobeAddOnImageShareState : UiState {
		
		/// <summary>
		/// Must be assigned before the first OnAction call, because every branch dereferences it.
		/// </summary>
		private WardrobeViewHelper wardrobeViewHelper;
		
		public WardrobeViewHelper WardrobeViewHelper {
			get {
				return wardrobeViewHelper;
			}
			set {
				this.wardrobeViewHelper = value;
			}
		}

		public override void OnAction(UiAction action, Object actionObject, UiState callerState) {
			// This is an explicit cast, so an action that is not a WardrobeAction throws
			// InvalidCastException here.
			WardrobeAction wardrobeAction = (WardrobeAction) action;
			switch (wardrobeAction.Type) {
				case WardrobeActionType.Forward: {
					Utils.Assert.State(callerState == wardrobeViewHelper.AddOnPreviewState, "Invalid caller state " + callerState);
					AddOnBitmapData addOnBitmapData = actionObject as AddOnBitmapData;
					Utils.Assert.NotNull(addOnBitmapData, "Unexpected data type for state: " + callerState);
					// A wrong payload type makes the as-cast yield null, and this return keeps the
					// view untouched whatever the assertion above does.
					if (addOnBitmapData == null) {
						return;
					}
					wardrobeViewHelper.ImageSharingView.WardrobePreviewImageView.SetText(((AddOnBitmapData) actionObject).Item.Title);
					wardrobeViewHelper.ImageSharingView.WardrobePreviewImageView.SetImage(addOnBitmapData.Image);
					// The text and image are set on the preview view before the composed image is
					// requested from it, so the shared image is built from the view after both
					// have been applied.
					wardrobeViewHelper.ShowImageSharingView();
					BitmapImage bitmap = addOnBitmapData.Image;
					BitmapImage imageText = wardrobeViewHelper.ImageSharingView.WardrobePreviewImageView.GetComposedImage(bitmap);
					WardrobePublisher publisher = new WardrobePublisher(wardrobeViewHelper.SharingListViewHelper);
					publisher.Publish(imageText, ((AddOnBitmapData) actionObject).Item.Title);
					
					break;
				}
					
				case WardrobeActionType.Back: {
					Utils.Assert.State(callerState == this, "Invalid caller state " + callerState);
					// If the sharing list is open, it handles the back press first; if it is still
					// shown afterwards, the press was used up and this state stays active.
					if (wardrobeViewHelper.SharingListViewHelper.IsShown) {
						wardrobeViewHelper.SharingListViewHelper.OnBackPressed();
						if(wardrobeViewHelper.SharingListViewHelper.IsShown){
							return;
						}
					}
					wardrobeViewHelper.SharingListViewHelper.Hide();
					// Makes the parent view visible again and forces a layout pass before Back is
					// passed on to the preview state.
					wardrobeViewHelper.ParentViewGroup.Visibility = Visibility.Visible;
					wardrobeViewHelper.ParentViewGroup.InvalidateMeasure();
					wardrobeViewHelper.ParentViewGroup.UpdateLayout();
					wardrobeViewHelper.StateManager.FireAction(wardrobeViewHelper.AddOnPreviewState, action);
					break;
				}
					
				case WardrobeActionType.Close: {
					Utils.Assert.State(callerState == this, "Invalid caller state " + callerState);
					wardrobeViewHelper.SharingListViewHelper.Hide();
					wardrobeViewHelper.StateManager.FireAction(wardrobeViewHelper.MainState, action);
					break;
				}
					
				default: {
					ThrowOnUnknownAction(action, callerState, wardrobeViewHelper.StateManager);
					return;
				}
			}
		}
		
		/// <summary>
		/// Pairs an add-on item with its preview bitmap; the preview state's ShareAddon branch
		/// creates it and forwards it as the payload of this state's Forward action.
		/// </summary>
		internal class AddOnBitmapData {
			
			public WardrobeAddOnItem Item { get; private set; }
			public BitmapImage Image { get; private set; }
			
			public AddOnBitmapData(WardrobeAddOnItem item, BitmapImage image) {
				this.Item = item;
				this.Image = image;
			}
		}
	}
}
