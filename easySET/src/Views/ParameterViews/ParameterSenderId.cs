/*
 * Marks whether a parameter change came from the user or from a command; the values start at 1,
 * not 0.
 */
namespace easySET.Views.ParameterViews
{
  public enum ParameterSenderId : uint
  {
    User = 1,
    Command = 2
  }
}
