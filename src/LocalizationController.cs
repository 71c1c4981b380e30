/*
 * Backs the language dropdown. It fills the dropdown from the parsed localization list, saves the
 * chosen code in PlayerPrefs and tells every LocalizationLanguage in the scene to show or hide
 * itself. The selected entry comes from the NumberLang PlayerPrefs integer, so SetLocalization
 * needs that value stored before it runs. Every lookup reads the resource again through
 * LineReader.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizationController : MonoBehaviour
{

    private Dropdown drop;
    [SerializeField]
    private string[][] Localization;
    

    void OnEnable()
    {
        var lang = PlayerPrefs.GetString("Localization");
        if (lang == string.Empty)
            lang = "ENG";


    }

    public void SetLocalization()
    {
        // Saves the code of entry NumberLang before broadcasting, so the broadcast reads the new
        // value.
        PlayerPrefs.SetString("Localization", ReadLocalization(PlayerPrefs.GetInt("NumberLang")));
        CoverLocalization();
    }

    void CoverLocalization()
    {
        LocalizationLanguage[] local = FindObjectsOfType<LocalizationLanguage>();
        foreach (var item in local)
        {
            item.CheckLocalization(PlayerPrefs.GetString("Localization"));
        }
    }

    public void GetLocalization()
    {
        
        // Keeps the list and shows each entry's name in the Dropdown, the saved language selected.
        Localization = LineReader.ReadFile();
        drop = GetComponent<Dropdown>();
        drop.ClearOptions();
        foreach (string[] item in Localization)
            drop.options.Add(new Dropdown.OptionData(item[1]));
        // Selects the entry whose code matches the saved one, or the first entry when none
        // matches.
        drop.value = GetCurrentLocalizationNumber(PlayerPrefs.GetString("Localization"));
    }

    string ReadLocalization(int nm)
    {
        string lang = "ENG";
        string[][] loc = LineReader.ReadFile();
        // nm must be a valid index into the list. ENG is kept only when the entry's first field is
        // null.
        if (loc[nm][0] != null)
        {
            lang = loc[nm][0];
        }
        return lang;
    }

    /// <summary>
    /// Returns the index of the first entry whose code equals curent, or 0 when none does, for
    /// example when the saved value is empty.
    /// </summary>
    int GetCurrentLocalizationNumber(string curent)
    {
        int res = 0;
        string[][] loc = LineReader.ReadFile();
        for (int i = 0; i < loc.Length; i++)
        {
            if (curent == loc[i][0])
            {
                res = i;
                break;
            }
        }

        
        return res;
    }
}
