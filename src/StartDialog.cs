/*
 * Title screen dialog. It shows the logo for the current language and renders the vehicle-choice
 * camera into a screen-sized RenderTexture shown on a RawImage. The start button puts the vehicle
 * into free driving, then waits for a loading point before swapping to ControlDialog and starting
 * the guide on first play. ShowByAnim shows the dialog and plays the in clip. HideByAnim plays the
 * out clip, whose event at 1.0 seconds hides the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using CitySimulation;

public class StartDialog : BaseDialog<StartDialog>
{
    private const string ANIM_NAME_IN = "UI_Start_In";
    private const string ANIM_NAME_OUT = "UI_Start_Out";

    private MultiImageButton _btnStart;
    private Text _txtBtnStart;

    private GameObject _goLogoEN;
    private GameObject _goLogoCN;

    private Animation _anim;

    private RenderTexture _textureCameraShowRender;
    private RawImage _rawImageCameraShowRender;

    public override void Init()
    {
        base.Init();

        this._btnStart = this.PanelTran.Find("BtnStart").GetComponent<MultiImageButton>();
        this._txtBtnStart = this.PanelTran.Find("BtnStart/TxtBtn").GetComponent<Text>();
        this._goLogoCN = this.PanelTran.Find("ImgLogoCN").gameObject;
        this._goLogoEN = this.PanelTran.Find("ImgLogoEN").gameObject;
        this._anim = this.PanelTran.GetComponent<Animation>();
        this._rawImageCameraShowRender = this.PanelTran.Find("CameraShowTexture").GetComponent<RawImage>();

        this._btnStart.onClick.AddListener(() => { this.OnBtnClick(this._btnStart); });

        AnimationEventLoader animLoader = AnimationEventLoader.BuildBind(this._anim);
        // Hiding is driven by this event, so HideByAnim only starts the clip.
        animLoader.AddAnimationEvent(this._anim.GetClip(ANIM_NAME_OUT), 1.0f, this.OnAnimOutEnd);

        // The texture is sized to the screen once, at Init, with a 32-bit depth buffer.
        this._textureCameraShowRender = new RenderTexture(Screen.width, Screen.height, 32, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
        this._rawImageCameraShowRender.texture = this._textureCameraShowRender;
    }

    public override void CanvasHideLogic()
    {
        if (this._anim != null)
        {
            // Stops any running in or out clip so it does not keep animating a hidden panel.
            this._anim.Stop();
        }
        base.CanvasHideLogic();
    }

    public override void AfterShow()
    {
        base.AfterShow();
        // Both logos are turned off first, so at most one shows; languages other than Chinese and
        // English show neither.
        this._goLogoCN.SetActive(false);
        this._goLogoEN.SetActive(false);
        if (LanguageManager.Instance.CurLanguageType == LanguageType.Chinese)
        {
            this._goLogoCN.SetActive(true);
        }
        else if (LanguageManager.Instance.CurLanguageType == LanguageType.English)
        {
            this._goLogoEN.SetActive(true);
        }

        this._txtBtnStart.text = LanguageManager.Instance.GetValue(1010001);

        // The target texture is set before rendering is opened, so the camera draws into the
        // RawImage rather than the screen.
        BaseSinglton<CameraManager>.Instance.CameraChooseVehicle.SetTargetTexture(this._textureCameraShowRender);
        BaseSinglton<CameraManager>.Instance.CameraChooseVehicle.SetVisble(true);
        BaseSinglton<CameraManager>.Instance.CameraChooseVehicle.OpenRender();
    }

    public override void AfterHide()
    {
        base.AfterHide();
        BaseSinglton<CameraManager>.Instance.CameraChooseVehicle.SetVisble(false);
    }

    public void ShowByAnim()
    {
        this.Show(true);
        this._anim.Play(ANIM_NAME_IN);
    }

    public void HideByAnim()
    {
        this._anim.Play(ANIM_NAME_OUT);
    }

    private void OnAnimOutEnd()
    {
        this.Hide();
    }

    protected override void OnBtnClick(Button btn)
    {
        base.OnBtnClick(btn);
        if (btn == this._btnStart)
        {
            BaseSinglton<VehicleManager>.Instance.SetDriveState(DriveState.Free);
            BaseSinglton<VehicleManager>.Instance.DriveCurVehicle();
            LoadingPoint point = BaseDialog<LoadingResDialog>.Instance.PaddingLodingPoint();
            // Hiding this dialog and showing ControlDialog wait for the loading point to complete,
            // not for the click itself.
            point.CompeletePoint(() =>
            {
                this.Hide();
                BaseDialog<ControlDialog>.Instance.Show(true);

                // The guide starts only while the saved guide-complete flag is false.
                if (!PlayerPrefsTools.IsCompleteGuide)
                {
                    BaseSinglton<GuideManager>.Instance.StartGuide();
                }
            });
        }
    }
}
