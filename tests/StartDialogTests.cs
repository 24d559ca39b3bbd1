/*
 * Tests for StartDialog. ShowByAnim is checked for the start clip, the logo and button text in the
 * current language, and a preview camera that renders to the texture the panel shows. Pressing
 * Start is checked for free driving, the control dialog and whether the guide starts. HideByAnim
 * is checked to hide the dialog only when its closing clip has run.
 */
using CitySimulation;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartDialogTests
{
    private StartDialog _dialog = BaseDialog<StartDialog>.Instance;

    [Fact]
    public void ShowByAnimShowsLogoTextAndPreview()
    {
        this._dialog.ShowByAnim();
        Transform panel = this._dialog.PanelTran;
        Assert.True(Game.Playing(panel, "UI_Start_In"));
        bool chinese = LanguageManager.Instance.CurLanguageType == LanguageType.Chinese;
        // Both logo flags are compared as one string, so Chinese must give "True False" and any
        // other language "False True".
        Assert.Equal(chinese + " " + !chinese, panel.Find("ImgLogoCN").gameObject.activeSelf + " " + panel.Find("ImgLogoEN").gameObject.activeSelf);
        Assert.Equal(chinese ? "开始游戏" : "Start", Game.Text(panel, "BtnStart/TxtBtn"));
        Camera preview = Game.Cam("CameraChooseVehicle");
        // The preview camera renders into a texture as wide as the screen, and Assert.Same
        // requires the RawImage to show that very texture object.
        Assert.True(preview.gameObject.activeSelf && preview.enabled && preview.targetTexture.width == Screen.width);
        Assert.Same(panel.Find("CameraShowTexture").GetComponent<RawImage>().texture, preview.targetTexture);
        this._dialog.Hide();
        Assert.False(preview.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(1, false)]
    public void StartDrivesAndStartsGuideForNewPlayers(int completeGuide, bool guideStarts)
    {
        // New guide and vehicle managers for each row, so state from the other row or from earlier
        // tests cannot decide the outcome; a COMPLETE_GUIDE_KEY of 0 must start the guide and 1
        // must not.
        Game.Reset(typeof(BaseSinglton<GuideManager>));
        Game.Reset(typeof(BaseSinglton<VehicleManager>));
        PlayerPrefs.SetInt(PlayerPrefsTools.COMPLETE_GUIDE_KEY, completeGuide);
        this._dialog.ShowByAnim();
        this._dialog.PanelTran.Find("BtnStart").GetComponent<MultiImageButton>().onClick.Invoke();
        VehicleManager vehicles = BaseSinglton<VehicleManager>.Instance;
        Assert.True(vehicles.CurDriveState == DriveState.Free && vehicles.IsDriven);
        Assert.False(this._dialog.IsVisble || BaseDialog<LoadingResDialog>.Instance.IsVisble);
        Assert.True(BaseDialog<ControlDialog>.Instance.IsVisble);
        Assert.Equal(guideStarts, BaseSinglton<GuideManager>.Instance.IsGuiding);
    }

    [Fact]
    public void HideByAnimHidesAtTheEndOfTheClip()
    {
        this._dialog.ShowByAnim();
        this._dialog.HideByAnim();
        Assert.True(Game.Playing(this._dialog.PanelTran, "UI_Start_Out"));
        // After three quarter-second frames the dialog is still visible; the fourth frame, at one
        // second, is when it must hide.
        Game.Frames(0.75f);
        Assert.True(this._dialog.IsVisble);
        Game.Frames(0.25f);
        Assert.False(this._dialog.IsVisble);
    }
}
