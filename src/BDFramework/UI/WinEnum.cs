/*
 * Window identifiers numbered by declaration order: Win_Main is 0, Win_Demo5 is 5.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BDFramework.UI
{
    /// <summary>
    /// UI窗体枚举
    /// </summary>
    public enum WinEnum
    {
        Win_Main,  //主面板
        Win_Demo1, //demo1
        Win_Demo2,
        Win_Demo3,
        Win_Demo4,
        Win_Demo5,
    }
}
