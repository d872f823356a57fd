using BDFramework.DataListener;
using UnityEngine;
using UnityEngine.UI;

namespace BDFramework.UI
{
    /// <summary>
    /// ui类型
    /// </summary>
    public enum UILayer
    {
        /// <summary>
        /// 底部
        /// </summary>
        Bottom = 0,
        /// <summary>
        /// 中间
        /// </summary>
        Center,
        /// <summary>
        /// 上部
        /// </summary>
        Top,
    }

    /// <summary>
    /// 1、UI类是继承IView接口的 并且实现其中的函数
    /// </summary>
    public interface IView
    {
        /// <summary>
        /// 数据模型
        /// </summary>
        DataListenerService Model { get; }

        /// <summary>
        /// transform
        /// </summary>
        Transform Transform { get; }

        /// <summary>
        /// 主要创建一个函数  分别实现接口中的如下四个函数 实现其内部逻辑  注意函数中可以随时检查调用函数中的 transform 与 model
        /// </summary>
        void Show();
        /// <summary>
        /// Hide, BindModel and Destory share Show's note: implementations may read Transform and
        /// Model at any point.
        /// </summary>
        void Hide();
        void BindModel();
        void Destory();
    }
}
