using UnityEngine;
using UnityEngine.UI;

namespace BDFramework.UI
{
    /// <summary>
    /// 有定义属性的对象
    /// </summary>
    public enum CustomField
    {
        /// <summary>
        /// Null is 0, so an unset CustomField reads as Null.
        /// </summary>
        Null = 0,
        /// <summary>
        /// 资源
        /// </summary>
        ResourcePath,

        GameObjectActive,

        ComponentEnable,
    }

    /// <summary>
    /// UI对象类型
    /// </summary>
    public enum ComponentType
    {
        /// <summary>
        /// Image=0 makes Image the default ComponentType.
        /// </summary>
        Image=0,
        Text ,
        Toggle,
        Slider,
        ScrollBar ,
    }
}
