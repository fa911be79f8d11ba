/*
 * Chooses how a parameter value is shown: plain, as a date, as a time, or as a time without
 * seconds.
 */
namespace easySET.LookupTablesXml
{
  public enum ParameterStyle
  { 
    Default, 
    Date,  
    Time,  
    TimeWithoutSecond  
  }
}
