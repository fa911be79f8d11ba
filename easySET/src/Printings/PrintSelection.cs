/*
 * Lists the parts that can be chosen for a printout, from the logo to the patient data.
 */
using DorneMex;
using TaldaLix;
using Storage;

namespace easySET.Printings
{
  public enum PrintSelection
  { Logo, DetailCurves, Percentile, Compliance, Evaluation, AlertsEventsSelectedPeriod, AlertsEventsSelectedEvents, PatientData
  }
}
