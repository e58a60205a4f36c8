/*
 * Builds a `Toners` object from two device vector properties: 5550 holds toner values and 5552
 * holds toner names. `ExtractProperties` takes a dictionary of request results keyed by property
 * id and reads both vectors through the controller. It then picks a slot layout from the colour
 * setting and from how many entries the value vector has. A value slot is normally an `int?[]`
 * whose first element feeds the colour property and whose second feeds its `MaxCapacity` property.
 * Every field written has its matching `Flag` set to true, so fields the layout lacks keep their
 * defaults and false flags.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors
{
    /// <summary>
    /// Maps positional vector slots onto named toner fields. `T` must be `Toners` or a subclass
    /// with a parameterless constructor, because the result is built with `new T()`.
    /// </summary>
    public class TonersExtractor<T> : ParallelPropertiesExtractor<T> where T : Toners, new()
    {
        /// <summary>
        /// Positions inside one slot's `int?[]`: element 0 is copied to the colour field and
        /// element 1 to the matching `MaxCapacity` field.
        /// </summary>
        private const int TonersIndex = 0;
        private const int MaxCapacityTonersIndex = 1;

        /// <summary>
        /// Colour layout with four to seven slots, in the order C, M, Y, K. Slot 4 is Waste when
        /// there are five slots, but Black2 when there are six, with Waste moved to slot 5. That is
        /// why two constants share the value 4.
        /// </summary>
        private const int FourColorCyanToner = 0;
        private const int FourColorMagentaToner = 1;
        private const int FourColorYellowToner = 2;
        private const int FourColorBlackToner = 3;
        private const int FourColorWasteToner = 4;
        private const int FourColorBlack2Toner = 4;
        private const int FourColorBlack2WasteToner = 5;

        /// <summary>
        /// Colour layout with eight or more slots: each colour has a primary and a second
        /// cartridge, in pairs, and Waste sits in slot 8 only when a ninth entry exists.
        /// </summary>
        private const int CyanToner = 0;
        private const int Cyan2Toner = 1;
        private const int MagentaToner = 2;
        private const int Magenta2Toner = 3;
        private const int YellowToner = 4;
        private const int Yellow2Toner = 5;
        private const int BlackToner = 6;
        private const int Black2Toner = 7;
        private const int WasteToner = 8;

        /// <summary>
        /// Monochrome layout with three slots: first black, second black, waste.
        /// </summary>
        private const int BlackToner1 = 0;
        private const int BlackToner2 = 1;
        private const int Toner1Waste = 2;

        /// <summary>
        /// Two-slot layout, used by both the monochrome path and the small colour path, where waste
        /// directly follows the single black slot.
        /// </summary>
        private const int BlackToner1Waste = 1;

        /// <summary>
        /// Static, so every instance returns the same set of property ids through
        /// `PropertiesToExtract`.
        /// </summary>
        private static readonly HashSet<int> _propertiesToExtract = new HashSet<int> { 5550, 5552 };

        /// <summary>
        /// Chooses between the monochrome and colour branches. It stays false when the constructor
        /// gets null, so a device of unknown type is read with the monochrome layout.
        /// </summary>
        private bool _isColor;
        private readonly Lazy<ILogger<TonersExtractor<T>>> _logger;

        public override HashSet<int> PropertiesToExtract => _propertiesToExtract;

        public TonersExtractor(IDeviceController controller, string ip, bool? isColor)
            : base(controller, ip)
        {
            // The logger is resolved from the container only on the first `.Value` access, which
            // happens in `ExtractProperties`.
            _logger = IoC.Instance().GetLazy<ILogger<TonersExtractor<T>>>();

            if (isColor.HasValue) 
                _isColor = isColor.Value;
        }

        /// <summary>
        /// Returns null only when the value vector is missing. A missing or short name vector
        /// merely leaves the name fields unset. Casts assume each value slot has the expected
        /// shape, and they throw if it does not.
        /// </summary>
        public override T ExtractProperties(ConcurrentDictionary<int, RequestResult> result)
        {
            // Both vectors are read before the null check, so the name vector is fetched even when
            // the method then returns null.
            var tonersResult = controller.GetVectorValue(result, 5550, _logger.Value);
            var tonersNameResult = controller.GetVectorValue(result, 5552, _logger.Value);

            if (tonersResult == null)
                return null;

            _logger.Value.LogDebug($"ExtractProperties(): tonersResult = {JsonConvert.SerializeObject(tonersResult)}, tonersNameResult = {JsonConvert.SerializeObject(tonersNameResult)}");
            _logger.Value.LogDebug($"ExtractProperties(): Is color device = {_isColor}");

            var settings = new T();

            // Monochrome branch: slot 0 is always read as black, so an empty value vector here
            // would fail at the index.
            if (!_isColor)
            {
                settings.Black = ((int?[])tonersResult[BlackToner1])[TonersIndex];
                settings.BlackFlag = true;
                settings.MaxCapacityBlack = ((int?[])tonersResult[BlackToner1])[MaxCapacityTonersIndex];

                // The first name goes through `GetTonerName`, so a waste-box label in slot 0
                // becomes a null name, but its flag is still set.
                if (tonersNameResult != null)
                {
                    settings.BlackTonerName = GetTonerName(tonersNameResult, BlackToner1);
                    settings.BlackTonerNameFlag = true;
                }

                // Example: values [[40,100],[70,100],[5,10]] give Black=40, MaxCapacityBlack=100,
                // Black2=70, MaxCapacityBlack2=100 and Waste=5. The waste maximum of 10 is never
                // read. Counts of 1 or more than 3 set only the black fields.
                if (tonersResult.Count == 3)
                {
                    settings.Black2 = ((int?[]) tonersResult[BlackToner2])[TonersIndex];
                    settings.Black2Flag = true;
                    settings.Waste = ((int?[])tonersResult[Toner1Waste])[TonersIndex];
                    settings.WasteFlag = true;

                    settings.MaxCapacityBlack2 = ((int?[]) tonersResult[BlackToner2])[MaxCapacityTonersIndex];
                    // The name vector is checked against its own length. Two names give a `Black2`
                    // name but no waste name, even when three value slots exist.
                    if (tonersNameResult != null && tonersNameResult.Count > 1)
                    {
                        settings.Black2TonerName = (string) tonersNameResult[BlackToner2];
                        settings.Black2TonerNameFlag = true;

                        if (tonersNameResult.Count > 2)
                        {
                            settings.WasteTonerName = (string) tonersNameResult[Toner1Waste];
                            settings.WasteTonerNameFlag = true;
                        }
                    }
                }
                else if (tonersResult.Count == 2)
                {
                    // With two slots, slot 1 is waste, and only its first element is used.
                    settings.Waste = ((int?[]) tonersResult[BlackToner1Waste])[TonersIndex];
                    settings.WasteFlag = true;
                    if (tonersNameResult != null && tonersNameResult.Count > 1)
                    {
                        settings.WasteTonerName = (string)tonersNameResult[BlackToner1Waste];
                        settings.WasteTonerNameFlag = true;
                    }
                }
            }
            else
            {
                // Eight or more slots select the dual-cartridge layout. Exactly eight leaves
                // `Waste` and `WasteFlag` untouched.
                if (tonersResult.Count >= 8)
                {
                    settings.Cyan = ((int?[]) tonersResult[CyanToner])[TonersIndex];
                    settings.CyanFlag = true;
                    settings.Cyan2 = ((int?[]) tonersResult[Cyan2Toner])[TonersIndex];
                    settings.Cyan2Flag = true;
                    settings.Magenta = ((int?[]) tonersResult[MagentaToner])[TonersIndex];
                    settings.MagentaFlag = true;
                    settings.Magenta2 = ((int?[]) tonersResult[Magenta2Toner])[TonersIndex];
                    settings.Magenta2Flag = true;
                    settings.Yellow = ((int?[]) tonersResult[YellowToner])[TonersIndex];
                    settings.YellowFlag = true;
                    settings.Yellow2 = ((int?[]) tonersResult[Yellow2Toner])[TonersIndex];
                    settings.Yellow2Flag = true;
                    settings.Black = ((int?[]) tonersResult[BlackToner])[TonersIndex];
                    settings.BlackFlag = true;
                    settings.Black2 = ((int?[]) tonersResult[Black2Toner])[TonersIndex];
                    settings.Black2Flag = true;

                    if (tonersResult.Count > 8)
                    {
                        settings.Waste = ((int?[])tonersResult[WasteToner])[TonersIndex];
                        settings.WasteFlag = true;
                    }

                    // Capacities are read from element 1 of each of the eight colour slots. No
                    // capacity is read for waste.
                    settings.MaxCapacityCyan = ((int?[]) tonersResult[CyanToner])[MaxCapacityTonersIndex];
                    settings.MaxCapacityCyan2 = ((int?[]) tonersResult[Cyan2Toner])[MaxCapacityTonersIndex];
                    settings.MaxCapacityMagenta = ((int?[]) tonersResult[MagentaToner])[MaxCapacityTonersIndex];
                    settings.MaxCapacityMagenta2 = ((int?[]) tonersResult[Magenta2Toner])[MaxCapacityTonersIndex];
                    settings.MaxCapacityYellow = ((int?[]) tonersResult[YellowToner])[MaxCapacityTonersIndex];
                    settings.MaxCapacityYellow2 = ((int?[]) tonersResult[Yellow2Toner])[MaxCapacityTonersIndex];
                    settings.MaxCapacityBlack = ((int?[]) tonersResult[BlackToner])[MaxCapacityTonersIndex];
                    settings.MaxCapacityBlack2 = ((int?[]) tonersResult[Black2Toner])[MaxCapacityTonersIndex];

                    // Names are filled only when at least eight exist. With fewer, every name
                    // field keeps its default, even though the values were set.
                    if (tonersNameResult != null && tonersNameResult.Count >= 8)
                    {
                        settings.CyanTonerName = (string)tonersNameResult[CyanToner];
                        settings.CyanTonerNameFlag = true;

                        settings.Cyan2TonerName = (string)tonersNameResult[Cyan2Toner];
                        settings.Cyan2TonerNameFlag = true;

                        settings.MagentaTonerName = (string)tonersNameResult[MagentaToner];
                        settings.MagentaTonerNameFlag = true;

                        settings.Magenta2TonerName = (string)tonersNameResult[Magenta2Toner];
                        settings.Magenta2TonerNameFlag = true;

                        settings.YellowTonerName = (string)tonersNameResult[YellowToner];
                        settings.YellowTonerNameFlag = true;

                        settings.Yellow2TonerName = (string)tonersNameResult[Yellow2Toner];
                        settings.Yellow2TonerNameFlag = true;

                        settings.BlackTonerName = (string)tonersNameResult[BlackToner];
                        settings.BlackTonerNameFlag = true;

                        settings.Black2TonerName = (string)tonersNameResult[Black2Toner];
                        settings.Black2TonerNameFlag = true;

                        if (tonersNameResult.Count > 8)
                        {
                            settings.WasteTonerName = (string)tonersNameResult[WasteToner];
                            settings.WasteTonerNameFlag = true;
                        }
                    }
                }
                else if (tonersResult.Count >= 4)
                {
                    // The shape of slot 0 alone decides between array slots and plain nullable
                    // integers for every slot in this layout. A mixed vector would throw on a
                    // cast.
                    if (tonersResult[FourColorCyanToner] is int?[]) // If menus return int?[]
                    {
                        settings.Cyan = ((int?[]) tonersResult[FourColorCyanToner])[TonersIndex];
                        settings.CyanFlag = true;
                        settings.Magenta = ((int?[]) tonersResult[FourColorMagentaToner])[TonersIndex];
                        settings.MagentaFlag = true;
                        settings.Yellow = ((int?[]) tonersResult[FourColorYellowToner])[TonersIndex];
                        settings.YellowFlag = true;
                        settings.Black = ((int?[]) tonersResult[FourColorBlackToner])[TonersIndex];
                        settings.BlackFlag = true;

                        // Five slots add Waste, and six add Black2 plus Waste. Four or seven slots
                        // add neither.
                        if (tonersResult.Count == 5)
                        {
                            settings.Waste = ((int?[])tonersResult[FourColorWasteToner])[TonersIndex];
                            settings.WasteFlag = true;
                        }
                        else if (tonersResult.Count == 6)
                        {
                            // Example with six slots [C,M,Y,K,K2,W]: slot 4 is read as Black2 and
                            // slot 5 as Waste. Only Black2 gets a capacity here.
                            settings.Black2 = ((int?[]) tonersResult[FourColorBlack2Toner])[TonersIndex];
                            settings.Black2Flag = true;
                            settings.Waste = ((int?[])tonersResult[FourColorBlack2WasteToner])[TonersIndex];
                            settings.WasteFlag = true;

                            settings.MaxCapacityBlack2 = ((int?[]) tonersResult[FourColorBlack2Toner])[MaxCapacityTonersIndex];
                        }
                        // These four capacities are set for every array-shaped four-to-seven-slot
                        // vector, whatever the extra slots hold.
                        settings.MaxCapacityCyan = ((int?[])tonersResult[FourColorCyanToner])[MaxCapacityTonersIndex];
                        settings.MaxCapacityMagenta = ((int?[])tonersResult[FourColorMagentaToner])[MaxCapacityTonersIndex];
                        settings.MaxCapacityYellow = ((int?[])tonersResult[FourColorYellowToner])[MaxCapacityTonersIndex];
                        settings.MaxCapacityBlack = ((int?[])tonersResult[FourColorBlackToner])[MaxCapacityTonersIndex];
                    }
                    else
                    {
                        // Scalar form: each slot is the value itself, so no `MaxCapacity` field is
                        // set. Any count from 5 to 7 reads slot 4 as waste.
                        settings.Cyan = (int?) tonersResult[FourColorCyanToner];
                        settings.CyanFlag = true;
                        settings.Magenta = (int?) tonersResult[FourColorMagentaToner];
                        settings.MagentaFlag = true;
                        settings.Yellow = (int?) tonersResult[FourColorYellowToner];
                        settings.YellowFlag = true;
                        settings.Black = (int?) tonersResult[FourColorBlackToner];
                        settings.BlackFlag = true;

                        if (tonersResult.Count > 4)
                        {
                            settings.Waste = (int?) tonersResult[FourColorWasteToner];
                            settings.WasteFlag = true;
                        }
                    }

                    // Name handling is independent of whether the values were arrays or scalars.
                    // It relies only on the name vector's own length.
                    if (tonersNameResult != null && tonersNameResult.Count >= 4)
                    {
                        settings.CyanTonerName = (string)tonersNameResult[FourColorCyanToner];
                        settings.CyanTonerNameFlag = true;

                        settings.MagentaTonerName = (string)tonersNameResult[FourColorMagentaToner];
                        settings.MagentaTonerNameFlag = true;

                        settings.YellowTonerName = (string)tonersNameResult[FourColorYellowToner];
                        settings.YellowTonerNameFlag = true;

                        settings.BlackTonerName = (string)tonersNameResult[FourColorBlackToner];
                        settings.BlackTonerNameFlag = true;

                        // This follows the same 5-versus-6 rule as the array values: a sixth name
                        // moves the waste name to slot 5 and makes slot 4 the Black2 name.
                        if (tonersNameResult.Count == 5)
                        {
                            settings.WasteTonerName = (string)tonersNameResult[FourColorWasteToner];
                            settings.WasteTonerNameFlag = true;
                        }
                        else if (tonersNameResult.Count == 6)
                        {
                            settings.Black2TonerName = (string)tonersNameResult[FourColorBlack2Toner];
                            settings.Black2TonerNameFlag = true;
                            settings.WasteTonerName = (string)tonersNameResult[FourColorBlack2WasteToner];
                            settings.WasteTonerNameFlag = true;
                        }
                    }
                }
                else if (tonersResult.Count >= 1)
                {
                    // A colour device reporting only one to three slots is treated as black only,
                    // using the same two-slot layout as the monochrome path.
                    settings.Black = ((int?[])tonersResult[BlackToner1])[TonersIndex];
                    settings.BlackFlag = true;
                    settings.MaxCapacityBlack = ((int?[])tonersResult[BlackToner1])[MaxCapacityTonersIndex];

                    // Only exactly two slots mark waste. Three slots set the black fields alone.
                    if (tonersResult.Count == 2)
                    {
                        settings.Waste = ((int?[])tonersResult[BlackToner1Waste])[TonersIndex];
                        settings.WasteFlag = true;
                    }

                    // The black name is filtered through `GetTonerName`, and a second name is
                    // taken as the waste name only when exactly two names exist.
                    if (tonersNameResult != null && tonersNameResult.Count >= 1)
                    {
                        settings.BlackTonerName = GetTonerName(tonersNameResult, BlackToner1);
                        settings.BlackTonerNameFlag = true;
                        if (tonersNameResult.Count == 2)
                        {
                            settings.WasteTonerName = (string)tonersNameResult[BlackToner1Waste];
                            settings.WasteTonerNameFlag = true;
                        }
                    }
                }
            }

            // A colour device with an empty value vector reaches here with a fresh `T` and no
            // flags set, not null.
            return settings;
        }

        /// <summary>
        /// Returns the name at `index`, or null when it equals "Waste Toner Box". The comparison is
        /// an ordinal string equality and is case-sensitive, so other spellings pass through
        /// unchanged.
        /// </summary>
        private string GetTonerName(ArrayList tonersNameResult, int index)
        {
            return (string)tonersNameResult[index] != "Waste Toner Box" ? (string) tonersNameResult[index] : null;
        }
    }
}
