/*
 * Fills the attached Text once at Start with a localized string looked up by TextId, or the
 * current language code.
 */
using UnityEngine;
using UnityEngine.UI;

public class I18nTextTranslator : MonoBehaviour
{
	public string TextId;

	private void Start()
    {
		Text t = GetComponent<Text>();

        if (t != null)
        {
            if (TextId == "ISOCode")
            {
                t.text = I18n.GetLanguage();
            }
            else
            {
                t.text = I18n.Fields[TextId];
            }
        }
    }
}
