/*
 * Exposes the color mode through TemplateIntOp with property 5116, key kcprtMarkerColorMode and
 * SNMP index 1. It gives the base a table that maps the device integers 1, 4 and 3 to the names
 * Monochrome, Mode Color and Quick. GetProperty passes straight to the base. SetProperty rewrites
 * an input of Color to Mode Color so that it matches the table text.
 */
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// カラーモードのオペレータクラス
    /// </summary>
    public class ColorModeOp : TemplateIntOp
    {
        public enum ColorModeSwitch
        {
            Monochrome = 1,
            Color = 4,
            Quick = 3
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ColorModeOp() : base(5116, "kcprtMarkerColorMode", 1)
        {
            setSnmpIndex(1);
            Dictionary<int, string> list = new Dictionary<int, string>();
            list[(int)ColorModeSwitch.Monochrome] = "Monochrome";
            // The text for 4 is Mode Color, not the enum name Color, which is why SetProperty
            // rewrites that input.
            list[(int)ColorModeSwitch.Color] = "Mode Color";
            list[(int)ColorModeSwitch.Quick] = "Quick";
            setValuesTable(list);
        }

        /// <summary>
        /// プロパティ値を取得する
        /// </summary>
        /// <param name="idparam">DOMのメディア属性 HashTable</param>
        /// <returns>テンプレートオペレータのメソッドに準じる</returns>
        public override RequestResult GetProperty(object idparam)
        {
            return base.GetProperty(idparam);
        }

        /// <summary>
        /// プロパティ値を設定する
        /// </summary>
        /// <param name="idparam">DOMのメディア属性 HashTable</param>
        /// <param name="value">設定値</param>
        /// <returns>テンプレートオペレータのメソッドに準じる</returns>
        public override RequestResult SetProperty(object idparam, object value)
        {
            // Only an exact ToString of Color is rewritten; other inputs reach the base unchanged.
            // A null value throws NullReferenceException here.
            if (value.ToString() == "Color")
            {
                value = "Mode Color";
            }
            return base.SetProperty(idparam, value);
        }
    }
}
