/*
 * Declares the operations a media catalog controller exposes: reinitialising and cancelling,
 * fetching the catalog model, loading, importing and saving media group and size profile lists as
 * XML or CSV, checking login and ICC support for a device id, exporting and importing ICC profile
 * data, and handling temporary files. The interface fixes only the signatures; bool results report
 * success or failure to the caller.
 */
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.MediaCatalog.Abstract
{
    public interface IMediaCatalogController
    {
        void Reinitialize();
        void Cancel();

        MediaCatalogModel GetMediaCatalog();

        #region media profile functions

        List<MediaGroupObj> GetDeserializedMediaProfileList();

        List<MediaGroupObj> GetMediaGroupList();

        void ImportMediaProfile(List<MediaGroupObj> mediaGroupListObj);

        bool DeserializeMediaProfiles(string path);

        /// <summary>
        /// StoreToXMLFile and StoreToCSVFile each have two overloads, chosen by whether the list
        /// holds MediaGroupObj or SizeProfileObj items.
        /// </summary>
        bool StoreToXMLFile(string fileName, List<MediaGroupObj> mediaGroupListObj);

        bool StoreToCSVFile(string fileName, List<MediaGroupObj> mediaGroupListObj);

        #endregion

        #region size profile functions

        void ImportSizeProfile(List<SizeProfileObj> sizeProfileListObj);

        List<SizeProfileObj> GetSizeProfileList();
        List<SizeProfileObj> GetDeserializedSizeProfileList();

        bool DeserializeSizeProfiles(string path);

        bool StoreToXMLFile(string fileName, List<SizeProfileObj> sizeProfileListObj);

        bool StoreToCSVFile(string fileName, List<SizeProfileObj> sizeProfileListObj);


        #endregion
         
        bool CheckLoginAuth(string deviceId);
        
        #region ICC profile functions
        bool CheckICCSupport(string deviceId);

        List<string> ExportICCprofileData();

        bool ImportICCProfileData();

        void DeleteTempFiles();

        bool AreTempFilesExisting();
        #endregion
    }
}
