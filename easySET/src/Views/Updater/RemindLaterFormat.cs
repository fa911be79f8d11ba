/*
 * Unit of time for a remind-later delay: minutes, hours or days.
 */
namespace easySET.Views.Updater
{
  public enum RemindLaterFormat
  {
    Minutes,
    Hours,
    Days,
  }
}
