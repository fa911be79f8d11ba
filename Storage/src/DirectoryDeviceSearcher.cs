/*
 * Tracks device identities found in TLV exchange files. Sources are a list of workspace file
 * paths, read once on Start, and removable drives, polled by a timer. Start, Stop and Pause move
 * the status between three values and rebuild the timer. Each tick walks every ready removable
 * drive and hands each folder holding a DEVICE._ID file to a TlvDirectoryProcessor, then drops USB
 * identities that the scan did not report again. Processors report identities through
 * OnNewFileIdentityFound, and both identity lists are shared with the timer's thread under
 * _identitiesLock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Timers;
using CommunicationLayer.DeviceSearch;
using ExchangeData;
using ExchangeData.DeviceIdentity;
using ExchangeData.EventArgs;
using Enums = ExchangeData.Enums;
using IDeviceIdentity = ExchangeData.DeviceIdentity.IDeviceIdentity;

namespace Storage
{
  /// <summary>Searches and read identities about the respective exchange-file. The searching will be invoked and controlled based
  /// on the program main flow</summary>
  public sealed class DirectoryDeviceSearcher : IDeviceSearcher
  {
    /// <summary>
    /// Paths added by AddWorkspaces; each entry is treated as a file path and is read only when
    /// Start runs.
    /// </summary>
    private readonly List<string> _availableHddWorkspaces;

    /// <summary> A collection of found detectedDevices.
    /// Identity of detectedDevices must have distinctive serial number and/or a user defined name. </summary>
    private List<IDeviceIdentity> _foundFileIdentities;
    /// <summary>
    /// Identities reported during the current removable-drive scan; DeleteLostIdentities compares
    /// the found list against it and then empties it for the next tick.
    /// </summary>
    private readonly List<IDeviceIdentity> _curSearchingLoopFoundFileIdentities;
    /// <summary>Guards both identity lists: the timer's pool thread and the callers change them.</summary>
    private readonly object _identitiesLock = new object();
    /// <summary>
    /// Null while stopped or paused; SetupTimer drops it, so a tick still running sees null and
    /// does not restart polling.
    /// </summary>
    private Timer _timer;
    
    private Enums.EnumDevSearcherStatus _deviceSearcherStatus = Enums.EnumDevSearcherStatus.Stop;
    /// <summary>
    /// Seconds between scans; SetupTimer turns 2 into an interval of 2000 ms.
    /// </summary>
    private const int DetectionInterval = 2;

    /// <summary>
    /// Event occur when new DeviceIdentity will be find.
    /// </summary>
    public event EventHandler<DeviceIdentitiesArgs> DevicesChanged;

    /// <summary>
    /// Property for the actual Searching status. 
    /// </summary>
    public Enums.EnumDevSearcherStatus SearchingStatus => _deviceSearcherStatus;

    /// <summary>Event occur when the DeviceSearcherStatus is changed </summary>
    public event EventHandler<DeviceSearcherStatusChangedArgs> DeviceSearcherStatusChanged;

    private static readonly DirectoryDeviceSearcher Instance = new DirectoryDeviceSearcher(false);

    public static DirectoryDeviceSearcher GetInstance()
    {
      return Instance;
    }

    private DirectoryDeviceSearcher(bool startSearch)
    {
      _availableHddWorkspaces = new List<string>();
      _foundFileIdentities = new List<IDeviceIdentity>();
      _curSearchingLoopFoundFileIdentities = new List<IDeviceIdentity>();

      if (startSearch)
      {
        Start();
      }
      else
      {
        // The status already starts as Stop, so this call leaves everything unchanged and the
        // instance stays idle until Start.
        Stop();
      }
    }

    public void Start()
    {
      // Calling Start while already started does nothing.
      if (_deviceSearcherStatus != Enums.EnumDevSearcherStatus.Start)
      {
        // if some cleaning of available identities is necessary
        if (_foundFileIdentities != null && _deviceSearcherStatus != Enums.EnumDevSearcherStatus.Pause)
        {
          // Coming from Stop the old list is cleared; coming from Pause it is kept, so identities
          // survive a pause and resume.
          lock (_identitiesLock)
          {
            _foundFileIdentities.Clear();
          }
        }
        _deviceSearcherStatus = Enums.EnumDevSearcherStatus.Start;

        // Workspace files are read once here; the timer scans only removable drives, and its first
        // scan runs one interval after Start.
        ReadFileIdentitiesFromWorkspaces();
        SetupTimer(automaticSearch: true);
        DeviceSearcherStatusChanged?.Invoke(this, new DeviceSearcherStatusChangedArgs(Enums.EnumDevSearcherStatus.Start));
      }
    }

    public void Stop()
    {
      if (_deviceSearcherStatus != Enums.EnumDevSearcherStatus.Stop)
      {
        // Stop empties the list but raises no DevicesChanged, so listeners hear only of the status
        // change.
        lock (_identitiesLock)
        {
          _foundFileIdentities?.Clear();
        }
        _deviceSearcherStatus = Enums.EnumDevSearcherStatus.Stop;
        SetupTimer(automaticSearch: false);
        DeviceSearcherStatusChanged?.Invoke(this, new DeviceSearcherStatusChangedArgs(Enums.EnumDevSearcherStatus.Stop));
      }
    }

    public void Pause()
    {
      // Pause only acts while started.
      if (_deviceSearcherStatus == Enums.EnumDevSearcherStatus.Start)
      {
        _deviceSearcherStatus = Enums.EnumDevSearcherStatus.Pause;
        SetupTimer(automaticSearch: false);
        DeviceSearcherStatusChanged?.Invoke(
          this,
          new DeviceSearcherStatusChangedArgs(_deviceSearcherStatus = Enums.EnumDevSearcherStatus.Pause));
      }
    }

    /// <summary> Identity of device identities must have distinctive serial number and/or a user defined name. </summary>
    /// <returns> Instance of IEnumerable with DeviceIdentityContainers for the found devices. </returns>
    public IEnumerable<IDeviceIdentity> GetAvailableDevices()
    {
      lock (_identitiesLock)
      {
        // Returns a copy taken under the lock, so callers can enumerate it while the timer thread
        // changes the list.
        return _foundFileIdentities.ToList();
      }
    }

    /// <summary>
    /// Fügen Sie den angegebenen Verzeichnissen einen neuen Eintrag hinzu.
    /// </summary>
    /// <param name="newWorkspaces">Die hinzuzufügenden Einträge.</param>
    public void AddWorkspaces(List<string> newWorkspaces)
    {
      // Not locked and not read until the next Start, so workspaces added while started are picked
      // up only after Stop or Pause and then Start.
      _availableHddWorkspaces.AddRange(newWorkspaces);
    }

    private void SetupTimer(bool automaticSearch)
    {
      // Detaches the old timer first, so no old timer keeps ticking and no second handler is
      // attached.
      if (_timer != null)
      {
        _timer.Stop();
        _timer.Elapsed -= OnTimer_Elapsed;
        _timer = null;
      }

      if (automaticSearch)
      {
        _timer = new Timer { Interval = 1000 * DetectionInterval };
        _timer.Elapsed += OnTimer_Elapsed;
        _timer.Start();
      }
    }

    private void OnTimer_Elapsed(object sender, ElapsedEventArgs e)
    {
      // Stopping the timer during the scan keeps ticks from overlapping when a scan takes longer
      // than the interval.
      _timer?.Stop();

      try
      {
        ReadFileIdentitiesFromChangeableDrives();
        // Only UsbStorage identities can be dropped here, so identities from workspace files stay
        // until Stop.
        DeleteLostIdentities(ConnectionType.UsbStorage);
      }
      finally
      {
        // Restarted also after a failed scan (e.g. an unreadable folder), so polling goes on.
        if (_timer != null && SearchingStatus == Enums.EnumDevSearcherStatus.Start)
        {
          _timer.Start();
        }
      }
    }

    /// <summary>
    /// Removes identities of the given connection type that the scan just finished did not report,
    /// such as those on a drive removed since the last tick.
    /// </summary>
    private void DeleteLostIdentities(ConnectionType fileConnectionType)
    {
      List<IDeviceIdentity> delIdentity = new List<IDeviceIdentity>();
      DeviceIdentitiesArgs changedArgs = null;
      lock (_identitiesLock)
      {
        foreach (var foundFiles in _foundFileIdentities)
        {
          var add = true;
          foreach (var currentLoopFound in _curSearchingLoopFoundFileIdentities)
          {
            if (currentLoopFound.Equals(foundFiles))
            {
              add = false;
              break;
            }
          }

          if (add && foundFiles.ConnectionType == fileConnectionType)
          {
            delIdentity.Add(foundFiles);
          }
        }

        // The list shrinks only when a DevicesChanged handler is subscribed; without one, lost
        // identities stay in it.
        if (delIdentity.Count > 0 && DevicesChanged != null)
        {
          _foundFileIdentities = _foundFileIdentities.Except(delIdentity).ToList();
          changedArgs = new DeviceIdentitiesArgs(
            new System.Collections.ObjectModel.ReadOnlyCollection<IDeviceIdentity>(_foundFileIdentities.ToList()));
        }
        // Cleared in every case, so each tick starts from an empty per-scan list.
        _curSearchingLoopFoundFileIdentities.Clear();
      }
      // Raised outside the lock: a handler may wait for the UI thread, which may wait for the lock.
      if (changedArgs != null)
      {
        DevicesChanged?.Invoke(this, changedArgs);
      }
    }

    private void ReadFileIdentitiesFromWorkspaces()
    {
      foreach (var direc in _availableHddWorkspaces)
      {
        if (File.Exists(direc))
        {
          var newFile = new FileInfo(direc);
          // Accepts TLV file data that is not TLV preset data; directories and missing paths fail
          // File.Exists and are skipped.
          if (FileOpening.IsTlvFileData(newFile) && !FileOpening.IsTlvPresetData(newFile))
          {
            TlvDirectoryProcessor processor = new TlvDirectoryProcessor(newFile, ConnectionType.File);
            processor.FoundFileIdentity += OnNewFileIdentityFound;
            processor.StartReadingFileIdentity();
          }
        }
      }
    }

    private void ReadFileIdentitiesFromChangeableDrives()
    {
      var drives = DriveInfo.GetDrives();
      foreach (var curDrive in drives)
      {
        // Drives that are not ready are skipped before their type is checked.
        if (curDrive.IsReady)
        {
          if (curDrive.DriveType == DriveType.Removable)
          {
            TraverseWorkspace(curDrive.RootDirectory.FullName, ConnectionType.UsbStorage);
          }
        }
      }
    }

    private void TraverseWorkspace(string currentDirectory, ConnectionType connectionType)
    {
      if (currentDirectory == null)
      {
        return;
      }

      if (currentDirectory == string.Empty)
      {
        return;
      }

      try
      {
        var dirInfo = new DirectoryInfo(currentDirectory);

        if (!dirInfo.Exists)
        {
          return;
        }
         
        foreach (FileInfo file in dirInfo.GetFiles())
        {
            // The name compare ignores case, so device._id matches too; the processor gets the
            // folder, not the file.
            if (file.Name.ToUpperInvariant() == "DEVICE._ID")
            {
              TlvDirectoryProcessor processor = new TlvDirectoryProcessor(currentDirectory, connectionType);
              processor.FoundFileIdentity += OnNewFileIdentityFound;
              processor.StartReadingFileIdentity();
            }
        }

        string[] subdirectories = Directory.GetDirectories(currentDirectory);

        foreach (string dir in subdirectories)
        {
          var currentDir = new DirectoryInfo(dir);

          // Only folders named exactly Temp, case kept, are skipped, and their whole subtree is
          // not visited.
          if (currentDir.Name == "Temp")
          {
            continue;
          }

          TraverseWorkspace(dir, connectionType);
        }
      }
      catch (Exception ex)
      {
        // Wraps any failure, including one already wrapped by a deeper call; it leaves the tick
        // before DeleteLostIdentities runs, so nothing is dropped or cleared that tick.
        throw new ArgumentException($"Fehler beim Auslesen des folgenden Verzeichnisses: {currentDirectory}" + ex);
      }
    }

    private void OnNewFileIdentityFound(object sender, DeviceIdentityArgs e)
    {
      // Events from senders that are not IDirectoryProcessor, or that carry no identity, are
      // ignored.
      if (sender is IDirectoryProcessor && e.DeviceIdentity != null)
      {
        DeviceIdentitiesArgs changedArgs = null;
        lock (_identitiesLock)
        {
          // Duplicates are judged by Equals; a repeat is not added again but is still recorded for
          // this scan, so DeleteLostIdentities keeps it.
          if (!_foundFileIdentities.Any(fileDeviceIdentity => fileDeviceIdentity.Equals(e.DeviceIdentity)))
          {
            _foundFileIdentities.Add(e.DeviceIdentity);
            changedArgs = new DeviceIdentitiesArgs(
              new System.Collections.ObjectModel.ReadOnlyCollection<IDeviceIdentity>(_foundFileIdentities.ToList()));
          }
          _curSearchingLoopFoundFileIdentities.Add(e.DeviceIdentity);
        }
        if (changedArgs != null)
        {
          // Raised outside the lock, and only when the list grew.
          DevicesChanged?.Invoke(this, changedArgs);
        }
      }
    }
  }
}
