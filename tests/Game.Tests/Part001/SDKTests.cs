/*
 * Checks SDKProxy against the engine: values set under a key come back as text, as UTF-8 bytes, or
 * as the given default when unset. A callback the device invokes reaches the listener. The
 * screen's shape decides the notch answer, and the device id and quit request pass straight
 * through.
 */
using UnityEngine;
using XPEngine.SDK;
using Xunit;

namespace Game.Tests.Part001
{
    public class SDKTests
    {
        [Fact]
        public void TheDeviceKeepsValuesAndSendsMessagesToTheListenerAndTheScreenAndSystemAnswer()
        {
            Engine.Reset();
            var sdk = new SDKProxy();
            sdk.Set("channel", "store");
            Assert.Equal("store", sdk.Get("channel"));
            Assert.Equal("store"u8.ToArray(), sdk.GetByte("channel"));
            Assert.Equal("none", sdk.Get("unset", "none"));

            string message = null;
            sdk.SetSDKListener(m => message = m);
            // The device calls the listener it was handed.
            new AndroidJavaClass(AndroidSDKProxy.SDK_CLASS).CallStatic<AndroidJavaProxy>("get", SDKKey.SDKCallBack, null).Invoke("OnSDKCallBack", new object[] { "paid" });
            Assert.Equal("paid", message);

            Screen.width = 1080;
            Screen.height = 2340;
            // A 1080 by 2340 screen counts as notched, while 1080 by 1920 does not.
            Assert.True(sdk.DeviceNotch());
            Screen.height = 1920;
            Assert.False(sdk.DeviceNotch());
            Screen.width = 1920;
            Screen.height = 1080;
            Assert.Equal(SystemInfo.deviceUniqueIdentifier, sdk.GetDeviceId());
            sdk.QuitGame();
            Assert.True(Application.quitRequested);
        }
    }
}
