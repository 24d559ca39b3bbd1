/*
 * Tests for UpgradeMakeSureDialog. Showing an upgrade is checked for the localized texts, the
 * property's icon and the bonus text. Tapping upgrade with enough money must run the handler once,
 * play the success sound and close after the clip. Without enough money it opens the tips dialog
 * instead. Buttons are pressed by invoking their onClick events directly.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UpgradeMakeSureDialogTests
{
    private UpgradeMakeSureDialog _dialog = BaseDialog<UpgradeMakeSureDialog>.Instance;
    private int _upgrades;

    /// <summary>
    /// Saves the player's money first, then shows a Power upgrade priced 500 whose handler counts
    /// how often it runs.
    /// </summary>
    private void ShowWithMoney(int money)
    {
        PlayerPrefs.SetInt(SaveDataManager.MONEY_KEY, money);
        this._dialog.ShowUpgradeInfo(VehiclePropertyType.Power, 500, "+10%", () => { this._upgrades++; });
    }

    private void Tap(string button)
    {
        this._dialog.PanelTran.Find("Window/" + button).GetComponent<Button>().onClick.Invoke();
    }

    private void AssertText(int key, string path)
    {
        // The expected text is the language value for the key formatted with the price "500", the
        // same price ShowWithMoney and the theory use.
        Assert.Equal(LanguageManager.Instance.GetValueToFormat(key, "500"), Game.Text(this._dialog.PanelTran, "Window/" + path));
    }

    [Theory]
    [InlineData(VehiclePropertyType.Power, 1017006, "Image_Icon_Upgrade_1")]
    [InlineData(VehiclePropertyType.Control, 1017007, "Image_Icon_Upgrade_2")]
    [InlineData(VehiclePropertyType.Durable, 1017008, "Image_Icon_Upgrade_3")]
    public void ShowUpgradeInfoShowsTheProperty(VehiclePropertyType type, int infoKey, string icon)
    {
        // Each row pairs a property type with its info text key and its icon sprite name; passing
        // a null handler is only enough for showing.
        this._dialog.ShowUpgradeInfo(type, 500, "+10%", null);
        Assert.True(this._dialog.IsVisble && Game.Playing(this._dialog.PanelTran, "UI_Window_In"));
        this.AssertText(1017001, "TxtTitle/TxtTitle");
        this.AssertText(1017005, "InfoPrice/TxtTitle");
        this.AssertText(1017003, "BtnUpgrade/TxtBtn");
        this.AssertText(infoKey, "TxtInfo");
        this.AssertText(1017004, "InfoPrice/TxtValue");
        Assert.Equal(icon, this._dialog.PanelTran.Find("Window/ImgIcon").GetComponent<Image>().sprite.name);
        Assert.Equal("+10%", Game.Text(this._dialog.PanelTran, "Window/TxtAdd"));
    }

    [Fact]
    public void UpgradeWithEnoughMoneyRunsTheHandlerOnce()
    {
        // Money equal to the price, 500, counts as enough; ShowWithMoney(499) in the next test is
        // one short.
        this.ShowWithMoney(500);
        UISounds.Instance.StopSound(UISounds.UISoundType.UpgradeSuccess);
        this.Tap("BtnUpgrade");
        // The second tap must not run the handler again; the Block group blocks raycasts and the
        // window stays up until the frames have played.
        this.Tap("BtnUpgrade");
        Assert.Equal(1, this._upgrades);
        Assert.True(Game.Sound(UISounds.UISoundType.UpgradeSuccess));
        Assert.Equal(LanguageManager.Instance.GetValue(1027005), Game.Text(BaseDialog<InformDialog>.Instance.PanelTran, "TxtInform"));
        Assert.True(this._dialog.PanelTran.Find("Block").GetComponent<CanvasGroup>().blocksRaycasts && this._dialog.IsVisble);
        Game.Frames(1f);
        Assert.False(this._dialog.IsVisble);
    }

    [Fact]
    public void UpgradeWithoutEnoughMoneyOpensTheTips()
    {
        // Hidden first, so visibility left over from an earlier test cannot make the assertion
        // below pass.
        BaseDialog<NoMoneyTipsDialog>.Instance.Hide();
        this.ShowWithMoney(499);
        this.Tap("BtnUpgrade");
        Assert.False(this._upgrades > 0 || this._dialog.IsVisble);
        Assert.True(BaseDialog<NoMoneyTipsDialog>.Instance.IsVisble);
    }

    [Fact]
    public void CloseClicksAndHidesAtTheEndOfTheClip()
    {
        this.ShowWithMoney(500);
        UISounds.Instance.StopSound(UISounds.UISoundType.BtnClick);
        this.Tap("BtnClose");
        Assert.True(Game.Sound(UISounds.UISoundType.BtnClick) && this._dialog.IsVisble);
        // The close tap only starts the closing clip; the dialog hides once one second of frames
        // has played.
        Game.Frames(1f);
        Assert.False(this._dialog.IsVisble);
    }
}
