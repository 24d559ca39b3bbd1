/*
 * Tests for the shipment mini-game in ShipmentDialog. Showing the dialog stops driving, and
 * StartMiniGame sets up the cameras, basket state and cargo counters. Cargo thrown with the
 * pointer handlers loads only when it is released near the truck, and the last cargo ends the
 * round. Pause opens the dialog for the current mission type, and leaving goes back to driving.
 * The fields collect the singletons and the two cameras by name. Start places the truck's drop
 * point and counts completion callbacks in _completes.
 */
using CitySimulation;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class ShipmentDialogTests
{
    private ShipmentDialog _dialog = BaseDialog<ShipmentDialog>.Instance;
    private Transform _panel = BaseDialog<ShipmentDialog>.Instance.PanelTran;
    private VehicleManager _vehicles = BaseSinglton<VehicleManager>.Instance;
    private BasketryManager _basket = BaseSinglton<BasketryManager>.Instance;
    private Camera _follow = Game.Cam("CameraFollowDrive");
    private Camera _shipment = Game.Cam("CameraShipment");
    /// <summary>
    /// Incremented by the completion callback that Start passes to StartMiniGame; it starts at 0
    /// because each test gets a new object.
    /// </summary>
    private int _completes;

    private void Start(int bigBoxes, int smallBoxes)
    {
        ShipmentConfigContent content = new ShipmentConfigContent();
        content.BigBoxCount = bigBoxes;
        content.SmallBoxCount = smallBoxes;
        // With the drop point at x = 800, a throw released at x = 800 or 820 lands on the truck,
        // while one at x = 100 misses by 700.
        this._panel.Find("VehiclePos").position = new Vector3(800f, 400f, 0f);
        this._dialog.Show(true);
        this._dialog.StartMiniGame(content, () => { this._completes++; });
    }

    /// <summary>
    /// Plays a press, drag and release at (x, 400). It returns the panel's newest child read right
    /// after the press, on the expectation that the press appends the thrown cargo object, so
    /// callers can inspect it after release.
    /// </summary>
    private Transform Throw(string cargo, float x)
    {
        PointerEventData eventData = new PointerEventData();
        eventData.position = new Vector3(x, 400f, 0f);
        PointerHandleEvent button = this._panel.Find("ThrowButton/" + cargo + "Btn").GetComponent<PointerHandleEvent>();
        button.OnPointerDown(eventData);
        Transform made = this._panel.GetChild(this._panel.childCount - 1);
        button.OnDrag(eventData);
        button.OnPointerUp(eventData);
        return made;
    }

    private string Count(string cargo)
    {
        // Reads the TxtCount text of one cargo type inside the first CargoShowItem(Clone) found
        // under CargoItemContent.
        return Game.Text(this._panel, "CargoItemContent/CargoShowItem(Clone)/" + cargo + "/TxtCount");
    }

    [Fact]
    public void ShowStopsTheDriveAndHideResetsTheBasket()
    {
        this._vehicles.DriveCurVehicle();
        this._follow.enabled = true;
        this._dialog.Show(true);
        Assert.False(this._follow.enabled || this._vehicles.IsDriven);
        // Show is expected to hand ShipmentStart to the basket as its door-open handler;
        // BreakeOffThreatment must clear it again and put the truck state back to Default.
        Assert.Equal(this._dialog.ShipmentStart, this._basket.SetOpenBasketryDoorHandle);
        UISounds.Instance.PlaySound(UISounds.UISoundType.MedicalMiniGame);
        this._dialog.BreakeOffThreatment();
        Assert.False(this._dialog.IsVisble || Game.Sound(UISounds.UISoundType.MedicalMiniGame));
        Assert.True(this._basket.SetOpenBasketryDoorHandle == null && this._basket.SetTruckState == BasketryManager.BasketryState.Default);
    }

    [Fact]
    public void StartMiniGameSetsTheRoundUp()
    {
        GameObject.Find("ShipmentPos").transform.position = new Vector3(10f, 0f, 20f);
        this._panel.GetComponent<Animation>().Stop();
        this._panel.Find("ThrowButton").gameObject.SetActive(false);
        this._shipment.enabled = false;
        this.Start(1, 2);
        Assert.False(this._vehicles.CurVehicleImpact.IsOpen);
        Assert.True(this._panel.Find("ThrowButton").gameObject.activeSelf);
        Assert.True(this._shipment.gameObject.activeSelf && this._shipment.enabled);
        Assert.False(this._follow.gameObject.activeSelf || this._follow.enabled);
        Assert.Equal(BasketryManager.BasketryState.BeginShipment, this._basket.SetTruckState);
        Assert.True(Game.Playing(this._panel, "Throw_Btn_In") && Game.Playing(this._panel, "Cargo_Show_In"));
        // Start(1, 2) should show big 1, small 2 and zero for the other three cargo types, which
        // join in this order into "12000".
        Assert.Equal("12000", this.Count("BigBox") + this.Count("SmallBox") + this.Count("RedOilDrum") + this.Count("WhiteOilDrum") + this.Count("Wood"));
        // The truck is expected to be moved onto ShipmentPos, which was set to (10, 0, 20) at the
        // start of the test.
        Assert.Equal(new Vector3(10f, 0f, 20f), this._vehicles.CurVehicleTran.position);
    }

    [Fact]
    public void ThrownCargoLoadsOnlyOnTheTruck()
    {
        this.Start(1, 2);
        Transform dropped = this.Throw("SmallBox", 100f);
        Assert.Equal(new Vector3(100f, 400f, 0f), dropped.position);
        // Released at x = 100, far from the truck, the cargo is deactivated and the small-box
        // count stays at "2".
        Assert.False(dropped.gameObject.activeSelf || this.Count("SmallBox") != "2");
        Transform loaded = this.Throw("SmallBox", 820f);
        // Released at x = 820, the cargo stays active, becomes the one transported cargo and
        // brings the count down to "1".
        Assert.True(loaded.gameObject.activeSelf && CargoTransport.transPortCargos.Count == 1 && this.Count("SmallBox") == "1");
    }

    [Fact]
    public void LastCargoFinishesTheRound()
    {
        this.Start(1, 0);
        this._shipment.transform.position = new Vector3(5f, 5f, 5f);
        this.Throw("BigBox", 800f);
        Assert.True(Game.Playing(this._panel, "UI_Black_Cut"));
        Assert.Equal(BasketryManager.BasketryState.FinishShipment, this._basket.SetTruckState);
        int children = this._panel.childCount;
        // Once the round is finished, pressing another cargo button must not create a new panel
        // child.
        this._panel.Find("ThrowButton/WoodBtn").GetComponent<PointerHandleEvent>().OnPointerDown(new PointerEventData());
        Assert.Equal(children, this._panel.childCount);
        // One second is four frames; after them the finish must have been handled: the flag is
        // cleared, the shipment camera is back at the origin and the callback has run exactly
        // once.
        Game.Frames(1f);
        Assert.False(this._panel.GetComponent<ShipmentMiniGame>().isShipmentFinish);
        Assert.Equal(new Vector3(0f, 0f, 0f), this._shipment.transform.position);
        Assert.Equal(1, this._completes);

        this.Start(1, 0);
        // With the success handler removed, throwing the only cargo must not mark the round as
        // finished.
        this._dialog.RemoveThrowCargoSuccHandle();
        this.Throw("BigBox", 800f);
        Assert.False(this._panel.GetComponent<ShipmentMiniGame>().isShipmentFinish);
    }

    [Fact]
    public void PauseOpensTheMissionsPauseDialog()
    {
        UnityEngine.Events.UnityEvent pause = this._panel.Find("BthPause").GetComponent<Button>().onClick;
        EndlessPickPatientPauseDialog endless = BaseDialog<EndlessPickPatientPauseDialog>.Instance;
        NormalPickPatientPauseDialog normal = BaseDialog<NormalPickPatientPauseDialog>.Instance;
        MissionManager missions = BaseSinglton<MissionManager>.Instance;
        // While the guide lock is on, pause only plays the click sound and shows the inform text
        // for key 1027002; no pause dialog opens.
        this._dialog.SetGuideLockPause(true);
        missions.CurMissionType = MissionType.EndlessPickPatientMission;
        UISounds.Instance.StopSound(UISounds.UISoundType.BtnClick);
        pause.Invoke();
        Assert.True(Game.Sound(UISounds.UISoundType.BtnClick) && !endless.IsVisble);
        Assert.Equal(LanguageManager.Instance.GetValue(1027002), Game.Text(BaseDialog<InformDialog>.Instance.PanelTran, "TxtInform"));
        this._dialog.SetGuideLockPause(false);
        // Unlocked, pause opens the endless dialog for the endless mission, then the normal one
        // for the normal mission, and neither when the mission type is None.
        pause.Invoke();
        missions.CurMissionType = MissionType.NormalPickPatientMission;
        pause.Invoke();
        Assert.True(endless.IsVisble && normal.IsVisble);
        endless.Hide();
        normal.Hide();
        missions.CurMissionType = MissionType.None;
        pause.Invoke();
        Assert.False(endless.IsVisble || normal.IsVisble);
    }

    [Fact]
    public void ExitMiniGameClearsAndGoesBackToDriving()
    {
        this.Start(1, 0);
        CoinsObj coin = new GameObject("Coin").AddComponent<CoinsObj>();
        CoinsObj.coinsObjsList.Add(coin);
        // A null entry is enough to check that ExitMiniGame empties the transported-cargo list
        // whatever it holds.
        CargoTransport.transPortCargos.Add(null);
        this._vehicles.SetCurVehiclePosition(new Vector3(0f, 0f, 50f));
        this._dialog.ExitMiniGame();
        Assert.True(this._vehicles.CurVehicleImpact.IsOpen);
        Assert.False(this._panel.Find("ThrowButton").gameObject.activeSelf);
        Assert.True(Game.Playing(this._panel, "Throw_Btn_Out"));
        Assert.Equal(0, this._panel.Find("CargoItemContent").childCount);
        Assert.False(coin.gameObject.activeSelf || CoinsObj.coinsObjsList.Count + CargoTransport.transPortCargos.Count > 0);
        Assert.False(this._dialog.IsVisble || this._shipment.gameObject.activeSelf || this._shipment.enabled);
        Assert.True(this._follow.gameObject.activeSelf && this._follow.enabled);
        // With the truck at z = 50, the follow camera should end up behind it (z < 50) and above
        // the ground (y > 0).
        Assert.True(this._follow.transform.position.z < 50f && this._follow.transform.position.y > 0f);
    }

    [Fact]
    public void MiniGameClipsRunTheirHandlerOnlyWhileShown()
    {
        int ends = 0;
        this._dialog.Hide();
        this._dialog.PlayMiniGameIn(() => { ends++; });
        // While the dialog is hidden, the clip does not start and its handler never runs; shown,
        // the in and out handlers add 1 and 10, giving 11.
        Assert.False(Game.Playing(this._panel, "UI_Medical_MiniGame_In"));
        this._dialog.Show(true);
        this._dialog.PlayMiniGameIn(() => { ends++; });
        this._dialog.PlayMiniGameOut(() => { ends += 10; });
        Game.Frames(1f);
        Assert.Equal(11, ends);
    }
}
