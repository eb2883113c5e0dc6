/// <summary>
/// Twelve language codes take implicit values from 0 in declaration order, so en is 0 and ar is 11.
/// </summary>
public enum LANG_CODE{en,zh_CN,zh_TW,ko,ja,fr, de, ru, it, es, pt, ar,}
