using System.Collections.Generic;
using UnityEngine;

public enum LanguageType
{
    Chinese,
    English
}

/// <summary>
/// The game's texts in the system language, from the table Resources/Language.txt: one line a key,
/// then its Chinese and its English text, tab-separated.
/// </summary>
public class LanguageManager : BaseSinglton<LanguageManager>
{
    private const string LANGUAGE_TABLE_PATH = "Language";

    private LanguageType _curLanguageType;
    private Dictionary<int, string> _texts = new Dictionary<int, string>();

    public LanguageManager()
    {
        this._curLanguageType = Application.systemLanguage == SystemLanguage.Chinese ? LanguageType.Chinese : LanguageType.English;
        int column = this._curLanguageType == LanguageType.Chinese ? 1 : 2;
        foreach (string line in Resources.Load<TextAsset>(LANGUAGE_TABLE_PATH).text.Trim().Split('\n'))
        {
            string[] cells = line.Split('\t');
            this._texts[int.Parse(cells[0])] = cells[column];
        }
    }

    public LanguageType CurLanguageType
    {
        get { return this._curLanguageType; }
    }

    public string GetValue(int key)
    {
        return this._texts[key];
    }

    public string GetValueToFormat(int key, params object[] args)
    {
        return string.Format(this.GetValue(key), args);
    }
}
