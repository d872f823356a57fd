using BDFramework.DataListener;

namespace BDFramework.UI
{
    /// <summary>
    /// 3、UIcontrol类是继承IViewControl接口的 并且实现其中的函数
    /// </summary>
    public interface IViewControl
    {
        /// <summary>
        /// vo对象
        /// </summary>
        DataListenerService Model { get; }

        /// <summary>
        /// 绑定数据对象接口
        /// </summary>
        void BindModel();

        /// <summary>
        /// 主要创建一个函数  分别实现接口中的如下两个函数 实现其内部逻辑  注意函数中可以随时检查调用函数中的 transform 与 model
        /// </summary>
        void Enter();
        /// <summary>
        /// Exit is the counterpart of Enter and falls under the same summary note.
        /// </summary>
        void Exit();
    }
}
