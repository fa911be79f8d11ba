/*
 * Names the groups that parameters belong to, from respiration and alarm groups to patient, device
 * and humidifier groups.
 */
using DorneMex;
using TaldaLix;
using Storage;

namespace easySET.LookupTablesXml
{
  public enum ParameterGroupName
  {
    /// <summary>
    /// As the first member, this is the default value of any unassigned field of this type.
    /// </summary>
    NotDefined,
    CaratRespirationParameter,
    CaratAlarmParameter,
    ComfortGroup,
    TimesCountersGroup,
    PatientIdGroup,
    PatientAddressGroup,
    PatientAdditionalGroup,
    CommonGroup,
    CounterGroup,
    DeviceGroup,
    AccuGroup,
    TherapyGroup,
    NotificationGroup,
    HumidifierGroup,
    AlarmClockGroup,
  }
}
