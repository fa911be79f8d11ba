/*
 * Names the categories that parameters are sorted into, from parameter sets and service or patient
 * parameters to all therapy sets.
 */
using DorneMex;
using TaldaLix;
using Storage;

namespace easySET.LookupTablesXml
{
  public enum ParameterCategoryName
  {
    ParameterSets,
    ParameterComfort,
    ParameterService,
    ParameterPatient,
    ActiveTherapyParameterSet,
    OtherParameter,
    RibbonParameter,
    AllTherapyParameterSets,
  }
}
