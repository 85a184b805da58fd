// Same order as SettingScript.totalLanguages and the language-select buttons.
public enum Languages
{
    ENGLISH,
    CHINESE,
    GERMAN,
    SPANISH,
    FRENCH,
    INDONESIAN,
    ITALIAN,
    JAPANESE,
    KOREAN,
    PORTUGUESE,
    RUSSIAN,
    ARABIC
}
