/*
 * Parses the Localization text resource into entries split on ';', then splits each entry on '='
 * into fields. For example, 'ENG=English;RUS=Russian' gives [[ENG, English], [RUS, Russian]].
 * Callers treat field 0 as the language code and field 1 as its display name. A trailing ';' adds
 * a last entry with one empty field.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class LineReader : MonoBehaviour
{

    public static string[][] ReadFile()
    {
        string[][] returnString;
        string[] s = new string[0];

        TextAsset textFile = Resources.Load<TextAsset>("Localization");
        using (var file = new StreamReader(new MemoryStream(textFile.bytes)))
        {
            string fileContents = file.ReadToEnd();
            file.Close();

            if (fileContents != null)
            {
                s = fileContents.Split(';');
            }

            returnString = new string[s.Length][];
            for (int i = 0; i < s.Length; i++)
            {
                returnString[i] = s[i].Split('=');
            }
        }
        return returnString;
    }
}
