/*
 * Tests for client utilities against a simulated Unity layer. Advertisement, RemoteSettings,
 * Screen and Input are static and settable; EngineLoop.RunFrame advances one frame by the given
 * step; Server.Output captures the console text a call writes. Because that state is static and
 * shared, tests set what they need and reset the ad ready flag at the end.
 */
using System;
using Allevik;
using MMO.Client.Unity.Allevik;
using MMO.Client.Unity.Operations;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Utils;
using Utils.Analytics;
using Xunit;
using Object = UnityEngine.Object;

namespace MMO.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void AdsShowWhatIsReadyUnderTheRemoteMode()
        {
            AdsManager ads = new AdsManager();
            Advertisement.SetReady("video", false);
            // With no video ready, Show returns false, logs network 0 and raises NoAdsCount to 1.
            Assert.Contains("RequestShowAds networkId=0", Server.Output(() => Assert.False(ads.Show())));
            Assert.Equal(1, ads.NoAdsCount);
            RemoteSettings.SetInt("AdsModeOnStart", 1);
            // AdsModeOnStart is 1 and no video is ready, so IsReady is false. It turns true once
            // the video is ready.
            Assert.False(ads.IsReady());

            Advertisement.SetReady("video", true);
            Assert.True(ads.IsReady());
            int shown = Advertisement.Shown.Count;
            // AdsMode 1 and 0 both show through network 2. AdsMode 2 returns false and shows
            // nothing, so exactly two ads are added. Over these three calls NoAdsCount goes from 1
            // to -2.
            foreach (int mode in new[] { 1, 0 })
            {
                RemoteSettings.SetInt("AdsMode", mode);
                Assert.Contains("RequestShowAds networkId=2", Server.Output(() => Assert.True(ads.Show())));
            }
            RemoteSettings.SetInt("AdsMode", 2);
            Assert.False(ads.Show());
            Assert.Equal(shown + 2, Advertisement.Shown.Count);
            Assert.Equal(-2, ads.NoAdsCount);

            // A VIP user gets true from Show, but no ad is shown and NoAdsCount is unchanged.
            IAP.SetVipUser(true);
            Assert.True(ads.Show());
            IAP.SetVipUser(false);
            Assert.Equal(shown + 2, Advertisement.Shown.Count);
            Assert.Equal(-2, ads.NoAdsCount);

            RemoteSettings.SetInt("AdsMode", 1);
            ads = new AdsManager();
            // A new manager allows the start ad. After RunFrame(300) it refuses, and after a
            // further RunFrame(61) it allows it again.
            Assert.True(ads.ShowInStart());
            EngineLoop.RunFrame(300);
            Assert.False(ads.ShowInStart());
            EngineLoop.RunFrame(61);
            Assert.True(ads.ShowInStart());
            Advertisement.SetReady("video", false);
        }

        [Fact]
        public void AnalyticsEventsReachAllThreeSdks()
        {
            // One OnBuyHat call writes a line for each of the three analytics SDKs, in the order
            // checked below.
            string[] log = Server.Output(() => AnalyticsManager.Instance.OnBuyHat("sword", 10, true, false)).Split(Environment.NewLine);

            Assert.Equal("Analytics event: BuyHat_Prem name=sword money=10 golds=0 vip=False", log[0]);
            Assert.Equal("Answers event: BuyHat_Prem name=sword money=10 golds=0 vip=False", log[1]);
            Assert.Equal("GameAnalytics design event: BuyHat_Prem:sword", log[2]);
        }

        [Fact]
        public void EventInvokesTheListenersAdded()
        {
            Event<int> ev = new Event<int>();
            int sum = 0;
            Action<int> add = v => sum += v;
            // Only the Invoke made while the listener is attached counts: 1 and 4 are missed, so
            // the sum is 2.
            ev.Invoke(1);
            ev.AddListener(add);
            ev.Invoke(2);
            ev.RemoveListener(add);
            ev.Invoke(4);
            Assert.Equal(2, sum);
        }

        [Fact]
        public void AnimationHideTogglesItsContent()
        {
            GameObject content = new GameObject("content");
            AnimationHide hide = new GameObject("hide").AddComponent<AnimationHide>();
            hide.m_fTime = 1;
            hide.m_content = content.transform;

            // With m_fTime 1 the content is still active after 0.5, hidden after 1.5 in total, and
            // shown again after 2.5.
            EngineLoop.RunFrame(0.5f);
            Assert.True(content.activeSelf);
            EngineLoop.RunFrame(1);
            Assert.False(content.activeSelf);
            EngineLoop.RunFrame(1);
            Assert.True(content.activeSelf);
            Object.Destroy(hide.gameObject);
        }

        [Fact]
        public void ConstRotationTurnsWhileVisible()
        {
            GameObject go = new GameObject("rotation");
            Renderer renderer = go.AddComponent<Renderer>();
            go.AddComponent<ConstRotation>().yangle = 90;

            // After frames of 0.5 and 1 the y angle is 90. A frame while invisible leaves it
            // unchanged, and a visible frame of 1 brings it to 270.
            EngineLoop.RunFrame(0.5f);
            EngineLoop.RunFrame(1);
            Assert.Equal(90f, go.transform.localRotation.eulerAngles.y, 0.01f);
            renderer.isVisible = false;
            EngineLoop.RunFrame(1);
            Assert.Equal(90f, go.transform.localRotation.eulerAngles.y, 0.01f);
            renderer.isVisible = true;
            EngineLoop.RunFrame(1);
            Assert.Equal(270f, go.transform.localRotation.eulerAngles.y, 0.01f);
            Object.Destroy(go);
        }

        [Fact]
        public void DragRotatorTurnsFourHundredDegreesPerScreenWidth()
        {
            Screen.width = 1000;
            GameObject target = new GameObject("target");
            DragRotator drag = new GameObject("drag").AddComponent<DragRotator>();
            drag.m_rotateTarget = target.transform;

            // The drag runs from x 100 to 350, which is 250 of 1000 pixels, a quarter of the
            // width. At 400 degrees per width that is 100 degrees, and the y angle reads 260, that
            // is -100 wrapped into 0–360.
            drag.OnPointerDown(new PointerEventData { pointerId = 1, position = new Vector2(100, 0) });
            Input.mousePosition = new Vector3(350, 0, 0);
            EngineLoop.RunFrame(0.5f);
            Assert.Equal(260f, target.transform.rotation.eulerAngles.y, 0.01f);

            drag.OnPointerUp(new PointerEventData { pointerId = 1 });
            // After pointer up, moving the mouse to 600 no longer turns the target.
            Input.mousePosition = new Vector3(600, 0, 0);
            EngineLoop.RunFrame(0.5f);
            Assert.Equal(260f, target.transform.rotation.eulerAngles.y, 0.01f);
        }

        [Fact]
        public void DefineSelectorKeepsOnlyWhatIsActiveInAndroid()
        {
            GameObject off = new GameObject("off");
            off.AddComponent<DefineSelector>();
            GameObject on = new GameObject("on");
            // The object is inactive while the component is added, so m_activeInAndroid is set
            // before it becomes active. The object without the flag is deactivated.
            on.SetActive(false);
            on.AddComponent<DefineSelector>().m_activeInAndroid = true;
            on.SetActive(true);

            Assert.False(off.activeSelf);
            Assert.True(on.activeSelf);
        }

        [Fact]
        public void BlurBackgroundShowsAScreenSizedTextureWhenTheFrameEnds()
        {
            Screen.width = 800;
            Screen.height = 600;
            GameObject go = new GameObject("blur");
            go.SetActive(false);
            RawImage image = go.AddComponent<RawImage>();
            BlurBackground blur = go.AddComponent<BlurBackground>();
            blur.m_childrens = new GameObject("childrens").AddComponent<CanvasGroup>();
            go.SetActive(true);
            // Right after activation the image is hidden and the children are transparent, until a
            // frame has run.
            Assert.False(image.enabled);
            Assert.Equal(0f, blur.m_childrens.alpha);

            EngineLoop.RunFrame(0.5f);
            Assert.True(image.enabled);
            Assert.Equal(1f, blur.m_childrens.alpha);
            Assert.Equal(new[] { 800, 600 }, new[] { image.texture.width, image.texture.height });

            // Opened again, the menu's new texture replaces the old one, which is destroyed.
            Texture first = image.texture;
            go.SetActive(false);
            go.SetActive(true);
            EngineLoop.RunFrame(0.5f);
            Assert.True(first == null);
            Assert.True(image.texture != null);
            Object.Destroy(go);
        }

        [Fact]
        public void RcClientConnectsAndServicesRcEveryFrame()
        {
            // PlayerPrefs is cleared so the local login gives the default account named "LP". The
            // client is added while inactive so m_listener is set before it activates.
            PlayerPrefs.DeleteAll();
            Listener listener = new Listener();
            GameObject go = new GameObject("client");
            go.SetActive(false);
            RcClient client = go.AddComponent<RcClient>();
            client.m_listener = listener;
            go.SetActive(true);
            Assert.Same(client, RcClient.Instance);
            // Activation only creates the Rc, which waits to connect. Running one frame connects
            // it and handles the queued login.
            Assert.Equal(ERcConnectState.WAITING_FOR_CONNECT, client.Rc.ConnectState);

            Login.SendRequest(client.Rc);
            EngineLoop.RunFrame(0.5f);
            Assert.Equal(ERcConnectState.CONNECT, client.Rc.ConnectState);
            Assert.Equal("LP", client.Rc.UserName);
            // Init reports the user id, then one Firebase property line each for name, hard, soft,
            // friends and xp, taken from the logged-in account.
            string output = Server.Output(() => AnalyticsManager.Instance.Init("user-1"));
            Assert.Equal("Analytics user: user-1|Firebase user property: name=LP|Firebase user property: hard=< 800|"
                + "Firebase user property: soft=< 10|Firebase user property: friends=0|Firebase user property: xp=< 10",
                output.TrimEnd().Replace(Environment.NewLine, "|"));
            Object.Destroy(go);
        }
    }
}
