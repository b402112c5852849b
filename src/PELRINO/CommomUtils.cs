/*
 * Static helpers that pass the Unity activity or its application context to a native utility class
 * for sharing, clipboard, vibration, permission checks, file copying and a soft keyboard. The
 * three static fields are set when the class is first touched, and each helper is a single static
 * native call.
 */
using UnityEngine;
using UnityEngine.Events;

namespace PELRINO
{
    public class CommomUtils
    {
        /// <summary>
        /// Static field initializers run in declaration order on first use of the class, so this
        /// must stay above context, which calls into it.
        /// </summary>
        public static AndroidJavaObject currentlyActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        /// <summary>
        /// Most helpers pass this application context; the keyboard and the ads init use the
        /// activity instead.
        /// </summary>
        public static AndroidJavaObject context = currentlyActivity.Call<AndroidJavaObject>("getApplicationContext");
        private static AndroidJavaClass commonUtils = new AndroidJavaClass("com.velriria.tools.CommonUtils");

        public static void SetDebugInfo(bool debug = false)
        {
            commonUtils.CallStatic("debug", debug);
        }

        /// <summary>
        /// 分享到Instagram APP
        /// </summary>
        /// <param name="path">视频文件路径</param>
        public static void ShareToInstagram(string path)
        {
            commonUtils.CallStatic("shareIns", context, path);
        }

        /// <summary>
        /// 调用Android原生系统界面分享 
        /// </summary>
        /// <param name="path">分享的文件路径</param>
        /// <param name="title">选择界面的标题</param>
        public static void ShareMoreInLocal(string path,string title)
        {
            commonUtils.CallStatic("androidShareMore", context, path, title);
        }

        /// <summary>
        /// 复制文本到剪切板
        /// </summary>
        /// <param name="text"></param>
        public static void CopyTextToClipboard(string text)
        {
            commonUtils.CallStatic("androidCopyText", context, text);
        }

        public static void Vibrator(long millisecond)
        {
            // Passed as a long, with no range check here.
            commonUtils.CallStatic("androidVibrator", context, millisecond);
        }

        public static bool CheckAndroidPermission(string permission)
        {
            // The permission string is passed unchanged, and the bool comes straight from the
            // native call.
            return commonUtils.CallStatic<bool>("androidCheckPermission", context,permission);
        }

        /// <summary>
        /// 拷贝视频文件到相册中
        /// </summary>
        /// <param name="filePath"></param>
        public static void SaveVideo(string filePath)
        {
            // The third argument is always null here; CopyFile is the helper that names a target
            // file.
            commonUtils.CallStatic("androidInternalFile2External",context,filePath,null);
        }

        /// <summary>
        /// 文件拷贝
        /// </summary>
        /// <param name="fromFile">来自的文件</param>
        /// <param name="toFile">拷贝到的文件</param>
        public static void CopyFile(string fromFile,string toFile)
        {
            commonUtils.CallStatic("androidCopyFile", context, fromFile, toFile);
        }



        /// <summary>
        /// 显示软键盘
        /// </summary>
        /// <param name="gameobjectName">接收键盘输入内容的GameObject</param>
        /// <param name="methodName">处理键盘输入的方法名</param>
        public static void ShowSoftKeyboard(string gameobjectName,string methodName)
        {
            // Passes the activity, not the context. The GameObject and method names are where
            // typed text is sent, so they must match a live object and method.
            commonUtils.CallStatic("showSoftKeyboard", currentlyActivity,gameobjectName,methodName);
        }

        /// <summary>
        /// 隐藏系统键盘
        /// </summary>
        public static void HideSoftKeyboard()
        {
            commonUtils.CallStatic("hideSoftKeyboard");
        }

        /// <summary>
        /// 清除编辑的字符串
        /// </summary>
        public static void CleanSoftKeyboard()
        {
            commonUtils.CallStatic("clearSoftkeyboard");
        }
    }
}
