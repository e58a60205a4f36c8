namespace OBROVIK.Utility.DomainModel.ImportFiles.CSV
{
    /// <summary>
    /// UploadFileResponse.
    /// </summary>
    public class UploadFileResponse
    {
    }
}
