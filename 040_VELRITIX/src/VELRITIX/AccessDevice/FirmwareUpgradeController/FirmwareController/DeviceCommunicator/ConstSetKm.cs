/*
 * Holds a fixed table of integer ids in two ranges, 5300 to 5399 and 60001 to 60190, with numbers
 * skipped inside them; it has no logic, so the ids mean only what the code that reads them makes
 * of them.
 */
namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator
{
    /// <summary>
    /// Device property ids the communicator reads through the device controller; each constant is
    /// the id its name carries.
    /// </summary>
    internal static class ConstSetKm
    {
        /// <summary>
        /// Each value equals the number in its name, so KM_STR_5300 is 5300; a new id should follow
        /// the same pattern so a name always shows its value.
        /// </summary>
        public const int KM_STR_5300 = 5300;
        public const int KM_STR_5301 = 5301;
        public const int KM_STR_5302 = 5302;
        public const int KM_STR_5303 = 5303;
        public const int KM_STR_5304 = 5304;
        public const int KM_STR_5305 = 5305;
        public const int KM_STR_5306 = 5306;
        public const int KM_STR_5307 = 5307;
        /// <summary>
        /// 5308 is skipped here, as are 5311, 5312, 5316 and others below; reading an id absent
        /// from this table means adding a constant, not reusing a near one.
        /// </summary>
        public const int KM_STR_5309 = 5309;
        public const int KM_STR_5310 = 5310;
        public const int KM_STR_5313 = 5313;
        public const int KM_STR_5314 = 5314;
        public const int KM_STR_5315 = 5315;
        public const int KM_STR_5317 = 5317;
        public const int KM_STR_5318 = 5318;
        public const int KM_STR_5319 = 5319;
        public const int KM_STR_5320 = 5320;
        public const int KM_STR_5321 = 5321;
        public const int KM_STR_5322 = 5322;
        public const int KM_STR_5323 = 5323;
        public const int KM_STR_5329 = 5329;
        public const int KM_STR_5330 = 5330;
        public const int KM_STR_5333 = 5333;
        public const int KM_STR_5336 = 5336;
        public const int KM_STR_5337 = 5337;
        public const int KM_STR_5339 = 5339;
        public const int KM_STR_5340 = 5340;
        public const int KM_STR_5341 = 5341;
        public const int KM_STR_5342 = 5342;
        public const int KM_STR_5343 = 5343;
        public const int KM_STR_5344 = 5344;
        public const int KM_STR_5345 = 5345;
        public const int KM_STR_5346 = 5346;
        public const int KM_STR_5347 = 5347;
        public const int KM_STR_5348 = 5348;
        public const int KM_STR_5349 = 5349;
        public const int KM_STR_5350 = 5350;
        public const int KM_STR_5351 = 5351;
        public const int KM_STR_5352 = 5352;
        public const int KM_STR_5353 = 5353;
        public const int KM_STR_5354 = 5354;
        public const int KM_STR_5355 = 5355;
        public const int KM_STR_5356 = 5356;
        public const int KM_STR_5358 = 5358;
        public const int KM_STR_5359 = 5359;
        public const int KM_STR_5361 = 5361;
        public const int KM_STR_5362 = 5362;
        /// <summary>
        /// 5399 stands apart from the consecutive 5300s, and 60001 to 60004 start a second range.
        /// </summary>
        public const int KM_STR_5399 = 5399;
        public const int KM_STR_60001 = 60001;
        public const int KM_STR_60002 = 60002;
        public const int KM_STR_60003 = 60003;
        public const int KM_STR_60004 = 60004;
        /// <summary>
        /// Being const, these ids are fixed when the assembly is built and cannot change at run
        /// time.
        /// </summary>
        public const int KM_STR_60190 = 60190;
    }
}
