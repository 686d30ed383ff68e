/*
 * Turns shaking of the device into a SNOWING action while the main state is entered. The handler
 * listens for application lifecycle events. It attaches to the default accelerometer on activation
 * or initialisation and detaches on deactivation or closing. Each reading is compared with the
 * last accepted one: a fast change that also reverses direction counts as a shake. The time,
 * position and speed fields carry state between calls of the reading handler.
 */
using System;

using Windows.Devices.Sensors;

using Renrebex.Core.Gamelogic;
using Renrebex.Core.Utils;
using Renrebex.TalkingFriends.Events;
using Renrebex.GameClient.GameLogic;

namespace Renrebex.GameClient.Sensor
{
    public class ShakeSensorHandler : IEventListener
    {
        /// <summary>
        /// Compared with the change in acceleration per second; the speed must exceed this value,
        /// not just reach it.
        /// </summary>
        private const int SPEED_THRESHOLD = 100;

        /// <summary>
        /// -1 means no reading has been accepted yet, which blocks a shake on the very first
        /// reading.
        /// </summary>
        private long lastUpdate = -1, currentTime = -1;
        private float last_x;
        private float last_y;
        private float last_z;
        private float current_x;
        private float current_y;
        private float current_z;
        private float currentSpeed = 0;

        private readonly Main main;
        private Accelerometer accelerometer;

        public ShakeSensorHandler(Main main)
        {
            this.main = main;
        }

        /// <summary>
        /// Must be called to start; it subscribes to the events and also attaches to the sensor
        /// right away.
        /// </summary>
        public void AfterPropertiesSet()
        {
            EventBus.Instance.AddListener(CommonEvents.ApplicationActivated, this);
            EventBus.Instance.AddListener(CommonEvents.ApplicationDeactivated, this);
            EventBus.Instance.AddListener(CommonEvents.ApplicationInitialized, this);
            EventBus.Instance.AddListener(CommonEvents.ApplicationClosing, this);

            Register();
        }

        public void OnEvent(int eventId, object eventData)
        {
            switch (eventId)
            {
                case CommonEvents.ApplicationActivated:
                case CommonEvents.ApplicationInitialized:
                    Register();
                    break;
                case CommonEvents.ApplicationDeactivated:
                case CommonEvents.ApplicationClosing:
                    UnRegister();
                    break;
            }
        }

        public async void OnSensorValueChanged(Accelerometer sender, AccelerometerReadingChangedEventArgs e)
        {
            var reading = e.Reading;
            var timestamp = reading.Timestamp;
            float x = (float)reading.AccelerationX, 
                  y = (float)reading.AccelerationY, 
                  z = (float)reading.AccelerationZ;

            // Uses the clock, not the reading's timestamp. Readings under 15 ms after the last
            // accepted one are dropped and don't update the stored values.
            currentTime = TimeUtils.CurrentMiliseconds();
            var timeDiff = currentTime - lastUpdate;

            if (timeDiff < 15)
                return;

            current_x = x;
            current_y = y;
            current_z = z;

            var diff_x = current_x - last_x;
            var diff_y = current_y - last_y;
            var diff_z = current_z - last_z;
            
            // The size of the change is divided by the elapsed milliseconds and scaled to per
            // second. From (0,0,1) to (0,0,-1) in 20 ms gives 2/20*1000 = 100, which does not
            // exceed the threshold; in 16 ms it gives 125, which does.
            currentSpeed = (float)(Math.Sqrt(diff_x * diff_x + diff_y * diff_y + diff_z * diff_z) / timeDiff * 1000);
            
            // A negative dot product means the acceleration turned by more than 90 degrees;
            // (0,0,1) to (0,0,-1) gives -1.
            if (lastUpdate != -1 && currentSpeed > SPEED_THRESHOLD && current_x * last_x + current_y * last_y + current_z * last_z < 0)
            {
                OnShake();
            }
            
            lastUpdate = currentTime;
            last_x = current_x;
            last_y = current_y;
            last_z = current_z;
        }

        private void OnSensorShaken(Accelerometer sender, Windows.Devices.Sensors.AccelerometerShakenEventArgs e)
        {
            OnShake();
        }

        /// <summary>
        /// Shakes in any other state, or before the main state has entered, are ignored.
        /// </summary>
        private void OnShake()
        {
            State state = main.StateManager.CurrentState;
            if (state is Renrebex.GameClient.GameLogic.MainState && state.Entered)
            {
                main.StateManager.FireAction(SantaActions.SNOWING);
            }
        }

        private void Register()
        {
            // Attaches only when a sensor exists and none is held, so repeated activation events
            // don't fetch it again. The interval is 20 ms unless the sensor's minimum is larger,
            // and removing the handler before adding it keeps a single subscription.
            if (Accelerometer.GetDefault() != null)
            {
                if (accelerometer == null)
                {
                    accelerometer = Accelerometer.GetDefault();
                    accelerometer.ReportInterval = Math.Max((uint)20, accelerometer.MinimumReportInterval);
                    accelerometer.ReadingChanged -= OnSensorValueChanged;
                    accelerometer.ReadingChanged += OnSensorValueChanged;
                }
            }
        }

        private void UnRegister()
        {
            // Clearing the field lets the next Register fetch the sensor and attach again.
            if (accelerometer != null)
            {
                accelerometer.ReadingChanged -= OnSensorValueChanged;
                accelerometer = null;
            }
        }
    }
}
