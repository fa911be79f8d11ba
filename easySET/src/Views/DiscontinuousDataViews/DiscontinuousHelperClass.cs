/*
 * Chooses which event filter groups apply to a device's discontinuous log data, based only on the
 * group name in its identity. The single static method builds a fresh list on each call from one
 * of two fixed sets and shares no state.
 */
using System.Collections.Generic;

using DeviceLogs.Discontinuous;
using ExchangeData.DeviceIdentity;


namespace easySET.Views.DiscontinuousDataViews {
    public static class DiscontinuousHelperClass {
        /// <summary>
        /// Reads GroupName without a null check, so deviceIdentity must not be null.
        /// </summary>
        public static List<EventGroupName> GetDeviceSpecificEventFilterGroups(IDeviceIdentity deviceIdentity) {
            List<EventGroupName> eventFilterGroups = new List<EventGroupName>();
            // RetinaLog devices get eleven groups, from OpticalError through to the general Events
            // group, added in the order listed.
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
            else if (deviceIdentity.GroupName == DeviceGroupName.Carat ||
                deviceIdentity.GroupName == DeviceGroupName.Lavi ||
                deviceIdentity.GroupName == DeviceGroupName.Trend3) {
                // The TLV devices share this shorter list: the groups their event logs are sorted
                // into.
                eventFilterGroups.AddRange(new List<EventGroupName>{
                    EventGroupName.TechnicalAlarm,                                                        
                    EventGroupName.TherapyAlarm, 
                    EventGroupName.DeviceError,                                         
                    EventGroupName.ManualOperations,
                    EventGroupName.ParameterValue,
                    EventGroupName.AccuInformation,                     
                    EventGroupName.Humidifier,
                    EventGroupName.Service});                
            }
            
            // Any other group name falls through both branches, so the caller receives an empty
            // list rather than null.
            return eventFilterGroups;
        }
    }
}
