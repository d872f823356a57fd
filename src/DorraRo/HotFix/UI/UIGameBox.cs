/*
 * Builds a collapsible corner panel that lists promoted apps and slides it in and out. The static
 * Start entry looks up the panel named UIGameBox. Awake then resolves the bound widgets through
 * UIDefaultPanel, registers the arrow click and calls FnInit. FnInit clones a template once per
 * entry in Const.list_postAppInfo. Each clone is wrapped in an ItemIcon that parses its string,
 * shows the name, downloads the icon and opens the link on click. Arrow clicks toggle b_isOut and
 * tween the panel between two markers, and completion callbacks move and rotate the arrow.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using QFramework;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UniRx;
using DorraRo.HotFix.UI; //引用程序集

namespace DorraRo.HotFix.UI
{ 
    // appInfo:   name / iconurl / url
    public static class GameBoxApp
    {
        /// <summary>
        /// Awake assigns this, so it stays null until UIGameBox.Start has run.
        /// </summary>
        public static UIGameBox GameBoxPanel { get; set; }
    }

    // appInfo:   name / iconurl / url
    public class ItemIcon
    {
        private GameObject gameObject;
        private Image img_icon;
        private Text text_name;

        /// <summary>
        /// Raw entry in the form name|iconurl|url, which Init splits into the three fields below.
        /// </summary>
        private string appInfo;

        private string name;
        private string icon;
        private string url;
       
        //Constructor
        public ItemIcon(GameObject obj, string info)
        {
            gameObject = obj;
            appInfo = info;

            img_icon = gameObject.GetComponent<Image>();
            // The clone needs a child named text_game that has a Text component.
            text_name = gameObject.transform.Find("text_game").GetComponent<Text>();

            Init();
        }

        private void Init()
        {
            gameObject.SetActive(true);
            // appInfo:   name / iconurl / url
       
            string[] tmpInfo = appInfo.Split('|');
            // Needs at least three pipe-separated parts: "A|B|C" gives name A, icon B and url C.
            // Fewer parts throw IndexOutOfRangeException, and extra parts are ignored.
            name = tmpInfo[0]; 
            icon = tmpInfo[1];
            url = tmpInfo[2];

            text_name.text = name;

            // 监听事件
            TouchEventTrigger.Get(img_icon.gameObject).onClick = OnClick;
            // 调用协程下载ICON
            Observable.FromCoroutine(() => FnDownLoadPicture(icon, "StreamingAssets/Icon")).Subscribe();
        }

        /// <summary>
        /// Started as a coroutine from Init with the icon address, which is downloaded into a
        /// readable texture. On an HTTP or network error it only logs, leaving the sprite
        /// unchanged.
        /// </summary>
        public IEnumerator FnDownLoadPicture(string url, string savepath)
        {
            using UnityWebRequest wr = new UnityWebRequest(url);
            DownloadHandlerTexture texD1 = new DownloadHandlerTexture(true);
            wr.downloadHandler = texD1;
            yield return wr.SendWebRequest();

            if (wr.isHttpError || wr.isNetworkError)
            {
                MyDebug.Log("下载游戏盒子推广APP图标错误" + wr.error);
            }
            else
            {
                Texture2D tex = texD1.texture;
                // The rect spans the whole texture, so a 128x64 download becomes a 128x64 sprite
                // with a centered pivot.
                Sprite mySprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                img_icon.sprite = mySprite; //设置首页上角落的展示ICON
            }
        }
        
        public void OnClick(GameObject obj)
        {
            // Opens the third field parsed in Init.
            Application.OpenURL(url);
        }
    }

    public class UIGameBox
    {
        private Transform transform;


        //ui配置中面板名称
        private UIDefaultPanel uiDefaultPanel;

        // rt 相关
        private RectTransform tr_panel;
        // 角落盒子展开收缩
        private bool b_isOut;
        
        // appInfo集合   name / iconurl / url
        private List<ItemIcon> List_AppInfo;

        private Text text_tips;
        private Image btn_arrow;
        private GameObject obj_btnGame;
        private RectTransform rectTr_Content;
        private RectTransform rectTr_beginPos;
        private RectTransform rectTr_endPos;
        private RectTransform rectTr_outPos;
        private RectTransform rectTr_inPos;

        // 热修复入口函数
        public static void Start()
        {
            // Each call makes a new instance. The transform must be set before Awake reads it.
            var uiGameBox = new UIGameBox();
            uiGameBox.transform = UIMgr.GetPanel("UIGameBox").Transform;
            uiGameBox.Awake();
        }
        
        private void Awake()
        {
            Debug.Log("UIGameBox被调用了");
            GameBoxApp.GameBoxPanel = this;
            
            uiDefaultPanel = transform.GetComponent<UIDefaultPanel>();
            text_tips = uiDefaultPanel.GetBind("Text_tips").GetComponent<Text>();
            btn_arrow = uiDefaultPanel.GetBind("Btn_arrow").GetComponent<Image>();
            obj_btnGame = uiDefaultPanel.GetBind("obj_game").gameObject;
            tr_panel = uiDefaultPanel.GetBind("Plane").GetComponent<RectTransform>();
            rectTr_Content = uiDefaultPanel.GetBind("Content").GetComponent<RectTransform>();
            rectTr_beginPos = uiDefaultPanel.GetBind("tr_beginpos").GetComponent<RectTransform>();
            rectTr_endPos = uiDefaultPanel.GetBind("tr_endpos").GetComponent<RectTransform>();
            rectTr_outPos = uiDefaultPanel.GetBind("tr_outPos").GetComponent<RectTransform>();
            rectTr_inPos = uiDefaultPanel.GetBind("tr_inPos").GetComponent<RectTransform>();
            
            FnInitEvent();
            FnInit();
        }

        private void FnInitEvent()
        {
            TouchEventTrigger.Get(btn_arrow.gameObject).onClick = FnClickArrow;
        }

        private void FnInit()
        {
            text_tips.text = "游戏盒子";
            // Hides the template before cloning; ItemIcon.Init activates each clone.
            obj_btnGame.SetActive(false);

            FnCreateAppInfo();
            
            // 收缩的位置
            btn_arrow.rectTransform.anchoredPosition = rectTr_beginPos.anchoredPosition;
            // Starts collapsed, which matches b_isOut being false.
            tr_panel.anchoredPosition = rectTr_inPos.anchoredPosition;
        }

        // 创建一串开屏推送的APP
        private void FnCreateAppInfo()
        {
            // Created lazily, so a repeated call appends to the existing list instead of replacing
            // it.
            if (List_AppInfo == null)
            {
                List_AppInfo = new List<ItemIcon>();
            }

            // A null list leaves the panel empty. Entries 0 and 1 become clones named 0_apk and
            // 1_apk under Content.
            if (Const.list_postAppInfo != null)
            {
                for (int i = 0; i < Const.list_postAppInfo.Count; i++)
                {
                    GameObject temObj = obj_btnGame.Instantiate().Name(i + "_apk");
                    temObj.transform.SetParentAndRes(rectTr_Content);
                    ItemIcon itemIcon = new ItemIcon(temObj, Const.list_postAppInfo[i]);
                    List_AppInfo.Add(itemIcon);
                }
            }
        }

        private void FnClickArrow(GameObject obj)
        {
            // The state is flipped first, so true here means the panel is sliding out.
            b_isOut = !b_isOut;
            if (b_isOut)
            {
                // The arrow is hidden while the panel slides out and reappears in FnGoOutOver. It
                // stays visible while the panel slides in.
                btn_arrow.gameObject.SetActive(false);
                tr_panel.DOAnchorPos(rectTr_outPos.anchoredPosition, 0.3f).SetEase(Ease.Linear).OnComplete(FnGoOutOver);
            }
            else
            {
                btn_arrow.gameObject.SetActive(true);
                tr_panel.DOAnchorPos(rectTr_inPos.anchoredPosition, 0.3f).SetEase(Ease.Linear).OnComplete(FnGoInOver);
            }
        }

        private void FnGoOutOver()
        {
            btn_arrow.gameObject.SetActive(true);
            // When open, the arrow sits at the end marker rotated 180 degrees. FnGoInOver resets
            // it to 0 degrees at the begin marker.
            btn_arrow.transform.SetLocalRotationZ(180);
            btn_arrow.rectTransform.anchoredPosition = rectTr_endPos.anchoredPosition;
        }

        private void FnGoInOver()
        {
            btn_arrow.gameObject.SetActive(true);
            btn_arrow.transform.SetLocalRotationZ(0);
            btn_arrow.rectTransform.anchoredPosition = rectTr_beginPos.anchoredPosition;
        }
    }
}
