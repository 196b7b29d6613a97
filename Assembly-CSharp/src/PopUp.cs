using UnityEngine;

public class PopUp : MonoBehaviour
{
    bool isInitialized;

    /// <summary>
    /// True only the first time, so that subclasses set themselves up once.
    /// </summary>
    public virtual bool Init()
    {
        if (isInitialized)
            return false;
        isInitialized = true;
        return true;
    }

    public void ShowPopUp()
    {
        Init();
        PrepareBeforeShowPopUp();
        gameObject.SetActive(true);
    }

    protected virtual void PrepareBeforeShowPopUp()
    {
    }

    protected virtual void Start()
    {
        Init();
    }
}
