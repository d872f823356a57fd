using UnityEngine;
using UnityEngine.EventSystems;

public class TouchEventTrigger : MonoBehaviour, IPointerClickHandler
{
    public delegate void VoidDelegate(GameObject go);

    // Called with the tapped object on each tap.
    public VoidDelegate onClick;

    // The object's trigger, added where it has none.
    public static TouchEventTrigger Get(GameObject go)
    {
        var trigger = go.GetComponent<TouchEventTrigger>();
        if (trigger == null)
        {
            trigger = go.AddComponent<TouchEventTrigger>();
        }
        return trigger;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        onClick?.Invoke(gameObject);
    }
}
