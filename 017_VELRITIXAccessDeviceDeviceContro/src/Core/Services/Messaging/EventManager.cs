using System;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Messaging;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Messaging
{
    /// <summary>
    /// 消息分发习惯上也叫事件分发,目的是模块之间互动
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void GlobalEventHandler(object sender, GlobalEventArgs e);

    /// <summary>
    /// 系统消息管理
    /// </summary>
    public interface IEventManager
    {
        #region 事件

        /// <summary>
        /// 添加处理事件
        /// </summary>
        /// <param name="eventType"></param>
        /// <param name="handler"></param>
        void AddHandler(string eventType, GlobalEventHandler handler);

        /// <summary>
        /// 移除事件处理
        /// </summary>
        /// <param name="eventType"></param>
        /// <param name="handler"></param>
        void RemoveHandler(string eventType, GlobalEventHandler handler);

        /// <summary>
        /// 事件处理
        /// </summary>
        /// <param name="eventType"></param>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void FireEvent(string eventType, object sender, GlobalEventArgs e);

        /// <summary>
        /// 事件异步处理
        /// </summary>
        /// <param name="eventType"></param>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void FireAsynchronizedEvent(string eventType, object sender, GlobalEventArgs e);
        #endregion

        /// <summary>
        /// 通知处理
        /// </summary>
        /// <param name="ntf"></param>
        void FireNotification(NotificationDetail ntf);

        /// <summary>
        /// 参数退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnApplicationExit(object sender, EventArgs e);
    }
}
