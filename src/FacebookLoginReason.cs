// Where a Facebook login was started from; CallFBLogin takes it as an int.
public enum FacebookLoginReason {
    SettingLaunch,
    StoreLaunch,
    StoreLikeLaunch
}
