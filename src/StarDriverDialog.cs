/*
 * A dialog whose lifecycle and click overrides only call the BaseDialog versions, adding no
 * behaviour of their own.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class StarDriverDialog : BaseDialog<StarDriverDialog>
{
    private Text _txtTitle;
    private Text _txtTips;
    private Text _txtDes;
    private Text _txtMoneyAdditionInfo;
    private Text _txtUnlockStarCar;
    private Text _txtRemoveAd;

    private MultiImageButton _btnJoin;
    private Text _txtBtnJoin;

    /// <summary>
    /// Init runs only the base setup, so none of the text or button fields above are looked up.
    /// </summary>
    public override void Init()
    {
        base.Init();
    }

    public override void CanvasHideLogic()
    {
        base.CanvasHideLogic();
    }

    public override void AfterShow()
    {
        base.AfterShow();
    }

    public override void AfterHide()
    {
        base.AfterHide();
    }

    public void ShowByAnim()
    {
    }

    public void HideByAnim()
    {
    }

    /// <summary>
    /// Clicks get only the base handling, as no button is compared here.
    /// </summary>
    protected override void OnBtnClick(Button btn)
    {
        base.OnBtnClick(btn);
    }
}
