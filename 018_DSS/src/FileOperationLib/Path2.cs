/*
 * Builds and normalizes path strings: finding the drive or recorder folder a path is on, joining
 * two parts with exactly one separator, and shortening an over-long file name. GetDrivePath checks
 * the shared RecorderDrives set, under a lock, before falling back to the path's root.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace DSS.FileOperationLib;

public static class Path2
{
  /// <summary>
  /// The drives of the recorders registered with the engine, as their devices name them. A path under
  /// one is on that drive: where there are no drive letters (every root is "/") a recorder's drive is
  /// the folder it is mounted at; on Windows it is the same test, the path's root is the recorder's drive.
  /// </summary>
  internal static readonly HashSet<string> RecorderDrives = new HashSet<string>();

  public static string GetDrivePath(string path)
  {
    string drivePath = string.Empty;
    if (!string.IsNullOrEmpty(path))
    {
      lock (RecorderDrives)
      {
        foreach (string drive in RecorderDrives)
        {
          // The stored drive is compared without its trailing separators and must end at a
          // separator or at the end of the path, so "D:\Rec" matches "d:\rec\a.wav" but not
          // "D:\Records". The stored form is what gets returned.
          string folder = drive.TrimEnd('\\', '/');
          if (path.StartsWith(folder, StringComparison.OrdinalIgnoreCase) && (path.Length == folder.Length || path[folder.Length] == '\\' || path[folder.Length] == '/'))
            return drive;
        }
      }
      // A relative path has an empty root and yields an empty string; otherwise a separator is
      // appended if missing, so "C:" becomes "C:\" on Windows.
      drivePath = System.IO.Path.GetPathRoot(path);
      if (drivePath.Length > 0)
      {
        string lastChar = drivePath.Substring(drivePath.Length - 1, 1);
        bool needsSeparator = System.IO.Path.DirectorySeparatorChar.ToString() != lastChar;
        string root = drivePath;
        char directorySeparatorChar;
        string separator;
        if (!needsSeparator)
        {
          separator = string.Empty;
        }
        else
        {
          directorySeparatorChar = System.IO.Path.DirectorySeparatorChar;
          separator = directorySeparatorChar.ToString();
        }
        drivePath = root + separator;
      }
    }
    return drivePath;
  }

  public static string GetDrivePathNoSeparator(string path)
  {
    string drivePathNoSeparator = string.Empty;
    if (!string.IsNullOrEmpty(path))
    {
      // Unlike GetDrivePath, this ignores RecorderDrives; "C:\x" gives "C:".
      drivePathNoSeparator = System.IO.Path.GetPathRoot(path);
      if (drivePathNoSeparator.Length > 0)
        drivePathNoSeparator = drivePathNoSeparator.TrimEnd(System.IO.Path.DirectorySeparatorChar);
    }
    return drivePathNoSeparator;
  }

  public static string Combine(string path1, string path2)
  {
    // Both null gives an empty string, and "a\" with "\b" joins as "a\b".
    string combined = string.Empty;
    if (path1 != null && path2 == null)
    {
      combined = path1;
    }
    else if (path1 == null && path2 != null)
    {
      combined = path2;
    }
    else if (path1 != null && path2 != null)
    {
      combined = path1.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar.ToString() + path2.TrimStart(System.IO.Path.DirectorySeparatorChar);
    }
    return combined;
  }

  public static bool PlasticMaxPath(ref string path)
  {
    if (string.IsNullOrEmpty(path))
      return false;
    bool shortened = false;
    // Paths of 250 characters or fewer are left alone and return false.
    if (path.Length > 250)
    {
      try
      {
        string directory = string.Empty;
        string fileName = string.Empty;
        string extension = string.Empty;
        int separatorIndex = path.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
        if (separatorIndex >= 0)
          directory = path.Substring(0, separatorIndex + 1);
        fileName = separatorIndex >= 0 ? path.Substring(separatorIndex + 1) : path;
        // A dot at index 0 is not taken as an extension, so the whole name is the stem.
        int dotIndex = fileName.LastIndexOf('.');
        if (dotIndex > 0)
        {
          extension = fileName.Substring(dotIndex);
          fileName = fileName.Substring(0, dotIndex);
        }
        // The stem loses exactly the excess: for a 260-character path with a 30-character stem, 20
        // characters are kept. A stem no longer than the excess leaves the path unchanged and the
        // result false.
        int excess = path.Length - 250;
        if (fileName.Length > excess)
        {
          fileName = fileName.Substring(0, fileName.Length - excess);
          shortened = true;
        }
        if (shortened)
          path = directory + fileName + extension;
      }
      catch (Exception)
      {
      }
    }
    return shortened;
  }
}
