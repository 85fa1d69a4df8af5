/// <summary>
/// Language list item texts. Each text is sent to the translator as its language code, except
/// str_auto, the automatic source entry.
/// </summary>
public static class Common
{
    public const string str_auto = "自动检测";
    public const string str_vi = "vi";
    public const string str_en = "en";
    public const string str_ja = "ja";
    public const string str_zh_CHS = "zh-CHS";
    public const string str_zh_CHT = "zh-CHT";
    public const string str_ko = "ko";
    public const string str_fr = "fr";
    public const string str_es = "es";
    public const string str_de = "de";
    public const string str_it = "it";
    public const string str_th = "th";
    public const string str_ar = "ar";
    public const string str_nl = "nl";
    public const string str_he = "he";
    public const string str_pt = "pt";
    public const string str_id = "id";
    public const string str_pl = "pl";
}
