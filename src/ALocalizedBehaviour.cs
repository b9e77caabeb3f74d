using UnityEngine;

/// <summary>
/// Shows the text of its key in the current language, once play begins and whenever Localize is
/// called again.
/// </summary>
public abstract class ALocalizedBehaviour : MonoBehaviour
{
    [Header("ALocalizedBehaviour")]
    [SerializeField]
    private string _key;

    /// <summary>
    /// Unity calls Start when play begins, so the text is shown from the first frame.
    /// </summary>
    void Start()
    {
        Localize();
    }

    public void Localize()
    {
        SetLocalizedText(Localization.GetText(_key));
    }

    protected abstract void SetLocalizedText(string text);
}
