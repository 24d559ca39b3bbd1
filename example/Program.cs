// Plays the engine's part: calls Start on the first scene's GameEntry, then presses Start as a player.
using System;
using CitySimulation;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 12: SendMessage reaches GameEntry's private Start by name, as the engine would, and that Start
/// opens the title screen through StartDialog's ShowByAnim.
/// </summary>
public static class Program
{
    public static void Main()
    {
        GameObject entry = new GameObject("GameEntry");
        entry.AddComponent<GameEntry>();
        entry.SendMessage("Start", null);

        // Start already made the dialog through Instance, so this reads that same instance and its
        // panel rather than building a new one.
        StartDialog title = BaseDialog<StartDialog>.Instance;
        Transform panel = title.PanelTran;
        Camera preview = GameObject.Find("CameraChooseVehicle").GetComponent<Camera>();
        Texture shown = panel.Find("CameraShowTexture").GetComponent<RawImage>().texture;
        Console.WriteLine("Title screen: " + title.IsVisble + ", CN logo: " + panel.Find("ImgLogoCN").gameObject.activeSelf + ", EN logo: " + panel.Find("ImgLogoEN").gameObject.activeSelf);
        Console.WriteLine("Button: " + panel.Find("BtnStart/TxtBtn").GetComponent<Text>().text);
        // True only if the preview camera's object is active, its component enabled and it renders
        // into the very texture the RawImage shows.
        Console.WriteLine("Preview renders into the shown " + shown.width + "x" + shown.height + " texture: " + (preview.gameObject.activeSelf && preview.enabled && preview.targetTexture == shown));

        // Invoking onClick runs the button's listeners as a player's click would.
        panel.Find("BtnStart").GetComponent<MultiImageButton>().onClick.Invoke();
        Console.WriteLine("Start pressed. Title screen: " + title.IsVisble + ", controls: " + BaseDialog<ControlDialog>.Instance.IsVisble + ", loading: " + BaseDialog<LoadingResDialog>.Instance.IsVisble);
        Console.WriteLine("Guide: " + BaseSinglton<GuideManager>.Instance.IsGuiding + ", drive state: " + BaseSinglton<VehicleManager>.Instance.CurDriveState + ", driven: " + BaseSinglton<VehicleManager>.Instance.IsDriven);
    }
}
