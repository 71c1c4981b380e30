/*
 * Tags a UI or sprite element as belonging to one language. Its Image, Text, AudioSource and
 * SpriteRenderer are enabled only while that language is the saved one. On enable, it defaults the
 * saved language to ENG and applies it. LocalizationController calls CheckLocalization again
 * whenever the choice changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizationLanguage : MonoBehaviour
{
    #region SERIALIZE

    [SerializeField]
    private string Language = "ENG";

    #endregion

    void OnEnable()
    {
        if (PlayerPrefs.GetString("Localization") == string.Empty)
        {
            PlayerPrefs.SetString("Localization", "ENG");
        }

        CheckLocalization(PlayerPrefs.GetString("Localization"));
    }

    /// <summary>
    /// The saved code must exactly match Language, including case, for the element to show.
    /// </summary>
    public void CheckLocalization(string lang)
    {
        if (lang == Language)
        {
            setLocalization(true);
        }
        else
        {
            setLocalization(false);
        }
    }
    /// <summary>
    /// Shows or hides this element's localized image, text, sound and sprite
    /// </summary>
    /// <param name="isActive">Is Active or Not</param>
    void setLocalization(bool isActive)
    {
        var image = GetComponent<Image>();
        var text = GetComponent<Text>();
        var audio = GetComponent<AudioSource>();
        var sprite = GetComponent<SpriteRenderer>();
        if (image)
            image.enabled = isActive;
        if (text)
            text.enabled = isActive;
        if (audio)
            audio.enabled = isActive;
        if (sprite)
            sprite.enabled = isActive;
    }


}
