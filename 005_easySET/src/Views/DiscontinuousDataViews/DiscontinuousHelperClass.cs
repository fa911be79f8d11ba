using System.Collections.Generic;

using DeviceLogs.Discontinuous;
using ExchangeData.DeviceIdentity;


namespace easySET.Views.DiscontinuousDataViews {
    /// <summary>
    /// Maps a device family to the event categories offered as log filters; the result lists are
    /// built fresh on each call, so callers may modify them.
    /// </summary>
    public static class DiscontinuousHelperClass {
        /// <summary>
        /// deviceIdentity is dereferenced without a check, so it must not be null.
        /// </summary>
        public static List<EventGroupName> GetDeviceSpecificEventFilterGroups(IDeviceIdentity deviceIdentity) {
            List<EventGroupName> eventFilterGroups = new List<EventGroupName>();
            if (deviceIdentity.GroupName == DeviceGroupName.RetinaLog) {
                eventFilterGroups.AddRange(new List<EventGroupName>{ 
                    EventGroupName.OpticalError,                                                        
                    EventGroupName.EventLoss, 
                    EventGroupName.EventReflect, EventGroupName.HighReflectEnd, 
                    EventGroupName.ReflectEnd, EventGroupName.LossEnd, 
                    EventGroupName.LineEnd, EventGroupName.SplitterBegin,
                    EventGroupName.SplitterEnd, EventGroupName.ThresholdCrossing,
                    EventGroupName.Events});
            }
            else if (deviceIdentity.GroupName == DeviceGroupName.FocusLog ||
                deviceIdentity.GroupName == DeviceGroupName.FocusPocket ||
                deviceIdentity.GroupName == DeviceGroupName.AF300) {
                // FocusLog, FocusPocket and AF300 share this shorter list, which adds FiberCut and
                // TransientErrorEnd.
                eventFilterGroups.AddRange(new List<EventGroupName>{
                    EventGroupName.OpticalError,                                                        
                    EventGroupName.HighReflectEnd, 
                    EventGroupName.FiberCut,                                         
                    EventGroupName.TransientErrorEnd,
                    EventGroupName.LossEnd,
                    EventGroupName.EventLoss,                     
                    EventGroupName.EventReflect,
                    EventGroupName.LineEnd});                
            }
            
            // Any other device family gets an empty list, never null, meaning no filter
            // categories.
            return eventFilterGroups;
        }
    }
}
