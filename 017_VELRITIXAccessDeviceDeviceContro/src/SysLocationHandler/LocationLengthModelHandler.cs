using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Linq;


namespace VELRITIX.AccessDevice.DeviceController.SysLocationHandler
{
  /// <summary>
  /// Lazily created singleton holding per-model location length limits read from
  /// lib/Conf/location-length-model-group.xml under the current working directory, else from
  /// Conf/ beside the program.
  /// </summary>
  public class LocationLengthModelHandler
  {
    private static LocationLengthModelHandler instance;
    private static readonly object syncRoot = new object();

    private LocationLengthModelHandler()
    {
      load();
    }

    private void load()
    {
      // Runs once, on first access to Instance. A missing file, a missing name or maxlength
      // attribute, or a non-numeric maxlength throws out of the Instance getter.
      // lib/Conf of the installation is Conf beside the program, where the build puts the file.
      string file = Path.Combine(Directory.GetCurrentDirectory(), "lib", "Conf", "location-length-model-group.xml");
      XDocument doc = XDocument.Load(File.Exists(file) ? file : Path.Combine(AppContext.BaseDirectory, "Conf", "location-length-model-group.xml"));

      foreach (XElement m_group in doc.Root.Elements("model-group"))
      {
        string groupName = m_group.Attribute("name").Value;
        int maxLength = int.Parse(m_group.Attribute("maxlength").Value);
        List<string> modelList = new List<string>();
        // A model element without a name attribute becomes an empty string entry, so it never
        // matches a real model name.
        modelList.AddRange(m_group.Elements("model").Select(m => m.Attribute("name")?.Value ?? string.Empty));

        _group.Add(new LocationModelGroup(groupName, maxLength, modelList));
      }
    }

    public static LocationLengthModelHandler Instance
    {
      get
      {
        // The null check sits inside the lock, so concurrent first callers cannot load the file
        // twice.
        lock (syncRoot)
        {
          if (instance == null)
          {
            instance = new LocationLengthModelHandler();
          }
        }

        return instance;
      }
    }

    private List<LocationModelGroup> _group = new List<LocationModelGroup>();
    public List<LocationModelGroup> ModelGroup
    {
      get
      {
        return _group;
      }
    }

    /// <summary>
    /// Returns the limit of the first group that lists the model; for example, a model in no group,
    /// or a null name, gets 32. If a model appears in two groups, file order decides.
    /// </summary>
    public int GetMaxLength(string modelName)
    {

      int maxLength = 32;

      foreach (LocationModelGroup item in _group)
      {
        if (item.ModelNameList.Contains(modelName))
        {
          maxLength = item.MaxLength;
          break;
        }
      }

      return maxLength;
    }
  }

  public class LocationModelGroup
  {
    public LocationModelGroup(string groupName, int maxLength, List<string> modelNames)
    {
      this.groupName = groupName;
      this.maxLength = maxLength;
      this.modelNames = modelNames;
    }

    private readonly string groupName;
    public string ModelGroupName
    {
      get
      {
        return this.groupName;
      }
    }

    private readonly int maxLength;
    public int MaxLength
    {
      get
      {
        return maxLength;
      }
    }

    private readonly List<string> modelNames;
    public List<string> ModelNameList
    {
      get
      {
        return modelNames;
      }
    }
  }
}
