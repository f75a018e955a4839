// Stands in for the Unity engine: the network, web requests and the Android app.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;

namespace UnityEngine
{
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum RuntimePlatform { Android, IPhonePlayer }

    public static class Application
    {
        /// <summary>
        /// The player plays as the Android app unless a test sets the iOS one.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;

        /// <summary>
        /// Set by the host or a test to override the machine's network; null reads the machine.
        /// </summary>
        public static NetworkReachability? reachability;

        public static NetworkReachability internetReachability => reachability
            ?? (NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable);
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
    }

    /// <summary>
    /// Posts the form over HTTP before the constructor returns.
    /// </summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public WWW(string url, WWWForm form)
        {
            try
            {
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url) { Content = new FormUrlEncodedContent(form.fields) };
                request.Headers.ConnectionClose = true;
                using HttpResponseMessage answer = client.Send(request);
                text = new StreamReader(answer.Content.ReadAsStream()).ReadToEnd();
                if (!answer.IsSuccessStatusCode) error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public string text { get; }

        public string error { get; }
    }

    /// <summary>
    /// The Android app: what it receives is printed and kept in received.
    /// </summary>
    public class AndroidJavaObject
    {
        public static readonly List<string> received = new List<string>();

        public void Call(string methodName, params object[] args)
        {
            string call = methodName + "(" + string.Join(", ", args) + ")";
            received.Add(call);
            Console.WriteLine("Android app received " + call);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }

        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() => new T();
    }
}
