// The start: plays the Unity engine's part for the sample scene and no more. It creates the
// scene's objects, runs Awake and Start, then reads one command a line from standard input:
// `<target> <method> [arguments]`, a button click, a message from the Java side or a call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using PELRINO;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static class Program
    {
        /// <summary>
        /// The scene's components, by their GameObject's name.
        /// </summary>
        public static Dictionary<string, MonoBehaviour> scene;

        public static void Main(string[] args)
        {
            CreateScene(args.Length > 0 && args[0] == "cn");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim().Length > 0)
                    Run(line.Trim());
            }
        }

        /// <summary>
        /// Creates the sample scene, then calls Awake on each object and Start on each, as the
        /// engine does before the first frame.
        /// </summary>
        public static void CreateScene(bool cn)
        {
            AdsManager adsManager = new GameObject("AdsManager").AddComponent<AdsManager>();
            adsManager.debug = true;
            adsManager.CN = cn;
            IAPManager iapManager = new GameObject("IAPManager").AddComponent<IAPManager>();
            iapManager.purchaseFileName = "purchase.json";
            iapManager.App_Name = "VelririaDemo";
            iapManager.APP_ID = "300000000001";
            iapManager.Private_key = "sample-private-key";
            iapManager.Public_key = "sample-public-key";
            FakeAds fakeAds = new GameObject("FakeAds").AddComponent<FakeAds>();
            fakeAds.TopBanner = Panel("TopBanner");
            fakeAds.BottomBanner = Panel("BottomBanner");
            fakeAds.Interstitial = Panel("Interstitial");
            fakeAds.RewardVideo = Panel("RewardVideo");
            fakeAds.rewardVideoCountTimeText = new GameObject("RewardVideoCountTimeText").AddComponent<Text>();
            VelririaTestDemo demo = new GameObject("TestCanvas").AddComponent<VelririaTestDemo>();
            demo.autoPlayText = new GameObject("AutoPlayText").AddComponent<Text>();

            MonoBehaviour[] components = { adsManager, iapManager, fakeAds, demo };
            scene = components.ToDictionary(component => component.gameObject.name);
            foreach (string message in new[] { "Awake", "Start" })
            {
                foreach (MonoBehaviour component in components)
                {
                    object[] args;
                    MethodInfo method = Bind(component.GetType(), BindingFlags.Instance, message, "", out args);
                    if (method != null)
                        method.Invoke(component, args);
                }
            }
        }

        /// <summary>
        /// Runs one command line; its result, where it has one, is written as a line.
        /// </summary>
        public static void Run(string line)
        {
            string[] words = line.Split(new[] { ' ' }, 3);
            MonoBehaviour component;
            scene.TryGetValue(words[0], out component);
            Type type = component != null ? component.GetType()
                : typeof(AdsManager).Assembly.GetTypes().Concat(typeof(Debug).Assembly.GetTypes()).FirstOrDefault(t => t.Name == words[0]);
            object[] args = null;
            MethodInfo method = type == null || words.Length < 2 ? null
                : Bind(type, component != null ? BindingFlags.Instance : BindingFlags.Static, words[1], words.Length > 2 ? words[2] : "", out args);
            if (method == null)
            {
                Debug.LogError("no such target or method: " + line);
                return;
            }
            try
            {
                object result = method.Invoke(component, args);
                if (method.ReturnType != typeof(void))
                    Console.WriteLine(Convert.ToString(result, CultureInfo.InvariantCulture));
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(line + " threw " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }

        private static GameObject Panel(string name)
        {
            GameObject panel = new GameObject(name);
            panel.SetActive(false);
            return panel;
        }

        /// <summary>
        /// The first method of that name whose parameters the text converts to: split on spaces
        /// into as many as it takes, the last taking the rest; those left out take their defaults.
        /// </summary>
        private static MethodInfo Bind(Type type, BindingFlags flags, string name, string text, out object[] args)
        {
            foreach (MethodInfo method in type.GetMethods(flags | BindingFlags.Public | BindingFlags.NonPublic).Where(m => m.Name == name))
            {
                ParameterInfo[] parameters = method.GetParameters();
                string[] words = text.Length == 0 ? new string[0] : text.Split(new[] { ' ' }, Math.Max(parameters.Length, 1));
                if (words.Length > parameters.Length || words.Length < parameters.Count(p => !p.IsOptional))
                    continue;
                args = new object[parameters.Length];
                try
                {
                    for (int i = 0; i < parameters.Length; i++)
                        args[i] = i < words.Length ? Convert.ChangeType(words[i], parameters[i].ParameterType, CultureInfo.InvariantCulture) : parameters[i].DefaultValue;
                    return method;
                }
                catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
                {
                }
            }
            args = null;
            return null;
        }
    }
}
