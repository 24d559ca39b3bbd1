/*
 * Confirmation dialog for upgrading one vehicle property. ShowUpgradeInfo shows it, fills the text
 * and icon by property type, and stores the cost and the upgrade callback. Upgrade compares saved
 * money with the cost. Without enough money it hides at once and opens NoMoneyTipsDialog;
 * otherwise it runs the callback, plays the out clip, a sound and an inform message. Close only
 * plays the out clip, whose event at 1.0 seconds calls Hide.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UpgradeMakeSureDialog : BaseDialog<UpgradeMakeSureDialog> 
{
    public delegate void UpgradeLogicHandle();

    private const string ICON_POWER_PATH = "Icon/Image_Icon_Upgrade_1";
    private const string ICON_CONTROL_PATH = "Icon/Image_Icon_Upgrade_2";
    private const string ICON_DURABLE_PATH = "Icon/Image_Icon_Upgrade_3";
    
    private const string ANIM_NAME_IN = "UI_Window_In";
    private const string ANIM_NAME_OUT = "UI_Window_Out";

    /// <summary>
    /// Cleared after every Upgrade click, whether or not it ran, so one stored upgrade runs at most
    /// once.
    /// </summary>
    private UpgradeLogicHandle _upgradeHandle;

    private Text _txtTitle;
    private Text _txtPropertyAddition;
    private Image _iconProperty;
    private Text _txtInfo;
    private Text _txtCostTitle;
    private Text _txtCost;
    private Text _txtBtnUpgrade;

    private MultiImageButton _btnUpgrade;
    private Button _btnClose;

    private Animation _anim;

    /// <summary>
    /// Blocks clicks while the out clip plays; CanvasShowLogic turns it off again on the next show.
    /// </summary>
    private CanvasGroup _block;

    private int _upgradeCost;

    public override void Init()
    {
        base.Init();
        this._txtTitle = this.PanelTran.Find("Window/TxtTitle/TxtTitle").GetComponent<Text>();
        this._txtPropertyAddition = this.PanelTran.Find("Window/TxtAdd").GetComponent<Text>();
        this._iconProperty = this.PanelTran.Find("Window/ImgIcon").GetComponent<Image>();
        this._txtInfo = this.PanelTran.Find("Window/TxtInfo").GetComponent<Text>();
        this._txtCostTitle = this.PanelTran.Find("Window/InfoPrice/TxtTitle").GetComponent<Text>();
        this._txtCost = this.PanelTran.Find("Window/InfoPrice/TxtValue").GetComponent<Text>();
        this._txtBtnUpgrade = this.PanelTran.Find("Window/BtnUpgrade/TxtBtn").GetComponent<Text>();

        this._btnUpgrade = this.PanelTran.Find("Window/BtnUpgrade").GetComponent<MultiImageButton>();
        this._btnClose = this.PanelTran.Find("Window/BtnClose").GetComponent<Button>();
        this._block = this.PanelTran.Find("Block").GetComponent<CanvasGroup>();

        this._anim = this.PanelTran.GetComponent<Animation>();

        this._btnUpgrade.onClick.AddListener(() => { this.OnBtnClick(this._btnUpgrade); });
        this._btnClose.onClick.AddListener(() => { this.OnBtnClick(this._btnClose); });

        AnimationEventLoader animLoader = AnimationEventLoader.BuildBind(this._anim);
        // Hide is bound to the out clip's event, so HideByAnim closes the dialog only when the
        // clip reaches 1.0 seconds.
        animLoader.AddAnimationEvent(this._anim.GetClip(ANIM_NAME_OUT), 1.0f, this.Hide);
    }

    public override void CanvasShowLogic()
    {
        base.CanvasShowLogic();
        this._block.blocksRaycasts = false;
        this._anim.Play(ANIM_NAME_IN);
    }

    public override void CanvasHideLogic()
    {
        if (this._anim != null)
        {
            this._anim.Stop();
        }
        base.CanvasHideLogic();
    }

    public override void AfterShow()
    {
        base.AfterShow();
        this._txtTitle.text = LanguageManager.Instance.GetValue(1017001);
        this._txtCostTitle.text = LanguageManager.Instance.GetValue(1017005);
        this._txtBtnUpgrade.text = LanguageManager.Instance.GetValue(1017003);
    }

    public override void AfterHide()
    {
        base.AfterHide();
    }

    protected override void OnBtnClick(Button btn)
    {
        base.OnBtnClick(btn);
        if (btn == this._btnClose)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            this.HideByAnim();
        }
        else if (btn == this._btnUpgrade)
        {
            // With money 500 and cost 800, the callback is dropped and the dialog closes without
            // animation. With money equal to the cost, the check passes.
            if (SaveDataManager.Instance.Money < this._upgradeCost)
            {
                this._upgradeHandle = null;
                this.Hide();
                BaseDialog<NoMoneyTipsDialog>.Instance.Show(true);
                return;
            }

            if (this._upgradeHandle != null)
            {
                // This dialog does not change Money itself; only the callback acts on the upgrade.
                this._upgradeHandle();
            }
            this._upgradeHandle = null;
            this.HideByAnim();

            UISounds.Instance.PlaySound(UISounds.UISoundType.UpgradeSuccess);

            string text = LanguageManager.Instance.GetValue(1027005);
            BaseDialog<InformDialog>.Instance.ShowInformOnly(text);
        }
    }

    public void ShowUpgradeInfo(VehiclePropertyType propertyType, int cost, string propertyAddition, UpgradeLogicHandle upgradeHandle)
    {
        this.Show(true);

        this._upgradeCost = cost;
       

        // Property types other than these three leave the info text and icon from the previous
        // call.
        switch (propertyType)
        {
            case VehiclePropertyType.Power:
                this._txtInfo.text = LanguageManager.Instance.GetValue(1017006);
                this._iconProperty.sprite = UITools.LoadSprite(ICON_POWER_PATH);
                break;
            case VehiclePropertyType.Control:
                this._txtInfo.text = LanguageManager.Instance.GetValue(1017007);
                this._iconProperty.sprite = UITools.LoadSprite(ICON_CONTROL_PATH);
                break;
            case VehiclePropertyType.Durable:
                this._txtInfo.text = LanguageManager.Instance.GetValue(1017008);
                this._iconProperty.sprite = UITools.LoadSprite(ICON_DURABLE_PATH);
                break;
        }

        // The cost is inserted into localized format text 1017004 as a string.
        this._txtCost.text = LanguageManager.Instance.GetValueToFormat(1017004, this._upgradeCost.ToString());
        this._txtPropertyAddition.text = propertyAddition;

        this._upgradeHandle = upgradeHandle;
    }

    private void HideByAnim()
    {
        // Turning on the blocker before the out clip starts keeps a second click from re-running
        // the upgrade during the fade.
        this._block.blocksRaycasts = true;
        this._anim.Play(ANIM_NAME_OUT);
    }
}
