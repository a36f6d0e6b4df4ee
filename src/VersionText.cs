using UnityEngine;
using TMPro;

/// <summary>
/// Also runs in edit mode so the version label shows in the editor.
/// </summary>
[ExecuteInEditMode]
public class VersionText : MonoBehaviour
{
    public TextMeshProUGUI versionText;
    // Start is called before the first frame update
    void Start()
    {
        versionText.text = Application.version;    
    }
}
