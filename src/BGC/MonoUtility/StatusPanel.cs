using UnityEngine;
using UnityEngine.UI;

namespace BGC.MonoUtility;

/// <summary>
/// The overlay that tells the user what a long operation (a download, a login) is doing: a title
/// and a status line. Callers show and hide it through its GameObject.
/// </summary>
public class StatusPanel : MonoBehaviour
{
    [SerializeField]
    private Text titleText;
    [SerializeField]
    private Text statusText;

    public string Title
    {
        get => titleText.text;
        set => titleText.text = value;
    }

    public string Status
    {
        get => statusText.text;
        set => statusText.text = value;
    }
}
