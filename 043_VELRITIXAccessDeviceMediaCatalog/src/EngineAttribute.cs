namespace VELRITIX.AccessDevice.MediaCatalog
{
	using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;

    /// <summary>
    /// The class is used to store engine attribute data in structure object.
    /// </summary>
    public class EngineAttribute
    {
        #region Generated code

        /// <summary>
        /// Every setting in this class is paired with a Supported flag. The flag defaults to false,
        /// so a value of 0 cannot be told apart from an unset one unless the flag is checked as
        /// well.
        /// </summary>
        private int front_adjust_1Field;

        private bool front_adjust_1Supported;

        private int front_adjust_2Field;

        private bool front_adjust_2Supported;

        private int left_adjust_1Field;

        private bool left_adjust_1Supported;

        private int left_adjust_2Field;

        private bool left_adjust_2Supported;

        private int curl_correct_fuField;

        private bool curl_correct_fuSupported;

        private int curl_correct_fdField;

        private bool curl_correct_fdSupported;

        private int air_volumeField;

        private bool air_volumeSupported;

        private int gloss_adjustField;

        private bool gloss_adjustSupported;

        /// <summary>
        /// The front and back margin adjustments are doubles in millimetres, with a documented
        /// range of -30.0 to +30.0 that nothing in this class enforces.
        /// </summary>
        private double front_margine_adjustField;

        private bool front_margine_adjustSupported;

        private double back_margine_adjustField;

        private bool back_margine_adjustSupported;

        private int wrinkle_corrent_1Field;

        private bool wrinkle_corrent_1Supported;

        private int wrinkle_corrent_2Field;

        private bool wrinkle_corrent_2Supported;

        private int trans_voltage_1Field;

        private bool trans_voltage_1Supported;

        private int trans_voltage_2Field;

        private bool trans_voltage_2Supported;

        /// <summary>
        /// Enum fields default to the member whose underlying value is 0 until they are set.
        /// </summary>
        private MEDIA_PROFILE_TONER_LIMIT_MODE_TYPE toner_limit_modeField;

        private bool toner_limit_modeSupported;

        private MEDIA_PROFILE_EMCOSS_DEPTH_TYPE emboss_depthField;

        private bool emboss_depthSupported;

        private int loop_adjustField;

        private bool loop_adjustSupported;

        private double zoom_1_xField;

        private bool zoom_1_xSupported;

        private double zoom_1_yField;

        private bool zoom_1_ySupported;

        private double zoom_2_xField;

        private bool zoom_2_xSupported;

        private double zoom_2_yField;

        private bool zoom_2_ySupported;

        private int head_distanceField;

        private bool head_distanceSupported;

        private int decal_duplexField;

        private bool decal_duplexSupported;

        private int decal_simplex_facedownField;

        private bool decal_simplex_facedownSupported;

        private int front_col_correctField;

        private bool front_col_correctSupported;

        private int rear_col_correctField;

        private bool rear_col_correctSupported;

        private int deck_adjustField;

        private bool deck_adjustSupported;

        private int negative_pressure_printField;

        private bool negative_pressure_printSupported;

        private int negative_pressure_intermediateField;

        private bool negative_pressure_intermediateSupported;

        private int hotair_assist_fanField;

        private bool hotair_assist_fanSupported;

        private double paper_inversion_matchField;

        private bool paper_inversion_matchSupported;

        /// <summary>
        /// Gets or sets a value of the 1st color head for making adjustment to the longitudinal color shift that occurs on the media.
        /// </summary>
        public int Front_adjust_1
        {
            get
            {
                return this.front_adjust_1Field;
            }

            set
            {
                this.front_adjust_1Field = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports MediaCatalog.Front_adjust_1
        /// </summary>
        public bool Front_adjust_1Supported
        {
            get
            {
                return this.front_adjust_1Supported;
            }

            set
            {
                this.front_adjust_1Supported = value;
            }
        }

        /// <summary>
        /// Gets or sets a value of the 2nd color head of two color heads divided at the right and left, for making adjustment to the longitudinal color shift that occurs on the media. 
        /// This color shift could occur due to paper curl or cockling. A value is given in 0.25% step and has an effect on the speed.
        /// </summary>
        public int Front_adjust_2
        {
            get
            {
                return this.front_adjust_2Field;
            }

            set
            {
                this.front_adjust_2Field = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports MediaCatalog.Front_adjust_2
        /// </summary>
        public bool Front_adjust_2Supported
        {
            get
            {
                return this.front_adjust_2Supported;
            }

            set
            {
                this.front_adjust_2Supported = value;
            }
        }

        /// <summary>
        /// Gets or sets a head correction value when the right main scanning direction and the left main scanning direction do not synchronize at the  printable area. Correction in 1 pixel unit.
        /// </summary>
        public int Left_adjust_1
        {
            get
            {
                return this.left_adjust_1Field;
            }

            set
            {
                this.left_adjust_1Field = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports MediaCatalog.Left_adjust_1
        /// </summary>
        public bool Left_adjust_1Supported
        {
            get
            {
                return this.left_adjust_1Supported;
            }

            set
            {
                this.left_adjust_1Supported = value;
            }
        }

        /// <summary>
        /// Gets or sets a head correction value for the 2nd color at the time of using two color heads divided at the right and left. Correction in 1 pixel unit.
        /// </summary>
        public int Left_adjust_2
        {
            get
            {
                return this.left_adjust_2Field;
            }

            set
            {
                this.left_adjust_2Field = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports MediaCatalog.Left_adjust_2
        /// </summary>
        public bool Left_adjust_2Supported
        {
            get
            {
                return this.left_adjust_2Supported;
            }

            set
            {
                this.left_adjust_2Supported = value;
            }
        }

        /// <summary>
        /// Gets or sets a value for the correction at the time of printing an upward curl paper stopper.
        /// </summary>
        public int Curl_correct_fu
        {
            get
            {
                return this.curl_correct_fuField;
            }

            set
            {
                this.curl_correct_fuField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports MediaCatalog.Curl_correct_fu
        /// </summary>
        public bool Curl_correct_fuSupported
        {
            get
            {
                return this.curl_correct_fuSupported;
            }

            set
            {
                this.curl_correct_fuSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets a value for the correction at the time of printing a downward curl paper stopper.
        /// </summary>
        public int Curl_correct_fd
        {
            get
            {
                return this.curl_correct_fdField;
            }

            set
            {
                this.curl_correct_fdField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports MediaCatalog.Curl_correct_fd
        /// </summary>
        public bool Curl_correct_fdSupported
        {
            get
            {
                return this.curl_correct_fdSupported;
            }

            set
            {
                this.curl_correct_fdSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets the air volume at the time of printing.
        /// </summary>
        public int Air_volume
        {
            get
            {
                return this.air_volumeField;
            }

            set
            {
                this.air_volumeField = value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether MediaCatalog supports MediaCatalog.Air_volume
        /// </summary>
        public bool Air_volumeSupported
        {
            get
            {
                return this.air_volumeSupported;
            }

            set
            {
                this.air_volumeSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets a value representing gloss for surface print. A large value means more gloss, and the gloss tends to increase according to   
        /// the intensity of the fixing heater.
        /// </summary>
        public int Gloss_adjust
        {
            get
            {
                return this.gloss_adjustField;
            }

            set
            {
                this.gloss_adjustField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports MediaCatalog.Gloss_adjust
        /// </summary>
        public bool Gloss_adjustSupported
        {
            get
            {
                return this.gloss_adjustSupported;
            }

            set
            {
                this.gloss_adjustSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets a margin adjustment value on the front of the page. (range:-30.0mm - +30.0mm) negative value: front reduce; positive value: front enlarge. 
        /// The actual value is an average taken from the results of examining all of the parameters.
        /// </summary>
        public double Front_margine_adjust
        {
            get
            {
                return this.front_margine_adjustField;
            }

            set
            {
                this.front_margine_adjustField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports MediaCatalog.Front_margine_adjust
        /// </summary>
        public bool Front_margine_adjustSupported
        {
            get
            {
                return this.front_margine_adjustSupported;
            }

            set
            {
                this.front_margine_adjustSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets a margin adjustment value on the back of the page. (range:-30.0mm - +30.0mm) negative value: back reduce; positive value: back enlarge. 
        /// The actual value is an average taken from the results of examining all of the parameters.
        /// </summary>
        public double Back_margine_adjust
        {
            get
            {
                return this.back_margine_adjustField;
            }

            set
            {
                this.back_margine_adjustField = value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether MediaCatalog supports MediaCatalog.Back_margine_adjust
        /// </summary>
        public bool Back_margine_adjustSupported
        {
            get
            {
                return this.back_margine_adjustSupported;
            }

            set
            {
                this.back_margine_adjustSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets a range from 1 to 4 for the intensity adjustment when printing time type media.
        /// </summary>
        public int Wrinkle_corrent_1
        {
            get
            {
                return this.wrinkle_corrent_1Field;
            }

            set
            {
                this.wrinkle_corrent_1Field = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports MediaCatalog.Wrinkle_corrent_1
        /// </summary>
        public bool Wrinkle_corrent_1Supported
        {
            get
            {
                return this.wrinkle_corrent_1Supported;
            }

            set
            {
                this.wrinkle_corrent_1Supported = value;
            }
        }

        /// <summary>
        /// Gets or sets a range from 1 to 4 for the intensity adjustment when printing time type media.The actual meanings of the values are defined in XJF.Value should match PaperType info together.
        /// </summary>
        public int Wrinkle_corrent_2
        {
            get
            {
                return this.wrinkle_corrent_2Field;
            }

            set
            {
                this.wrinkle_corrent_2Field = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports MediaCatalog.Wrinkle_corrent_2
        /// </summary>
        public bool Wrinkle_corrent_2Supported
        {
            get
            {
                return this.wrinkle_corrent_2Supported;
            }

            set
            {
                this.wrinkle_corrent_2Supported = value;
            }
        }

        /// <summary>
        /// Gets or sets a value which sets \"the voltage sent to the transfer roller when transferring an image to the media on the side facing down\".
        /// </summary>
        public int Trans_voltage_1
        {
            get
            {
                return this.trans_voltage_1Field;
            }

            set
            {
                this.trans_voltage_1Field = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports MediaCatalog.Trans_voltage_1
        /// </summary>
        public bool Trans_voltage_1Supported
        {
            get
            {
                return this.trans_voltage_1Supported;
            }

            set
            {
                this.trans_voltage_1Supported = value;
            }
        }

        /// <summary>
        /// Gets or sets a value which sets \"the voltage sent to the transfer roller when transferring an image to the media on the side facing up\".
        /// </summary>
        public int Trans_voltage_2
        {
            get
            {
                return this.trans_voltage_2Field;
            }

            set
            {
                this.trans_voltage_2Field = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports MediaCatalog.Trans_voltage_2
        /// </summary>
        public bool Trans_voltage_2Supported
        {
            get
            {
                return this.trans_voltage_2Supported;
            }

            set
            {
                this.trans_voltage_2Supported = value;
            }
        }

        /// <summary>
        /// Gets or sets a Toner_limit_mode.
        /// </summary>
        public MEDIA_PROFILE_TONER_LIMIT_MODE_TYPE Toner_limit_mode
        {
            get
            {
                return this.toner_limit_modeField;
            }

            set
            {
                this.toner_limit_modeField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports MediaCatalog.Toner_limit_mode
        /// </summary>
        public bool Toner_limit_modeSupported
        {
            get
            {
                return this.toner_limit_modeSupported;
            }

            set
            {
                this.toner_limit_modeSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets a emboss depth which is transferred to the finisher connected to a printer.
        /// </summary>
        public MEDIA_PROFILE_EMCOSS_DEPTH_TYPE Emboss_depth
        {
            get
            {
                return this.emboss_depthField;
            }

            set
            {
                this.emboss_depthField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports MediaCatalog.Emboss_depth
        /// </summary>
        public bool Emboss_depthSupported
        {
            get
            {
                return this.emboss_depthSupported;
            }

            set
            {
                this.emboss_depthSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets a value which sets \"a tension for the media when printing\". For the adjustment values, please consult the technical department of the manufacturer. 
        /// If the adjustment values are large or the media is thick, the tension tends to be weak because the amount of condition tends to increase. 
        /// If the value is small or the media is thin, the tension increases and a load will be applied to the media, which could cause a paper jam.
        /// </summary>
        public int Loop_adjust
        {
            get
            {
                return this.loop_adjustField;
            }

            set
            {
                this.loop_adjustField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports MediaCatalog.Loop_adjust
        /// </summary>
        public bool Loop_adjustSupported
        {
            get
            {
                return this.loop_adjustSupported;
            }

            set
            {
                this.loop_adjustSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets a plate drum correction size (relative value in the mm unit).
        /// </summary>
        public double Zoom_1_x
        {
            get
            {
                return this.zoom_1_xField;
            }

            set
            {
                this.zoom_1_xField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports MediaCatalog.Zoom_1_x
        /// </summary>
        public bool Zoom_1_xSupported
        {
            get
            {
                return this.zoom_1_xSupported;
            }

            set
            {
                this.zoom_1_xSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets a plate drum correction size (relative value in the mm unit).
        /// </summary>
        public double Zoom_1_y
        {
            get
            {
                return this.zoom_1_yField;
            }

            set
            {
                this.zoom_1_yField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports MediaCatalog.Zoom_1_y
        /// </summary>
        public bool Zoom_1_ySupported
        {
            get
            {
                return this.zoom_1_ySupported;
            }

            set
            {
                this.zoom_1_ySupported = value;
            }
        }

        /// <summary>
        /// Gets or sets a blanket part and plate drum roller part, if it is not the 2-in-1, can correct the size of the part that gets wet (in mm).
        /// </summary>
        public double Zoom_2_x
        {
            get
            {
                return this.zoom_2_xField;
            }

            set
            {
                this.zoom_2_xField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports MediaCatalog.Zoom_2_x
        /// </summary>
        public bool Zoom_2_xSupported
        {
            get
            {
                return this.zoom_2_xSupported;
            }

            set
            {
                this.zoom_2_xSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets a blanket part and plate drum roller part, if it is not the 2-in-1, can correct the size of the part that gets wet (in mm).
        /// </summary>
        public double Zoom_2_y
        {
            get
            {
                return this.zoom_2_yField;
            }

            set
            {
                this.zoom_2_yField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports MediaCatalog.Zoom_2_y
        /// </summary>
        public bool Zoom_2_ySupported
        {
            get
            {
                return this.zoom_2_ySupported;
            }

            set
            {
                this.zoom_2_ySupported = value;
            }
        }

        /// <summary>
        /// Gets or sets a value which sets \"the distance between the electric charging and develop the print heads and the thickness of media being fed\".
        /// </summary>
        public int Head_distance
        {
            get
            {
                return this.head_distanceField;
            }

            set
            {
                this.head_distanceField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports MediaCatalog.Head_distance
        /// </summary>
        public bool Head_distanceSupported
        {
            get
            {
                return this.head_distanceSupported;
            }

            set
            {
                this.head_distanceSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets a value which sets \"the time difference (in milliseconds) between the pausing the operation of printing the image on the side facing up after printing on the side facing down when printing on both sides and the starting the operation, \" or \"the time difference (in milliseconds) between the pausing the operation of printing the image on the side facing down after printing on the side facing up and the starting the operation\".
        /// </summary>
        public int Decal_duplex
        {
            get
            {
                return this.decal_duplexField;
            }

            set
            {
                this.decal_duplexField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports MediaCatalog.Decal_duplex
        /// </summary>
        public bool Decal_duplexSupported
        {
            get
            {
                return this.decal_duplexSupported;
            }

            set
            {
                this.decal_duplexSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets a value which sets \"the time difference (in milliseconds) between the time when the media are switched at the transferring roller section when printing with the media facing down and the time when the media are switched at the transferring roller section when printing\". A negative value means a delay.
        /// </summary>
        public int Decal_simplex_facedown
        {
            get
            {
                return this.decal_simplex_facedownField;
            }

            set
            {
                this.decal_simplex_facedownField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports MediaCatalog.Decal_simplex_facedown
        /// </summary>
        public bool Decal_simplex_facedownSupported
        {
            get
            {
                return this.decal_simplex_facedownSupported;
            }

            set
            {
                this.decal_simplex_facedownSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets a value which sets \"the distance from the leading edge to the AC wire deletion location on the side facing up when printing on both sides, \" or \"the distance from the leading edge to the AC wire deletion location when printing\".
        /// </summary>
        public int Front_col_correct
        {
            get
            {
                return this.front_col_correctField;
            }

            set
            {
                this.front_col_correctField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports MediaCatalog.Front_col_correct
        /// </summary>
        public bool Front_col_correctSupported
        {
            get
            {
                return this.front_col_correctSupported;
            }

            set
            {
                this.front_col_correctSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets a value which sets \"the distance from the leading edge to the AC wire deletion location on the side facing down when printing on both sides\".
        /// </summary>
        public int Rear_col_correct
        {
            get
            {
                return this.rear_col_correctField;
            }

            set
            {
                this.rear_col_correctField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports MediaCatalog.Rear_col_correct
        /// </summary>
        public bool Rear_col_correctSupported
        {
            get
            {
                return this.rear_col_correctSupported;
            }

            set
            {
                this.rear_col_correctSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets a value which sets \"a position moving distance (in a tens of micrometers) for a pull-up type paper stopper on the deck\".
        /// </summary>
        public int Deck_adjust
        {
            get
            {
                return this.deck_adjustField;
            }

            set
            {
                this.deck_adjustField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports MediaCatalog.Deck_adjust
        /// </summary>
        public bool Deck_adjustSupported
        {
            get
            {
                return this.deck_adjustSupported;
            }

            set
            {
                this.deck_adjustSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets a value which sets \"a negative pressure value on the plate drum\".
        /// </summary>
        public int Negative_pressure_print
        {
            get
            {
                return this.negative_pressure_printField;
            }

            set
            {
                this.negative_pressure_printField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports MediaCatalog.Negative_pressure_print
        /// </summary>
        public bool Negative_pressure_printSupported
        {
            get
            {
                return this.negative_pressure_printSupported;
            }

            set
            {
                this.negative_pressure_printSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets a value which sets \"a negative pressure value on the intermediate transfer roller\".
        /// </summary>
        public int Negative_pressure_intermediate
        {
            get
            {
                return this.negative_pressure_intermediateField;
            }

            set
            {
                this.negative_pressure_intermediateField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports MediaCatalog.Negative_pressure_intermediate
        /// </summary>
        public bool Negative_pressure_intermediateSupported
        {
            get
            {
                return this.negative_pressure_intermediateSupported;
            }

            set
            {
                this.negative_pressure_intermediateSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets a value which sets \"the volume of the hot air\".
        /// </summary>
        public int Hotair_assist_fan
        {
            get
            {
                return this.hotair_assist_fanField;
            }

            set
            {
                this.hotair_assist_fanField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports MediaCatalog.Hotair_assist_fan
        /// </summary>
        public bool Hotair_assist_fanSupported
        {
            get
            {
                return this.hotair_assist_fanSupported;
            }

            set
            {
                this.hotair_assist_fanSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets a value which sets \"the distance between paper when the paper inverts\".
        /// </summary>
        public double Paper_inversion_match
        {
            get
            {
                return this.paper_inversion_matchField;
            }

            set
            {
                this.paper_inversion_matchField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports MediaCatalog.Paper_inversion_match
        /// </summary>
        public bool Paper_inversion_matchSupported
        {
            get
            {
                return this.paper_inversion_matchSupported;
            }

            set
            {
                this.paper_inversion_matchSupported = value;
            }
        }
        #endregion
    }
}
