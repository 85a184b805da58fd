// Sound ids: each is an index into SoundManager.audioClips.
public class SoundState
{
    public const int BG_MUSIC_MAIN = 0;
    public const int BG_PARTY_SOUND = 1;
    public const int PARTY_BUS_SEA_AMBIENCE = 2;
    public const int SFX_BUTTON_TAP = 3;
    public const int SFX_BUTTON_TAP_DISABLE = 4;
    public const int SFX_REWARDED = 5;
    public const int SFX_REWARD_CLAIM = 6;
    public const int SFX_ITEM_PURCHASE_SUCCESS = 7;
    public const int SFX_TRUCK_POOF = 8;
    public const int SFX_COIN_ADD_HUD = 9;
    public const int SFX_GEM_ADD_HUD = 10;
    public const int SFX_XP_ADD_HUD = 11;
    public const int SFX_BUS_START = 12;
    public const int SFX_BUS_STOP = 13;
    public const int SFX_BUS_DRIVES_AWAY = 14;
    public const int SFX_BOARD_FALLS = 15;
    public const int SFX_ITEM_READY = 16;
    public const int SFX_BREAKFAST_JUICE_ON = 17;
    public const int SFX_OVEN = 18;
    // SausageMaker waits for the length of clip 76 after playing the maker tap.
    public const int SFX_ICECREAM_MAKER_TAP = 76;
    public const int SFX_ICECREAM_POURING = 77;
}
