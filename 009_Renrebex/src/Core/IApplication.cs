/*
 * Sets out the app's lifecycle calls (start, stop, pause, resume), switches touch processing on
 * and off, refreshes size, updates the grid button, and takes popup-closing and push-subscription
 * callbacks.
 */
using System;

namespace Renrebex.Core
{
    public interface IApplication
    {
        void Start();

        void Stop();

        void Pause();

        void Resume();

        void StopTouchProcessing();

        void StartTouchProcessing();

        void RefreshSize();

        void UpdateGridButtonState(bool visible);

        void UpdateGridButtonUri(Uri uri);

        void OnPopupClosing();

        void OnPushNotificationSubscriptionChanged(bool subscribed);
    }
}
