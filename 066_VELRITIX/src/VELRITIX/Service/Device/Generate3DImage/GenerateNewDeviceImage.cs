/*
 * Builds a picture of a device with alert icons drawn on it and caches it on disk under a hashed
 * name. CreateBaseCanvass loads the device's current alerts, puts the model name and sorted option
 * categories into modelinfo, and derives the target path. If that file is absent, it asks
 * deviceAlertmodule for part images, mosaics them, and overlays an icon at each position
 * GetMessageID reports. GenerateDeviceImage opens targetImage, so CreateBaseCanvass must run first
 * on the same instance. GetActiveDeviceAlerts sends the same JSON to get message texts and
 * coordinates.
 */
using System;
using System.IO;
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using Newtonsoft.Json;
using QuanoLin;
using VELRITIX.DataAccess.Data.Abstract;
using OBROVIK.Utility.Ioc;
using System.Linq;
using ImageMagick;
using System.Drawing;
using System.Threading;
using System.Security.Cryptography;
using System.Text;

namespace VELRITIX.Service.Device.Generate3DImage
{
   
    public class GenerateNewDeviceImage : VELRITIX.Service.Device.Generate3DImage.Abstract.IGenerateNewDeviceImage
    {
        /// <summary>
        /// Resolved through IoC only when DeviceAlertDataAccess is first read, so constructing this
        /// class does not resolve the data access.
        /// </summary>
        private readonly Lazy<IDeviceAlertDataAccess> deviceAlertData = IoC.Instance().GetLazy<IDeviceAlertDataAccess>();

        private IDeviceAlertDataAccess DeviceAlertDataAccess => this.deviceAlertData.Value;

        /// <summary>
        /// Takes JSON strings and returns JSON that this class deserializes into file names or
        /// message entries.
        /// </summary>
        protected KDeviceAlertModule deviceAlertmodule;
        /// <summary>
        /// Holds the model name and sorted options, and both public methods overwrite it before
        /// serializing it for deviceAlertmodule.
        /// </summary>
        protected GartedorModelInfo modelinfo;

        static string deviceImageDir = Path.Combine("lib", "device-3d-images");
        /// <summary>
        /// Set by CreateBaseCanvass, then read by the mosaic, overlay, file-check and
        /// GenerateDeviceImage steps.
        /// </summary>
        private string targetImage;
        private IEnumerable<CurrentDeviceAlert> alertList;
        /// <summary>
        /// Part images added by CreateBaseCanvass, and the Mosaic of every image in it is what gets
        /// written.
        /// </summary>
        private MagickImageCollection magickImageCollection;
        /// <summary>
        /// Parallel lists: the icon position at entry i pairs with the level at entry i.
        /// </summary>
        private List<Point> iconPositions = new List<Point>();
        private List<string> alertLevels = new List<string>();
        private string[] alertLevel;
        private Point[] newPoints;

        public GenerateNewDeviceImage()
        {
            modelinfo = new GartedorModelInfo();
            magickImageCollection = new MagickImageCollection();
            deviceAlertmodule = new KDeviceAlertModule();
        }
        // Create base image
        public void CreateBaseCanvass(DeviceProperties device, string deviceId)
        {
            string json;
            // BaseModelName wins when set and a null one falls back to ModelName; the result is
            // used both in the request and in the cached file name.
            string baseModelName = device.BaseInfo.BaseModelName ?? device.BaseInfo.ModelName;
            string generatedImagePath = "generated-device-image";
            List<string> optionList = new List<string>();
            alertList = this.DeviceAlertDataAccess.GetCurrentDeviceAlerts(deviceId);
            modelinfo.modelname = baseModelName;

            optionList = GetOptions(device);
            // SortArray only fills modelinfo.options, so optionList stays in unit order and
            // generateImagePath sorts its own copy.
            this.SortArray(optionList);
            if (!Directory.Exists(generatedImagePath))
            {
                Directory.CreateDirectory(generatedImagePath);
            }

            // The same model, options and alerts always produce the same path, so an existing file
            // is reused instead of rebuilt.
            targetImage = generateImagePath(baseModelName, optionList, alertList);

            int fileCount = Directory.GetFiles(generatedImagePath, "*", SearchOption.TopDirectoryOnly).Length;
            // With 100 or more files already present, every file in the folder is deleted before
            // building.
            if ((fileCount + 1) > 100)
            {
                DirectoryInfo directory = new DirectoryInfo(generatedImagePath);

                foreach (FileInfo file in directory.GetFiles())
                    file.Delete();
            }

            // fileCount still holds the count from before any purge. At exactly 100 the folder is
            // emptied and the image rebuilt, while above 100 nothing is built here.
            if (!File.Exists(targetImage) && fileCount <= 100)
            {
                json = JsonConvert.SerializeObject(this.modelinfo);
                // The module answers with JSON listing the part image files for this model and
                // option set.
                GartedorFileNames fileName = JsonConvert.DeserializeObject<GartedorFileNames>(this.deviceAlertmodule.GetDeviceImage(json));

                // With no part files there is no mosaic, so targetImage is redirected to the
                // generic picture and no alert icons are drawn.
                if (fileName.filenames != null && fileName.filenames.Count() > 0)
                {
                    foreach (var file in fileName.filenames)
                    {
                        MagickImage baseDeviceImage = new MagickImage(Path.Combine(Path.Combine("lib", "device-3d-images"), file.name));
                        this.magickImageCollection.Add(baseDeviceImage);
                    }

                    // Order matters here, because OverlayAlert reads back the file that
                    // CreateMosacImage writes.
                    CreateMosacImage(this.magickImageCollection);
                    OverlayAlert(alertList);
                }
                else
                {
                    targetImage = Path.Combine(deviceImageDir, "GENERIC.jpg");
                }
            }
        }
        // Generate Base Image
        public FileStream GenerateDeviceImage()
        {
            int delayVal = 0;
            try
            {
                delayVal = 200;
            }
            catch (NullReferenceException)
            {
                delayVal = 500;
            }

            // Pauses 200 ms before every open.
            Thread.Sleep(delayVal);

            // Opens read-only but lets others read and write the same cached file, and the caller
            // owns the stream and must dispose it. A null targetImage, before CreateBaseCanvass
            // has run, makes File.Open throw.
            return File.Open(this.targetImage, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        }
        // Geenerate active device alert
        public List<ActiveDeviceAlert> GetActiveDeviceAlerts(DeviceProperties device, IEnumerable<CurrentDeviceAlert> alertList)
        {
            string modelJson;
            string json;
            List<string> optionList = new List<string>();

            // Rebuilds modelinfo exactly as CreateBaseCanvass does, from the passed device rather
            // than from stored state.
            modelinfo.modelname = device.BaseInfo.BaseModelName ?? device.BaseInfo.ModelName;
            optionList = GetOptions(device);
            this.SortArray(optionList);
            modelJson = JsonConvert.SerializeObject(this.modelinfo);
            this.deviceAlertmodule.GetDeviceImage(modelJson);

            List<ActiveDeviceAlert> activeDeiceAlert = new List<ActiveDeviceAlert>();

            // An empty alert list returns an empty result without calling GetMessageID.
            if (alertList.Count() > 0)
            {
                var gartedorAlerts = this.ConvertAlertToGartedorAlertModel(alertList);

                json = JsonConvert.SerializeObject(gartedorAlerts);
                GartedorMessageIDs iconInfo = JsonConvert.DeserializeObject<GartedorMessageIDs>(this.deviceAlertmodule.GetMessageID(json));

                try
                {
                    if (iconInfo != null)
                    {
                        // Message entries are paired with converted alerts by index, so this
                        // relies on the module returning one entry per alert in input order. More
                        // entries than alerts throws, and the catch then returns what was built so
                        // far.
                        for (int index = 0; index < iconInfo.messageid.Length; index++)
                        {
                            ActiveDeviceAlert alert = new ActiveDeviceAlert();

                            string alrtCode;
                            // Joins the six alert fields, each preceded by an underscore: severity
                            // 3, training 4, group 5, index 1, location 2 and code 6 give
                            // "_3_4_5_1_2_6".
                            alrtCode = "_" + gartedorAlerts.alert[index].prtalertseveritylevel.ToString() + "_" +
                                       gartedorAlerts.alert[index].prtalerttraininglevel.ToString() + "_" +
                                       gartedorAlerts.alert[index].prtalertgroup.ToString() + "_" +
                                       gartedorAlerts.alert[index].prtalertgroupindex.ToString() + "_" +
                                       gartedorAlerts.alert[index].prtalertlocation.ToString() + "_" +
                                       gartedorAlerts.alert[index].prtalertcode.ToString();

                            alert.ActiveAlertCode = alrtCode;
                            alert.MessageTitle = iconInfo.messageid[index].mestitle;
                            alert.MessageBody = iconInfo.messageid[index].mesbody;
                            alert.MessageAdvice = iconInfo.messageid[index].mesadvice;
                            // Adds 15 to each icon coordinate and appends a fixed 12, so iposx 100
                            // and iposy 40 become "115,55,12".
                            alert.Coordinates = (iconInfo.messageid[index].iposx + 15).ToString() + "," + (iconInfo.messageid[index].iposy + 15).ToString() + ",12";
                            activeDeiceAlert.Add(alert);
                        }
                    }
                }
                catch (Exception)
                {
                    // Any failure while mapping returns the alerts built so far instead of
                    // throwing.
                    return activeDeiceAlert;
                }
            }

            return activeDeiceAlert;
        }

        // Create Mosac Image
        private void CreateMosacImage(MagickImageCollection magickImages)
        {
            // attempt to generate file. Wait for 1.5 seconds until it is available, otherwise proceed with the file that is available
            for (int i = 0; i < 3 && !File.Exists(this.targetImage); i++)
            {
                // When targetImage does not exist yet, which is the case CreateBaseCanvass checks
                // for before calling here, all three sleeps run before writing.
                Thread.Sleep(500);
            }
            // Mosaic merges every collected image onto one canvas large enough to hold them at
            // their page offsets, and the .jpg extension of targetImage selects the output format.
            using (IMagickImage image = magickImages.Mosaic())
            {
                image.Write(targetImage);
            }
        }

        // Generate device alert overlay image
        private void OverlayAlert(IEnumerable<CurrentDeviceAlert> alertList)
        {
            string json = "";
            if (alertList.Count() > 0)
            {
                var gartedorAlerts = this.ConvertAlertToGartedorAlertModel(alertList);

                json = JsonConvert.SerializeObject(gartedorAlerts);
                // A null deserialization result throws at the next line, and that exception leaves
                // CreateBaseCanvass uncaught.
                GartedorMessageIDs iconInfo = JsonConvert.DeserializeObject<GartedorMessageIDs>(this.deviceAlertmodule.GetMessageID(json));

                if (iconInfo.messageid != null)
                {
                    for (int index = 0; index < iconInfo.messageid.Length; index++)
                    {
                        // Positions and levels are appended to instance lists, so a later call on
                        // this instance also keeps the entries from earlier calls.
                        iconPositions.Add(new Point(iconInfo.messageid[index].iposx, iconInfo.messageid[index].iposy));
                        alertLevels.Add(iconInfo.messageid[index].level);

                    }
                }
                this.newPoints = iconPositions.ToArray();
                this.alertLevel = alertLevels.ToArray();

                if (newPoints.Length != 0 && alertLevel.Length != 0)
                {
                    // Each pass reloads targetImage from disk, draws one icon and writes it back,
                    // so icons accumulate on the file one at a time.
                    for (int index = 0; index < this.alertLevel.Length; index++)
                    {
                        AlertIcons.AlertIconProvider alert = new AlertIcons.AlertIconProvider();
                        // The icon file is chosen from the level string by AlertIconProvider.
                        MagickImage alerticon = new MagickImage(alert.DeviceIconForAlert(this.alertLevels[index]));
                        MagickImage Image = new MagickImage();
                        bool loaded = false;

                        try
                        {
                            Image = new MagickImage(targetImage);
                            loaded = true;
                        }
                        catch (MagickBlobErrorException)
                        {
                            // A blob error on load waits once for exclusive access and retries. A
                            // second failure propagates after the finally block skips drawing.
                            this.fileAvailableCheck();
                            Image = new MagickImage(targetImage);
                            loaded = true;
                        }
                        catch (MagickCorruptImageErrorException)
                        {
                            // Handled the same way as the blob error above.
                            this.fileAvailableCheck();
                            Image = new MagickImage(targetImage);
                            loaded = true;
                        }
                        finally
                        {
                            // Draws and writes only when targetImage was read, so an empty
                            // image never replaces it.
                            if (loaded)
                            {
                                // X and Y are the top-left offset of the icon, and Over blends its
                                // transparent pixels onto the device image.
                                Image.Composite(alerticon, newPoints[index].X, newPoints[index].Y, CompositeOperator.Over);
                                Image.Write(this.targetImage);
                            }
                        }
                    }
                }
            }
        }
        // Get option codes to overlay
        private List<string> GetOptions(DeviceProperties device)
        {
            List<string> optionCodes = new List<string>();

            // Collects the non-empty Category of each unit in unit order, and duplicates are kept.
            for (int i = 0; i < device.Units.Count(); i++)
            {
                if (!string.IsNullOrEmpty(device.Units[i].Category))
                {
                    optionCodes.Add(device.Units[i].Category);
                }
            }
            return optionCodes;
        }

        // Sort option codes in alphabetical order
        private void SortArray(List<String> options)
        {
            if (options.Count() > 0)
            {
                // Copies the options into a fresh array on modelinfo and sorts it ordinally, so
                // "Z" sorts before "a".
                modelinfo.options = new string[options.Count()];

                for (int i = 0; i < options.Count(); i++)
                {
                    modelinfo.options[i] = options[i];
                }

                Array.Sort(modelinfo.options, StringComparer.Ordinal);
            }
            else
            {
                // No options sets modelinfo.options to null rather than to an empty array.
                modelinfo.options = null;
            }
        }
        // Generate MD5 file name for target image
        private string generateImagePath(string baseModelName, List<string> optionList, IEnumerable<CurrentDeviceAlert> alertList)
        {
            string deviceOptions = "";
            string deviceAlerts = "";
            string[] sortedOptionList = optionList.ToArray();
            CurrentDeviceAlert[] currentAlerts = alertList.ToArray();

            // Options are sorted on a copy and joined with underscores, so ["B","A"] becomes
            // "A_B"; no options gives an empty string.
            Array.Sort(sortedOptionList, StringComparer.Ordinal);
            if (sortedOptionList.Count() > 0)
            {

                deviceOptions = sortedOptionList[0];
                for (int index = 1; index < sortedOptionList.Count(); index++)
                {
                    deviceOptions = deviceOptions + '_';
                    deviceOptions = deviceOptions + sortedOptionList[index];

                }
            }

            if (currentAlerts.Count() > 0)
            {
                var gartedorAlerts = this.ConvertAlertToGartedorAlertModel(alertList);
                if (gartedorAlerts.alert.Count() > 0)
                {
                    for (int i = 0; i < gartedorAlerts.alert.Count(); i++)
                    {
                        if (gartedorAlerts.alert[i] != null)
                        {
                            GartedorAlert alert = gartedorAlerts.alert[i];
                            // Each alert adds its six fields, each followed by a comma, so one
                            // alert with fields 1 to 6 adds "1,2,3,4,5,6,".
                            deviceAlerts = deviceAlerts + alert.prtalertseveritylevel + ',' + alert.prtalerttraininglevel + ',' +
                                                          alert.prtalertgroup + ',' + alert.prtalertgroupindex + ',' +
                                                          alert.prtalertlocation + ',' + alert.prtalertcode + ',';

                        }
                    }
                }
            }
            // The MD5 of options plus alerts, as 32 lowercase hex digits, gives a file name of
            // fixed length. For example, model M1 with "A_B" and that alert gives
            // generated-device-image/M1_ followed by the hash of "A_B1,2,3,4,5,6," and then .jpg;
            // the model name itself is not hashed.
            using (MD5 md5 = MD5.Create())

                return Path.Combine(@"generated-device-image", baseModelName + "_" + (BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(deviceOptions + deviceAlerts))).Replace("-", String.Empty).ToLower()) + ".jpg");
        }
        // Convert current device alerts to the Gartedor alert model
        private GartedorAlerts ConvertAlertToGartedorAlertModel(IEnumerable<CurrentDeviceAlert> currentAlerts)
        {
            // Casts severity, training level, group and code to int and passes all six fields in
            // the order the GartedorAlert constructor takes them, giving one entry per input
            // alert.
            CurrentDeviceAlert[] alerts = currentAlerts.ToArray();
            GartedorAlerts alertList = new GartedorAlerts();
            alertList.alert = new GartedorAlert[alerts.Length];
            for (int index = 0; index < alerts.Length; index++)
            {
                int prtAlertSeverityLevel = (int)alerts[index].SeverityLevel;
                int prtAlertTrainingLevel = (int)alerts[index].TrainingLevel;
                int prtAlertGroup = (int)alerts[index].Group;
                int prtAlertGroupIndex = alerts[index].GroupIndex;
                int prtAlertLocation = alerts[index].Location;
                int prtAlertCode = (int)alerts[index].Code;
                alertList.alert[index] = new GartedorAlert(prtAlertSeverityLevel,
                    prtAlertTrainingLevel, prtAlertGroup, prtAlertGroupIndex, prtAlertLocation, prtAlertCode);
            }

            return alertList;
        }

        // Check file access
        private void fileAvailableCheck()
        {
            // Tries an exclusive read-write open and releases it at once. If another handle blocks
            // it with an IOException, it sleeps one second once and returns without retrying,
            // while other exceptions propagate.
            try
            {
                using (File.Open(targetImage, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                }
            }
            catch (IOException)
            {
                Thread.Sleep(1000);
            }
        }       
    }
}
