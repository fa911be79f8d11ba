using System;

namespace Storage
{
  /// <summary>
  ///   Every device supported by the application and every file format supported by this storage must have an own
  ///   FileDescription, such as the CswFileDescription.
  /// </summary>
  public abstract class BaseFileDescription : BaseStructuredElement
  {
    protected BaseFileDescription(string nameOfFile) : base(nameOfFile, null, 0) { }

    /// <summary>
    /// Splits the whole stream into top-level elements, each placed right after the previous one;
    /// the derived class decides what element starts at each index.
    /// </summary>
    public void InterpretStream(byte[] stream, string nameOfFile)
    {
      _fileData = stream;
      Name = nameOfFile;
      int index = 0;
      int indexByte = -1;

      while (index < Data.Length)
      {
        // If the index did not advance since the last pass (null result or zero length), the loop
        // throws instead of spinning forever.
        if (index == indexByte)
        {
          throw new InvalidProgramException();
        }

        indexByte = index;
        BaseStructuredElement newElement = InterpretElementAt(Data, index, this);

        if (newElement != null)
        {
          index += newElement.LengthInFileStream;
          Children.Add(newElement);
        }
      }
    }

    protected abstract BaseStructuredElement InterpretElementAt(byte[] rawData, int index,
      BaseStructuredElement parent);
    
  }
}
