using System;
using System.Collections.Generic;
namespace VELRITIX.AccessDevice.DeviceController.Core.Extension
{
    public interface IActivator
    {
        /// <summary>
        /// Setting Owner is expected to raise OwnerChanged.
        /// </summary>
        object Owner
        {
            get;
            set;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="args"></param>
        void Initialize(Dictionary<string, string[]> args);

        /// <summary>
        /// 开始
        /// </summary>
        /// <param name="args"></param>
        void Start(Dictionary<string, string[]> args);

        /// <summary>
        /// 停止功能
        /// </summary>
        void Stop(Dictionary<string, string[]> args);

        event EventHandler OwnerChanged;
    }
}
