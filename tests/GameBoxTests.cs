/*
 * Drives UIGameBox through the panel GameBoxHost.BuildPanel makes: fill Const.list_postAppInfo,
 * call UIGameBox.Start, then tap or call MonoBehaviour.Frame by hand and check names, texts,
 * sprites, positions and console output. Coroutines live in one static list, so a Frame call also
 * steps any left by earlier tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using DorraRo.HotFix.UI;
using QFramework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class GameBoxTests
{
    private static UIDefaultPanel Start(params string[] appInfos)
    {
        var panel = GameBoxHost.BuildPanel();
        // No app infos means null, as before the game fills the list; the last assert in the first
        // test shows this gives no entries.
        Const.list_postAppInfo = appInfos.Length == 0 ? null : new List<string>(appInfos);
        UIGameBox.Start();
        return panel;
    }

    private static string Output(Action action)
    {
        var output = new StringWriter();
        var stdout = Console.Out;
        Console.SetOut(output);
        action();
        Console.SetOut(stdout);
        return output.ToString();
    }

    private static void Tap(Transform target)
    {
        // With no IPointerClickHandler on the target this throws NullReferenceException, where the
        // host's loop skips it.
        target.GetComponent<IPointerClickHandler>().OnPointerClick(new PointerEventData());
    }

    private static Vector2 Position(UIDefaultPanel panel, string name) => ((RectTransform)panel.GetBind(name)).anchoredPosition;

    [Fact]
    public void StartListsOneActiveEntryPerAppInfo()
    {
        GameBoxApp.GameBoxPanel = null;
        var panel = Start("Alpha|a.png|https://a", "Beta|b.png|https://b");
        var content = panel.GetBind("Content");
        Assert.Equal(2, content.childCount);
        // Entries are named by index, so the second is 1_apk, and its label is the text before the
        // first |.
        Assert.Equal("1_apk", content.GetChild(1).gameObject.name);
        Assert.True(content.GetChild(1).gameObject.activeSelf);
        Assert.Equal("Beta", content.GetChild(1).Find("text_game").GetComponent<Text>().text);
        Assert.False(panel.GetBind("obj_game").gameObject.activeSelf);
        Assert.Equal("游戏盒子", panel.GetBind("Text_tips").GetComponent<Text>().text);
        Assert.Equal(Position(panel, "tr_beginpos"), Position(panel, "Btn_arrow"));
        Assert.Equal(Position(panel, "tr_inPos"), Position(panel, "Plane"));
        Assert.NotNull(GameBoxApp.GameBoxPanel);
        Assert.Equal(0, Start().GetBind("Content").childCount);
    }

    [Fact]
    public void IconsAreDownloadedAndFailuresLogged()
    {
        var png = Path.GetTempFileName();
        File.WriteAllBytes(png, new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 3, 0, 0, 0, 2, 8, 6, 0, 0, 0 });
        UIDefaultPanel panel = null;
        var output = Output(() =>
        {
            // The second icon's file is missing, so its read fails, the logged error asserted
            // below is expected, and its sprite stays null.
            panel = Start("Alpha|" + new Uri(png) + "|https://a", "Beta|" + new Uri(png + ".missing") + "|https://b");
            for (int i = 0; i < 500 && MonoBehaviour.Frame(0.02f); i++)
            {
                Thread.Sleep(10);
            }
        });
        var content = panel.GetBind("Content");
        var sprite = content.GetChild(0).GetComponent<Image>().sprite;
        // The pivot 1.5, 1 is a 0.5, 0.5 fraction times width 3 and height 2.
        Assert.Equal(new Rect(0, 0, 3, 2), sprite.rect);
        Assert.Equal(new Vector2(1.5f, 1), sprite.pivot);
        Assert.Null(content.GetChild(1).GetComponent<Image>().sprite);
        Assert.Contains("下载游戏盒子推广APP图标错误", output);
    }

    [Fact]
    public void TappingAnEntryOpensItsLink()
    {
        var panel = Start("Alpha|a.png|https://a/app", "Beta|b.png|https://b/app");
        var output = Output(() => Tap(panel.GetBind("1_apk")));
        Assert.Equal("OpenURL https://b/app", output.Trim());
    }

    [Fact]
    public void ArrowSlidesThePanelOutAndBackIn()
    {
        var panel = Start();
        var arrow = panel.GetBind("Btn_arrow");
        var inPos = Position(panel, "tr_inPos");
        var outPos = Position(panel, "tr_outPos");
        Tap(arrow);
        Assert.False(arrow.gameObject.activeSelf);
        // The slide lasts 0.3 s and the stub tween is linear, so 0.15 s lands halfway: from -200,
        // 0 to 100, 0 gives -50, 0.
        MonoBehaviour.Frame(0.15f);
        Assert.Equal(new Vector2((inPos.x + outPos.x) / 2, (inPos.y + outPos.y) / 2), Position(panel, "Plane"));
        // The second 0.15 s reaches the end; by then the arrow is shown again, at tr_endpos and
        // turned to 180.
        MonoBehaviour.Frame(0.15f);
        Assert.Equal(outPos, Position(panel, "Plane"));
        Assert.True(arrow.gameObject.activeSelf);
        Assert.Equal(Position(panel, "tr_endpos"), Position(panel, "Btn_arrow"));
        Assert.Equal(180, arrow.localEulerAngles.z);
        Tap(arrow);
        // One 0.3 s frame caps elapsed at the duration, so the tween ends and completes within
        // that single call.
        MonoBehaviour.Frame(0.3f);
        Assert.Equal(inPos, Position(panel, "Plane"));
        Assert.Equal(Position(panel, "tr_beginpos"), Position(panel, "Btn_arrow"));
        Assert.Equal(0, arrow.localEulerAngles.z);
    }
}
