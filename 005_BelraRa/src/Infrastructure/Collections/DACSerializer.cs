/*
 * Loads and saves a DACValues set as a file named after a caller-supplied name in the calibration
 * directory from Paths.Current. The path is fixed at construction, and Exists lets callers check
 * for the file before Deserialize, which throws when the directory or file is missing. Both
 * Deserialize and Serialize pass the data through the DACValues copy constructor.
 */
using Belrador.MVVM.Utils.Serialization;
using BelraRa.Infrastructure.Directories;
using System;
using System.IO;

namespace BelraRa.Infrastructure.Collections;

internal class DACSerializer
{
    public DACSerializer(string name)
    {
        if (string.IsNullOrEmpty(name))
            throw new ArgumentException("name cannot be null or empty.");

        Directory = Paths.Current.Calibration;
        FileName = $@"{name}.7200CTS.Dac";
        // Directory and FileName are joined with no separator added: name "X" gives Calibration
        // followed directly by "X.7200CTS.Dac".
        FilePath = $@"{Directory}{FileName}";
    }

    public string Directory { get; private set; }
    public bool Exists
    {
        get
        {
            if (!System.IO.Directory.Exists(Directory))
                return false;

            return File.Exists(FilePath);
        }
    }
    public string FileName { get; private set; }
    public string FilePath { get; private set; }

    public DACValues Deserialize()
    {
        if (!System.IO.Directory.Exists(Directory))
            throw new DirectoryNotFoundException($"Directory Not Found: {Directory}");

        if (!File.Exists(FilePath))
            throw new FileNotFoundException($"File Not Found: {FilePath}");

        BelradorFileSerializationHelper serializer = new();
        return new(serializer.Deserialize<DACValues>(FilePath).DeserializedModel);
    }

    public void Serialize(DACValues values)
    {
        BelradorFileSerializationHelper serializer = new();
        serializer.Serialize(FilePath, new DACValues(values));
    }
}
