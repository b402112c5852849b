/*
 * Runs the static CommomUtils helpers and the test screen's keyboard buttons by command, then
 * compares the exact CommonUtils lines, where context arguments print as the chain of stub member
 * names that produced them.
 */
using System;
using Host;
using UnityEngine;
using Xunit;

namespace PELRINO.Tests
{
    public class CommomUtilsTests : SceneTest
    {
        private const string Utils = "Android: com.velriria.tools.CommonUtils.";
        private const string Context = "com.unity3d.player.UnityPlayer.currentActivity.getApplicationContext";

        [Fact]
        public void Job10_DeviceHelpers_CallCommonUtilsWithTheContext()
        {
            CreateScene();
            calls.Clear();
            Program.Run("CommomUtils SetDebugInfo true");
            // "Share to" stays one argument because the last parameter takes the rest of the line;
            // in the next command, the left-out third argument prints as null.
            Program.Run("CommomUtils ShareMoreInLocal /sdcard/clip.mp4 Share to");
            Program.Run("CommomUtils SaveVideo /sdcard/clip.mp4");
            AndroidJavaObject.SetAnswer("androidCheckPermission", true);
            Program.Run("CommomUtils CheckAndroidPermission android.permission.CAMERA");
            Assert.Equal(new[] { Utils + "debug(True)", Utils + "androidShareMore(" + Context + ", /sdcard/clip.mp4, Share to)",
                Utils + "androidInternalFile2External(" + Context + ", /sdcard/clip.mp4, null)",
                Utils + "androidCheckPermission(" + Context + ", android.permission.CAMERA)" }, calls);
            // Program.Run prints any non-void result, so the permission answer set above is the
            // last line of output.
            Assert.EndsWith(Environment.NewLine + "True" + Environment.NewLine, output.ToString());
        }

        [Fact]
        public void Job11_SoftKeyboard_IsShownForTestCanvasAndItsTextIsLogged()
        {
            CreateScene();
            calls.Clear();
            Program.Run("TestCanvas OnClickShowSoftKeyboard");
            Program.Run("TestCanvas OnkeyEventTextChange hello there");
            Program.Run("TestCanvas OnClickHideSoftKeyboard");
            Program.Run("CommomUtils CleanSoftKeyboard");
            // The keyboard call is given an object name and a method name to call back with the
            // typed text; the OnkeyEventTextChange command above plays that callback.
            Assert.Equal(new[] { Utils + "showSoftKeyboard(com.unity3d.player.UnityPlayer.currentActivity, TestCanvas, OnkeyEventTextChange)",
                Utils + "hideSoftKeyboard()", Utils + "clearSoftkeyboard()" }, calls);
            Assert.Contains("监听到的键盘输入hello there", output.ToString());
        }
    }
}
