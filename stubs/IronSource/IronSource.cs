// Stand-in for the ironSource SDK (IronSource.Agent, IronSourceEvents): a rewarded video is available once init is called, shows at once and reports itself watched; placement rewards come from settings.
using System;
using System.Collections.Generic;
using UnityEngine;

public class IronSourceError { }

public class IronSourcePlacement {
    readonly string placementName;
    readonly string rewardName;
    readonly int rewardAmount;

    public IronSourcePlacement(string placementName, string rewardName, int rewardAmount) {
        this.placementName = placementName;
        this.rewardName = rewardName;
        this.rewardAmount = rewardAmount;
    }

    public string getRewardName() { return rewardName; }
    public int getRewardAmount() { return rewardAmount; }
}

public static class IronSourceEvents {
    public static event Action onRewardedVideoAdOpenedEvent;
    public static event Action onRewardedVideoAdEndedEvent;
    public static event Action onRewardedVideoAdClosedEvent;
    public static event Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;
    public static event Action<IronSourcePlacement> onRewardedVideoAdClickedEvent;

    internal static void Opened() { if (onRewardedVideoAdOpenedEvent != null) onRewardedVideoAdOpenedEvent(); }
    internal static void Rewarded(IronSourcePlacement placement) { if (onRewardedVideoAdRewardedEvent != null) onRewardedVideoAdRewardedEvent(placement); }
    internal static void Ended() { if (onRewardedVideoAdEndedEvent != null) onRewardedVideoAdEndedEvent(); }
    internal static void Closed() { if (onRewardedVideoAdClosedEvent != null) onRewardedVideoAdClosedEvent(); }
}

public class IronSource {
    static readonly IronSource agent = new IronSource();
    public static IronSource Agent { get { return agent; } }

    // Every call the game made, as printed.
    public static readonly List<string> Calls = new List<string>();

    bool initialized;

    static void Record(string line) {
        Calls.Add(line);
        Console.WriteLine("[IronSource] " + line);
    }

    public void init(string appKey) {
        initialized = true;
        Record("init " + appKey);
    }

    public void setAdaptersDebug(bool enabled) { }

    // A placement's reward is set on the ironSource dashboard; here it is the settings
    // IRONSOURCE_REWARD_NAME_<placement> and IRONSOURCE_REWARD_AMOUNT_<placement> (default "" and 0).
    public IronSourcePlacement getPlacementInfo(string placementName) {
        string name = Environment.GetEnvironmentVariable("IRONSOURCE_REWARD_NAME_" + placementName) ?? "";
        int amount;
        int.TryParse(Environment.GetEnvironmentVariable("IRONSOURCE_REWARD_AMOUNT_" + placementName), out amount);
        return new IronSourcePlacement(placementName, name, amount);
    }

    public bool isRewardedVideoAvailable() {
        return initialized && Application.internetReachability != NetworkReachability.NotReachable;
    }

    public bool isRewardedVideoPlacementCapped(string placementName) { return false; }

    // Opened, rewarded, ended and closed, one frame apart, as the SDK reports a video watched to the end.
    // The video plays in an activity of its own over the game's, so the game loses focus while it plays and
    // gets it back when it closes (OnApplicationFocus).
    public void showRewardedVideo(string placementName) {
        Record("showRewardedVideo " + placementName);
        if (!isRewardedVideoAvailable()) return;
        IronSourcePlacement placement = getPlacementInfo(placementName);
        Engine.Post(() => {
            SetFocus(false);
            IronSourceEvents.Opened();
            Engine.Post(() => {
                IronSourceEvents.Rewarded(placement);
                Engine.Post(() => {
                    IronSourceEvents.Ended();
                    Engine.Post(() => {
                        IronSourceEvents.Closed();
                        SetFocus(true);
                    });
                });
            });
        });
    }

    static void SetFocus(bool focus) {
        Application.isFocused = focus;
        Engine.Broadcast("OnApplicationFocus", focus);
    }
}
