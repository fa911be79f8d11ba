using System;
using System.Collections.Generic;

namespace Storage
{
  /// <summary>
  ///   Each element of the data is structured in this class with the ability to traverse from the children elements to
  ///   each single Byte of the data. Each element contains the ability to check which index and length those data have
  ///   and
  ///   has a tree structure.
  /// </summary>
  public class BaseStructuredElement
  {
    /// <summary>
    /// Only elements built with the second constructor have a parent; their bytes are read on
    /// demand from the root's buffer.
    /// </summary>
    private readonly BaseStructuredElement _parent;
    protected byte[] _fileData;
    protected List<BaseStructuredElement> Children;

    public BaseStructuredElement(string name, byte[] data, int indexInFile)
    {
      Name = name;
      _fileData = data;
      IndexInFileStream = indexInFile;

      // A null buffer gives length zero, so a root built without data has no bytes to walk.
      if (_fileData != null)
      {
        LengthInFileStream = _fileData.Length;
      }
      else
      {
        LengthInFileStream = 0;
      }

      Children = new List<BaseStructuredElement>();
    }

    /// <summary>
    /// This constructor keeps no buffer of its own; Data copies LengthInFileStream bytes starting
    /// at indexInFile from the root's stream.
    /// </summary>
    public BaseStructuredElement(string name, byte[] fileData, int indexInFile, int length,
      BaseStructuredElement parent)
    {
      _parent = parent;
      Name = name;
      IndexInFileStream = indexInFile;
      LengthInFileStream = length;
      Children = new List<BaseStructuredElement>();
    }

    /// <summary> The name of the element which data is represented </summary>
    public string Name { get; protected set; }

    /// <summary> The raw data of this element </summary>
    public byte[] Data
    {
      get
      {
        if (_fileData != null)
        {
          return _fileData;
        }
        // Each call allocates a new copy, so changes to the returned array never reach the file
        // buffer.
        var tempDate = new byte[LengthInFileStream];
        // Requires a parent chain that ends in a root holding a buffer; index and length must lie
        // within that buffer or Array.Copy throws.
        Array.Copy(_parent.GetFileStream(),
          IndexInFileStream,
          tempDate,
          0,
          LengthInFileStream);

        return tempDate;
      }
    }
    /// <summary> True, if this element is no real information container </summary>
    public bool IsLeaf => Children.Count == 0;

    /// <summary> The index of this element among the main device file </summary>
    public int IndexInFileStream { get; private set; }

    /// <summary> Number of subsequent bytes </summary>
    public int LengthInFileStream { get; private set; }

    public BaseStructuredElement[] GetChildren()
    {
      return Children.ToArray();
    }
    
    /// <summary> Add a child element </summary>
    public void AddChild(BaseStructuredElement newElement)
    {
      Children.Add(newElement);
    }
    
    /// <summary> Make this element printable </summary>
    public override string ToString()
    {
      return Data != null ? BitConverter.ToString(Data).Replace('-', ' ') : base.ToString();
    }

    private byte[] GetFileStream()
    {
      // Walks up to the root, so child indexes are absolute positions in the whole file, not
      // offsets within the parent.
      return _parent == null ? _fileData : _parent.GetFileStream();
    }
  }
}
