/*
 * Gives the program one lazily created holder of model configuration handlers. The first
 * GetModelHandler call runs the private constructor, which creates the
 * CloudAccessModelGroupHandler and calls its Init. Later calls return the same instance and the
 * same handler.
 */
using VELRITIX.AccessDevice.CloudAccessController.Exceptions;

using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.AccessDevice.CloudAccessController.ModelHandling
{
    /// <summary>
    /// Cloud Access型番情報を管理します.
    /// </summary>
    public class ModelHandler
    {
        private static ModelHandler modelHandler;
        private CloudAccessModelGroupHandler cloudAccessModelGroup;

        /// <summary>
        /// Cloud Accessで使用するモデルハンドラのインスタンスを生成します.
        /// </summary>
        private ModelHandler()
        {
            Init();
        }

        /// <summary>
        /// モデルハンドラのインスタンスを取得します.
        /// </summary>
        /// <returns>ModelHandler.</returns>
        public static ModelHandler GetModelHandler()
        {
            // If construction throws, the field stays null, so the next call tries to construct
            // again.
            return modelHandler ?? (modelHandler = new ModelHandler());
        }

        /// <summary>
        /// Model系ファイル群の初期化を行います.
        /// </summary>
        private void Init()
        {
            cloudAccessModelGroup = new CloudAccessModelGroupHandler();
            // Init runs after the handler's constructor has set HANDLER_FILENAME to
            // Conf/CloudAccessModelGroup.xml.
            cloudAccessModelGroup.Init();
        }


        /// <summary>
        /// Cloud Accessモデルグループハンドラを取得します.
        /// </summary>
        /// <returns>CloudAccessModelGroupHandler.</returns>
        public CloudAccessModelGroupHandler GetCloudAccessModelGroupHandler()
        {
            return cloudAccessModelGroup;
        }

    }
}
