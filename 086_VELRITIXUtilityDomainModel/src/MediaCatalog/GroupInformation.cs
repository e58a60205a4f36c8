/*
 * Describes one media group as a flat record that ASP.NET Core fills from posted form fields and
 * that DataContract serialization writes and reads under the camelCase names given on each
 * property. Most attributes come as a pair: a value, and a nullable Boolean flag named after it
 * that can hold true, false or no answer. The class has no behavior of its own, so any check on
 * values, units or agreement between a value and its flag is left to the code that reads it.
 * Nullable reference annotations are on here, so each string property is declared nullable and may
 * be null after binding or deserialization.
 */
#nullable enable

using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace VELRITIX.Utility.DomainModel.MediaCatalog
{
    /// <summary>
    /// The contract name groupInformation is the root name DataContractSerializer uses for this
    /// type. No DataMember below sets Order, so that serializer writes members alphabetically by
    /// contract name, not in declaration order, and moving properties around does not change its
    /// output. No member is marked IsRequired, so input may leave out any of them. Nulls and zeros
    /// are still written out because EmitDefaultValue keeps its default of true.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "groupInformation")]
    public class GroupInformation
    {
        /// <summary>
        /// Every property carries two names, one for form binding and one for serialization, and in
        /// all but one property they match, so a field posted as id is written back out as id. Id,
        /// Name and Description have no paired flag, unlike most members below.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "id")]
        [System.Runtime.Serialization.DataMember(Name = "id")]
        public System.String? Id { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "name")]
        [System.Runtime.Serialization.DataMember(Name = "name")]
        public System.String? Name { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "description")]
        [System.Runtime.Serialization.DataMember(Name = "description")]
        public System.String? Description { get; set; }
        /// <summary>
        /// Weight is kept as text rather than a number, so binding accepts any string. No parsing,
        /// range or unit check happens here, and a value such as 80 or 80gsm is stored exactly as
        /// sent.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "weight")]
        [System.Runtime.Serialization.DataMember(Name = "weight")]
        public System.String? Weight { get; set; }
        /// <summary>
        /// The flag has three states: true, false, or null when the form field or serialized member
        /// is missing. Setting it does not change Weight, and Weight can be filled while the flag
        /// is false or null, so readers have to check both.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "weightSupported")]
        [System.Runtime.Serialization.DataMember(Name = "weightSupported")]
        public System.Nullable<System.Boolean> WeightSupported { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "texture")]
        [System.Runtime.Serialization.DataMember(Name = "texture")]
        public System.String? Texture { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "textureSupported")]
        [System.Runtime.Serialization.DataMember(Name = "textureSupported")]
        public System.Nullable<System.Boolean> TextureSupported { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "type")]
        [System.Runtime.Serialization.DataMember(Name = "type")]
        public System.String? Type { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "typeSupported")]
        [System.Runtime.Serialization.DataMember(Name = "typeSupported")]
        public System.Nullable<System.Boolean> TypeSupported { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "details")]
        [System.Runtime.Serialization.DataMember(Name = "details")]
        public System.String? Details { get; set; }
        /// <summary>
        /// The C# name differs from its wire names. It binds from and serializes to
        /// detailsSupported, the key next to details, so clients and serialized data only ever see
        /// that key.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "detailsSupported")]
        [System.Runtime.Serialization.DataMember(Name = "detailsSupported")]
        public System.Nullable<System.Boolean> PaperTypeDetailSupported { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "frontCoating")]
        [System.Runtime.Serialization.DataMember(Name = "frontCoating")]
        public System.String? FrontCoating { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "frontCoatingSupported")]
        [System.Runtime.Serialization.DataMember(Name = "frontCoatingSupported")]
        public System.Nullable<System.Boolean> FrontCoatingSupported { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "backCoating")]
        [System.Runtime.Serialization.DataMember(Name = "backCoating")]
        public System.String? BackCoating { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "backCoatingSupported")]
        [System.Runtime.Serialization.DataMember(Name = "backCoatingSupported")]
        public System.Nullable<System.Boolean> BackCoatingSupported { get; set; }
        /// <summary>
        /// PrePrinted is a plain Int32, not nullable. A form post or serialized input that leaves
        /// it out gives 0, the same as an explicit 0. A non-numeric form value makes model binding
        /// record a model state error, and the property also stays 0. The paired flag is the only
        /// member here that can say whether the number should be read at all.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "prePrinted")]
        [System.Runtime.Serialization.DataMember(Name = "prePrinted")]
        public System.Int32 PrePrinted { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "prePrintedSupported")]
        [System.Runtime.Serialization.DataMember(Name = "prePrintedSupported")]
        public System.Nullable<System.Boolean> PrePrintedSupported { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "holeType")]
        [System.Runtime.Serialization.DataMember(Name = "holeType")]
        public System.String? HoleType { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "holeTypeSupported")]
        [System.Runtime.Serialization.DataMember(Name = "holeTypeSupported")]
        public System.Nullable<System.Boolean> HoleTypeSupported { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "percentRecycledContent")]
        [System.Runtime.Serialization.DataMember(Name = "percentRecycledContent")]
        public System.Int32 PercentRecycledContent { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "percentRecycledContentSupported")]
        [System.Runtime.Serialization.DataMember(Name = "percentRecycledContentSupported")]
        public System.Nullable<System.Boolean> PercentRecycledContentSupported { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "colorName")]
        [System.Runtime.Serialization.DataMember(Name = "colorName")]
        public System.String? ColorName { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "colorNameSupported")]
        [System.Runtime.Serialization.DataMember(Name = "colorNameSupported")]
        public System.Nullable<System.Boolean> ColorNameSupported { get; set; }
        /// <summary>
        /// The tab settings from here on mix types. TabOffset, TabWidth, TabEdge and
        /// TabExtensionDistance are strings, while TabPerBank is an Int32, so only TabPerBank can
        /// fail numeric binding or fall back to 0.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "tabOffset")]
        [System.Runtime.Serialization.DataMember(Name = "tabOffset")]
        public System.String? TabOffset { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "tabOffsetSupported")]
        [System.Runtime.Serialization.DataMember(Name = "tabOffsetSupported")]
        public System.Nullable<System.Boolean> TabOffsetSupported { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "tabPerBank")]
        [System.Runtime.Serialization.DataMember(Name = "tabPerBank")]
        public System.Int32 TabPerBank { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "tabPerBankSupported")]
        [System.Runtime.Serialization.DataMember(Name = "tabPerBankSupported")]
        public System.Nullable<System.Boolean> TabPerBankSupported { get; set; }
        /// <summary>
        /// BrightnessSupported is declared before Brightness, the reverse of the other pairs. Since
        /// the contract sets no Order, this changes neither serialization order nor binding.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "brightnessSupported")]
        [System.Runtime.Serialization.DataMember(Name = "brightnessSupported")]
        public System.Nullable<System.Boolean> BrightnessSupported { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "brightness")]
        [System.Runtime.Serialization.DataMember(Name = "brightness")]
        public System.Int32 Brightness { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "printingTechnology")]
        [System.Runtime.Serialization.DataMember(Name = "printingTechnology")]
        public System.String? PrintingTechnology { get; set; }
        /// <summary>
        /// Here the two names differ. Form binding reads printingTechnologySupported, while
        /// serializers that honor DataMember names, such as DataContractSerializer, read and write
        /// printingTechnologySupportedPerBank. A flag posted by form therefore comes back out of
        /// serialization under the longer key, so each client has to use the key that matches its
        /// channel.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "printingTechnologySupported")]
        [System.Runtime.Serialization.DataMember(Name = "printingTechnologySupportedPerBank")]
        public System.Nullable<System.Boolean> PrintingTechnologySupported { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "tabCollationOrder")]
        [System.Runtime.Serialization.DataMember(Name = "tabCollationOrder")]
        public System.String? TabCollationOrder { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "tabCollationOrderSupported")]
        [System.Runtime.Serialization.DataMember(Name = "tabCollationOrderSupported")]
        public System.Nullable<System.Boolean> TabCollationOrderSupported { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "tabWidth")]
        [System.Runtime.Serialization.DataMember(Name = "tabWidth")]
        public System.String? TabWidth { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "tabWidthSupported")]
        [System.Runtime.Serialization.DataMember(Name = "tabWidthSupported")]
        public System.Nullable<System.Boolean> TabWidthSupported { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "tabEdge")]
        [System.Runtime.Serialization.DataMember(Name = "tabEdge")]
        public System.String? TabEdge { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "tabEdgeSupported")]
        [System.Runtime.Serialization.DataMember(Name = "tabEdgeSupported")]
        public System.Nullable<System.Boolean> TabEdgeSupported { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "tabExtensionDistance")]
        [System.Runtime.Serialization.DataMember(Name = "tabExtensionDistance")]
        public System.String? TabExtensionDistance { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "tabExtensionDistanceSupported")]
        [System.Runtime.Serialization.DataMember(Name = "tabExtensionDistanceSupported")]
        public System.Nullable<System.Boolean> TabExtensionDistanceSupported { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "setCount")]
        [System.Runtime.Serialization.DataMember(Name = "setCount")]
        public System.Int32 SetCount { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "setCountSupported")]
        [System.Runtime.Serialization.DataMember(Name = "setCountSupported")]
        public System.Nullable<System.Boolean> SetCountSupported { get; set; }
        /// <summary>
        /// The two color profile strings have no Supported flag, so nothing in this class records
        /// whether they apply. Null is their only way of being absent.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "mediaFrontColorProfile")]
        [System.Runtime.Serialization.DataMember(Name = "mediaFrontColorProfile")]
        public System.String? MediaFrontColorProfile { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "mediaBackColorProfile")]
        [System.Runtime.Serialization.DataMember(Name = "mediaBackColorProfile")]
        public System.String? MediaBackColorProfile { get; set; }
        /// <summary>
        /// Thickness, like the other Int32 members, cannot be null, so 0 stands for both a missing
        /// value and an explicit zero. ThicknessSupported below carries the difference where a
        /// sender sets it.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "thickness")]
        [System.Runtime.Serialization.DataMember(Name = "thickness")]
        public System.Int32 Thickness { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "thicknessSupported")]
        [System.Runtime.Serialization.DataMember(Name = "thicknessSupported")]
        public System.Nullable<System.Boolean> ThicknessSupported { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "inTray")]
        [System.Runtime.Serialization.DataMember(Name = "inTray")]
        public System.String? InTray { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "inTraySupported")]
        [System.Runtime.Serialization.DataMember(Name = "inTraySupported")]
        public System.Nullable<System.Boolean> InTraySupported { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "usBasicSize")]
        [System.Runtime.Serialization.DataMember(Name = "usBasicSize")]
        public System.String? UsBasicSize { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "usBasicSizeSupported")]
        [System.Runtime.Serialization.DataMember(Name = "usBasicSizeSupported")]
        public System.Nullable<System.Boolean> UsBasicSizeSupported { get; set; }
        /// <summary>
        /// ImageableSides is free text, so any set of sides is stored as the string sent, with no
        /// check against a fixed list here.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "imageableSides")]
        [System.Runtime.Serialization.DataMember(Name = "imageableSides")]
        public System.String? ImageableSides { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "imageableSidesSupported")]
        [System.Runtime.Serialization.DataMember(Name = "imageableSidesSupported")]
        public System.Nullable<System.Boolean> ImageableSidesSupported { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "grade")]
        [System.Runtime.Serialization.DataMember(Name = "grade")]
        public System.String? Grade { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "gradeSupported")]
        [System.Runtime.Serialization.DataMember(Name = "gradeSupported")]
        public System.Nullable<System.Boolean> GradeSupported { get; set; }
        /// <summary>
        /// Opacity and OpacityLevel are separate strings, each with its own flag, so either can be
        /// marked supported without the other.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "opacity")]
        [System.Runtime.Serialization.DataMember(Name = "opacity")]
        public System.String? Opacity { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "opacitySupported")]
        [System.Runtime.Serialization.DataMember(Name = "opacitySupported")]
        public System.Nullable<System.Boolean> OpacitySupported { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "opacityLevel")]
        [System.Runtime.Serialization.DataMember(Name = "opacityLevel")]
        public System.String? OpacityLevel { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "opacityLevelSupported")]
        [System.Runtime.Serialization.DataMember(Name = "opacityLevelSupported")]
        public System.Nullable<System.Boolean> OpacityLevelSupported { get; set; }
        /// <summary>
        /// CieTint and the two gloss values are integers, while the CIE Lab components below are
        /// strings. Tint and gloss are therefore parsed as whole numbers during form binding and
        /// the Lab values are not. For example, a posted 1.5 fails binding for CieTint, leaving 0,
        /// but is stored as the text 1.5 for CieLabColorL.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "cieTint")]
        [System.Runtime.Serialization.DataMember(Name = "cieTint")]
        public System.Int32 CieTint { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "cieTintSupported")]
        [System.Runtime.Serialization.DataMember(Name = "cieTintSupported")]
        public System.Nullable<System.Boolean> CieTintSupported { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "frontGlossValue")]
        [System.Runtime.Serialization.DataMember(Name = "frontGlossValue")]
        public System.Int32 FrontGlossValue { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "frontGlossValueSupported")]
        [System.Runtime.Serialization.DataMember(Name = "frontGlossValueSupported")]
        public System.Nullable<System.Boolean> FrontGlossValueSupported { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "backGlossValue")]
        [System.Runtime.Serialization.DataMember(Name = "backGlossValue")]
        public System.Int32 BackGlossValue { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "backGlossValueSupported")]
        [System.Runtime.Serialization.DataMember(Name = "backGlossValueSupported")]
        public System.Nullable<System.Boolean> BackGlossValueSupported { get; set; }
        /// <summary>
        /// L, A and B are held separately, each with its own flag, so a group can mark one
        /// component supported and another not. No code here keeps the three consistent.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "cieLabColorL")]
        [System.Runtime.Serialization.DataMember(Name = "cieLabColorL")]
        public System.String? CieLabColorL { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "cieLabColorLSupported")]
        [System.Runtime.Serialization.DataMember(Name = "cieLabColorLSupported")]
        public System.Nullable<System.Boolean> CieLabColorLSupported { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "cieLabColorA")]
        [System.Runtime.Serialization.DataMember(Name = "cieLabColorA")]
        public System.String? CieLabColorA { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "cieLabColorASupported")]
        [System.Runtime.Serialization.DataMember(Name = "cieLabColorASupported")]
        public System.Nullable<System.Boolean> CieLabColorASupported { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "cieLabColorB")]
        [System.Runtime.Serialization.DataMember(Name = "cieLabColorB")]
        public System.String? CieLabColorB { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "cieLabColorBSupported")]
        [System.Runtime.Serialization.DataMember(Name = "cieLabColorBSupported")]
        public System.Nullable<System.Boolean> CieLabColorBSupported { get; set; }
        /// <summary>
        /// Nothing in this class ties MediaUnit to the string measurements above, such as TabWidth
        /// or TabExtensionDistance, so any conversion between units happens outside it.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "mediaUnit")]
        [System.Runtime.Serialization.DataMember(Name = "mediaUnit")]
        public System.String? MediaUnit { get; set; }
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "mediaUnitSupported")]
        [System.Runtime.Serialization.DataMember(Name = "mediaUnitSupported")]
        public System.Nullable<System.Boolean> MediaUnitSupported { get; set; }
        /// <summary>
        /// XjmfAttribute is the last member and has no paired flag. Like the other strings, it is
        /// stored exactly as bound or deserialized, with no format check.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.FromForm(Name = "xjmfAttribute")]
        [System.Runtime.Serialization.DataMember(Name = "xjmfAttribute")]
        public System.String? XjmfAttribute { get; set; }
    }
}
