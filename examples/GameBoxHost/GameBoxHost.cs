// Does the host's part, in place of Unity: builds the "UIGameBox" panel, fills Const.list_postAppInfo
// from the arguments, calls the hot-fix entry, runs frames, and delivers taps named on standard input.
using System;
using System.Collections.Generic;
using System.Threading;
using DorraRo.HotFix.UI;
using QFramework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Main and the tests both use this panel, so these child names are what GetBind looks up.
/// </summary>
public static class GameBoxHost
{
    // The panel in place of its prefab; sprites stay blank.
    public static UIDefaultPanel BuildPanel()
    {
        var panel = new GameObject("UIGameBox");
        Add("Text_tips", panel, 0, 60).AddComponent<Text>();
        Add("Btn_arrow", panel, 0, 0).AddComponent<Image>();
        var plane = Add("Plane", panel, 0, 0);
        Add("Content", plane, 0, 0);
        // Each Content entry is read for an Image and a text_game child, the same shape as
        // obj_game.
        var game = Add("obj_game", plane, 0, 0);
        game.AddComponent<Image>();
        Add("text_game", game, 0, -40).AddComponent<Text>();
        // After start Btn_arrow sits at tr_beginpos and Plane at tr_inPos; the arrow tap slides
        // Plane to tr_outPos and the arrow to tr_endpos.
        Add("tr_beginpos", panel, -20, 0);
        Add("tr_endpos", panel, 180, 0);
        Add("tr_outPos", panel, 100, 0);
        Add("tr_inPos", panel, -200, 0);
        // The UIDefaultPanel constructor adds it to UIMgr's list, so UIMgr.GetPanel("UIGameBox")
        // finds this newest panel.
        return panel.AddComponent<UIDefaultPanel>();
    }

    private static GameObject Add(string name, GameObject parent, float x, float y)
    {
        var obj = new GameObject(name);
        // The cast below holds because the GameObject constructor adds a RectTransform first and
        // transform returns it.
        obj.transform.SetParent(parent.transform);
        ((RectTransform)obj.transform).anchoredPosition = new Vector2(x, y);
        return obj;
    }

    // Runs frames, about 50 a second, for the given time or until no coroutine is left.
    private static void RunFrames(float seconds)
    {
        // Frame returns false once no coroutine is left, ending the loop early; 10 seconds is at
        // most about 500 frames, and the sleep gives downloads on other threads time to finish.
        for (float time = 0; time < seconds && MonoBehaviour.Frame(0.02f); time += 0.02f)
        {
            Thread.Sleep(20);
        }
    }

    private static void Print(UIDefaultPanel panel)
    {
        Console.WriteLine("Text_tips: " + panel.GetBind("Text_tips").GetComponent<Text>().text);
        var content = panel.GetBind("Content");
        for (int i = 0; i < content.childCount; i++)
        {
            var item = content.GetChild(i);
            // A missing icon prints as none, a loaded one as its rect's width x height.
            var sprite = item.GetComponent<Image>().sprite;
            Console.WriteLine("  " + item.gameObject.name + " active=" + item.gameObject.activeSelf
                + " label=" + item.Find("text_game").GetComponent<Text>().text
                + " sprite=" + (sprite == null ? "none" : sprite.rect.width + "x" + sprite.rect.height));
        }
        var arrow = (RectTransform)panel.GetBind("Btn_arrow");
        Console.WriteLine("Plane: " + ((RectTransform)panel.GetBind("Plane")).anchoredPosition);
        Console.WriteLine("Btn_arrow: " + arrow.anchoredPosition + " rotation z=" + arrow.localEulerAngles.z
            + " active=" + arrow.gameObject.activeSelf);
    }

    public static void Main(string[] args)
    {
        var panel = BuildPanel();
        // With no arguments the list is left as it is.
        if (args.Length > 0)
        {
            Const.list_postAppInfo = new List<string>(args);
        }
        UIGameBox.Start();
        RunFrames(10);
        Print(panel);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var target = panel.GetBind(line.Trim());
            if (target == null)
            {
                Console.WriteLine("The panel holds no object named " + line.Trim());
                continue;
            }
            // An object with no click handler gets no tap but is still printed.
            target.GetComponent<IPointerClickHandler>()?.OnPointerClick(new PointerEventData());
            Print(panel);
            // 0.4 seconds is about 20 frames, past the 0.3-second slide the tests step through.
            RunFrames(0.4f);
            Print(panel);
        }
    }
}
