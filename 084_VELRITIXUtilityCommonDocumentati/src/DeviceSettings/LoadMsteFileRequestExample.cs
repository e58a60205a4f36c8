/*
 * Builds a sample MSTE file load request of the local type. Its File is an in-memory form file
 * that holds a settings XML document with one property.
 */
using System.IO;
using System.Xml.Linq;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Mste;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Mste.Enum;
using Microsoft.AspNetCore.Http;
using OBROVIK.Utility.Common.DocumentationExamples;

namespace VELRITIX.Utility.Common.DocumentationExamples.DeviceSettings;

public class LoadMsteFileRequestExample : IProvideExamples
{
    public object GetExamples()
    {
        var result = new LoadMsteFileRequest
        {
            Type = MsteFileType.Local,
        };

        var xElement = XDocument.Parse(@"<?xml version='1.0'?>
                    <DeviceDefaultSettings_v5_2> 
                        <Property id='6131' name='Original Image Copy' type='string' value='Text + Photo (Printer Output)' />
                    </DeviceDefaultSettings_v5_2>");

        Stream memoryStream = new MemoryStream();
        xElement.Save(memoryStream);
        // Rewinding the stream lets the form file read the saved XML from its first byte instead
        // of starting at the end of the stream.
        memoryStream.Position = 0;

        // Position is 0 at this point, so the form file's base offset is 0 and its length covers
        // the whole saved document. Both the name and the file name are DeviceSettings.
        result.File = new FormFile(memoryStream, memoryStream.Position, memoryStream.Length, "DeviceSettings", "DeviceSettings");

        return result;
    }
}
