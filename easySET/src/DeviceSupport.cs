/*
 * Grades device support with explicit integer values, from not supported (0) up to full support
 * (3).
 */
namespace easySET
{
  public enum DeviceSupport // donn't change!!
  {
    NotSupported = 0,
    NoFirmwareSupport = 1,
    TestMode = 2,
    Yes = 3
  }
}
