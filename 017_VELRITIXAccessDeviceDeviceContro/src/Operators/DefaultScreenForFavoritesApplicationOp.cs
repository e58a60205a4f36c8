/*
 * Sets up a TemplateIntOp for kmDefaultAgentProgramKey whose integer values 1, 2 and 3 are
 * labelled Favorites, Application and Application Extend. Reads and writes pass straight to the
 * base class.
 */
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class DefaultScreenForFavoritesApplicationOp : TemplateIntOp
    {
        public DefaultScreenForFavoritesApplicationOp()
            : base(5151, "kmDefaultAgentProgramKey", 1)
        {
            // Maps each integer code to its display label. The table is handed to setValuesTable
            // once, at construction.
            Dictionary<int, string> dic = new Dictionary<int, string>();
            dic[1] = "Favorites";
            dic[2] = "Application";
            dic[3] = "Application Extend";
            setValuesTable(dic);
        }

        /// <summary>
        /// ダウンロードプロパティ
        /// </summary>
        public override RequestResult GetProperty(object idparam)
        {
            // Returns the base result unchanged, so the value table set in the constructor is the
            // only customisation.
            return base.GetProperty(idparam);
        }

        /// <summary>
        /// アップロードプロパティ
        /// </summary>
        /// <param name="value">アップロード情報</param>
        public override RequestResult SetProperty(object idparam, object value)
        {
            return base.SetProperty(idparam, value);
        }
    }
}
