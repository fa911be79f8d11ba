/*
 * Names the parameter sets: six short codes first, then service and patient sets, three numbered
 * therapy sets and further named sets.
 */
namespace easySET.LookupTablesXml
{
  public enum ParameterSetName
  {
    PCV,
    PSV,
    SIMVP,
    VCV,
    SIMVV,
    SIMV,
    ServiceSet,
    PatientSet,
    TherapySet_1,
    TherapySet_2,
    TherapySet_3,
    CommonSet,
    CounterSet,
    DeviceSet,
    AccuSet,
    ComfortSet,
    TherapySet,
    HumidifierSet,
    AlarmClockSet,
    NotificationSet
  }
}
