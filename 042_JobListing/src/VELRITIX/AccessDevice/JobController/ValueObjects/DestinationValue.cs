/*
 * Holds one destination entry of a job as four plain strings: type, destination, port and job
 * result.
 */
namespace VELRITIX.AccessDevice.JobController.ValueObjects
{
  /// <summary>
  /// Each property reads and writes its backing field directly, with no checks or conversion, so
  /// null or any text is stored as given.
  /// </summary>
  public class DestinationValue
  {
    private string _type;
    private string _destination;
    private string _port;
    private string _jobResult;

    public string Type
    {
      get
      {
        return this._type;
      }
      set
      {
        this._type = value;
      }
    }

    public string Destination
    {
      get
      {
        return this._destination;
      }
      set
      {
        this._destination = value;
      }
    }

    public string Port
    {
      get
      {
        return this._port;
      }
      set
      {
        this._port = value;
      }
    }

    public string JobResult
    {
      get
      {
        return this._jobResult;
      }
      set
      {
        this._jobResult = value;
      }
    }
  }
}
