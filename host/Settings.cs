// The settings the start hands the game: the addresses of the servers (the stand-ins on 127.0.0.1 unless an environment
// variable names another) and the backend's app id and key. No key of a real service is here.
using System;
using System.IO;
using UnityEngine;

public static class Settings {
    public static string Get(string name, string fallback) {
        string value = Environment.GetEnvironmentVariable(name);
        return string.IsNullOrEmpty(value) ? fallback : value;
    }

    /// <summary>Starts the server stand-ins, gives them the documents the game ships, and points the game at them.</summary>
    public static void Start() {
        // The device's locale: the game formats and parses dates with the current culture.
        System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.CurrentCulture =
            new System.Globalization.CultureInfo(Get("DEVICE_LOCALE", "en-US"));
        string server = GameServer.LocalGameServer.Start();
        string resources = Path.Combine(AppContext.BaseDirectory, "Resources");
        var constant = new AssemblyCSharp.Constant();
        string storage = "storage/" + constant.dbName + "/" + constant.collectionName + "/";
        GameServer.LocalGameServer.Seed("services/index.php", Path.Combine(AppContext.BaseDirectory, "GameServer", "session.json"));
        GameServer.LocalGameServer.Seed(storage + constant.configDocId, Path.Combine(resources, "ServerData.json"));
        GameServer.LocalGameServer.Seed(storage + constant.adConfigDocId, Path.Combine(resources, "ServerDataForAd.json"));
        GameServer.LocalGameServer.Seed("sheets/PartyBus_Sheet", Path.Combine(resources, "PartyBus_Sheet.json"));
        GameServer.LocalGameServer.Seed("sheets/Offer_Sheet", Path.Combine(resources, "Offer_Sheet.json"));

        SessionHandler.serverTimeURL = Get("SESSION_SERVER_URL", server + "services/index.php");
        ServerDataHandler.configServerUrl = Get("CONFIG_SERVER_URL", server + "storage");
    }

    /// <summary>Sets what the scene would hold in the Inspector for a component the start builds.</summary>
    public static void Apply(Component component) {
        if (component is Miveria.PBManager pb) {
            pb.app_id = Get("MIVERIA_APP_ID", "local-app");
            pb.secret_key = Get("MIVERIA_SECRET_KEY", "local-secret");
        }
        if (component is GoogleCloudSave cloudSave) {
            // The Splash popups of the cloud save, hidden until the game shows them. The conflict popup has a panel for the
            // device's data and one for the cloud's.
            cloudSave.resetSyncPopUp = PopUp("resetSyncPopUp");
            cloudSave.mobileData = ConflictPanel(cloudSave.resetSyncPopUp, "mobile");
            cloudSave.cloudData = ConflictPanel(cloudSave.resetSyncPopUp, "cloud");
            cloudSave.cloudConfirmationPopUp = PopUp("cloudConfirmationPopUp");
            cloudSave.cloudConfirmationPopUpText = Child<UnityEngine.UI.Text>(cloudSave.cloudConfirmationPopUp, "cloudConfirmationPopUpText");
            cloudSave.syncSuccesPopUp = PopUp("syncSuccesPopUp");
            cloudSave.resetSyncSuccessPopUp = PopUp("resetSyncSuccessPopUp");
        }
        if (component is ServerDataHandler splash) {
            splash.errorPopUp = PopUp("errorPopUp");
        }
    }

    // A popup on the Splash scene's canvas, which goes with the scene.
    static GameObject PopUp(string name) {
        var popUp = new GameObject(name);
        popUp.transform.SetParent((GameObject.Find("SplashCanvas") ?? new GameObject("SplashCanvas")).transform, false);
        popUp.SetActive(false);
        return popUp;
    }

    static T Child<T>(GameObject parent, string name) where T : Component {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform, false);
        return child.AddComponent<T>();
    }

    static ResetData ConflictPanel(GameObject popUp, string side) {
        var panel = Child<ResetData>(popUp, side + "Data");
        panel.xp = Child<UnityEngine.UI.Text>(panel.gameObject, side + "XP");
        panel.coins = Child<UnityEngine.UI.Text>(panel.gameObject, side + "Coins");
        panel.gems = Child<UnityEngine.UI.Text>(panel.gameObject, side + "Gems");
        return panel;
    }
}
