/*
 * Runs a cargo-throwing mini game on this dialog's panel. StartMiniGame clears the previous round
 * and swaps the follow-drive camera for the shipment camera. It also moves the current vehicle to
 * the scene's "ShipmentPos" transform and builds a cargo tally from the config counts. Pressing a
 * throw button spawns cargo through ShipmentMiniGame, dragging moves it, and releasing hands it
 * back to the mini game. When the tally calls ThrowCargoSucc, a black-cut clip plays, and that
 * clip's end event resets the round and calls the completion callback. ExitMiniGame undoes the
 * camera and impact changes and hides the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using CitySimulation;

public class ShipmentDialog : BaseDialog<ShipmentDialog>
{
    /// <summary>
    /// Type of the round-completion callback that StartMiniGame stores and OnBlackCutEnd invokes.
    /// </summary>
    public delegate void OnMiniGameCompleteHandle();

    /// <summary>
    /// Type of the callbacks passed to PlayMiniGameIn and PlayMiniGameOut, which run when the
    /// matching clip reaches its event.
    /// </summary>
    public delegate void AnimEventHandle();

    private const string CARGO_SMALL_BOX = "Cargo_SmallBox";
    private const string CARGO_BIG_BOX = "Cargo_BigBox";
    private const string CARGO_RED_OILDRUM = "Cargo_RedOilDrum";
    private const string CARGO_WHITE_OILDRUM = "Cargo_WhiteOilDrum";
    private const string CARGO_WOOD = "Cargo_Wood";
    private const string ANIM_NAME_IN = "UI_Medical_In";
    private const string ANIM_NAME_OUT = "UI_Medical_Out";
    private const string MINI_GAME_IN = "UI_Medical_MiniGame_In";
    private const string MINI_GAME_OUT = "UI_Medical_MiniGame_Out";
    private const string ANIM_BUTTON_IN = "Throw_Btn_In";
    private const string ANIM_BUTTON_OUT = "Throw_Btn_Out";
    private const string ANIM_CARGO_IN = "Cargo_Show_In";
    private const string ANIM_CARGO_OUT = "Cargo_Show_Out";
    /// <summary>
    /// This clip carries the event that ends a round (OnBlackCutEnd), so it must exist in the
    /// panel's Animation component.
    /// </summary>
    private const string ANIM_BLACK_CUT = "UI_Black_Cut";

    /// <summary>
    /// Assigned by StartMiniGame, and null when no handler was passed. Because it is public, other
    /// code can replace it before the black cut ends.
    /// </summary>
    public OnMiniGameCompleteHandle _miniGameCompleteHandle;

    /// <summary>
    /// Holds only the latest callback given to PlayMiniGameIn or PlayMiniGameOut. A new call
    /// overwrites it, and it is not cleared after firing, so it runs again if the clip plays again.
    /// </summary>
    private AnimEventHandle _onMiniGameInEndHandle;
    private AnimEventHandle _onMiniGameOutEndHandle;

    private Animation _anim;

    private Button _btnPause;

    private Transform _processItemContent;
    /// <summary>
    /// Created fresh by each StartMiniGame, then recycled and set to null by ClearObjs, so it is
    /// null between rounds.
    /// </summary>
    public ShipmentCargosShowItem _cargoShowItem;

    public Transform _bonusObject;
    private Text _txtBonusDes;
    private Text _txtBonusValue;

    private Transform _coinsMountPoint;

    private Transform _cargo_BigBox;
    private Transform _cargo_SmallBox;
    private Transform _cargo_RedOilDrum;
    private Transform _cargo_WhiteOilDrum;
    private Transform _cargo_Wood;

    private Transform _vehiclePos;
    private Transform _throwButtons;

    private PointerHandleEvent _btnSmallBox;
    private PointerHandleEvent _btnBigBox;
    private PointerHandleEvent _btnRedOilDrum;
    private PointerHandleEvent _btnWhiteOilDrum;
    private PointerHandleEvent _btnWood;

    private ShipmentMiniGame _miniGame;

    /// <summary>
    /// While true, the pause button shows an inform message instead of a pause dialog. It is set
    /// through SetGuideLockPause.
    /// </summary>
    private bool _guideLockPause = false;

    /// <summary>
    /// Found by scene name in Init. GameObject.Find returns null when no object has that name, so
    /// reading its transform would then throw.
    /// </summary>
    private Transform _truckPos;

    public override void Init()
    {
        base.Init();

        // Every clip this dialog plays, and every animation event it registers, comes from this
        // one component.
        this._anim = this.PanelTran.GetComponent<Animation>();
        this._truckPos = GameObject.Find("ShipmentPos").transform;

        this._btnPause = this.PanelTran.Find("BthPause").GetComponent<Button>();

        this._processItemContent = this.PanelTran.Find("CargoItemContent");
        this._bonusObject = this.PanelTran.Find("CargoMoney");
        this._txtBonusDes = this.PanelTran.Find("CargoMoney/TxtDes").GetComponent<Text>();
        this._txtBonusValue = this.PanelTran.Find("CargoMoney/TxtValue").GetComponent<Text>();

        this._coinsMountPoint = this.PanelTran.Find("CoinsMountPoint");

        this._throwButtons = this.PanelTran.Find("ThrowButton");
        this._btnSmallBox = this.PanelTran.Find("ThrowButton/SmallBoxBtn").GetComponent<PointerHandleEvent>();
        this._btnBigBox = this.PanelTran.Find("ThrowButton/BigBoxBtn").GetComponent<PointerHandleEvent>();
        this._btnRedOilDrum = this.PanelTran.Find("ThrowButton/RedOilDrumBtn").GetComponent<PointerHandleEvent>();
        this._btnWhiteOilDrum = this.PanelTran.Find("ThrowButton/WhiteOilDrumBtn").GetComponent<PointerHandleEvent>();
        this._btnWood = this.PanelTran.Find("ThrowButton/WoodBtn").GetComponent<PointerHandleEvent>();

        // The mini game must exist before the OnUp subscriptions below, because subscribing a
        // method group on a null instance throws.
        this._miniGame = ShipmentMiniGame.BuildBind(this.PanelTran.gameObject);

        this._cargo_BigBox = this.PanelTran.Find("Cargo/Cargo_BigBox");
        this._cargo_SmallBox = this.PanelTran.Find("Cargo/Cargo_SmallBox");
        this._cargo_RedOilDrum = this.PanelTran.Find("Cargo/Cargo_RedOilDrum");
        this._cargo_WhiteOilDrum = this.PanelTran.Find("Cargo/Cargo_WhiteOilDrum");
        this._cargo_Wood = this.PanelTran.Find("Cargo/Cargo_Wood");

        this._vehiclePos = this.PanelTran.Find("VehiclePos");
        // The mini game shares the panel's VehiclePos transform rather than looking it up itself.
        this._miniGame.VehiclePos = this._vehiclePos;

        // Each press spawns one cargo of that button's type, drag moves it, and OnUp goes straight
        // to the mini game, so one press-drag-release is one throw.
        this._btnSmallBox.OnDown += this.OnBtnSmallBox;
        this._btnBigBox.OnDown += this.OnBtnBigBox;
        this._btnRedOilDrum.OnDown += this.OnBtnRedOilDrumBox;
        this._btnWhiteOilDrum.OnDown += this.OnBtnWhiteOilDrumBox;
        this._btnWood.OnDown += this.OnBtnWood;

        //小盒子拖拽监听
        this._btnSmallBox.OnDragEvent += this.OnGoodDrag;
        this._btnBigBox.OnDragEvent += this.OnGoodDrag;
        this._btnRedOilDrum.OnDragEvent += this.OnGoodDrag;
        this._btnWhiteOilDrum.OnDragEvent += this.OnGoodDrag;
        this._btnWood.OnDragEvent += this.OnGoodDrag;

        this._btnSmallBox.OnUp += this._miniGame.OnCargosPointerUp;
        this._btnBigBox.OnUp += this._miniGame.OnCargosPointerUp;
        this._btnRedOilDrum.OnUp += this._miniGame.OnCargosPointerUp;
        this._btnWhiteOilDrum.OnUp += this._miniGame.OnCargosPointerUp;
        this._btnWood.OnUp += this._miniGame.OnCargosPointerUp;

        // Routing through OnBtnClick lets the base click handling run before the pause logic.
        this._btnPause.onClick.AddListener(() => { this.OnBtnClick(this._btnPause); });

        AnimationEventLoader animLoader = AnimationEventLoader.BuildBind(this._anim);
        // Each event fires 1.0 seconds into its clip, which is the point at which the stored
        // callbacks run.
        animLoader.AddAnimationEvent(this._anim.GetClip(ANIM_BLACK_CUT), 1.0f, this.OnBlackCutEnd);
        animLoader.AddAnimationEvent(this._anim.GetClip(MINI_GAME_IN), 1.0f, this.OnAnimMiniGameInEndHandle);
        animLoader.AddAnimationEvent(this._anim.GetClip(MINI_GAME_OUT), 1.0f, this.OnAnimMiniGameOutEndHandle);
    }

    public override void CanvasShowLogic()
    {
    }

    public override void CanvasHideLogic()
    {
    }

    public override void AfterShow()
    {
        base.AfterShow();
        // Follow-drive rendering stops as soon as the dialog shows, before any round starts.
        BaseSinglton<CameraManager>.Instance.CameraFollowDrive.CloseRender();
        BaseSinglton<VehicleManager>.Instance.StopCurVehicleToGearP();

        //开启卸货状态
        BaseSinglton<BasketryManager>.Instance.SetOpenBasketryDoorHandle = this.ShipmentStart;
    }

    public override void AfterHide()
    {
        base.AfterHide();

        UISounds.Instance.StopSound(UISounds.UISoundType.MedicalMiniGame);

        // Restores BasketryManager so the door-open callback set in AfterShow no longer points at
        // this dialog.
        BaseSinglton<BasketryManager>.Instance.SetDefault();
    }

    public override void Update()
    {
        base.Update();
    }

    protected override void OnBtnClick(Button btn)
    {
        base.OnBtnClick(btn);
        if (btn == this._btnPause)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);

            // During a guide step the pause is refused and a localized message is shown instead.
            if (this._guideLockPause)
            {
                string text = LanguageManager.Instance.GetValue(1027002);
                BaseDialog<InformDialog>.Instance.ShowInformOnly(text);
                return;
            }

            // Only these two mission types open a pause dialog; for any other type the button only
            // plays the click sound.
            switch (BaseSinglton<MissionManager>.Instance.CurMissionType)
            {
                case MissionType.EndlessPickPatientMission:
                    BaseDialog<EndlessPickPatientPauseDialog>.Instance.Show(true);
                    break;
                case MissionType.NormalPickPatientMission:
                    BaseDialog<NormalPickPatientPauseDialog>.Instance.Show(true);
                    break;
            }
        }
    }

    public void ShipmentStart()
    {
        this._anim.Play(ANIM_BUTTON_IN);
    }

    public void ShipmentFinish()
    {
        this._anim.Play(ANIM_BUTTON_OUT);
    }

    public void CargoShowIn()
    {
        this._anim.Play(ANIM_CARGO_IN);
    }

    public void CargoShowOut()
    {
        this._anim.Play(ANIM_CARGO_OUT);
    }

    public void UIBlackCut()
    {
        this._anim.Play(ANIM_BLACK_CUT);
    }

    /// <summary>
    /// Runs from the black-cut clip event. It clears the finish flag that ThrowCargoSucc set,
    /// resets the shipment camera and then invokes the completion callback if one is stored.
    /// </summary>
    public void OnBlackCutEnd()
    {
        this._miniGame.isShipmentFinish = false;
        BaseSinglton<CameraManager>.Instance.CameraShipment.SetOriginalPos();
        if (this._miniGameCompleteHandle != null)
        {
            this._miniGameCompleteHandle();
        }
    }

    private void OnAnimMiniGameInEndHandle()
    {
        if (this._onMiniGameInEndHandle != null)
        {
            this._onMiniGameInEndHandle();
        }
    }

    private void OnAnimMiniGameOutEndHandle()
    {
        if (this._onMiniGameOutEndHandle != null)
        {
            this._onMiniGameOutEndHandle();
        }
    }

    /// <summary>
    /// Does nothing while the dialog is hidden, so no callback is stored in that case.
    /// </summary>
    public void PlayMiniGameIn(AnimEventHandle onAnimEndHandle)
    {
        if (!this._isVisible)
        {
            return;
        }
        // The callback is stored before Play so that the clip event at 1.0 seconds finds it in
        // place.
        this._onMiniGameInEndHandle = onAnimEndHandle;
        if (this._anim != null)
        {
            this._anim.Play(MINI_GAME_IN);
        }
    }

    public void PlayMiniGameOut(AnimEventHandle onAnimEndHandle)
    {
        if (!this._isVisible)
        {
            return;
        }

        this._onMiniGameOutEndHandle = onAnimEndHandle;
        if (this._anim != null)
        {
            this._anim.Play(MINI_GAME_OUT);
        }
    }

    /// <summary>
    /// Each OnDown handler ignores the event data and only chooses which cargo type the mini game
    /// instantiates.
    /// </summary>
    private void OnBtnSmallBox(PointerEventData eventData)
    {
        this._miniGame.InstantiateCargo(ShipmentCargosObj.ShipmentCargoType.SmallBox);
    }

    private void OnBtnBigBox(PointerEventData eventData)
    {
        this._miniGame.InstantiateCargo(ShipmentCargosObj.ShipmentCargoType.BigBox);
    }

    private void OnBtnRedOilDrumBox(PointerEventData eventData)
    {
        this._miniGame.InstantiateCargo(ShipmentCargosObj.ShipmentCargoType.RedOilDrum);
    }

    private void OnBtnWhiteOilDrumBox(PointerEventData eventData)
    {
        this._miniGame.InstantiateCargo(ShipmentCargosObj.ShipmentCargoType.WhiteOilDrum);
    }

    private void OnBtnWood(PointerEventData eventData)
    {
        this._miniGame.InstantiateCargo(ShipmentCargosObj.ShipmentCargoType.Wood);
    }

    /// <summary>
    /// Shared by all five buttons, since the mini game tracks which cargo is being dragged.
    /// </summary>
    public void OnGoodDrag(PointerEventData eventData)
    {
        this._miniGame.CargoDrag(eventData);
    }

    public void StartMiniGame(ShipmentConfigContent content, OnMiniGameCompleteHandle completeHandle = null)
    {
        // Clearing first discards the previous round's tally, spawned cargo, transport list and
        // coins before new ones are built.
        this.ClearObjs();

        // Vehicle impact is switched off for the round, and ExitMiniGame switches it back on.
        BaseSinglton<VehicleManager>.Instance.CurVehicleImpact.CloseImpact();
        this._throwButtons.gameObject.SetActive(true);

        BaseSinglton<CameraManager>.Instance.CameraFollowDrive.SetVisble(false);
        BaseSinglton<CameraManager>.Instance.CameraFollowDrive.CloseRender();
        BaseSinglton<CameraManager>.Instance.CameraShipment.SetVisble(true);
        BaseSinglton<CameraManager>.Instance.CameraShipment.OpenRender();
        // BeginShipment here pairs with FinishShipment in ThrowCargoSucc.
        BaseSinglton<BasketryManager>.Instance.SetTruckState = BasketryManager.BasketryState.BeginShipment;
        // Counts are packed by position: big box, small box, red oil drum, white oil drum, wood.
        // Reordering this array changes which count each slot receives.
        int[] value = new int[5] 
        {
            content.BigBoxCount,
            content.SmallBoxCount,
            content.RedOilDrumCount,
            content.WhiteOilDrumCount,
            content.WoodCount
        };
        this._cargoShowItem = new ShipmentCargosShowItem(UIComType.CargoShowItem, this._processItemContent, value);
        // When the tally invokes this callback, ThrowCargoSucc starts the black cut that ends the
        // round.
        this._cargoShowItem.throwCargoSuccHandle = this.ThrowCargoSucc;

        this.CargoShowIn();

        // The current vehicle is snapped to ShipmentPos in both position and rotation.
        BaseSinglton<VehicleManager>.Instance.SetCurVehiclePosition(this._truckPos.position);
        BaseSinglton<VehicleManager>.Instance.SetCurVehicleRotation(this._truckPos.eulerAngles);

        // Stored last; if it is null, OnBlackCutEnd simply skips the callback.
        this._miniGameCompleteHandle = completeHandle;
    }

    /// <summary>
    /// Can run with nothing to clear: the show item and mini game are null-checked, and the lists
    /// may be empty.
    /// </summary>
    public void ClearObjs()
    {
        if (this._cargoShowItem != null)
        {
            this._cargoShowItem.Recycle();
            this._cargoShowItem = null;
        }

        if (this._miniGame != null)
        {
            this._miniGame.RecyleSpotObj();
        }

        // These lists are static, so clearing them affects every user of CargoTransport and
        // CoinsObj, not just this dialog.
        CargoTransport.transPortCargos.Clear();
        if (CoinsObj.coinsObjsList.Count > 0)
        {
            for (int i = 0; i < CoinsObj.coinsObjsList.Count; i++)
            {
                // Each coin returns to its pool before the list is emptied, so the list holds no
                // recycled objects afterwards.
                CoinsObj.coinsObjsList[i].CallPoolRecyle();
            }
        }
        CoinsObj.coinsObjsList.Clear();
    }

    /// <summary>
    /// Reverses StartMiniGame: it restores impact, hides the throw buttons, clears objects, hides
    /// the dialog and gives rendering back to the follow-drive camera.
    /// </summary>
    public void ExitMiniGame()
    {
        BaseSinglton<VehicleManager>.Instance.CurVehicleImpact.OpenImpact();
        this._throwButtons.gameObject.SetActive(false);
        this.ShipmentFinish();

        this.ClearObjs();

        this.Hide();

        BaseSinglton<CameraManager>.Instance.CameraShipment.SetVisble(false);
        BaseSinglton<CameraManager>.Instance.CameraShipment.CloseRender();
        // The follow camera is repositioned onto the vehicle before being made visible again.
        BaseSinglton<CameraManager>.Instance.CameraFollowDrive.ResetCameraPosToLookVehicle();
        BaseSinglton<CameraManager>.Instance.CameraFollowDrive.SetVisble(true);
        BaseSinglton<CameraManager>.Instance.CameraFollowDrive.OpenRender();
    }

    /// <summary>
    /// Stops the tally from triggering ThrowCargoSucc. Call it only during a round, since
    /// StartMiniGame creates the item and ClearObjs sets it to null.
    /// </summary>
    public void RemoveThrowCargoSuccHandle()
    {
        this._cargoShowItem.throwCargoSuccHandle = null;
    }

    public void ResetCargoShow()
    {
    }

    /// <summary>
    /// Hides only when the dialog is visible, so a call while it is closed has no effect.
    /// </summary>
    public void BreakeOffThreatment()
    {
        if (this.IsVisble)
        {
            this.Hide();
        }
    }

    public void SetGuideLockPause(bool isLock)
    {
        this._guideLockPause = isLock;
    }

    /// <summary>
    /// Plays the black cut on the singleton instance, marks the truck as finished and flags the
    /// mini game as finished until OnBlackCutEnd clears the flag.
    /// </summary>
    public void ThrowCargoSucc()
    {
        BaseDialog<ShipmentDialog>.Instance.UIBlackCut();
        BaseSinglton<BasketryManager>.Instance.SetTruckState = BasketryManager.BasketryState.FinishShipment;
        this._miniGame.isShipmentFinish = true;
    }

    public Transform CoinsMountPoint
    {
        get
        {
            return this._coinsMountPoint;
        }
    }

    /// <summary>
    /// Exposes the base dialog's panel transform under a different name.
    /// </summary>
    public Transform PanTran
    {
        get
        {
            return this._panelTran;
        }
    }
}
