/*
 * Binds property 6116 to key kmscnJPEGcompressQuality through the integer template, without a
 * table of named values.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// PdfTiffJpegImageQualityOp
    /// </summary>
    public class PdfTiffJpegImageQualityOp : TemplateIntOp
    {
        public PdfTiffJpegImageQualityOp()
            : base(6116, "kmscnJPEGcompressQuality", 3)
        {

        }
    }
}
