// Stand-in for the ShareSDK plug-in (not its code): configuration calls are kept, and the share menu
// shares nothing outside this machine; it reports the result to the handler as the SDK would.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public enum PlatformType
    {
        QZone, WeChat, WeChatMoments, WeChatFavorites, QQ, Facebook,
        WeChatSession = WeChat, WeChatTimeline = WeChatMoments, WeChatFav = WeChatFavorites
    }

    public enum ContentType { Image = 2, News = 3 }
    public enum ResponseState { Success, Fail, Cancel }
    public enum MenuArrowDirection { Up }

    public delegate void ShareResultEvent(ResponseState state, PlatformType type, Hashtable shareInfo, Hashtable error, bool end);

    public class ShareSDK : MonoBehaviour
    {
        static readonly Dictionary<PlatformType, Hashtable> platforms = new Dictionary<PlatformType, Hashtable>();

        public static void setCallbackObjectName(string objectName) { }
        public static void open(string appKey) { }
        public static void setPlatformConfig(PlatformType type, Hashtable configInfo) => platforms[type] = configInfo;

        /// <summary>Success with the content when content["image"] is an existing file, else Fail.</summary>
        public static void showShareMenu(ArrayList types, Hashtable content, int x, int y, MenuArrowDirection direction, ShareResultEvent resultHandler)
        {
            var type = platforms.Keys.FirstOrDefault();
            string image = content["image"] as string;
            if (image != null && File.Exists(image))
                resultHandler(ResponseState.Success, type, content, null, true);
            else
                resultHandler(ResponseState.Fail, type, null, new Hashtable { ["error_code"] = -1, ["error_msg"] = "image file not found: " + image }, true);
        }
    }

    public class MiniJSON
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        /// <summary>Hands on to System.Text.Json; a table's keys are written in order.</summary>
        public static string jsonEncode(object json) =>
            JsonSerializer.Serialize(json is IDictionary d ? new SortedDictionary<string, object>(d.Keys.Cast<object>().ToDictionary(k => k.ToString(), k => d[k])) : json, options);
    }
}
