// Stand-in for QFramework: the UI panel lookups and GameObject/Transform extensions this project calls.
using System.Collections.Generic;
using UnityEngine;

namespace QFramework
{
    public class UIPanel : MonoBehaviour
    {
        public UIPanel()
        {
            UIMgr.panels.Add(this);
        }

        public Transform Transform => transform;
    }

    public class UIDefaultPanel : UIPanel
    {
        // The panel's descendant of that name.
        public Transform GetBind(string name) => Find(transform, name);

        private static Transform Find(Transform parent, string name)
        {
            for (int i = 0; i < parent.childCount; i++)
            {
                var found = parent.GetChild(i).gameObject.name == name ? parent.GetChild(i) : Find(parent.GetChild(i), name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public static class UIMgr
    {
        internal static readonly List<UIPanel> panels = new List<UIPanel>();

        // The newest panel whose GameObject has that name.
        public static UIPanel GetPanel(string name) => panels.FindLast(panel => panel.gameObject.name == name);
    }

    public static class GameObjectExtension
    {
        public static GameObject Instantiate(this GameObject selfObj) => Object.Instantiate(selfObj);

        public static GameObject Name(this GameObject selfObj, string name)
        {
            selfObj.name = name;
            return selfObj;
        }

        public static Transform SetLocalRotationZ(this Transform selfTrans, float z)
        {
            var angles = selfTrans.localEulerAngles;
            angles.z = z;
            selfTrans.localEulerAngles = angles;
            return selfTrans;
        }
    }
}
