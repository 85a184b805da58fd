// Stand-in for the Miveria backend SDK: Miveria.Timer, the server time, handed back as JSON in BaseRequest.timerOutput on the next frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;

namespace Miveria
{
    public class Timer
    {
        public static void GetCurrentTime()
        {
            UnityEngine.Engine.Post(() =>
            {
                string now = DateTimeOffset.Now.ToString("yyyy-MM-dd HH:mm:ss zzz", CultureInfo.InvariantCulture);
                BaseRequest.timerOutput = JsonSerializer.Serialize(new Dictionary<string, string> { { "time_str", now } });
            });
        }
    }

    [Serializable]
    public class TimerCallback
    {
        public string time_str;
    }
}
