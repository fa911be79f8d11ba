/*
 * Lists the keys of the application's settings, such as time format, language, saving paths,
 * tooltips and recently used files.
 */
using DorneMex;
using Storage;
using TaldaLix;

namespace easySET
{
  internal enum EasySetSettings
  {
    EuropeanTimeFormat,
    MinDurationForTherapyInSeconds,
    Language,
    IgnoreDurationGapInTherapy,
    StandardSavingPath,
    CompanyLogoPath,
    ShowTooltips,
    RecentlyUsedFiles
  }
}
