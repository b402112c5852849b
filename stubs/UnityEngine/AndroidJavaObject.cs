// Stand-in for Unity's Android bridge: no Java runs here. Each call is written as a line and
// kept in calls; nothing on the Java side answers or calls back on its own.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        /// <summary>
        /// Every call made to the Java side, as the line that it wrote.
        /// </summary>
        public static readonly List<string> calls = new List<string>();
        /// <summary>
        /// What the device answers, by member name.
        /// </summary>
        public static readonly Dictionary<string, object> answers = new Dictionary<string, object>();

        private readonly string name;

        public AndroidJavaObject(string className)
        {
            name = className;
        }

        /// <summary>
        /// Sets what later calls of that member answer.
        /// </summary>
        public static void SetAnswer(string member, object value)
        {
            answers[member] = value;
        }

        public void Call(string methodName, params object[] args)
        {
            Record(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Answer<T>(methodName, args);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Record(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Answer<T>(methodName, args);
        }

        public T GetStatic<T>(string fieldName)
        {
            return Answer<T>(fieldName, new object[0]);
        }

        public override string ToString()
        {
            return name;
        }

        private void Record(string member, object[] args)
        {
            string line = "Android: " + name + "." + member + "(" + string.Join(", ", args.Select(arg => arg == null ? "null" : Convert.ToString(arg, CultureInfo.InvariantCulture))) + ")";
            calls.Add(line);
            Debug.Log(line);
        }

        private T Answer<T>(string member, object[] args)
        {
            Record(member, args);
            if (typeof(T) == typeof(AndroidJavaObject))
                return (T)(object)new AndroidJavaObject(name + "." + member);
            object value;
            if (answers.TryGetValue(member, out value))
                return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
            return default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
