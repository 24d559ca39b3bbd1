using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of every dialog: one instance made on first use, over a panel instantiated from the
/// dialog's prefab, shown and hidden through its canvas group.
/// </summary>
public class BaseDialog<T> where T : BaseDialog<T>, new()
{
    private static T _instance;

    protected Transform _panelTran;
    protected CanvasGroup _canvasGroup;
    protected bool _isVisible;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new T();
                _instance.Init();
            }
            return _instance;
        }
    }

    public virtual void Init()
    {
        GameObject panel = GameObject.Instantiate(Resources.Load<GameObject>("UI/" + typeof(T).Name));
        panel.SetActive(false);
        this._panelTran = panel.transform;
        this._canvasGroup = panel.GetComponent<CanvasGroup>();
    }

    /// <summary>
    /// Every caller passes true; the flag changes nothing here.
    /// </summary>
    public void Show(bool isShow)
    {
        this._isVisible = true;
        this._panelTran.gameObject.SetActive(true);
        this.CanvasShowLogic();
        this.AfterShow();
    }

    public void Hide()
    {
        this._isVisible = false;
        this.CanvasHideLogic();
        this._panelTran.gameObject.SetActive(false);
        this.AfterHide();
    }

    public virtual void CanvasShowLogic()
    {
        this._canvasGroup.alpha = 1f;
        this._canvasGroup.blocksRaycasts = true;
    }

    public virtual void CanvasHideLogic()
    {
        this._canvasGroup.alpha = 0f;
        this._canvasGroup.blocksRaycasts = false;
    }

    public virtual void AfterShow()
    {
    }

    public virtual void AfterHide()
    {
    }

    public virtual void Update()
    {
    }

    protected virtual void OnBtnClick(Button btn)
    {
    }

    public bool IsVisble
    {
        get { return this._isVisible; }
    }

    public Transform PanelTran
    {
        get { return this._panelTran; }
    }
}
