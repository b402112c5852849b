using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Host;
using PELRINO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PELRINO.Tests
{
    /// <summary>
    /// Each test gets a new sample scene from the start, with the engine's and the scripts'
    /// statics reset, and reads what it printed, the ad states and the Java calls.
    /// </summary>
    public abstract class SceneTest
    {
        protected readonly StringWriter output = new StringWriter();
        protected readonly List<string> states = new List<string>();
        protected readonly List<string> calls = AndroidJavaObject.calls;

        protected SceneTest()
        {
            Console.SetOut(output);
            AdsManager.instance = null;
            typeof(Analytics).GetField("nativeAnalyticsClass", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            AndroidJavaObject.answers.Clear();
            calls.Clear();
        }

        protected void CreateScene(bool cn = false)
        {
            Program.CreateScene(cn);
            AdsManager.instance.onAdsStateChange += states.Add;
        }

        protected T Get<T>(string name) where T : MonoBehaviour
        {
            return (T)Program.scene[name];
        }
    }
}
