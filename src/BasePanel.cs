using UnityEngine;

public class BasePanel : MonoBehaviour
{
    protected bool isEnd;

    protected void Start()
    {
    }

    protected void OnEnable()
    {
        isEnd = false;
    }

    protected void OnDisable()
    {
    }

    public void NextPanel(GameObject next)
    {
        isEnd = true;
        // Recorded before hiding, so OnBackPanel can return here.
        UIManager.selfInstance.prePanel = this;
        gameObject.SetActive(false);
        next.SetActive(true);
    }

    public virtual void OnBackPanel()
    {
        // Goes to whichever panel last called NextPanel.
        NextPanel(UIManager.selfInstance.prePanel.gameObject);
    }
}
